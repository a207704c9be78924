/*
 * Turns one telemetry snapshot into four byte frames for a ProRace unit's segment displays and
 * LEDs. Evaluate allocates the frames, updates the lap-freeze state, then fills the two six-digit
 * displays (or the description of an item just paged to), the gear digit, the shift lights and the
 * other LEDs, in that order. ProcessButton is called separately for button presses: it moves the
 * left or right item index around its list and arms the description window that Evaluate checks.
 * FreezeLapTime spots a lap end and holds the last lap time until a one-shot timer clears the
 * flag, and the lap-time display cases read that flag. Settings are read only through the virtual
 * properties and PagingButton.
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
    /// The ProRace units with two six-digit displays and a gear digit. ProRace2, 3 and 4 differ
    /// only in their settings class, which their evaluators read through the protected members.
    /// </summary>
    internal class ProRace5Evaluator : AbstractProRace2Evaluator
    {
        /// <summary>
        /// Set only by the public constructor. A subclass built through the protected constructor
        /// leaves this null, so it must override every virtual member below, since each of them
        /// reads wds.
        /// </summary>
        private readonly BririRo.ConfigurationSettings.SimracingHardware.ProRace5Settings wds;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. Fields such as freezeLapTime
        /// and frozenLapTime may then be used from two threads at once.
        /// </summary>
        private readonly Timer frozenLapTimeTimer;
        /// <summary>
        /// True from a detected lap end until the timer fires. While it is true, the lap-time
        /// display cases show frozenLapTime in place of the live value.
        /// </summary>
        private bool freezeLapTime = false;
        private double frozenLapTime;
        /// <summary>
        /// The CurrentLapTime seen on the previous Evaluate. It starts at 0, so the first snapshot
        /// can only start a freeze if its current lap time is negative.
        /// </summary>
        private double lastCurrentLapTime;

        /// <summary>
        /// How long the last lap time stays on the displays after a lap ends.
        /// </summary>
        private const int frozenLapTimeDelay = 3000;

        /// <summary>
        /// Index into the left item list. ProcessSmallDisplays treats an index past the end of the
        /// list as no item, so that display is left unwritten.
        /// </summary>
        private int currentLeftDisplayDataIndex;

        private int currentRightDisplayDataIndex;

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
        /// Milliseconds that a paged item's description replaces both displays, measured from the
        /// press in ProcessButton.
        /// </summary>
        private const int dataItemDescriptionDelay = 1500;

        private DateTime showDataItemDescriptionTimeStart;
        private bool showDataItemDescription = false;
        private ConfigurationSettings.SimracingHardware.ProRaceDisplayedDataItem dataItemDescription;

        private int counter1 = 0;

        private int counter2 = 0;

        /// <summary>
        /// Chains to the protected constructor first, so the timer exists before the settings are
        /// stored.
        /// </summary>
        public ProRace5Evaluator(ConfigurationSettings.SimracingHardware.ProRace5Settings wds) : this()
        {
            this.wds = wds;
        }

        protected ProRace5Evaluator()
        {
            // AutoReset false makes each Start fire Elapsed once, 3000 ms later, not repeatedly.
            frozenLapTimeTimer = new Timer(frozenLapTimeDelay) { AutoReset = false };
            frozenLapTimeTimer.Elapsed += frozenLapTimeTimer_Elapsed;
        }

        /// <summary>
        /// These properties read wds on every access and do not cache it, so each Evaluate and
        /// button press sees the settings object's current arrays and flags.
        /// </summary>
        protected virtual ProRaceDisplayedDataItem[] LeftDisplayItems => wds.LeftDisplayItems;

        protected virtual ProRaceDisplayedDataItem[] RightDisplayItems => wds.RightDisplayItems;

        protected virtual LedSettingsSRH[] ShiftLightSettings => wds.ShiftLightSettings;

        protected virtual LedSettingsSRH[] OtherLedsSettings => wds.OtherLedsSettings;

        protected virtual bool ShowSpeedLimiterPattern => wds.ShowSpeedLimiterPattern;

        protected virtual bool ShowDescriptionOnDataChanges => wds.ShowDescriptionOnDataChanges;

        /// <summary>
        /// The paging button pressed: 0 left previous, 1 left next, 2 right previous, 3 right next,
        /// -1 none.
        /// </summary>
        protected virtual int PagingButton(int serialNumber, int buttonNumber)
        {
            // The checks run in order, and the first match wins if one button is set for two
            // roles. An unset button gives null through ?., and null == true is false, so it never
            // matches.
            return wds.LeftDisplayPrevButton?.Match(serialNumber, buttonNumber) == true ? 0
                : wds.LeftDisplayNextButton?.Match(serialNumber, buttonNumber) == true ? 1
                : wds.RightDisplayPrevButton?.Match(serialNumber, buttonNumber) == true ? 2
                : wds.RightDisplayNextButton?.Match(serialNumber, buttonNumber) == true ? 3
                : -1;
        }

        public void ProcessButton(int serialNumber, int buttonNumber)
        {
            int pagingButton = PagingButton(serialNumber, buttonNumber);
            bool left = pagingButton == 0 || pagingButton == 1;
            // A null list counts as empty, so the press changes nothing.
            ProRaceDisplayedDataItem[] items = (left ? LeftDisplayItems : RightDisplayItems) ?? new ProRaceDisplayedDataItem[0];
            if (pagingButton < 0 || items.Length == 0)
            {
                return;
            }
            // Even codes mean previous. Adding Length - 1 is the same as subtracting 1 modulo
            // Length but keeps the sum non-negative. With 4 items: previous from 0 gives (0 + 3) %
            // 4 = 3, and next from 3 gives (3 + 1) % 4 = 0.
            int step = pagingButton % 2 == 0 ? items.Length - 1 : 1;
            // The assignment both stores the new index in the property and yields it for the
            // lookup below.
            int index = left
                ? CurrentLeftDisplayDataIndex = (CurrentLeftDisplayDataIndex + step) % items.Length
                : CurrentRightDisplayDataIndex = (CurrentRightDisplayDataIndex + step) % items.Length;
            // A null entry still moves the index, but no description is armed for it.
            if (ShowDescriptionOnDataChanges && items[index] != null)
            {
                dataItemDescription = items[index];
                // Evaluate compares DateTime.Now against this to end the window after
                // dataItemDescriptionDelay.
                showDataItemDescriptionTimeStart = DateTime.Now;
                showDataItemDescription = true;
            }
        }

        /// <summary>
        /// This has the ElapsedEventHandler signature. When attached to frozenLapTimeTimer, it runs
        /// on a thread-pool thread, not on the thread that calls Evaluate.
        /// </summary>
        private void frozenLapTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Only the flag is cleared. frozenLapTime keeps its value but is ignored until the
            // next lap end.
            freezeLapTime = false;
        }

        /// <summary>
        /// When the current lap time falls back, a lap has ended: its time stays shown for a while.
        /// </summary>
        private void FreezeLapTime(IBririRoData data)
        {
            // For example, 95.2 followed by 0.3 starts a freeze. While a freeze is active, further
            // drops are ignored, so the held time is not replaced within the 3000 ms.
            if (data.CurrentLapTime < lastCurrentLapTime && !freezeLapTime)
            {
                frozenLapTime = data.LastLapTime;
                freezeLapTime = true;
                // Stop before Start makes the countdown begin again from the full delay.
                frozenLapTimeTimer.Stop();
                frozenLapTimeTimer.Start();
            }
            // Updated on every call, frozen or not, so the next comparison always uses the latest
            // snapshot.
            lastCurrentLapTime = data.CurrentLapTime;
        }

        /// <summary>
        /// isLeftDisplay picks the display group to fill. The helpers below come in separate _Left_
        /// and _Right_ versions, so a change to one side must be repeated on the other.
        /// </summary>
        private void ProcessSmallDisplays(BririRo.Common.Data.IBririRoData data, byte[] buff, bool isLeftDisplay)
        {
            // The ?. on the list and ElementAtOrDefault give null for a missing list, an index
            // outside the list, or a null entry, and all three leave this display untouched.
            ProRaceDisplayedDataItem item = isLeftDisplay
                ? LeftDisplayItems?.ElementAtOrDefault(CurrentLeftDisplayDataIndex)
                : RightDisplayItems?.ElementAtOrDefault(CurrentRightDisplayDataIndex);
            if (item == null)
            {
                return;
            }
            // The value is computed for every item, though LapAndPosition ignores it and reads
            // data directly.
            double value = GetDisplayedValue(item.DataItem, data);
            switch (item.DataItem)
            {
                case ProRaceDataSource.SystemTime:
                case ProRaceDataSource.SystemTimeWithSeconds:
                    if (isLeftDisplay)
                        EvaluateSystemTime_Left_Display(buff, value, item.DataItem == ProRaceDataSource.SystemTimeWithSeconds);
                    else
                        EvaluateSystemTime_Right_Display(buff, value, item.DataItem == ProRaceDataSource.SystemTimeWithSeconds);
                    break;
                case ProRaceDataSource.LapTime_Mssmmm:
                case ProRaceDataSource.BestLapTime:
                case ProRaceDataSource.LastLapTime:
                    // Only LapTime_Mssmmm takes the frozen time. BestLapTime and LastLapTime
                    // always show their live value.
                    value = item.DataItem == ProRaceDataSource.LapTime_Mssmmm && freezeLapTime ? frozenLapTime : value;
                    if (isLeftDisplay)
                        EvaluateLapTime_Mssmmm_Left_Displays(buff, value);
                    else
                        EvaluateLapTime_Mssmmm_Right_Displays(buff, value);
                    break;
                case ProRaceDataSource.LapTime_Mssm:
                    if (isLeftDisplay)
                        EvaluateLapTime_Mssm_Left_Displays(buff, freezeLapTime ? frozenLapTime : value);
                    else
                        EvaluateLapTime_Mssm_Right_Displays(buff, freezeLapTime ? frozenLapTime : value);
                    break;
                case ProRaceDataSource.LapTime_Mss:
                    if (isLeftDisplay)
                        EvaluateLapTime_Mss_Left_Displays(buff, freezeLapTime ? frozenLapTime : value);
                    else
                        EvaluateLapTime_Mss_Right_Displays(buff, freezeLapTime ? frozenLapTime : value);
                    break;
                case ProRaceDataSource.SessionTimeLeft:
                    // The Hmmss helpers take the time as the number H MM SS.
                    TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, value));
                    // For example, 3725 s is 1 h 2 min 5 s, giving 1*10000 + 2*100 + 5 = 10205.
                    // Hours past 9 wrap, so 11 h shows as 1. Math.Max above turns a negative time
                    // left into 0.
                    double hmmss = (int)time.TotalHours % 10 * 10000 + time.Minutes * 100 + time.Seconds;
                    if (isLeftDisplay)
                        EvaluateLapTime_Hmmss_Left_Displays(buff, hmmss);
                    else
                        EvaluateLapTime_Hmmss_Right_Displays(buff, hmmss);
                    break;
                case ProRaceDataSource.GapFromLeader:
                case ProRaceDataSource.GapFromNext:
                case ProRaceDataSource.GapFromBehind:
                case ProRaceDataSource.DeltaToBestLap:
                case ProRaceDataSource.DeltaToSessionBestLap:
                case ProRaceDataSource.DeltaToSessionLastLap:
                case ProRaceDataSource.DeltaToOptimalLap:
                case ProRaceDataSource.DeltaToSessionOptimalLap:
                    // The third argument is true for the right display group.
                    EvaluateDeltaTime(buff, value, !isLeftDisplay);
                    break;
                case ProRaceDataSource.LapAndPosition:
                    // Each number is padded to three characters, so lap 7 at position 12 gives "
                    // 7 12". PadLeft never shortens, so a number wider than three shifts the rest,
                    // and the loop shows only the first six characters.
                    string lapAndPosition = data.CurrentLap.ToString().PadLeft(3) + data.Position.ToString().PadLeft(3);
                    for (byte pos = 0; pos < 6; pos++)
                    {
                        if (isLeftDisplay)
                            DisplayChar_Left_Displays(buff, pos, lapAndPosition[pos]);
                        else
                            DisplayChar_Right_Displays(buff, pos, lapAndPosition[pos]);
                    }
                    break;
                case ProRaceDataSource.Position:
                case ProRaceDataSource.Lap:
                case ProRaceDataSource.SpeedKmh:
                case ProRaceDataSource.SpeedMph:
                case ProRaceDataSource.Rpm:
                case ProRaceDataSource.GearPosition:
                case ProRaceDataSource.DrsNumberActivations:
                case ProRaceDataSource.OdometerKm:
                case ProRaceDataSource.OdometerMiles:
                    // Math.Round rounds halves to the even number here, so 2.5 shows as 2 and
                    // 123.6 as 124. The invariant culture keeps digit output the same on every
                    // locale.
                    string whole = Math.Round(value).ToString("0", CultureInfo.InvariantCulture);
                    if (isLeftDisplay)
                        DisplayStringOnLeftDisplays(buff, whole);
                    else
                        DisplayStringOnRightDisplays(buff, whole);
                    break;
                default:
                    // Every other item shows one decimal with a '.' separator, for example 12.345
                    // as "12.3".
                    if (isLeftDisplay)
                        DisplayNumericValue_OneDecimalDigit_Left_Displays(buff, value);
                    else
                        DisplayNumericValue_OneDecimalDigit_Right_Displays(buff, value);
                    break;
            }
        }

        /// <summary>
        /// -1 shows r, 0 shows n, and gears 1 to 9 their digit.
        /// </summary>
        private void ProcessGearIndicator(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
            // Any negative gear shows r, not only -1, and gears above 9 show '-'. For gear 3, '0'
            // + 3 gives the character '3'.
            char gear = data.Gear < 0 ? 'r' : data.Gear == 0 ? 'n' : data.Gear > 9 ? '-' : (char)('0' + data.Gear);
            // Assigns the whole byte, replacing whatever the display pass wrote at this index.
            buff[GEAR_INDICATOR_BYTE_INDEX] = ProRace2Segments_GearIndicator.GetSegments(gear);
        }

        private void ProcessOtherLeds(IBririRoData data, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            // A null LED list is treated as empty, so nothing is lit.
            foreach (LedSettingsSRH led in OtherLedsSettings ?? new LedSettingsSRH[0])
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
            foreach (LedSettingsSRH led in ShiftLightSettings ?? new LedSettingsSRH[0])
            {
                // The condition is tested for each LED. In limiter mode, each shift light's bit is
                // ORed into segments and blinkNorm, leaving other bits in the same byte intact.
                // For example, BitIndex 5 sets 0x20.
                if (ShowSpeedLimiterPattern && data.SpeedLimiter)
                {
                    segments[led.ByteIndex] |= (byte)(1 << led.BitIndex);
                    blinkNorm[led.ByteIndex] |= (byte)(1 << led.BitIndex);
                }
                else
                {
                    ProcessLed(data, led, segments, blinkSlow, blinkNorm, blinkFast);
                }
            }
        }

        /// <summary>
        /// This is static, like EvaluateFlag and EvaluateNumericValue. Its result depends only on
        /// the arguments and never on evaluator state such as freezeLapTime or the description
        /// timer.
        /// </summary>
        private static bool CheckCondition(BririRo.Common.Data.IBririRoData data, ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            // Forwards to the base class's static method, with the same arguments and result.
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
        /// Hours and minutes of the day (and seconds, without points), from seconds since midnight.
        /// </summary>
        private void EvaluateSystemTime_Right_Display(byte[] buff, double systemTime, bool showSeconds)
        {
            DisplayStringOnRightDisplays(buff, SystemTimeText(systemTime, showSeconds));
        }

        private void EvaluateSystemTime_Left_Display(byte[] buff, double systemTime, bool showSeconds)
        {
            DisplayStringOnLeftDisplays(buff, SystemTimeText(systemTime, showSeconds));
        }

        private static string SystemTimeText(double systemTime, bool showSeconds)
        {
            // TimeSpan.Hours is the 0 to 23 part, so 90000 s (25 h) shows as 01.00. 45296 s gives
            // "123456" with seconds and "12.34" without.
            TimeSpan time = TimeSpan.FromSeconds(systemTime);
            return showSeconds
                ? string.Format("{0:00}{1:00}{2:00}", time.Hours, time.Minutes, time.Seconds)
                : string.Format("{0:00}.{1:00}", time.Hours, time.Minutes);
        }

        /// <summary>
        /// Six digits M SS mmm, with no room for points.
        /// </summary>
        private void EvaluateLapTime_Mssmmm_Right_Displays(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            // For example, 83.456 s gives "123456". Minutes % 10 keeps one digit, so a 10:05 lap
            // shows its minutes as 0.
            DisplayStringOnRightDisplays(buff, string.Format("{0}{1:00}{2:000}", time.Minutes % 10, time.Seconds, time.Milliseconds));
        }

        private void EvaluateLapTime_Mssmmm_Left_Displays(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            DisplayStringOnLeftDisplays(buff, string.Format("{0}{1:00}{2:000}", time.Minutes % 10, time.Seconds, time.Milliseconds));
        }

        private void EvaluateLapTime_Mssm_Right_Displays(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            // Tenths come from integer division and are cut off, not rounded: 83.456 s gives
            // "1.23.4".
            DisplayStringOnRightDisplays(buff, string.Format("{0}.{1:00}.{2}", time.Minutes % 10, time.Seconds, time.Milliseconds / 100));
        }

        private void EvaluateLapTime_Mssm_Left_Displays(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            DisplayStringOnLeftDisplays(buff, string.Format("{0}.{1:00}.{2}", time.Minutes % 10, time.Seconds, time.Milliseconds / 100));
        }

        private void EvaluateLapTime_Mss_Left_Displays(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            // 83.456 s gives "1.23", with the fraction dropped.
            DisplayStringOnLeftDisplays(buff, string.Format("{0}.{1:00}", time.Minutes % 10, time.Seconds));
        }

        private void EvaluateLapTime_Mss_Right_Displays(byte[] buff, double lapTime)
        {
            TimeSpan time = TimeSpan.FromSeconds(lapTime);
            DisplayStringOnRightDisplays(buff, string.Format("{0}.{1:00}", time.Minutes % 10, time.Seconds));
        }

        /// <summary>
        /// One character at digit pos (0 to 5) of the left displays, from that digit's table.
        /// </summary>
        private void DisplayChar_Left_Displays(byte[] buff, byte pos, char c)
        {
            // pos must be 0 to 5. A larger value throws IndexOutOfRangeException. The array is
            // rebuilt on each call, so it reads the current index fields.
            byte[] indexes = { LEFT_DISPLAY_1_BYTE_INDEX, LEFT_DISPLAY_2_BYTE_INDEX, LEFT_DISPLAY_3_BYTE_INDEX, LEFT_DISPLAY_4_BYTE_INDEX, LEFT_DISPLAY_5_BYTE_INDEX, LEFT_DISPLAY_6_BYTE_INDEX };
            buff[indexes[pos]] = DigitSegments(pos, c);
        }

        private void DisplayChar_Right_Displays(byte[] buff, byte pos, char c)
        {
            byte[] indexes = { RIGHT_DISPLAY_1_BYTE_INDEX, RIGHT_DISPLAY_2_BYTE_INDEX, RIGHT_DISPLAY_3_BYTE_INDEX, RIGHT_DISPLAY_4_BYTE_INDEX, RIGHT_DISPLAY_5_BYTE_INDEX, RIGHT_DISPLAY_6_BYTE_INDEX };
            buff[indexes[pos]] = DigitSegments(pos, c);
        }

        private static byte DigitSegments(byte pos, char c)
        {
            // Digits 0, 1 and 2 each have their own table, and digits 3 to 5 share one. A
            // character missing from the chosen table leaves that digit blank.
            var table = pos == 0 ? ProRace2Segments_SmallDisplays.dict_displays_123
                : pos == 1 ? ProRace2Segments_SmallDisplays.dict_displays_456
                : pos == 2 ? ProRace2Segments_SmallDisplays.dict_displays_789
                : ProRace2Segments_SmallDisplays.dict_displays_10_11_12;
            return table.TryGetValue(c, out byte segments) ? segments : (byte)0;
        }

        private void DisplayNumericValue_OneDecimalDigit_Left_Displays(byte[] buff, double value)
        {
            // A negative value keeps its minus sign, so it uses one more character than the digits
            // alone.
            DisplayStringOnLeftDisplays(buff, value.ToString("0.0", CultureInfo.InvariantCulture));
        }

        private void DisplayNumericValue_OneDecimalDigit_Right_Displays(byte[] buff, double value)
        {
            DisplayStringOnRightDisplays(buff, value.ToString("0.0", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Fills the four frames of BUFFER_LENGTH bytes: both displays (or the description of an
        /// item just chosen), the gear digit, the shift lights and the other LEDs.
        /// </summary>
        public override void Evaluate(BririRo.ConfigurationSettings.SimracingHardware.AbstractControllerSettings displaySettings, BririRo.Common.Data.IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            // Fresh zeroed frames on each call mean nothing lit in the previous frame carries
            // over. Every segment and blink bit must be set again here.
            segments = new byte[BUFFER_LENGTH];
            blinkSlow = new byte[BUFFER_LENGTH];
            blinkNorm = new byte[BUFFER_LENGTH];
            blinkFast = new byte[BUFFER_LENGTH];

            // This runs before the displays, so a lap ending on this snapshot already shows the
            // frozen time.
            FreezeLapTime(data);
            // The description replaces both displays only while less than 1500 ms have passed
            // since the press. The gear digit and LEDs below are still drawn.
            if (showDataItemDescription && (DateTime.Now - showDataItemDescriptionTimeStart).TotalMilliseconds < dataItemDescriptionDelay)
            {
                DisplayDataItemDescription(segments, dataItemDescription);
            }
            else
            {
                // Clearing the flag ends the window for good, until the next paging press arms it
                // again.
                showDataItemDescription = false;
                ProcessSmallDisplays(data, segments, true);
                ProcessSmallDisplays(data, segments, false);
            }
            // The gear byte is assigned after the displays. The LED passes that follow OR their
            // bits in, so LED bits aimed at any byte written earlier are kept.
            ProcessGearIndicator(data, segments);
            ProcessRevLights(data, segments, blinkSlow, blinkNorm, blinkFast);
            ProcessOtherLeds(data, segments, blinkSlow, blinkNorm, blinkFast);
        }

    }
}
