/*
 * Pairs one LED index with the list of condition settings attached to that LED.
 */
using BririRo.Plugins.SimracingHardware;
using System.Collections.Generic;
using System;

namespace BririRo.ConfigurationSettings.SimracingHardware
{
    [Serializable]
    public class ProRaceMicroLedSettings
    {
        byte ledIndex = 0;
        /// <summary>
        /// The list starts empty, not null, so callers can add conditions at once.
        /// </summary>
        List<ProRaceMicroLedConditionSettings> conditions = new List<ProRaceMicroLedConditionSettings>();

        public byte LedIndex { get => ledIndex; set => ledIndex = value; }
        public List<ProRaceMicroLedConditionSettings> Conditions { get => conditions; set => conditions = value; }
    }
}
