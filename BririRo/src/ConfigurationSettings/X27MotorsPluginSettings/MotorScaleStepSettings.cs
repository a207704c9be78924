/*
 * Pairs a percentage with a step count; MotorSettings.UpdateToV2Format reads two of these as the
 * 0% and 100% ends of a scale.
 */
using System;

namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    [Serializable]
    public class MotorScaleStepSettings
    {
        public MotorScaleStepSettings()
        {
        }

        public MotorScaleStepSettings(byte percentage, ushort stepsValue)
        {
            Percentage = percentage;
            StepsValue = stepsValue;
        }

        public byte Percentage { get; set; }
        public ushort StepsValue { get; set; }
    }
}
