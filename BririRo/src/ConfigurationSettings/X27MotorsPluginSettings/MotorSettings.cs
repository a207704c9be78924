/*
 * Serializable settings for one X27 motor: the data item it shows, a unit, and the displayed and
 * native ends of its range. UpdateToV2Format converts the older two-point ScaleSteps form into
 * these range values. It sets UpdatedToV2Format only when that conversion succeeds.
 */
using System;

using BririRo.Plugins.X27MotorsControllerPlugin;


namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    [Serializable]
    public class MotorSettings
    {
        public MotorSettings()
        {
        }

        public bool Enabled { get; set; } = true;

        [Obsolete]
        public ushort PositionMin { get; set; } = ushort.MinValue;
        [Obsolete]
        public ushort PositionMax { get; set; } = ushort.MaxValue;

        public DataItemX27 Data { get; set; }

        public string Unit { get; set; }
        public double MinValueDisplayedValue { get; set; }
        public double MaxValueDisplayedValue { get; set; }
        public double MinValueNativeValue { get; set; }
        public double MaxValueNativeValue { get; set; }

        public bool UpdatedToV2Format { get; set; } = false;

        public MotorScaleStepSettings[] ScaleSteps { get; set; }

        public void UpdateToV2Format()
        {
            // Any array that does not hold exactly two points is dropped, including an empty one.
            if (ScaleSteps == null || ScaleSteps.Length != 2)
            {
                ScaleSteps = null;
            }

            // Example: steps {0%, 500} and {100%, 3000} give a displayed range of 500 to 3000.
            // With any other percentages, the two steps are kept but nothing is converted and the
            // flag stays false.
            if (ScaleSteps != null && ScaleSteps.Length == 2 && ScaleSteps[0].Percentage == 0 && ScaleSteps[1].Percentage == 100)
            {
                MinValueDisplayedValue = ScaleSteps[0].StepsValue;
                MaxValueDisplayedValue = ScaleSteps[1].StepsValue;

                // The native values are the displayed ones turned from Unit into the data item's own unit.
                MinValueNativeValue = Data.FromDisplayedToNative(MinValueDisplayedValue, Unit);
                MaxValueNativeValue = Data.FromDisplayedToNative(MaxValueDisplayedValue, Unit);

                UpdatedToV2Format = true;
            }
        }
    }
}
