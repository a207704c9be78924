/*
 * Turns the ProRace Micro LED settings and the current data into a 227-byte frame of RGB triples,
 * three bytes per LED starting at byte LedIndex * 3. Each configured LED tries its conditions from
 * the highest Order down and takes the colour of the first that holds; otherwise it stays black.
 * The colours come from the settings given to the constructor, and Evaluate does not read its
 * displaySettings argument. The blink outputs are empty arrays when there is data and null without
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware
{
    internal class ProRaceMicroEvaluator : AbstractEvaluator
    {
        /// <summary>
        /// 227 bytes at three per LED; ProRaceMicroConfig's test buffer and the Micro cache item
        /// use the same length.
        /// </summary>
        internal const int LEDS_DATA_LENGTH = 227;

        private readonly ProRaceMicroSettings settings;

        public ProRaceMicroEvaluator(ProRaceMicroSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Builds a fresh zeroed frame on each call, so an LED left unprocessed comes out black.
        /// </summary>
        public override void Evaluate(AbstractControllerSettings displaySettings, IBririRoData data, out byte[] ledsData, out byte[] blinkSlow, out byte[] blinkMedium, out byte[] blinkFast)
        {
            // Without data every output is null.
            if (data == null)
            {
                ledsData = null;
                blinkSlow = null;
                blinkMedium = null;
                blinkFast = null;
                return;
            }

            else
            {
                ProRaceMicroLedSettings[] ledSettings = settings?.ProRaceMicroLedSettings;
                ledsData = new byte[LEDS_DATA_LENGTH];

                // The loop runs over positions 0 to Length - 1 and looks each one up as an
                // LedIndex, so an entry whose LedIndex is not below the number of entries is never
                // reached. Quick config's 14 entries, with LedIndex 0 to 13, are all covered.
                for (int index = 0; index < ledSettings.Length; ++index)
                {
                    ProcessLed(index, data, ledsData);
                }

                // The unit has no blink masks.
                blinkSlow = Array.Empty<byte>();
                blinkMedium = Array.Empty<byte>();
                blinkFast = Array.Empty<byte>();
            }
        }

     

        /// <summary>
        /// With no entry for the index, the three bytes at index * 3 are zeroed. Otherwise
        /// conditions are tried from the highest Order down, and the first that holds colors the
        /// bytes at LedIndex * 3; with none holding they stay zero.
        /// </summary>
        private void ProcessLed(int index, IBririRoData data, byte[] ledsData)
        {

            // Only the first entry for an index counts; later duplicates are ignored.
            ProRaceMicroLedSettings ledSetting = settings.ProRaceMicroLedSettings.FirstOrDefault(ls => ls.LedIndex == index);

            if (ledSetting is null)
            {
                ledsData[index * 3] = 0;
                ledsData[index * 3 + 1] = 0;
                ledsData[index * 3 + 2] = 0;
            }
            else
            {
                foreach (ProRaceMicroLedConditionSettings i in ledSetting.Conditions.OrderByDescending(c => c.Order))
                {
                    if (CheckCondition(data, i.Condition))
                    {

                        ledsData[ledSetting.LedIndex * 3] = i.Red;
                        ledsData[ledSetting.LedIndex * 3 + 1] = i.Green;
                        ledsData[ledSetting.LedIndex * 3 + 2] = i.Blue;
                        break;
                    }
                    else
                    {
                        // A failed condition zeroes the LED before the next is tried, so the LED
                        // ends black when none holds, and a later match overwrites the zeroes.
                        ledsData[ledSetting.LedIndex * 3] = 0;
                        ledsData[ledSetting.LedIndex * 3 + 1] = 0;
                        ledsData[ledSetting.LedIndex * 3 + 2] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// A condition passes only when the value from GetDataValue is a boxed double that meets
        /// the criterion. Null and non-double values fail, as does a null condition, and AlwaysTrue
        /// is not read here.
        /// </summary>
        private static bool CheckCondition(IBririRoData data, ConditionSRH condition)
        {
            if (condition == null)
                return false;

            var fieldValue = GetDataValue(condition.DataItem, data);
            return fieldValue is double numericValue && EvaluateNumericValue(numericValue, condition);
        }

        private static bool EvaluateNumericValue(double value, ConditionSRH condition)
        {

            // Equal allows a tolerance of 1e-9. Any comparison type not listed is treated as
            // Equal.
            switch (condition.Criteria1)
            {
                // For GreaterThanEqual with 50 and a value of exactly 50 the test passes;
                // GreaterThan with the same numbers fails.
                case CriteriaSRH.GreaterThan:
                    return value > condition.CriteriaValue1;
                case CriteriaSRH.SmallerThan:
                    return value < condition.CriteriaValue1;
                case CriteriaSRH.GreaterThanEqual:
                    return value >= condition.CriteriaValue1;
                case CriteriaSRH.SmallerThanEqual:
                    return value <= condition.CriteriaValue1;
                default:
                    return Math.Abs(value - condition.CriteriaValue1) < 0.000000001;
            }
        }

        /// <summary>
        /// Moves a colour toward 255 by the fraction globalBrightness / 255: colour 100 with
        /// brightness 51 gives 155 * 51 / 255 = 31, so 131. Brightness 0 leaves the colour as it is
        /// and 255 gives 255. The arithmetic runs in int and never exceeds 255 * 255, so nothing
        /// overflows before the cast.
        /// </summary>
        public static byte AdjustBrightness(byte color, byte globalBrightness)
        {
            const byte max_value = 255;
            return (byte)((max_value - color) * globalBrightness / max_value + color);
        }
    }
}
