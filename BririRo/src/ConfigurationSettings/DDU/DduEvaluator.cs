/*
 * Builds a 20-byte DDU LED frame from live data each time Evaluate runs. Evaluate first writes the
 * start pattern. ProcessLed then picks, for each LED, the first of its ordered conditions that
 * CheckCondition accepts. It ORs that condition's brightness-scaled colour into bytes 7 and 8 and
 * passes the condition's blink mode to SetBlinking. Last, while pit-lane blinking is in use, the
 * wall clock decides whether the speed-limiter pattern lands in byte 13. Every lookup reads the
 * one settings object given at construction.
 */
using BririRo.Common.Data;
using System;
using System.Linq;

namespace BririRo.ConfigurationSettings.DDU
{
    internal class DduEvaluator : AbstractEvaluator
    {
        /// <summary>
        /// Read by every Evaluate call; nothing in this class writes to it after construction.
        /// </summary>
        private readonly CalriDorDduSettings settings;

        /// <summary>
        /// Blink periods in milliseconds for the speed-limiter pattern; Evaluate shows the pattern
        /// only in the later part of each period.
        /// </summary>
        private const int slowPatternMs = 750;
        private const int mediumPatterMs = 500;
        private const int fastPatternMs = 250;

        /// <summary>
        /// Time of day in milliseconds, refreshed only on the pit-lane blink branch of Evaluate, so
        /// between calls it keeps the last sample.
        /// </summary>
        private double tsInMs;

        public DduEvaluator(CalriDorDduSettings settings)
        {
            this.settings = settings;
        }

