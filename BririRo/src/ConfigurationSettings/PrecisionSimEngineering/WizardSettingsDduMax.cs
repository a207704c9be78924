/*
 * Plain serializable record of the wizard's shift-light, shift-point and pit-stop light choices,
 * held by DduMaxSettings in its WizardSettings property. Each property reads or writes its own
 * field with no checks or side effects, so a new instance has every bool false, both ints 0, and
 * the strings and arrays null until set.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	[Serializable]
	public class WizardSettingsDduMax
	{
		private bool shiftLightsSymmetric;

		private bool shiftLightsON;

		/// <summary>
		/// No check ties the two bounds together, so a From value above To is stored as given.
		/// </summary>
		private int shiftLightsRpmFrom;

		private int shiftLightsRpmTo;

		/// <summary>
		/// The setter keeps the caller's array reference rather than a copy, so later edits to that
		/// array change these settings too.
		/// </summary>
		private LedColor[] shiftLightsColor;

		/// <summary>
		/// Kept as free text; nothing here checks it against a known unit.
		/// </summary>
		private string shiftLightsRpmUnit;

		private bool shiftPointON;

		private int shiftPointRPM;

		private string shiftPointRpmUnit;

		private LedColor shiftPointLedsColor;

		private bool disablePitStopLights;

		private bool configurePitStopLightsIndividually;

		private bool alternatedPitStopLights;

		private LedColor[] pitStopLightsColors;

		public bool ShiftLightsSymmetric
		{
			get { return shiftLightsSymmetric; }
			set { shiftLightsSymmetric = value; }
		}

		public bool ShiftLightsON
		{
			get { return shiftLightsON; }
			set { shiftLightsON = value; }
		}

		public int ShiftLightsRpmFrom
		{
			get { return shiftLightsRpmFrom; }
			set { shiftLightsRpmFrom = value; }
		}

		public int ShiftLightsRpmTo
		{
			get { return shiftLightsRpmTo; }
			set { shiftLightsRpmTo = value; }
		}

		public LedColor[] ShiftLightsColor
		{
			get { return shiftLightsColor; }
			set { shiftLightsColor = value; }
		}

		public string ShiftLightsRpmUnit
		{
			get { return shiftLightsRpmUnit; }
			set { shiftLightsRpmUnit = value; }
		}

		public bool ShiftPointON
		{
			get { return shiftPointON; }
			set { shiftPointON = value; }
		}

		public int ShiftPointRPM
		{
			get { return shiftPointRPM; }
			set { shiftPointRPM = value; }
		}

		public string ShiftPointRpmUnit
		{
			get { return shiftPointRpmUnit; }
			set { shiftPointRpmUnit = value; }
		}

		public LedColor ShiftPointLedsColor
		{
			get { return shiftPointLedsColor; }
			set { shiftPointLedsColor = value; }
		}

		public bool DisablePitStopLights
		{
			get { return disablePitStopLights; }
			set { disablePitStopLights = value; }
		}

		public bool ConfigurePitStopLightsIndividually
		{
			get { return configurePitStopLightsIndividually; }
			set { configurePitStopLightsIndividually = value; }
		}

		public bool AlternatedPitStopLights
		{
			get { return alternatedPitStopLights; }
			set { alternatedPitStopLights = value; }
		}

		public LedColor[] PitStopLightsColors
		{
			get { return pitStopLightsColors; }
			set { pitStopLightsColors = value; }
		}
	}
}
