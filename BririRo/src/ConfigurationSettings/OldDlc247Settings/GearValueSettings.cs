/*
 * Stores gear-value options for a display group as an AdvanceSettings subclass. It holds a flag
 * for reading the in-game shift light, two blink thresholds each gated by its own enable flag, and
 * a gear value gated by DontBlinkAboveGearEnabled. Each property is a plain field accessor.
 */
using System;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class GearValueSettings : AdvanceSettings
    {
        private bool readInGameShiftLight;
        /// <summary>
        /// Each threshold value is kept even when its flag is false, so disabling and re-enabling a
        /// threshold restores the previous number.
        /// </summary>
        private bool blinkRpmEnabled;
        private bool blinkPercEnabled;
        /// <summary>
        /// BlinkRpm is an int while BlinkPerc is a byte, so the percentage is limited to 0–255 and
        /// is not clamped to 100 here.
        /// </summary>
        private int blinkRpm;
        private byte blinkPerc;
        private bool dontBlinkAboveGearEnabled;
        private byte dontBlinkAboveGearValue;

        public bool ReadInGameShiftLight {
            get {
                return this.readInGameShiftLight;
            }
            set {
                this.readInGameShiftLight = value;
            }
        }
        public bool BlinkRpmEnabled {
            get {
                return this.blinkRpmEnabled;
            }
            set {
                this.blinkRpmEnabled = value;
            }
        }
        public bool BlinkPercEnabled {
            get {
                return this.blinkPercEnabled;
            }
            set {
                this.blinkPercEnabled = value;
            }
        }
        public int BlinkRpm {
            get {
                return this.blinkRpm;
            }
            set {
                this.blinkRpm = value;
            }
        }
        public byte BlinkPerc {
            get {
                return this.blinkPerc;
            }
            set {
                this.blinkPerc = value;
            }
        }
        public bool DontBlinkAboveGearEnabled {
            get {
                return this.dontBlinkAboveGearEnabled;
            }
            set {
                this.dontBlinkAboveGearEnabled = value;
            }
        }
        public byte DontBlinkAboveGearValue {
            get {
                return this.dontBlinkAboveGearValue;
            }
            set {
                this.dontBlinkAboveGearValue = value;
            }
        }
    }
}
