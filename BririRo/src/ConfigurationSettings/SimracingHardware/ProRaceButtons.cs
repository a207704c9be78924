/*
 * Numbers the ProRace steering wheel buttons from Button01 = 1 to Button20 = 20, so each value
 * equals its button number. No member is zero, so default(ProRaceButtons), which is 0, matches no
 * name.
 */
using System;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// Buttons on pro race steering wheel
    /// </summary>
    [Serializable]
    public enum ProRaceButtons
    {
        Button01 = 1,
        Button02 = 2,
        Button03 = 3,
        Button04 = 4,
        Button05 = 5,
        Button06 = 6,
        Button07 = 7,
        Button08 = 8,
        Button09 = 9,
        Button10 = 10,
        Button11 = 11,
        Button12 = 12,
        Button13 = 13,
        Button14 = 14,
        Button15 = 15,
        Button16 = 16,
        Button17 = 17,
        Button18 = 18,
        Button19 = 19,
        Button20 = 20
    }
}
