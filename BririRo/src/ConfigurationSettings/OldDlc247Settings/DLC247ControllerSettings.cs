/*
 * Holds the top-level settings for one DLC247 controller: a serial number and two lists, one of
 * display group settings and one of display settings. Nothing here creates the lists, so a new
 * instance has both set to null until they are assigned or deserialized.
 */
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class DLC247ControllerSettings
    {
        private string serialNumber;
        private List<DisplayGroupSettings> displayGroups;
        private List<DisplaySettings> displaySettings;

        public string SerialNumber {
            get {
                return this.serialNumber;
            }
            set {
                this.serialNumber = value;
            }
        }

        public List<DisplayGroupSettings> DisplayGroups {
            get {
                return this.displayGroups;
            }
            set {
                this.displayGroups = value;
            }
        }

        public List<DisplaySettings> DisplaySettings {
            get {
                return this.displaySettings;
            }
            set {
                this.displaySettings = value;
            }
        }
    }
}
