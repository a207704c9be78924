/*
 * Stores lap-time options for a display group as an AdvanceSettings subclass: a LapTimeFormat plus
 * the same two no-time flags as GapTimeSettings. The flags are independent fields, so nothing here
 * stops both being set.
 */
using System;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class LapTimeSettings : AdvanceSettings
    {
        /// <summary>
        /// The enum is stored unchecked, so any cast integer value is accepted.
        /// </summary>
        private LapTimeFormat timeFormat;
        private bool displayDashesWhenNoTime;
        private bool displayZerosWhenNoTime;

        public LapTimeFormat TimeFormat {
            get {
                return this.timeFormat;
            }
            set {
                this.timeFormat = value;
            }
        }
        public bool DisplayDashesWhenNoTime {
            get {
                return this.displayDashesWhenNoTime;
            }
            set {
                this.displayDashesWhenNoTime = value;
            }
        }
        public bool DisplayZerosWhenNoTime {
            get {
                return this.displayZerosWhenNoTime;
            }
            set {
                this.displayZerosWhenNoTime = value;
            }
        }
    }
}
