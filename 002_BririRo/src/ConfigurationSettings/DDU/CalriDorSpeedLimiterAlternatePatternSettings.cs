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
		}
	}

	public byte Red1
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Green1
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Blue1
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Red2
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Green2
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Blue2
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}
}
