using System;

namespace BririRo.ConfigurationSettings.DDU;

/// <summary>
/// Two colours the limiter LEDs switch between, at the rate set by AlternatingSpeed.
/// </summary>
[Serializable]
public class CalriDorSpeedLimiterAlternatePatternSettings
{
	private BlinkingDDU alternatingSpeed;

	/// <summary>
	/// The 1 and 2 suffixes pair each channel with its colour, so keep each set of three together.
	/// </summary>
	private byte red1;

	private byte green1;

	private byte blue1;

	private byte red2;

	private byte green2;

	private byte blue2;

	public BlinkingDDU AlternatingSpeed
	{
		get
		{
			return alternatingSpeed;
		}
		set
		{
			alternatingSpeed = value;
		}
	}

	public byte Red1
	{
		get
		{
			return red1;
		}
		set
		{
			red1 = value;
		}
	}

	public byte Green1
	{
		get
		{
			return green1;
		}
		set
		{
			green1 = value;
		}
	}

	public byte Blue1
	{
		get
		{
			return blue1;
		}
		set
		{
			blue1 = value;
		}
	}

	public byte Red2
	{
		get
		{
			return red2;
		}
		set
		{
			red2 = value;
		}
	}

	public byte Green2
	{
		get
		{
			return green2;
		}
		set
		{
			green2 = value;
		}
	}

	public byte Blue2
	{
		get
		{
			return blue2;
		}
		set
		{
			blue2 = value;
		}
	}

	/// <summary>
	/// The pattern is shown unless its speed is None.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
	public bool Display => AlternatingSpeed != BlinkingDDU.None;

	/// <summary>
	/// The LEDs the evaluator puts in byte 13 (medium blinking) in the pattern's on phase.
	/// </summary>
	public byte Pattern { get; set; }
}