        public override void Evaluate(AbstractDduControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
        {
            // A fresh zeroed frame on each call: every later |= starts from 0, so bits from an
            // earlier frame never carry over.
            ledsData = new byte[20];

            // Set start pattern if required
            if (data.IsActive && !data.IsInPitLane && settings.WizardSettings.Display)
            {
                ledsData[0x1] = (byte)settings.WizardSettings.Pattern;
            }

            // Precondition: LedSettings holds an entry whose LedIndex equals each position
            // 0..Length-1, because ProcessLed looks entries up by LedIndex rather than by array
            // position.
            for (int ledIndex = 0; ledIndex < settings.LedSettings.Length; ledIndex++)
            {
                ProcessLed(ledIndex, data, ledsData);
            }

            if (data.IsActive && data.UseBlinkForClosePitLane)
            {
                // Blink phase comes from the wall clock, so the pattern's on/off timing does not
                // depend on how often Evaluate is called.
                tsInMs = DateTime.Now.TimeOfDay.TotalMilliseconds;

                if (settings.WizardSettings.Display)
                {
                    if (!data.IsInPitLane)
                    {
                        ledsData[0x01] |= (byte)settings.WizardSettings.Pattern;
                    }
                }

                if (settings.SpeedLimiterAlternatePatternSettings.Display)
                {
                    if (!data.IsInPitLane)
                    {
                        // Slow: 750 ms period, on while the remainder is 500..749, which gives 250
                        // ms on and 500 ms off; tsInMs 1600 gives 1600 % 750 = 100, so the pattern
                        // stays off.
                        if (settings.SpeedLimiterAlternatePatternSettings.AlternatingSpeed == BlinkingDDU.Slow)
                        {
                            if (tsInMs % slowPatternMs >= 500)
                            {
                                // Assignment, not |=, so this replaces whatever SetBlinking put in
                                // byte 13 for Normal-blinking LEDs in this frame.
                                ledsData[13] = (byte)settings.SpeedLimiterAlternatePatternSettings.Pattern;
                            }
                        }
                        else if (settings.SpeedLimiterAlternatePatternSettings.AlternatingSpeed == BlinkingDDU.Normal)
                        {
                            // Normal: 500 ms period, on for the second 250 ms half.
                            if (tsInMs % mediumPatterMs >= 250)
                            {
                                ledsData[13] = (byte)settings.SpeedLimiterAlternatePatternSettings.Pattern;
                            }
                        }
                        else if (tsInMs % fastPatternMs >= 125)
                        {
                            // Any other speed, Fast included, uses the 250 ms period with the
                            // second 125 ms on.
                            ledsData[13] = (byte)settings.SpeedLimiterAlternatePatternSettings.Pattern;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offset that SetBlinking adds to byte 15 for slow blinking; every LED below 4 gives 0.
        /// </summary>
        public static int GetByteIndexSlowBlinkingInfo(int ledIndex)
        {
            return ledIndex / 4;
        }

        /// <summary>
        /// Same bit number SetBlinking starts from for slow blinking: LED 0 gives 7, LED 3 gives 1,
        /// and LED 4 and above go negative.
        /// </summary>
        public static int GetBitIndexBlinkingInfo(int ledIndex)
        {
            return 7 - 2 * ledIndex;
        }

        /// <summary>
        /// Sets one bit per LED in the blink area: Normal uses byte 13, Fast uses byte 14, and any
        /// other mode except None uses byte 15 + ledIndex/4.
        /// </summary>
        public static void SetBlinking(byte[] ledsData, BlinkingDDU blinking, int ledIndex)
        {
            if (blinking == BlinkingDDU.None)
            {
                return;
            }

            // The slow layout spaces LEDs two bits apart; the Fast and Normal branches below place
            // them one bit apart.
            var bitIndex = 7 - 2 * ledIndex;

            var byteIndex = 15 + ledIndex / 4; // For on/off slow blinking

            if (blinking == BlinkingDDU.Fast)
            {
                byteIndex = 14;
                bitIndex = 7 - ledIndex;
            }
            else if (blinking == BlinkingDDU.Normal)
            {
                byteIndex = 13;
                bitIndex = 7 - ledIndex;
            }

            // Builds 1 << (bitIndex - 1), or 1 when bitIndex is 1 or lower: Normal for LED 0 has
            // bitIndex 7 and gives 0x40; slow for LED 1 has bitIndex 5 and gives 0x10.
            var blinkPatternDescription = (byte)1;
            for (var i = 1; i < bitIndex; i++)
            {
                blinkPatternDescription <<= 1;
            }

            // OR keeps the bits other LEDs already set in the same byte.
            ledsData[byteIndex] |= blinkPatternDescription;
        }

        private void ProcessLed(int ledIndex, IBririRoData data, byte[] ledsData)
        {
            // Null when no entry has this LedIndex; the loop below then throws
            // NullReferenceException.
            var led = settings.LedSettings.FirstOrDefault(ls => ls.LedIndex == ledIndex);

            // Find first condition that is checked ok
            CalriDorDduLedConditionSettings condition = null;
            // OrderBy is stable, so conditions that share an Order are tried in list order; the
            // first that holds wins and later ones are not checked.
            foreach (var ledCondition in led.Conditions.OrderBy(c => c.Order))
            {
                if (CheckCondition(data, ledCondition.Condition))
                {
                    condition = ledCondition;
                    break;
                }
            }

            // No colour and no blink bits are written, so this LED's bits stay 0.
            if (condition == null)
            {
                // No condition checked OK
                return;
            }

            // Get color
            var red = condition.Red;
            var green = condition.Green;
            var blue = condition.Blue;

            // Adjust brightness
            red = AdjustBrightness(red, settings.Brightness);
            green = AdjustBrightness(green, settings.Brightness);
            // After scaling, red and green share byte 7 and blue goes to byte 8; for LED 1 with
            // red 3, the red write below gives 3 << 5 = 0x60 in byte 7.
            blue = AdjustBrightness(blue, settings.Brightness);

            // Set red color
            ledsData[0x07] |= (byte)(red << (ledIndex + 4)); // 0x07 > 6..9

            // Set green color
            ledsData[0x07] |= (byte)(green << ledIndex); // 0x07 > 0..3

            // Set blue color
            ledsData[0x08] |= (byte)(blue << (ledIndex + 4)); // 0x08 > 6..9

            // Blink bits come only from the chosen condition; None leaves them clear.
            SetBlinking(ledsData, condition.Blinking, ledIndex);
        }

        /// <summary>
        /// A null Condition is the LED's global condition and always holds. Otherwise the second
        /// clause is evaluated only when LogicOperator is not None, and any operator other than
        /// None or And combines the two clauses with OR.
        /// </summary>
        internal static bool CheckCondition(IBririRoData data, ConditionDDU condition)
        {
            // Global condition
            if (condition == null)
            {
                return true;
            }

            var criteria1 = CheckCondition(data, condition.DataItem, condition.Criteria1, condition.CriteriaValue1);

            if (condition.LogicOperator == LogicOperatorDDU.None)
            {
                return criteria1;
            }

            var criteria2 = CheckCondition(data, condition.DataItem2, condition.Criteria2, condition.CriteriaValue2);

            if (condition.LogicOperator == LogicOperatorDDU.And)
            {
                return criteria1 && criteria2;
            }

            return criteria1 || criteria2;
        }

        /// <summary>
        /// Flag items ignore criteriaValue and hold only when the criterion is Equals and the flag
        /// is true, so ABS true with GreaterThan gives false. Items not listed, such as None, never
        /// hold.
        /// </summary>
        private static bool CheckCondition(IBririRoData data, DataItemDDU dataItem, CriteriaDDU criteria, double criteriaValue)
        {
            switch (dataItem)
            {
                case DataItemDDU.IsActive:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.IsActive);

                case DataItemDDU.Abs:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.ABS);

                case DataItemDDU.Ignition:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.Ignition);

                case DataItemDDU.IsInPitLane:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.IsInPitLane);

                case DataItemDDU.SpeedLimiter:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.SpeedLimiter);

                case DataItemDDU.SpeedLimiterAlternatePattern:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.IsSpeedLimiterBlinkActive);

                case DataItemDDU.TC:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.TC);

                case DataItemDDU.IsTractionControl2Active:
                    return EvaluateFlagValue(!criteria.IsNumeric() && data.IsTractionControl2Active);

                case DataItemDDU.BrakeBias:
                    return EvaluateNumericValue(data.BrakeBias, criteria, criteriaValue);

                case DataItemDDU.EngineMaxRpm:
                    return EvaluateNumericValue(data.MaxRPM, criteria, criteriaValue);

                case DataItemDDU.Rpm:
                    return EvaluateNumericValue(data.RPM, criteria, criteriaValue);

                case DataItemDDU.SessionBestLapTime:
                    return EvaluateNumericValue(data.BestLapTime, criteria, criteriaValue);

                case DataItemDDU.SessionElapsedTimeAsPercentage:
                    return EvaluateNumericValue(data.SessionElapsedTimeAsPercentage, criteria, criteriaValue);
            }

