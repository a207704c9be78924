/*
 * Stores one LED colour as red, green and blue bytes, 0 to 255 each, plus its BlinkingDDU mode;
 * every property reads and writes its field with no checks.
 */
using System;

namespace BririRo.ConfigurationSettings.DDU;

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
			return red;
		}
		set
		{
			red = value;
		}
	}

	public byte Green
	{
		get
		{
			return green;
		}
		set
		{
			green = value;
		}
	}

	public byte Blue
	{
		get
		{
			return blue;
		}
		set
		{
			blue = value;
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
			blinking = value;
		}
	}
}
