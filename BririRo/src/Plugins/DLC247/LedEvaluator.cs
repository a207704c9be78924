/*
 * Turns a display group's LED bindings into four byte arrays of DefaultSettings.SegmentsCount
 * entries: lit slots, and slots that blink slowly, normally or fast. Evaluate zeroes the arrays
 * and returns them empty when the group has no LED settings. Otherwise it reads each binding's
 * value as a double and dispatches on LedType. A flag lights one slot when the value equals
 * FlagMatching. A bar marks slow blinking from encodings of its displayed minimum and maximum.
 * Every other type spreads the value over slots. CheckBlinkConditions decides whether lit flag and
 * numeric slots also go into the array named by BlinkingSpeed.
 */
using System;
using BririRo.ConfigurationSettings;
using BririRo.Common.Data;
using BririRo.Common.Logging;
using BririRo.Plugins.DLC247.Framework;
using BririRo.Common.Data.Items;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Lights single LED slots from the LED bindings as a flag, a bar or a numeric value.
    /// </summary>
    class LedEvaluator : Evaluator
    {
        /// <summary>
        /// Every write is indexed from a binding's CorrespondingLed into arrays of SegmentsCount
        /// entries. A slot plus its width past that count throws IndexOutOfRangeException out of
        /// Evaluate. Advance settings of another type throw InvalidCastException at the cast.
        /// </summary>
        public override void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            // A null LedSettings returns all four arrays zeroed.
            LedsAdvanceSettings ledSettings = (LedsAdvanceSettings)displaySettings.AdvanceSettings;

            // Each out parameter and its buffer name the same array. Writes through either name
            // reach the caller: the bar branch uses blinkSlow, and the helpers get the buffers.
            byte[] blinkFastBuffer = new byte[DefaultSettings.SegmentsCount];
            blinkFast = blinkFastBuffer;

            byte[] blinkNormBuffer = new byte[DefaultSettings.SegmentsCount];
            blinkNorm = blinkNormBuffer;

            byte[] blinkSlowBuffer = new byte[DefaultSettings.SegmentsCount];
            blinkSlow = blinkSlowBuffer;

            byte[] segmentsBuffer = new byte[DefaultSettings.SegmentsCount];
            segments = segmentsBuffer;

            // Array filling
            for (int i = 0; i < segments.Length; i++)
            {
                // All four arrays have the same length, so one loop over segments.Length covers
                // them.
                segmentsBuffer[i] = 0;
                blinkSlowBuffer[i] = 0;
                blinkNormBuffer[i] = 0;
                blinkFastBuffer[i] = 0;
            }

            if (ledSettings == null)
            { return; }

            // Bindings run in list order against shared arrays. A flag assigns its slot, so a
            // later binding on the same slot replaces it, while numeric bindings OR into their
            // slots. An empty list returns the zeroed arrays, and a null list throws
            // NullReferenceException.
            foreach (var ls in ledSettings.LedSettings)
            {
                // Every binding is read from the data as a double.
                double value = (ls.Data).GetBririRoDataValue(data);

                // A NaN value never equals the byte, so the flag stays off. Any LedType other than
                // Flag or Bar goes to EvaluateNumericValue.
                if (ls.LedType == LedType.Flag)
                {
                    // FlagMatching is cast to byte first, so only 0..255 can match, and the double
                    // must be exactly equal to it.
                    EvaluateFlagValue(ls, value == (byte)ls.FlagMatching, segmentsBuffer, blinkSlowBuffer, blinkNormBuffer, blinkFastBuffer);
                }
                else
                {
                    if (ls.LedType == LedType.Bar)
                    {
                        // Left all zero when the matching bound is skipped below.
                        byte[] minArray = new byte[DefaultSettings.SegmentsPerDigit];
                        // The blink loop reads SegmentsPerDigit entries from both arrays. A
                        // SingleEncoding result shorter than that fails there and is logged by the
                        // catch.
                        byte[] maxArray = new byte[DefaultSettings.SegmentsPerDigit];

                        // A negative minimum leaves minArray at zero.
                        if (ls.BarMinDisplayedValue.Value >= 0)
                        {
                            // The zero format pads the value, for example "0000" turns 42 into
                            // "0042". Reading index i+1 needs at least BARGRAPH_DIGIT + 1
                            // characters.
                            char[] minValue = ls.BarMinDisplayedValue.Value.ToString(new string('0', DefaultSettings.NumofOddDigits + DefaultSettings.BARGRAPH_DIGIT - 1)).ToCharArray();
                            //bar graph is just using three digits
                            for (int i = 0; i < DefaultSettings.BARGRAPH_DIGIT; i++)
                            {
                                // Each pass hands a neighbouring character pair to SingleEncoding.
                                // If the padded text is "0042" and BARGRAPH_DIGIT is 3, the pairs
                                // are ('0','0'), ('0','4') and ('4','2'). A value with more digits
                                // than the format is not cut, so only its leading characters are
                                // read.
                                minArray = DigitsEncoder.SingleEncoding(minValue[i], minValue[i+1]);
                            }
                        }

                       // The maximum is encoded only when it is not below the minimum. Otherwise
                       // maxArray stays zero.
                       if (ls.BarMaxDisplayedValue.Value >= ls.BarMinDisplayedValue.Value)
                        {
                            // Padded and paired the same way as the minimum. A maximum equal to
                            // the minimum gives equal encodings, so every bar slot blinks slowly.
                            char[] maxValue = ls.BarMaxDisplayedValue.Value.ToString(new string('0', DefaultSettings.NumofOddDigits + DefaultSettings.BARGRAPH_DIGIT - 1)).ToCharArray();
                            //bar graph is just using three digits
                            for (int i = 0; i < DefaultSettings.BARGRAPH_DIGIT; i++)
                            {
                                maxArray = DigitsEncoder.SingleEncoding(maxValue[i], maxValue[i+1]);
                            }
                        }

                        // Slots CorrespondingLed through CorrespondingLed + SegmentsPerDigit - 1
                        // are assigned, not ORed, and Convert.ToByte turns true into 1. The bar
                        // path leaves segments and the other blink arrays untouched.
                        try
                        {
                            // Writes SegmentsPerDigit slots of blinkSlow starting at
                            // BindProperty.CorrespondingLed, not ls.CorrespondingLed. A slot
                            // blinks where the min and max encodings are equal.
                            for (int j = 0; j < DefaultSettings.SegmentsPerDigit; j++)
                            {
                                //blink slow when equal values
                                blinkSlow[ls.CorrespondingLed + j] = Convert.ToByte((maxArray[j] - minArray[j]) == 0);
                            }
                        }
                        catch(Exception exc)
                        {
                            // The array lengths are logged to trace index-range failures. The
                            // rethrow reaches UpdateHardwareStatus, which logs it again and skips
                            // the group.
                            TextFileLogger.LogMessage($"Segments: [{segments?.Length}], blinkFast: [{blinkFast.Length}], blinkSlow: [{blinkSlow.Length}], " +
                                $"blinkNormal: [{blinkNorm.Length}], maxArray: [{maxArray.Length}], minArray:[{minArray.Length}] " + exc);
                            // The bare throw keeps the original stack trace and leaves the loop,
                            // so bindings after this one are not evaluated.
                            throw;
                        }
                    }
                    else
                    {
                        // The double is passed as it is and truncated to int inside. A NaN value
                        // fails value >= 0 there and lights the minus-sign slot.
                        EvaluateNumericValue(ls, value, segmentsBuffer, blinkSlowBuffer, blinkNormBuffer, blinkFastBuffer);
                    }
                }
            }
        }

        /// <summary>
        /// The segment is on only while the flag matches. Blink criteria are checked against 1 or
        /// 0, so BlinkAbove and BlinkBelow thresholds compare with those values. Other speed values
        /// set no blink.
        /// </summary>
        private static void EvaluateFlagValue(DLC247LedSettings ls, bool value, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            // This is an assignment, so it also clears a bit an earlier numeric binding ORed into
            // this slot.
            segments[ls.CorrespondingLed] = (byte)(value ? 1 : 0);

            // An unmatched flag is checked as 0. With BlinkBelow at 0, 0 <= 0 holds, so the slot
            // gets a blink bit while its segment is off.
            if (CheckBlinkConditions(ls.BlinkingData, value ? 1 : 0))
            {
                switch (ls.BlinkingData.BlinkingSpeed)
                {
                    case BlinkingSpeed.Normal:
                        blinkNorm[ls.CorrespondingLed] = 1;
                        break;
                    case BlinkingSpeed.Slow:
                        blinkSlow[ls.CorrespondingLed] = 1;
                        break;
                    case BlinkingSpeed.Fast:
                        blinkFast[ls.CorrespondingLed] = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Values are ORed into the arrays, so bindings that share a slot add up rather than
        /// overwrite each other.
        /// </summary>
        private static void EvaluateNumericValue(DLC247LedSettings ls, double value, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            // A negative value lights only slot CorrespondingLed + 1 and never blinks.
            if (value >= 0)
            {
                // <=9 -> 1 bit
                // >9 -> more bits
                if (value < Math.Pow(2, ls.Digits))
                {
                    // The guard is a power of two, not of ten. With Digits 3 only 0 to 7 enter the
                    // switch, and 8 overflows. Digits of 0 or below also land in the default case,
                    // where only values under 1 pass, for four slots of zero.
                    switch (ls.Digits)
                    {
                        // Only the low bit of the truncated value lights the slot. 5 and 1.9 give
                        // 1, and 4 gives 0.
                        case 1:
                            // 1 digit, 8 leds
                            segments[ls.CorrespondingLed + 0] |= (byte)(((int)value) & 1);
                            // The blink check gets the untruncated double, while the blink bits
                            // copy the segment bits. With BlinkAbove 1.5, a value of 1.9 blinks
                            // its lit slot. A slot whose bit is 0 gets no blink bit.
                            if (CheckBlinkConditions(ls.BlinkingData, value))
                            {
                                switch (ls.BlinkingData.BlinkingSpeed)
                                {
                                    case BlinkingSpeed.Normal:
                                        blinkNorm[ls.CorrespondingLed + 0] |= (byte)(((int)value) & 1);
                                        break;
                                    case BlinkingSpeed.Slow:
                                        blinkSlow[ls.CorrespondingLed + 0] |= (byte)(((int)value) & 1);
                                        break;
                                    case BlinkingSpeed.Fast:
                                        blinkFast[ls.CorrespondingLed + 0] |= (byte)(((int)value) & 1);
                                        break;
                                }
                            }
                            break;
                        // Example with value 3: slot 0 gets (3 / 10) & 1 = 0 and slot 1 gets 3 & 1
                        // = 1.
                        case 2:
                            // 2 digits, 14 leds
                            segments[ls.CorrespondingLed + 0] |= (byte)(((int)value / 10) & 1);
                            segments[ls.CorrespondingLed + 1] |= (byte)(((int)value) & 1);
                            if (CheckBlinkConditions(ls.BlinkingData, value))
                            {
                                switch (ls.BlinkingData.BlinkingSpeed)
                                {
                                    case BlinkingSpeed.Normal:
                                        blinkNorm[ls.CorrespondingLed + 0] |= (byte)(((int)value / 10) & 1);
                                        blinkNorm[ls.CorrespondingLed + 1] |= (byte)(((int)value) & 1);
                                        break;
                                    case BlinkingSpeed.Slow:
                                        blinkSlow[ls.CorrespondingLed + 0] |= (byte)(((int)value / 10) & 1);
                                        blinkSlow[ls.CorrespondingLed + 1] |= (byte)(((int)value) & 1);
                                        break;
                                    case BlinkingSpeed.Fast:
                                        blinkFast[ls.CorrespondingLed + 0] |= (byte)(((int)value / 10) & 1);
                                        blinkFast[ls.CorrespondingLed + 1] |= (byte)(((int)value) & 1);
                                        break;
                                }
                            }
                            break;
                        // Only 0 to 7 reach this case, so value / 100 and value / 10 are 0. Just
                        // the last slot can light, from the low bit: 6 gives 0, 0, 0 and 7 gives
                        // 0, 0, 1.
                        case 3:
                            // 3 digits, 21 leds
                            segments[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) & 0x1);
                            segments[ls.CorrespondingLed + 1] |= (byte)(((int)value / 10) & 0x1);
                            segments[ls.CorrespondingLed + 2] |= (byte)(((int)value) & 0x1);
                            if (CheckBlinkConditions(ls.BlinkingData, value))
                            {
                                switch (ls.BlinkingData.BlinkingSpeed)
                                {
                                    case BlinkingSpeed.Normal:
                                        blinkNorm[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) & 0x1);
                                        blinkNorm[ls.CorrespondingLed + 1] |= (byte)(((int)value / 10) & 0x1);
                                        blinkNorm[ls.CorrespondingLed + 2] |= (byte)(((int)value) & 0x1);
                                        break;
                                    case BlinkingSpeed.Slow:
                                        blinkSlow[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) & 0x1);
                                        blinkSlow[ls.CorrespondingLed + 1] |= (byte)(((int)value / 10) & 0x1);
                                        blinkSlow[ls.CorrespondingLed + 2] |= (byte)(((int)value) & 0x1);
                                        break;
                                    case BlinkingSpeed.Fast:
                                        blinkFast[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) & 0x1);
                                        blinkFast[ls.CorrespondingLed + 1] |= (byte)(((int)value / 10) & 0x1);
                                        blinkFast[ls.CorrespondingLed + 2] |= (byte)(((int)value) & 0x1);
                                        break;
                                }
                            }
                            break;
                        // Covers Digits 4 and above. Slots are not masked: value 12 gives 0, 0, 1,
                        // 2.
                        default:
                            // 4 digits, 28 leds
                            // for example 6391 becomes 6 3 9 1
                            segments[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) / 10);
                            // Four slots are written whatever Digits is, and the first takes
                            // everything above the hundreds. With Digits 14, the value 12345 gives
                            // 12, 3, 4, 5. These slots hold whole digits, so ORing another binding
                            // into one mixes their bits: 2 | 1 gives 3.
                            segments[ls.CorrespondingLed + 1] |= (byte)(((int)value) / 100 % 10);
                            segments[ls.CorrespondingLed + 2] |= (byte)(((int)value) % 100 / 10);
                            segments[ls.CorrespondingLed + 3] |= (byte)(((int)value) % 10);
                            // The blink arrays get the same digit values as the segments, so a
                            // digit of 0 sets no blink in its slot.
                            if (CheckBlinkConditions(ls.BlinkingData, value))
                            {
                                switch (ls.BlinkingData.BlinkingSpeed)
                                {
                                    case BlinkingSpeed.Normal:
                                        blinkNorm[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) / 10);
                                        blinkNorm[ls.CorrespondingLed + 1] |= (byte)(((int)value) / 100 % 10);
                                        blinkNorm[ls.CorrespondingLed + 2] |= (byte)(((int)value) % 100 / 10);
                                        blinkNorm[ls.CorrespondingLed + 3] |= (byte)(((int)value) % 10);
                                        break;
                                    case BlinkingSpeed.Slow:
                                        blinkSlow[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) / 10);
                                        blinkSlow[ls.CorrespondingLed + 1] |= (byte)(((int)value) / 100 % 10);
                                        blinkSlow[ls.CorrespondingLed + 2] |= (byte)(((int)value) % 100 / 10);
                                        blinkSlow[ls.CorrespondingLed + 3] |= (byte)(((int)value) % 10);
                                        break;
                                    case BlinkingSpeed.Fast:
                                        blinkFast[ls.CorrespondingLed + 0] |= (byte)(((int)value / 100) / 10);
                                        blinkFast[ls.CorrespondingLed + 1] |= (byte)(((int)value) / 100 % 10);
                                        blinkFast[ls.CorrespondingLed + 2] |= (byte)(((int)value) % 100 / 10);
                                        blinkFast[ls.CorrespondingLed + 3] |= (byte)(((int)value) % 10);
                                        break;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // overflowing
                    for (int i = 0; i < ls.Digits; i++)
                        segments[ls.CorrespondingLed + i] = 1;
                }
            }
            // minus sign
            else
                segments[ls.CorrespondingLed + 1] = 1;
        }

        /// <summary>
        /// Bounds are inclusive. With BlinkBetween, min 3 and max 5, the values 3 and 5 blink and
        /// 5.1 does not. Any other criterion never blinks.
        /// </summary>
        private static bool CheckBlinkConditions(DLC247BlinkingSettings blinkSettings, double value)
        {
            // BlinkBelow and BlinkAbove include their thresholds: BlinkBelow 10 blinks at 10. A
            // NaN value fails every comparison, so only AlwaysBlink blinks it. BlinkMin above
            // BlinkMax never blinks.
            return (blinkSettings.BlinkingCriteria == BlinkingCriteria.AlwaysBlink)
                   || ((blinkSettings.BlinkingCriteria == BlinkingCriteria.BlinkBelow) && (value <= blinkSettings.BlinkBelow))
                   || ((blinkSettings.BlinkingCriteria == BlinkingCriteria.BlinkAbove) && (value >= blinkSettings.BlinkAbove))
                   || ((blinkSettings.BlinkingCriteria == BlinkingCriteria.BlinkBetween) && (value >= blinkSettings.BlinkMin) && (value <= blinkSettings.BlinkMax));
        }
    }
}
