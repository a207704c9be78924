/*
 * Builds, on each call to Evaluate, four byte frames for a device with segment displays, a gear
 * digit and LEDs. One frame holds the lit segments, and the other three mark what blinks slowly,
 * normally or fast. Evaluate reads the data item chosen for each display, formats it as text, and
 * turns each character into segment bytes through DisplayText and the two segment tables. LED bits
 * come from the base class's ProcessLed. State carries over between calls: ProcessButton moves the
 * left and right item indices and starts a short description display, and FreezeLapTime compares
 * each call's lap time with the one before it and uses a one-shot timer to hold a finished lap's
 * time on screen.
 */
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.SimracingHardware;
using System;
using System.Globalization;
using System.Linq;
using System.Timers;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Fills the frames that AbstractEvaluator's callers receive from the Evaluate override, using
    /// the ProRaceSettings given at construction.
    /// </summary>
    internal class ProRaceEvaluator : AbstractEvaluator
    {
        /// <summary>
        /// Length of each of the four frames: bytes 0 to 9 hold the displays and the gear digit,
        /// 10 to 14 the shift lights, 15 to 18 the brightness of the green, red, yellow and blue
        /// LEDs, and the LEDs may use any byte their ByteIndex names.
        /// </summary>
        internal const int BUFFER_LENGTH = 24;

        /// <summary>
        /// These indices are public and not readonly, so any code holding the evaluator can change
        /// them.
        /// </summary>
        public byte LEFT_DISPLAY_1_BYTE_INDEX = 0;
        public byte LEFT_DISPLAY_2_BYTE_INDEX = 1;
        public byte LEFT_DISPLAY_3_BYTE_INDEX = 2;
        /// <summary>
        /// The gear digit is encoded with ProRaceSegments_GearIndicator, not the small-display
        /// table that the other nine digits use.
        /// </summary>
        public byte GEAR_INDICATOR_BYTE_INDEX = 3;
        /// <summary>
        /// The six right digits run in order from left to right. DisplayText fills them from the
        /// last index backward, so RIGHT_DISPLAY_6 gets the final character of the text.
        /// </summary>
        public byte RIGHT_DISPLAY_1_BYTE_INDEX = 4;
        public byte RIGHT_DISPLAY_2_BYTE_INDEX = 5;
        public byte RIGHT_DISPLAY_3_BYTE_INDEX = 6;
        public byte RIGHT_DISPLAY_4_BYTE_INDEX = 7;
        public byte RIGHT_DISPLAY_5_BYTE_INDEX = 8;
        public byte RIGHT_DISPLAY_6_BYTE_INDEX = 9;
        /// <summary>
        /// Read again on every call: the item lists, buttons, LED settings, description option and
        /// brightness bytes.
        /// </summary>
        private readonly BririRo.ConfigurationSettings.SimracingHardware.ProRaceSettings wds;

        /// <summary>
        /// Index into LeftDisplayItems. ProcessButton keeps it within the list by modulo. An index
        /// outside the list makes ElementAtOrDefault return null, which leaves the left digits
        /// blank.
        /// </summary>
        private int currentLeftDisplayDataIndex;

        private int currentRightDisplayDataIndex;

        /// <summary>
        /// The setters accept any value unchecked. Range is enforced only when ProcessButton steps
        /// the index.
        /// </summary>
        public int CurrentLeftDisplayDataIndex
        {
            get { return currentLeftDisplayDataIndex; }
            set { currentLeftDisplayDataIndex = value; }
        }

        public int CurrentRightDisplayDataIndex
        {
            get { return currentRightDisplayDataIndex; }
            set { currentRightDisplayDataIndex = value; }
        }

        /// <summary>
        /// One-shot timer that ends the lap-time freeze 3000 ms after the lap change is seen.
        /// </summary>
        private readonly Timer frozenLapTimeTimer;
        /// <summary>
        /// True while the displays show frozenLapTime in place of the running lap time. It is
        /// cleared from the timer's Elapsed handler.
        /// </summary>
        private bool freezeLapTime = false;
        private double frozenLapTime;
        /// <summary>
        /// Lap time from the previous call. A lower value on the next call marks the start of a new
        /// lap.
        /// </summary>
        private double lastCurrentLapTime;

        /// <summary>
        /// How long the last lap time stays on the displays after a lap ends.
        /// </summary>
        private const int frozenLapTimeDelay = 3000;

        /// <summary>
        /// Milliseconds that a chosen item's description stays up. This is checked against
        /// DateTime.Now in Evaluate, not by a timer.
        /// </summary>
        private const int dataItemDescriptionDelay = 1500;

        private DateTime showDataItemDescriptionTimeStart;
        private bool showDataItemDescription = false;
        /// <summary>
        /// The item whose description DisplayDataItemDescription draws. It is set only when
        /// showDataItemDescription is turned on.
        /// </summary>
        private ConfigurationSettings.SimracingHardware.ProRaceDisplayedDataItem dataItemDescription;

        public ProRaceEvaluator(ConfigurationSettings.SimracingHardware.ProRaceSettings wds)
        {
            this.wds = wds;
            // AutoReset false makes the timer fire once per Start, not every 3000 ms.
            frozenLapTimeTimer = new Timer(frozenLapTimeDelay) { AutoReset = false };
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the freeze can end
            // between or during calls to Evaluate.
            frozenLapTimeTimer.Elapsed += frozenLapTimeTimer_Elapsed;
        }

        public void ProcessButton(ConfigurationSettings.SimracingHardware.ProRaceButtons button)
        {
            // Null lists count as empty, so a button for a display with no items falls to the
            // final return and changes nothing.
            ProRaceDisplayedDataItem[] leftItems = wds.LeftDisplayItems ?? new ProRaceDisplayedDataItem[0];
            ProRaceDisplayedDataItem[] rightItems = wds.RightDisplayItems ?? new ProRaceDisplayedDataItem[0];
            ProRaceDisplayedDataItem shown;
            // The index is assigned inside the subscript, so the field updates and that same value
            // picks the item. With 4 items, Prev from 0 gives (0+4-1)%4 = 3, and Next from 3 gives
            // 0. Adding Length before subtracting keeps the operand non-negative. Branches are
            // tested in order, so a button bound to two actions triggers only the first one whose
            // list has items.
            if (button == wds.LeftDisplayNextButton && leftItems.Length > 0)
                shown = leftItems[CurrentLeftDisplayDataIndex = (CurrentLeftDisplayDataIndex + 1) % leftItems.Length];
            else if (button == wds.LeftDisplayPrevButton && leftItems.Length > 0)
                shown = leftItems[CurrentLeftDisplayDataIndex = (CurrentLeftDisplayDataIndex + leftItems.Length - 1) % leftItems.Length];
            else if (button == wds.RightDisplayNextButton && rightItems.Length > 0)
                shown = rightItems[CurrentRightDisplayDataIndex = (CurrentRightDisplayDataIndex + 1) % rightItems.Length];
            else if (button == wds.RightDisplayPrevButton && rightItems.Length > 0)
                shown = rightItems[CurrentRightDisplayDataIndex = (CurrentRightDisplayDataIndex + rightItems.Length - 1) % rightItems.Length];
            else
                return;

            // A null slot in the array starts no description. Each press resets the start time,
            // which restarts the 1500 ms window.
            if (wds.ShowDescriptionOnDataChanges && shown != null)
            {
                dataItemDescription = shown;
                showDataItemDescriptionTimeStart = DateTime.Now;
                showDataItemDescription = true;
            }
        }

        private void frozenLapTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            freezeLapTime = false;
        }

        /// <summary>
        /// When the current lap time falls back, a lap has ended: its time stays shown for a while.
        /// </summary>
        private void FreezeLapTime(IBririRoData data)
        {
            // Example: 92.4 s on one call and 0.1 s on the next means a lap ended, so LastLapTime
            // is captured. The !freezeLapTime check stops a second drop during the freeze from
            // recapturing the time or restarting the timer.
            if (data.CurrentLapTime < lastCurrentLapTime && !freezeLapTime)
            {
                frozenLapTime = data.LastLapTime;
                freezeLapTime = true;
                // Stop before Start makes the 3000 ms count begin now, even if the timer was still
                // running.
                frozenLapTimeTimer.Stop();
                frozenLapTimeTimer.Start();
            }
            // Stored on every call, so the comparison is always with the immediately preceding
            // Evaluate.
            lastCurrentLapTime = data.CurrentLapTime;
        }

        /// <summary>
        /// The three left digits show the chosen item as a whole number.
        /// </summary>
        private void ProcessLeftDisplays(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
            // ElementAtOrDefault returns null both for an index outside the list and for a null
            // slot. In either case the left digits keep their zero bytes.
            ProRaceDisplayedDataItem item = wds.LeftDisplayItems?.ElementAtOrDefault(CurrentLeftDisplayDataIndex);
            if (item != null)
            {
                // Example: 87.6 shows "88". 1234 becomes "1234", and DisplayText keeps only "234"
                // on the three digits.
                DisplayNumericValueLeftDisplays_NoDecimalDigit(buff, GetDisplayedValue(item.DataItem, data));
            }
        }

        /// <summary>
        /// -1 shows r, 0 shows n, and gears 1 to 9 their digit.
        /// </summary>
        private void ProcessGearIndicator(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
            // Example: gear -1 gives 'r', gear 3 gives '3', and gear 12 gives '-'.
            char gear = data.Gear < 0 ? 'r' : data.Gear == 0 ? 'n' : data.Gear > 9 ? '-' : (char)('0' + data.Gear);
            buff[GEAR_INDICATOR_BYTE_INDEX] = ProRaceSegments_GearIndicator.GetSegments(gear);
        }

        private void ProcessOtherLeds(IBririRoData data, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            // A null list lights no extra LEDs. Each entry writes into the four frames at its own
            // ByteIndex and BitIndex through ProcessLed.
            foreach (LedSettingsSRH led in wds.OtherLedsSettings ?? new LedSettingsSRH[0])
            {
                ProcessLed(data, led, segments, blinkSlow, blinkNorm, blinkFast);
            }
        }

        /// <summary>
        /// With the speed limiter on and its pattern chosen, every shift light blinks; otherwise
        /// each follows its conditions.
        /// </summary>
        private void ProcessRevLights(IBririRoData data, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            foreach (LedSettingsSRH led in wds.ShiftLightSettings ?? new LedSettingsSRH[0])
            {
                // The limiter check is made per LED, so either all shift lights follow the pattern
                // or none do.
                if (wds.ShowSpeedLimiterPattern && data.SpeedLimiter)
                {
                    // The bit is ORed into the byte, so other LEDs sharing that byte keep their
                    // bits. Example: BitIndex 3 sets 0x08.
                    segments[led.ByteIndex] |= (byte)(1 << led.BitIndex);
                    // Setting the same bit in blinkNorm makes a lit shift light blink at the
                    // normal rate.
                    blinkNorm[led.ByteIndex] |= (byte)(1 << led.BitIndex);
                }
                else
                {
                    ProcessLed(data, led, segments, blinkSlow, blinkNorm, blinkFast);
                }
            }
        }

        /// <summary>
        /// These wrappers pass their arguments to the base class's static methods unchanged.
        /// </summary>
        private static bool CheckCondition(BririRo.Common.Data.IBririRoData data, ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            return AbstractEvaluator.CheckCondition(data, condition);
        }

        private static bool EvaluateFlag(bool flag, ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            return AbstractEvaluator.EvaluateFlag(flag, condition);
        }

        private static bool EvaluateNumericValue(double value, BririRo.ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            return AbstractEvaluator.EvaluateNumericValue(value, condition);
        }

        /// <summary>
        /// Hours and minutes of the day, from seconds since midnight.
        /// </summary>
        private void EvaluateSystemTime(byte[] buff, double systemTime)
        {
            // Example: 49530 s is 13:45:30 and gives "13.45", which fills the four right-hand
            // digits, with the point on the digit showing 3. TimeSpan.Hours wraps at 24.
            TimeSpan time = TimeSpan.FromSeconds(systemTime);
            DisplayRightDisplays(buff, string.Format("{0:00}.{1:00}", time.Hours, time.Minutes));
        }

        private void EvaluateLapTime_Mssmmm(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            // Example: 83.456 s gives "1.23.456", which is eight characters but six digits because
            // each '.' merges into the digit before it. Minutes % 10 keeps one digit, so 12
            // minutes shows as 2.
            DisplayRightDisplays(buff, string.Format("{0}.{1:00}.{2:000}", time.Minutes % 10, time.Seconds, time.Milliseconds));
        }

        private void EvaluateLapTime_Mssm(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            // Milliseconds / 100 is integer division, so tenths are truncated. 83.456 s gives
            // "1.23.4".
            DisplayRightDisplays(buff, string.Format("{0}.{1:00}.{2}", time.Minutes % 10, time.Seconds, time.Milliseconds / 100));
        }

        private void EvaluateDeltaTime(byte[] buff, double deltaTime)
        {
            // The sign is added separately and "0.00" rounds the magnitude. Example: -0.347 gives
            // "-0.35", and -0.004 gives "-0.00".
            DisplayRightDisplays(buff, (deltaTime < 0 ? "-" : "") + Math.Abs(deltaTime).ToString("0.00", CultureInfo.InvariantCulture));
        }

        private void EvaluateTime_Hmmss(byte[] buff, double time)
        {
            // Negative times are clamped to zero. TotalHours cast to int and taken % 10 keeps one
            // hour digit: 3723 s gives "1.02.03", and 14:05:09 gives "4.05.09".
            TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, time));
            DisplayRightDisplays(buff, string.Format("{0}.{1:00}.{2:00}", (int)span.TotalHours % 10, span.Minutes, span.Seconds));
        }

        private void EvaluateLapTime_Mss(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            // Example: 83.4 s gives "1.23", using three digits.
            DisplayRightDisplays(buff, string.Format("{0}.{1:00}", time.Minutes % 10, time.Seconds));
        }

        private void DisplayNumericValueLeftDisplays_NoDecimalDigit(byte[] buff, double value)
        {
            // Math.Round defaults to rounding half to even, so 2.5 shows "2" and 3.5 shows "4".
            DisplayText(buff, Math.Round(value).ToString("0", CultureInfo.InvariantCulture), LEFT_DISPLAY_1_BYTE_INDEX, LEFT_DISPLAY_2_BYTE_INDEX, LEFT_DISPLAY_3_BYTE_INDEX);
        }

        /// <summary>
        /// Values too wide for six digits with two decimals lose the decimals.
        /// </summary>
        private void DisplayNumericValueRightDisplays_TwoDecimalDigits(byte[] buff, double value)
        {
            // The '.' uses no digit of its own, so up to 7 characters fit on six digits. Example:
            // 1234.567 gives "1234.57" and is kept. 12345.6 gives "12345.60" (8 characters), so it
            // falls back to "12346".
            string text = value.ToString("0.00", CultureInfo.InvariantCulture);
            DisplayRightDisplays(buff, text.Length > 7 ? value.ToString("0", CultureInfo.InvariantCulture) : text);
        }

        private void ProcessRightDisplays(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
            // Same null handling as the left display. A missing item leaves the right digits at
            // zero.
            ProRaceDisplayedDataItem item = wds.RightDisplayItems?.ElementAtOrDefault(CurrentRightDisplayDataIndex);
            if (item == null)
            {
                return;
            }
            // The value is fetched once, before the format is chosen.
            double value = GetDisplayedValue(item.DataItem, data);
            switch (item.DataItem)
            {
                case ProRaceDataSource.SystemTime:
                    EvaluateSystemTime(buff, value);
                    break;
                case ProRaceDataSource.SystemTimeWithSeconds:
                case ProRaceDataSource.SessionTimeLeft:
                    EvaluateTime_Hmmss(buff, value);
                    break;
                case ProRaceDataSource.LapTime_Mssmmm:
                    // Only the three running lap-time formats are replaced by the frozen time.
                    // BestLapTime and LastLapTime always show their own value.
                    EvaluateLapTime_Mssmmm(buff, freezeLapTime ? frozenLapTime : value);
                    break;
                case ProRaceDataSource.LapTime_Mssm:
                    EvaluateLapTime_Mssm(buff, freezeLapTime ? frozenLapTime : value);
                    break;
                case ProRaceDataSource.LapTime_Mss:
                    EvaluateLapTime_Mss(buff, freezeLapTime ? frozenLapTime : value);
                    break;
                case ProRaceDataSource.BestLapTime:
                case ProRaceDataSource.LastLapTime:
                    EvaluateLapTime_Mssmmm(buff, value);
                    break;
                case ProRaceDataSource.GapFromLeader:
                case ProRaceDataSource.GapFromNext:
                case ProRaceDataSource.GapFromBehind:
                case ProRaceDataSource.DeltaToBestLap:
                case ProRaceDataSource.DeltaToSessionBestLap:
                case ProRaceDataSource.DeltaToSessionLastLap:
                case ProRaceDataSource.DeltaToOptimalLap:
                case ProRaceDataSource.DeltaToSessionOptimalLap:
                    // Gaps and deltas are shown signed with two decimals.
                    EvaluateDeltaTime(buff, value);
                    break;
                default:
                    DisplayNumericValueRightDisplays_TwoDecimalDigits(buff, value);
                    break;
            }
        }

        /// <summary>
        /// The description (or name) of the item just chosen, across the nine digits.
        /// </summary>
        private void DisplayDataItemDescription(byte[] buff)
        {
            // Falls back to Name when Description is null, empty or only whitespace.
            string text = string.IsNullOrWhiteSpace(dataItemDescription.Description) ? dataItemDescription.Name : dataItemDescription.Description;
            // Example: "Fuel" with unit "L" becomes "FUEL L   ", so the left digits show "FUE" and
            // the right digits show "L L   ". A '/' becomes 'P', as in "KM/H" to "KMPH". Anything
            // past nine characters is dropped, and characters missing from the segment table show
            // blank.
            text = (text + " " + dataItemDescription.Unit).Trim().ToUpperInvariant().Replace('/', 'P').PadRight(9);
            DisplayText(buff, text.Substring(0, 3), LEFT_DISPLAY_1_BYTE_INDEX, LEFT_DISPLAY_2_BYTE_INDEX, LEFT_DISPLAY_3_BYTE_INDEX);
            DisplayRightDisplays(buff, text.Substring(3, 6));
        }

        private void DisplayRightDisplays(byte[] buff, string text)
        {
            DisplayText(buff, text, RIGHT_DISPLAY_1_BYTE_INDEX, RIGHT_DISPLAY_2_BYTE_INDEX, RIGHT_DISPLAY_3_BYTE_INDEX, RIGHT_DISPLAY_4_BYTE_INDEX, RIGHT_DISPLAY_5_BYTE_INDEX, RIGHT_DISPLAY_6_BYTE_INDEX);
        }

        /// <summary>
        /// Right-aligns the text on the digits; a '.' lights the decimal point of the digit before
        /// it. Text longer than the digits keeps its last characters.
        /// </summary>
        private static void DisplayText(byte[] buff, string text, params byte[] digitIndexes)
        {
            // The digit count falls as characters are placed, and the loop stops at zero, so
            // leading characters beyond the available digits are dropped.
            int digit = digitIndexes.Length;
            for (int i = text.Length - 1; i >= 0 && digit > 0; i--)
            {
                // The i > 0 check means a '.' at the very start of the text takes a digit by
                // itself, showing only the point.
                if (text[i] == '.' && i > 0)
                {
                    // The --i consumes the preceding character, so "1.2" places '2' on the last
                    // digit and '1' with its point on the digit before it.
                    buff[digitIndexes[--digit]] = (byte)(ProRaceSegments_SmallDisplays.GetSegments(text[--i]) | ProRaceSegments_SmallDisplays.GetSegments('.'));
                }
                else
                {
                    buff[digitIndexes[--digit]] = ProRaceSegments_SmallDisplays.GetSegments(text[i]);
                }
            }
        }

        private int counter1 = 0;

        private int counter2 = 0;

        /// <summary>
        /// Fills the four frames of BUFFER_LENGTH bytes: displays (or the description of an item
        /// just chosen), gear digit, shift lights and other LEDs, and the LED brightness bytes.
        /// </summary>
        public override void Evaluate(BririRo.ConfigurationSettings.SimracingHardware.AbstractControllerSettings displaySettings, BririRo.Common.Data.IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            // Fresh zeroed frames on every call, so nothing lit on a previous frame carries over
            // and later steps only OR or assign bits.
            segments = new byte[BUFFER_LENGTH];
            blinkSlow = new byte[BUFFER_LENGTH];
            blinkNorm = new byte[BUFFER_LENGTH];
            blinkFast = new byte[BUFFER_LENGTH];

            // Runs before the right displays are drawn, so a lap that ends on this call already
            // shows the frozen time.
            FreezeLapTime(data);
            // While the description window is open, the left and right displays show it in place
            // of the data. The gear digit and LEDs below are drawn either way.
            if (showDataItemDescription && (DateTime.Now - showDataItemDescriptionTimeStart).TotalMilliseconds < dataItemDescriptionDelay)
            {
                DisplayDataItemDescription(segments);
            }
            else
            {
                // Cleared once the window has passed, so later calls skip the time check until
                // ProcessButton starts a new window.
                showDataItemDescription = false;
                ProcessLeftDisplays(data, segments);
                ProcessRightDisplays(data, segments);
            }
            ProcessGearIndicator(data, segments);
            ProcessRevLights(data, segments, blinkSlow, blinkNorm, blinkFast);
            ProcessOtherLeds(data, segments, blinkSlow, blinkNorm, blinkFast);

            // Assigned after all LED processing, so these four bytes always end up holding the
            // brightness settings, replacing any LED bits that a ByteIndex of 15 to 18 put there.
            segments[15] = wds.GreenLEDsBrightness;
            segments[16] = wds.RedLEDsBrightness;
            segments[17] = wds.YellowLEDsBrightness;
            segments[18] = wds.BlueLEDsBrightness;
        }
    }
}
