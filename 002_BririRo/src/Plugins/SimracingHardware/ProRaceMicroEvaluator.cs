using System;
using System.Collections.Generic;
using System.Linq;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.SimracingHardware;
using BririRo.Plugins.SimracingHardware.Libary;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Turns live game data into one 227-byte RGB frame for the micro unit, using per-LED condition
    /// lists.
    /// </summary>
    internal class ProRaceMicroEvaluator : AbstractEvaluator
    {
        private readonly ProRaceMicroSettings settings;

        public ProRaceMicroEvaluator(ProRaceMicroSettings settings)
        {
            this.settings = settings;
        }

        public override void Evaluate(AbstractControllerSettings displaySettings, IBririRoData data, out byte[] ledsData, out byte[] blinkSlow, out byte[] blinkMedium, out byte[] blinkFast)
        {
            // Only iRacing data or the "AssettoCorsa" simulator id produce a frame. For anything
            // else every output is null.
            if (!(data is iRacingDataBririRo bririRoData) && !data.SimulatorId.Equals("AssettoCorsa"))
            {
                ledsData = null;
                blinkSlow = null;
                blinkMedium = null;
                blinkFast = null;
                return;
            }

            else
            {
                List<ProRaceMicroLedSettings> ledSettings = settings?.LedSettingsList;
                ledsData = new byte[227];

                // Tries LED indices 0 to Count - 1 against LedIndex. For example, with 3 entries
                // only indices 0, 1 and 2 are looked up.
                for (int index = 0; index < ledSettings.Count; ++index)
                {
                    ProcessLed(index, data, ledsData);
                }

                blinkSlow = BlinkSlow;
                blinkMedium = BlinkMedium;
                blinkFast = BlinkFast;
            }
        }

     

        /// <summary>
        /// With no entry for the index, the three bytes at index * 3 are zeroed. Otherwise
        /// conditions are tried from the highest NumbericPriority down, and the first that holds
        /// colors the bytes at LedNum * 3. Each failing condition tried before it zeroes its own
        /// LedNum bytes.
        /// </summary>
        private void ProcessLed(int index, IBririRoData data, byte[] ledsData)
        {

            ProRaceMicroLedSettings ledSetting = settings.LedSettingsList.FirstOrDefault(ls => ls.LedIndex == index);

            if (ledSetting is null)
            {
                ledsData[index * 3] = 0;
                ledsData[index * 3 + 1] = 0;
                ledsData[index * 3 + 2] = 0;
            }
            else
            {
                foreach (ProRaceMicroLedConditionSettings i in ledSetting.Conditions.OrderByDescending(c => c.NumbericPriority))
                {
                    if (CheckCondition(data, i))
                    {

                        ledsData[i.LedNum * 3] = i.LedColor.R;
                        ledsData[i.LedNum * 3 + 1] = i.LedColor.G;
                        ledsData[i.LedNum * 3 + 2] = i.LedColor.B;
                        break;
                    }
                    else
                    {
                        ledsData[i.LedNum * 3] = 0;
                        ledsData[i.LedNum * 3 + 1] = 0;
                        ledsData[i.LedNum * 3 + 2] = 0;
                    }
                }
            }
        }

        private static bool CheckCondition(IBririRoData data, ConditionSRH condition)
        {
            if (condition.Field == null)
                return false;

            // Only a double value can satisfy a condition. A value of any other type makes the
            // condition false.
            var fieldValue = data.NewData.GetProperty(condition.Field);
            return fieldValue is double numericValue && EvaluateNumericValue(numericValue, condition);
        }

        private static bool EvaluateNumericValue(double value, ConditionSRH condition)
        {

            // Equal and NotEqual allow a tolerance of 1e-9. Any comparison type not listed is
            // treated as Equal.
            switch ((ComarisionType)condition.ComparisonType)
            {
                case ComarisionType.GreaterThan:
                    return value > condition.NumericValue;
                case ComarisionType.LessThan:
                    return value < condition.NumericValue;
                case ComarisionType.NotEqual:
                    return Math.Abs(value - condition.NumericValue) > 0.000000001;
                default:
                    return Math.Abs(value - condition.NumericValue) < 0.000000001;
            }
        }

        /// <summary>
        /// Moves the color toward 255 by globalBrightness / 255, in integer math. For example,
        /// color 100 with brightness 51 gives 155 * 51 / 255 + 100 = 131. Brightness 0 leaves the
        /// color unchanged, and 255 gives 255.
        /// </summary>
        public static byte AdjustBrightness(byte color, byte globalBrightness)
        {
            const byte max_value = 255;
            return (byte)((max_value - color) * globalBrightness / max_value + color);
        }
    }
}
