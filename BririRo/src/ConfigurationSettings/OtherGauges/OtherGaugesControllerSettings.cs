using BririRo.Common.UsbLibrary;
using BririRo.Plugins.OtherGauges;
using System;

namespace BririRo.ConfigurationSettings.OtherGauges
{
	/// <summary>
	/// Gauge-controller settings. The constructor creates none of the nested settings, so every
	/// gauge, speed and relay property is null until assigned.
	/// </summary>
	[Serializable]
    public class OtherGaugesControllerSettings : OtherGaugesAbstractControllerSettings
    {
        #region Fields

        /// <summary>
        /// Kept out of binary serialization. XmlSerializer skips it anyway because it is a private
        /// field.
        /// </summary>
        [NonSerialized]
        private readonly OtherGaugesEvaluator evaluator;

		private RevCounterSettings revCounter;
		private SpeedSettings speedSettings;
		private SmallGaugeSettings smallGauge1;
		private SmallGaugeSettings smallGauge2;
		private SmallGaugeSettings smallGauge3;
		private SmallGaugeSettings smallGauge4;
		private SmallGaugeSettings smallGauge5;
		private SmallGaugeSettings smallGauge6;
		private RelaySettings relaySettings;
		private GaugeVersionValue gaugeVersion;
		private RevCounterScaleValue revCounterScale = RevCounterScaleValue._10000_Rpm;

		#endregion

		#region Constructors
		public OtherGaugesControllerSettings() : base() {
            this.evaluator = new OtherGaugesEvaluator(this);
        }
		#endregion

		#region Other methods
		/// <summary>
		/// Every gauge product id has the same settings layout.
		/// </summary>
		internal static OtherGaugesControllerSettings CreateInstance(int productId) {
			return new OtherGaugesControllerSettings { ProductId = productId };
		}

		internal override AbstractEvaluator GetEvaluator() {
            return evaluator;
		}

		/// <summary>
		/// These settings belong to the device of this product id and serial number.
		/// </summary>
		internal bool MatchesDevice(int productId, string serialNumber) {
			return this.ProductId == productId && this.SerialNumber == serialNumber;
		}

		internal bool MatchesDevice(SpecifiedDevice device) {
			return MatchesDevice(device.ProductId, device.SerialNumber);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// XML element names come from these property names (SettingsRpm, SettingsGauge1 and so
		/// on), not from the field names. Renaming a property leaves it null when loading files
		/// saved under the old name.
		/// </summary>
		public RevCounterSettings SettingsRpm
		{
			get
			{
				return this.revCounter;
			}
			set
			{
				this.revCounter = value;
			}
		}
		
		public SpeedSettings SettingsSpeed
		{
			get
			{
				return speedSettings;
			}
			set
			{
				speedSettings = value;
			}
		}
		
		public SmallGaugeSettings SettingsGauge1
		{
			get
			{
				return this.smallGauge1;
			}
			set
			{
				this.smallGauge1 = value;
			}
		}
		
		public SmallGaugeSettings SettingsGauge2
		{
			get
			{
				return this.smallGauge2;
			}
			set
			{
				this.smallGauge2 = value;
			}
		}
		
		public SmallGaugeSettings SettingsGauge3
		{
			get
			{
				return this.smallGauge3;
			}
			set
			{
				this.smallGauge3 = value;
			}
		}
		
		public SmallGaugeSettings SettingsGauge4
		{
			get
			{
				return this.smallGauge4;
			}
			set
			{
				this.smallGauge4 = value;
			}
		}
		
		public SmallGaugeSettings SettingsGauge5
		{
			get
			{
				return this.smallGauge5;
			}
			set
			{
				this.smallGauge5 = value;
			}
		}
		
		public SmallGaugeSettings SettingsGauge6
		{
			get
			{
				return this.smallGauge6;
			}
			set
			{
				this.smallGauge6 = value;
			}
		}
		
		public RelaySettings RelaySettings
		{
			get
			{
				return this.relaySettings;
			}
			set
			{
				this.relaySettings = value;
			}
		}

		/// <summary>
		/// Which gauge the controller drives: the 5-inch gauge gets the live packet, the others the
		/// evaluator's packet and the keep-alive.
		/// </summary>
		public GaugeVersionValue GaugeVersion
		{
			get
			{
				return this.gaugeVersion;
			}
			set
			{
				this.gaugeVersion = value;
			}
		}

		/// <summary>
		/// The full scale of the rev counter dial, which sets the rpm pulse rate sent to the gauge.
		/// </summary>
		public RevCounterScaleValue RevCounter
		{
			get
			{
				return this.revCounterScale;
			}
			set
			{
				this.revCounterScale = value;
			}
		}
		#endregion
	}

	[Serializable]
	public enum GaugeVersionValue
	{
		Gauge_3_Inch,
		Gauge_5_Inch,
		Gauge_10_Inch
	}

	/// <summary>
	/// The full scales a rev counter dial can have.
	/// </summary>
	[Serializable]
	public enum RevCounterScaleValue
	{
		_1500_Rpm,
		_3000_Rpm,
		_4000_Rpm,
		_5000_Rpm,
		_6000_Rpm,
		_7000_Rpm,
		_8000_Rpm,
		_9000_Rpm,
		_10000_Rpm,
		_12000_Rpm,
		_17000_Rpm,
		_20000_Rpm,
		_25000_Rpm,
		_28000_Rpm,
		_30000_Rpm
	}
}
