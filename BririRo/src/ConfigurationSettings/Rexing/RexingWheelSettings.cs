/*
 * Serialisable settings of a Rexing wheel: brightness for RGB and for single-colour LEDs, arrays
 * of per-LED settings for single-colour, shift-array and function LEDs, the speed limiter's
 * alternating pattern and the wizard settings. The constructor creates one RexingWheelEvaluator
 * bound to this instance, and GetEvaluator returns that same evaluator each time.
 */
using System;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public class RexingWheelSettings : AbstractRexingControllerSettings
    {
        #region Fields        

		/// <summary>
		/// NonSerialized keeps the evaluator out of binary serialisation; being readonly, it is set
		/// only in the constructor, which also runs when XmlSerializer creates the object.
		/// </summary>
		[NonSerialized]
        private readonly RexingWheelEvaluator evaluator;

        /// <summary>
        /// Backs RgbLedsBrightness, which is XmlIgnore, so XML output omits it and an object loaded
        /// from XML keeps the constructor's value of 50.
        /// </summary>
        private byte brightness;
        /// <summary>
        /// Setters store the array reference as given, with no copy and no length check.
        /// </summary>
        private RexingLedSettings[] singleColorLedSettings;
        private RexingRgbLedSettings[] shiftArrayLedSettings;
        private RexingRgbLedSettings[] functionLedSettings;
		private SpeedLimiterAlternatePatternSettingsRexing speedLimiterAlternatePatternSettings;
		private WizardSettingsRexing wizardSettingsRexing;
		private byte singleColorLedsBrightness;

		#endregion

		#region Public properties

		//The Rexing wheels can have two types of leds: "single color" or RGB. Each luminosity level is configured individually for each type of led.

		[XmlIgnore]
        public byte RgbLedsBrightness {
            get {
                return this.brightness;
            }
            set {
                this.brightness = value;
            }
        }
        
        public RexingLedSettings[] SingleColorLedSettings {
            get {
                return singleColorLedSettings;
            }
            set {
                this.singleColorLedSettings = value;
            }
        }
        
        public RexingRgbLedSettings[] ShiftArrayLedSettings {
            get {
                return shiftArrayLedSettings;
            }
            set {
                this.shiftArrayLedSettings = value;
            }
        }
        
        public RexingRgbLedSettings[] FunctionLedSettings {
            get {
                return functionLedSettings;
            }
            set {
                this.functionLedSettings = value;
            }
        }
        
		public SpeedLimiterAlternatePatternSettingsRexing SpeedLimiterAlternatePatternSettings
		{
			get { return this.speedLimiterAlternatePatternSettings; }
			set { this.speedLimiterAlternatePatternSettings = value; }
		}
		
		public WizardSettingsRexing WizardSettings {
			get { return this.wizardSettingsRexing; }
			set { this.wizardSettingsRexing = value; }
		}

		public byte SingleColorLedsBrightness 
		{
			get {
				return this.singleColorLedsBrightness;
			}
			set {
				this.singleColorLedsBrightness = value;
			}
		}
		#endregion

		#region Constructors

        public RexingWheelSettings() : base() {
	        // RGB brightness starts at 50, while single-colour brightness stays at 0 unless it is
	        // set.
	        this.brightness = 50;
	        this.evaluator = new RexingWheelEvaluator(this);
        }        
		#endregion

		#region Other methods

		internal override AbstractEvaluator GetEvaluator() {
            return evaluator;
        }        
		#endregion
    }
}
