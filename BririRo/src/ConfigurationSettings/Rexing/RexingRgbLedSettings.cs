/*
 * Settings for one RGB LED on the wheel. A shift light is identified by ShiftLightIndex and a
 * function LED by FunctionalLightIndex, both numbered from 1. The evaluator looks entries up by
 * these indexes, not by the inherited LedIndex.
 */
using System;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public class RexingRgbLedSettings : RexingAbstractLedSettings
    {
        private byte shiftLightIndex;
        private byte functionalLightIndex;
        private bool isShiftLight;

        public byte ShiftLightIndex
        {
            get { return shiftLightIndex; }
            set { shiftLightIndex = value; }
        }

        public byte FunctionalLightIndex
        {
            get { return functionalLightIndex; }
            set { functionalLightIndex = value; }
        }

        public bool IsShiftLight
        {
            get { return isShiftLight; }
            set { isShiftLight = value; }
        }
    }
}
