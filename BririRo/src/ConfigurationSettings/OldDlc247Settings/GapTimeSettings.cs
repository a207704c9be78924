/*
 * Stores gap-time options for a display group as an AdvanceSettings subclass. The two flags are
 * independent fields with no checks, so both may be true or both false; which one takes effect is
 * not decided here.
 */
using System;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class GapTimeSettings : AdvanceSettings
    {
        private bool displayDashesWhenNoTime;
        private bool displayZerosWhenNoTime;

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
