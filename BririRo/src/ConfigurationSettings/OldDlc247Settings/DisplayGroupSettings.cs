/*
 * Describes one display group: its name, enabled flag, brightness, unit text, the DataItemsDLC
 * item it shows, and an AdvanceSettings subclass holding type-specific options. The public
 * properties are read-write pass-throughs, while four byte arrays are exposed internally through
 * get-only properties.
 */
using System;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class DisplayGroupSettings
    {
        private string name;
        private bool enabled;
        /// <summary>
        /// Brightness is a byte, so the stored level is limited to 0–255.
        /// </summary>
        private byte brightness;
        private string unit;
        /// <summary>
        /// This field is typed as the abstract base, so it holds null or one of GearValueSettings,
        /// GeneralValuesSettings, LedsAdvanceSettings, GapTimeSettings or LapTimeSettings. Callers
        /// must type-test or cast it before reading subclass options.
        /// </summary>
        private AdvanceSettings advanceSettings;
        private DataItemsDLC dataItem;


        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        public bool Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        public DataItemsDLC DataItem {
            get {
                return this.dataItem;
            }
            set {
                this.dataItem = value;
            }
        }

        public byte Brightness {
            get {
                return this.brightness;
            }
            set {
                this.brightness = value;
            }
        }

        public string Unit {
            get {
                return this.unit;
            }
            set {
                this.unit = value;
            }
        }

        public AdvanceSettings AdvanceSettings {
            get {
                return this.advanceSettings;
            }
            set {
                this.advanceSettings = value;
            }
        }

        /// <summary>
        /// These arrays are private fields behind internal get-only properties, so XmlSerializer
        /// skips them and only code inside this class can assign them.
        /// </summary>
        private byte[] evaluationResultSegments;
        private byte[] evaluationResultBlinkSlow;
        private byte[] evaluationResultBlinkNorm;
        private byte[] evaluationResultBlinkFast;

        internal byte[] EvaluationResultSegments {
            get {
                return this.evaluationResultSegments;
            }
        }
        internal byte[] EvaluationResultBlinkSlow {
            get {
                return this.evaluationResultBlinkSlow;
            }
        }
        internal byte[] EvaluationResultsBlinkNorm {
            get {
                return this.evaluationResultBlinkNorm;
            }
        }
        internal byte[] EvaluationResultBlinkFast {
            get {
                return this.evaluationResultBlinkFast;
            }
        }

    }
}
