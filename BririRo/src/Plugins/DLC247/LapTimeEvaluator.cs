using BririRo.ConfigurationSettings;
using BririRo.Common.Data;
using System.Timers;
using BririRo.Common.Data.Items;


namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Lap Time evaluator
    /// </summary>
    class LapTimeEvaluator : Evaluator
    {
        /// <summary>
        /// Frozen timer data
        /// </summary>
        double lastCurrentLapTime = 0;
        /// <summary>
        /// Lap time, divided by LAP_TIME_DIVIDER, that is shown while freezeLapTime is true.
        /// </summary>
        double frozenLapTime = 0;
        bool freezeLapTime = false;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the thread that calls
        /// Evaluate.
        /// </summary>
        readonly private Timer frozenLapTimeTimer;  // Timer used to "sleep" the lap time display

        /// <summary>
        /// Constructor
        /// </summary>
        public LapTimeEvaluator()
        {
            this.frozenLapTimeTimer = new Timer();
            this.frozenLapTimeTimer.Elapsed += this.frozenLapTimeTimer_Elapsed;
            this.frozenLapTimeTimer.Interval = DefaultSettings.FreezeCurrentLapTimeInterval;
            // Kept off until Evaluate runs in freeze mode.
            this.frozenLapTimeTimer.Enabled = false;
        }

        /// <summary>
        /// Return segment and blinking data: the lap time of the group's data item in the settings'
        /// format (the current lap time as the freeze setting leaves it); no time shows dashes, zeros
        /// or nothing, as the settings say.
        /// </summary>
        public override void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            // A null LapTimeSettings throws at the interval check below, and a different type
            // throws InvalidCastException.
            LapTimeSettings lapTimeSettings = (LapTimeSettings)displaySettings.AdvanceSettings;
            byte[] Array1 = new byte[DefaultSettings.SegmentsCount];
            blinkFast = Array1;

            byte[] Array2 = new byte[DefaultSettings.SegmentsCount];
            blinkNornm = Array2;

            byte[] Array3 = new byte[DefaultSettings.SegmentsCount];
            blinkSlow = Array3;

            byte[] Array4 = new byte[DefaultSettings.SegmentsCount];
            segments = Array4;

            // Clear-out the segment array
            for (int i = 0; i < segments.Length; i++)
                Array4[i] = 0;

            // Clear-out the segment blink slow
            for (int i = 0; i < segments.Length; i++)
                Array3[i] = 0;

            // Clear-out the segment normal blink
            for (int i = 0; i < segments.Length; i++)
                Array2[i] = 0;

            // Clear-out the segment blink fast
            for (int i = 0; i < segments.Length; i++)
                Array1[i] = 0;

            // Initialize the timer if necessary
            if (lapTimeSettings.CurrentLapTimeFreezeInterval!=(int)this.frozenLapTimeTimer.Interval) 
            {
                // Assigned only when the value differs, because setting Interval on a running
                // timer restarts its countdown. The interval must be above zero.
                this.frozenLapTimeTimer.Interval = lapTimeSettings.CurrentLapTimeFreezeInterval;
            }
            
            // Setting values other than the two cases leave the timer and the freeze state as they
            // are.
            switch (lapTimeSettings.CurrentLapTimeFreezeSetting)
            {
                // Normal behaviour  
                case DefaultSettings.CURRENTLAPTIMEFREEZE_NORMAL:
                    // Normal mode stops any freeze that is in progress.
                    this.frozenLapTimeTimer.Enabled = false;
                    this.freezeLapTime = false;
                    break;
                // Freeze display value for specified number of seconds
                case DefaultSettings.CURRENTLAPTIMEFREEZE_FREEZE:
                    // Freeze lap time - first display normally
                    if (this.frozenLapTimeTimer.Enabled == false)
                    {
                        //Start the Freeze Timer
                        this.frozenLapTimeTimer.Enabled = true;
                        // First frame in freeze mode: start the timer, remember the current value,
                        // and show it unfrozen.
                        this.lastCurrentLapTime = data.GetItemValue<LapTimes>().CurrentLapTime / DefaultSettings.LAP_TIME_DIVIDER;
                        this.freezeLapTime = false;
                    }
                    // Lap time already frozen, just show the last frozen value
                    else if (this.freezeLapTime == true)
                    {
                        // While frozen, the frozen value is written back into the lap-time item on
                        // every frame until the timer elapses.
                        data.GetItemValue<LapTimes>().CurrentLapTime = this.frozenLapTime * DefaultSettings.LAP_TIME_DIVIDER;
                    }
                    // Determine whether the lap time has changed
                    else 
                    {
                        // Exact double comparison. Any change of the value restarts the comparison
                        // from the new value.
                        if (this.lastCurrentLapTime != (double)(data.GetItemValue<LapTimes>().CurrentLapTime / DefaultSettings.LAP_TIME_DIVIDER))
                        {
                            this.lastCurrentLapTime = data.GetItemValue<LapTimes>().CurrentLapTime / DefaultSettings.LAP_TIME_DIVIDER;
                            this.freezeLapTime = false;
                        }
                        // Not changed - display old value and then start freeze
                        else 
                        { 
                            // The value is the same as on the previous frame, so freeze at that
                            // value until Elapsed clears it.
                            this.freezeLapTime = true;
                            this.frozenLapTime = this.lastCurrentLapTime;
                        }
                    }
                    break;
            }

            int decimals = lapTimeSettings.TimeFormat == LapTimeFormat.ThreeDecimalDigits ? 3 : (int)lapTimeSettings.TimeFormat;
            double lapTime = displaySettings.DataItem == DataItemsDLC.LapTime
                ? data.GetItemValue<LapTimes>().CurrentLapTime / DefaultSettings.LAP_TIME_DIVIDER
                : displaySettings.DataItem.GetBririRoDataValue(data);
            if (lapTime > 0)
            {
                Show(displaySettings, FormatTime(lapTime, decimals), segments);
            }
            else if (lapTimeSettings.DisplayDashesWhenNoTime || lapTimeSettings.DisplayZerosWhenNoTime)
            {
                string zeros = "0.00" + (decimals > 0 ? "." + new string('0', decimals) : "");
                Show(displaySettings, lapTimeSettings.DisplayDashesWhenNoTime ? zeros.Replace('0', '-') : zeros, segments);
            }
        }


        /// <summary>
        /// Freezes the current lap time.
        /// </summary>
        /// <param name="data">The iRacing data.</param>
        private void FreezeLapTime(IBririRoData data)
        {
            // Clears the freeze state and takes the current lap time as the last value.
            this.lastCurrentLapTime = data.GetItemValue<LapTimes>().CurrentLapTime / DefaultSettings.LAP_TIME_DIVIDER;
            this.frozenLapTime = 0;
            this.freezeLapTime = false;
        }

        /// <summary>
        /// Handles the Elapsed event of the frozenLapTimeTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs" /> instance containing the event data.</param>
        private void frozenLapTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ends the freeze and stops the timer, so the next freeze-mode Evaluate starts a new
            // cycle through the first branch.
            this.freezeLapTime = false;
            this.frozenLapTimeTimer.Enabled = false;
            this.frozenLapTime = 0;
        }

        /// <summary>
        /// Return dot mask for lap time (time in seconds)
        /// </summary>
        /// <param name="lapTimeSettings"></param>
        /// <param name="segments"></param>
        private static void GetDashes(LapTimeSettings lapTimeSettings, byte[] segments)
        {
            // Segment n of digit MAX_DIGIT sits at index MAX_DIGIT * SegmentsPerDigit + n, so
            // segments must be longer than that base + 6. Values 0, 1 and any value above 5 light
            // nothing. Each step from 2 to 5 adds one segment.
            switch (lapTimeSettings.NumDashes)
            {
                case 0:
                case 1:
                    break;
                case 2:
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 5] = 1;    // top left
                    break;
                case 3:
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 5] = 1;    // top left
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 6] = 1;      // top right
                    break;
                case 4:
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 3] = 1;    // lower left
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 5] = 1;    // top left
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 6] = 1;      // top right
                    break;
                case 5:
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 2] = 1;     //lower right 
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 3] = 1;    // lower left
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 5] = 1;    // top left
                    segments[DefaultSettings.MAX_DIGIT * DefaultSettings.SegmentsPerDigit + 6] = 1;      // top right
                    break;
                default:
                    break;
            }
        }
    }
}
