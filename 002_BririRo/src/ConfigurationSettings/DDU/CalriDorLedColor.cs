using System;

namespace BririRo.ConfigurationSettings.DDU;

/// <summary>
/// One LED colour plus a blink mode. Each channel is a byte, so the range is 0 to 255.
/// </summary>
[Serializable]
public class CalriDorLedColor
{
	private byte red;

	private byte green;

	private byte blue;

	private BlinkingDDU blinking;

	public byte Red
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Green
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public byte Blue
	{
		get
		{
			return 0;
		}
		set
		{
		}
	}

	public BlinkingDDU Blinking
	{
		get
		{
			return blinking;
		}
		set
		{
		}
	}
}
