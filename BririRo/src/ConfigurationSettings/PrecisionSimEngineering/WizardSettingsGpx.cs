/*
 * Wizard answers kept in GpxSettings.WizardSettings and serialized with it. It has the same
 * members as WizardSettings but is a separate, unrelated type, so neither converts to the other.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
    [Serializable]
    public class WizardSettingsGpx
    {
        public bool ShiftLightsSymmetric { get ; set ; }
        public bool ShiftLightsON { get ; set ; }
        public int ShiftLightsRpmFrom { get ; set ; }
        public int ShiftLightsRpmTo { get ; set ; }
        public LedColor[] ShiftLightsColor { get ; set ; }
        public string ShiftLightsRpmUnit { get ; set ; }
        public bool ShiftPointON { get ; set ; }
        public int ShiftPointRPM { get ; set ; }
        public string ShiftPointRpmUnit { get ; set ; }
        public LedColor ShiftPointLedsColor { get ; set ; }
        public bool DisablePitStopLights { get ; set ; }
        public bool ConfigurePitStopLightsIndividually { get ; set ; }
        public bool AlternatedPitStopLights { get ; set ; }
        /// <summary>
        /// As with every reference member here, it stays null until set.
        /// </summary>
        public LedColor[] PitStopLightsColors { get ; set ; }
    }
}
