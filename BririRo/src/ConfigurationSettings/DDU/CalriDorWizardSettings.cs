/*
 * Holds the LED wizard's choices: shift lights over an RPM range with an array of colours, one
 * shift point with its RPM and colour, and pit-stop light options with their colours. Every member
 * is a plain get/set over a field or an auto-property, so no ranges, array lengths or From/To
 * order are checked, and the colour arrays stay null until a caller or deserializer sets them.
 * Display is derived from ShiftLightsON and skipped by Newtonsoft.Json, while Pattern is stored.
 */
using System;

namespace BririRo.ConfigurationSettings.DDU;

[Serializable]
public class CalriDorWizardSettings
{
	/// <summary>
	/// Backs ShiftLightsON; ShiftLightsRpmFrom and ShiftLightsRpmTo likewise read and write the F5
	/// fields.
	/// </summary>
	private bool shiftLightsOnF5;

	private bool shiftLightsOnF6;

	private int shiftLightFromRpmF5;

	private int shiftLightToRpmF5;

	/// <summary>
	/// Null until ShiftLightsColor is assigned, so check it before indexing.
	/// </summary>
	private CalriDorLedColor[] shiftLightColor;

	private string calriDorLEDRpmUnit;

	private bool shiftPointON;

	private int shiftPointRPM;

	private string calriDorPointRpmUnit;

	/// <summary>
	/// A single colour for the shift point, unlike the arrays used for the shift and pit-stop
	/// lights.
	/// </summary>
	private CalriDorLedColor shifPointLedsColor;

	private bool disablePitStopLights;

	private bool configurePitStopLightsIndividually;

	private bool alternatedPitStopLights;

	/// <summary>
	/// Null until PitStopLightsColors is assigned.
	/// </summary>
	private CalriDorLedColor[] pitStopLightsColors;

	public bool ShiftLightsSymmetric
	{ get; set; }

	public bool ShiftLightsON
	{
		get
		{
			return shiftLightsOnF5;
		}
		set
		{
			shiftLightsOnF5 = value;
		}
	}

	public int ShiftLightsRpmFrom
	{
		get
		{
			return shiftLightFromRpmF5;
		}
		set
		{
			shiftLightFromRpmF5 = value;
		}
	}

	public int ShiftLightsRpmTo
	{
		get
		{
			return shiftLightToRpmF5;
		}
		set
		{
			shiftLightToRpmF5 = value;
		}
	}

	public CalriDorLedColor[] ShiftLightsColor
	{
		get
		{
			return shiftLightColor;
		}
		set
		{
			shiftLightColor = value;
		}
	}
	public string ShiftLightsRpmUnit
	{
		get
		{
			return calriDorLEDRpmUnit;
		}
		set
		{
			calriDorLEDRpmUnit = value;
		}
	}

	public bool ShiftPointON
	{
		get
		{
			return shiftPointON;
		}
		set
		{
			shiftPointON = value;
		}
	}

	public int ShiftPointRPM
	{
		get
		{
			return shiftPointRPM;
		}
		set
		{
			shiftPointRPM = value;
		}
	}

	public string ShiftPointRpmUnit
	{
		get
		{
			return calriDorPointRpmUnit;
		}
		set
		{
			calriDorPointRpmUnit = value;
		}
	}

	public CalriDorLedColor ShiftPointLedsColor
	{
		get
		{
			return shifPointLedsColor;
		}
		set
		{
			shifPointLedsColor = value;
		}
	}

	public bool DisablePitStopLights
	{
		get
		{
			return disablePitStopLights;
		}
		set
		{
			disablePitStopLights = value;
		}
	}

	public bool ConfigurePitStopLightsIndividually
	{
		get
		{
			return configurePitStopLightsIndividually;
		}
		set
		{
			configurePitStopLightsIndividually = value;
		}
	}

	public bool AlternatedPitStopLights
	{
		get
		{
			return alternatedPitStopLights;
		}
		set
		{
			alternatedPitStopLights = value;
		}
	}

	public CalriDorLedColor[] PitStopLightsColors
	{
		get
		{
			return pitStopLightsColors;
		}
		set
		{
			pitStopLightsColors = value;
		}
	}

	/// <summary>
	/// The start pattern is shown while the shift lights are on.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
	public bool Display => ShiftLightsON;

	/// <summary>
	/// The start pattern the evaluator puts in byte 1 of the LED frame.
	/// </summary>
	public byte Pattern { get; set; }
}
