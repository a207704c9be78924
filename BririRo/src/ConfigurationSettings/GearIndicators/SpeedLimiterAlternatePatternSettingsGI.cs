
/*
 * Stores a speed-limiter alternate pattern for a gear indicator: two RGB colour triples and a
 * ShiftLightsAlternateSpeed value. The properties are plain field accessors with no validation,
 * and the [Serializable] attribute lets runtime serialization copy the private fields directly.
 */
namespace BririRo.ConfigurationSettings.GearIndicators
{
    [System.Serializable]
    public class SpeedLimiterAlternatePatternSettingsGI
    {
        /// <summary>
        /// AlternatingSpeed is an enum value copied as-is; because enums are not range-checked, an
        /// undefined numeric value can still be assigned.
        /// </summary>
        private ShiftLightsAlternateSpeed alternatingSpeed;
        /// <summary>
        /// Red1, Green1 and Blue1 form the first colour, and Red2, Green2 and Blue2 form the
        /// second; each channel is a byte in 0–255.
        /// </summary>
        private byte red1;
        private byte green1;
        private byte blue1;
        private byte red2;
        private byte green2;
        private byte blue2;

        public ShiftLightsAlternateSpeed AlternatingSpeed {
            get {
                return this.alternatingSpeed;
            }
            set {
                this.alternatingSpeed = value;
            }
        }

        public byte Red1 {
            get {
                return this.red1;
            }
            set {
                this.red1 = value;
            }
        }
        public byte Green1 {
            get {
                return this.green1;
            }
            set {
                this.green1 = value;
            }
        }
        public byte Blue1 {
            get {
                return this.blue1;
            }
            set {
                this.blue1 = value;
            }
        }
        public byte Red2 {
            get {
                return this.red2;
            }
            set {
                this.red2 = value;
            }
        }
        public byte Green2 {
            get {
                return this.green2;
            }
            set {
                this.green2 = value;
            }
        }
        public byte Blue2 {
            get {
                return this.blue2;
            }
            set {
                this.blue2 = value;
            }
        } 
    }
}
