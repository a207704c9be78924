/*
 * Serialisable values from a setup wizard for a Rexing wheel's shift lights, shift point and
 * pit-stop lights: on/off flags, rpm limits with their unit strings, and LED colours as single
 * LedColorRexing objects or arrays of them. The class only stores values; every property reads or
 * writes its field directly, with no range or consistency checks.
 */
using System;
namespace BririRo.ConfigurationSettings.Rexing
{
	[Serializable]
    public class WizardSettingsRexing
    {
		#region Fields

        private bool shiftLightsSymmetric;
		private bool shiftLightsON;
		/// <summary>
		/// Nothing keeps ShiftLightsRpmFrom below ShiftLightsRpmTo; any int is stored.
		/// </summary>
		private int shiftLightsRpmFrom;
		private int shiftLightsRpmTo;
		/// <summary>
		/// The array is stored by reference, so changing the elements of an array returned by the
		/// getter changes these settings.
		/// </summary>
		private LedColorRexing[] shiftLightsColor;
		/// <summary>
		/// Units are free strings and are not checked against any set of values.
		/// </summary>
		private string shiftLightsRpmUnit;
		private bool shiftPointON;
		private int shiftPointRPM;
		private string shiftPointRpmUnit;
		private LedColorRexing shiftPointLedsColor;
		private bool disablePitStopLights;
		private bool configurePitStopLightsIndividually;
		private bool alternatedPitStopLights;
		private LedColorRexing[] pitStopLightsColors;
		#endregion

		#region Public properties
		public bool ShiftLightsSymmetric
		{
			get { return this.shiftLightsSymmetric; }
			set { this.shiftLightsSymmetric = value; }
		}
		
		public bool ShiftLightsON
		{
			get { return this.shiftLightsON; }
			set { this.shiftLightsON = value; }
		}
		
		public int ShiftLightsRpmFrom
		{
			get { return this.shiftLightsRpmFrom; }
			set { this.shiftLightsRpmFrom = value; }
		}
		
		public int ShiftLightsRpmTo
		{
			get { return this.shiftLightsRpmTo; }
			set { this.shiftLightsRpmTo = value; }
		}
		
		public LedColorRexing[] ShiftLightsColor
		{
			get { return this.shiftLightsColor; }
			set { this.shiftLightsColor = value; }
		}

		public string ShiftLightsRpmUnit
		{
			get { return this.shiftLightsRpmUnit; }
			set { this.shiftLightsRpmUnit = value; }
		}

		public bool ShiftPointON
		{
			get { return this.shiftPointON; }
			set { this.shiftPointON = value; }
		}
		
		public int ShiftPointRPM
		{
			get { return this.shiftPointRPM; }
			set { this.shiftPointRPM = value; }
		}

		public string ShiftPointRpmUnit
		{
			get { return this.shiftPointRpmUnit; }
			set { this.shiftPointRpmUnit = value; }
		}

		public LedColorRexing ShiftPointLedsColor
		{
			get { return this.shiftPointLedsColor; }
			set { this.shiftPointLedsColor = value; }
		}
		
		public bool DisablePitStopLights
		{
			get { return this.disablePitStopLights; }
			set { this.disablePitStopLights = value; }
		}
		
		public bool ConfigurePitStopLightsIndividually
		{
			get { return this.configurePitStopLightsIndividually; }
			set { this.configurePitStopLightsIndividually = value; }
		}
		
		public bool AlternatedPitStopLights
		{
			get { return this.alternatedPitStopLights; }
			set { this.alternatedPitStopLights = value; }
		}
		
		public LedColorRexing[] PitStopLightsColors
		{
			get { return this.pitStopLightsColors; }
			set { this.pitStopLightsColors = value; }
		}		
		#endregion

		#region Constructors
		/// <summary>
		/// Leaves flags false, numbers 0, and strings and arrays null, so readers must handle null
		/// colours.
		/// </summary>
		public WizardSettingsRexing()
		{
		}
		
		#endregion		
    }
}
