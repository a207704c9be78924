/*
 * Holds the per-LED settings list for a display group as an AdvanceSettings subclass. The list
 * starts as null until it is assigned or deserialized.
 */
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class LedsAdvanceSettings : AdvanceSettings
    {
        private List<LedSettings> ledSettings;

        public List<LedSettings> LedSettings {
            get {
                return this.ledSettings;
            }
            set {
                this.ledSettings = value;
            }
        }

        internal void LoadDefaultLedSettinngs()
        {
        }
    }
}
