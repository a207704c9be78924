using System;

namespace BririRo.ConfigurationSettings.DDU;

/// <summary>
/// Binary serialization stores the private fields below, not the properties, so renaming or
/// retyping a field breaks reading settings saved before.
/// </summary>
[Serializable]
public class CalriDorWizardSettings
{
	private bool shiftLightsOnF5;

	private bool shiftLightsOnF6;

	private int shiftLightFromRpmF5;

	private int shiftLightToRpmF5;

	/// <summary>
	/// Holds one colour entry per LED and may be null when nothing has been saved.
	/// </summary>
	private CalriDorLedColor[] shiftLightColor;

	private string calriDorLEDRpmUnit;

	private bool shiftPointON;

	private int shiftPointRPM;

	private string calriDorPointRpmUnit;

	private CalriDorLedColor shifPointLedsColor;

	private bool disablePitStopLights;

	private bool configurePitStopLightsIndividually;

	private bool alternatedPitStopLights;

	/// <summary>
	/// May be null; it is a reference array like the shift light colours.
	/// </summary>
	private CalriDorLedColor[] pitStopLightsColors;

	public bool ShiftLightsSymmetric
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public bool ShiftLightsON
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public int ShiftLightsRpmFrom
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public int ShiftLightsRpmTo
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public CalriDorLedColor[] ShiftLightsColor
	{
		get
		{
			return null;
		}
		set
		{
		}
	}
	public string ShiftLightsRpmUnit
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public bool ShiftPointON
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public int ShiftPointRPM
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public string ShiftPointRpmUnit
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public CalriDorLedColor ShiftPointLedsColor
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public bool DisablePitStopLights
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public bool ConfigurePitStopLightsIndividually
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public bool AlternatedPitStopLights
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public CalriDorLedColor[] PitStopLightsColors
	{
		get
		{
			return null;
		}
		set
		{
		}
	}
}