            return false;
        }

        private static bool EvaluateFlagValue(bool value)
        {
            return value;
        }

        /// <summary>
        /// Equals compares doubles exactly, so 7000.0 matches 7000 but 6999.9999 does not; criteria
        /// not listed give false.
        /// </summary>
        private static bool EvaluateNumericValue(double value, CriteriaDDU criteria, double criteriaValue)
        {
            switch (criteria)
            {
                case CriteriaDDU.GreaterThan:
                    return value > criteriaValue;

                case CriteriaDDU.GreaterThanEqual:
                    return value >= criteriaValue;

                case CriteriaDDU.SmallerThan:
                    return value < criteriaValue;

                case CriteriaDDU.SmallerThanEqual:
                    return value <= criteriaValue;

                case CriteriaDDU.Equals:
                    return value == criteriaValue;
            }

            return false;
        }

        /// <summary>
        /// Brightness 25, 50 and 75 scale by integer division without capping, so colour 3 becomes
        /// 0, 1 and 2. Any other brightness leaves the colour unscaled but caps it at 3, so 200
        /// becomes 3.
        /// </summary>
        public static byte AdjustBrightness(byte color, byte brightness)
        {
            switch (brightness)
            {
                case 25:
                    return (byte)(color / 4);

                case 50:
                    return (byte)(color / 2);

                case 75:
                    return (byte)(color * 3 / 4);
            }

            return (byte)(color > 3 ? 3 : color);
        }
    }

    internal static class CriteriaDDUExtensions
    {
        /// <summary>
        /// Every criterion but Equals compares numbers; a flag item matches only with Equals.
        /// </summary>
        public static bool IsNumeric(this CriteriaDDU criteria)
        {
            return criteria != CriteriaDDU.Equals;
        }
    }
}
