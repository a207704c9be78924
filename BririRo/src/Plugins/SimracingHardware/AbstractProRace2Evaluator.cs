/*
 * Turns telemetry values and text into the segment bytes of a display frame for the evaluators
 * derived from this class. Each writer builds six characters and looks each one up by its position
 * in ProRace2Segments_SmallDisplays. Positions one, two and three each have their own table, and
 * positions four to six share a fourth. The writer then stores the six bytes either at bytes 10
 * down to 5, the left displays, or at bytes 3, 4, 11, 0, 1 and 2, the right ones. A character
 * missing from its table writes 0. EvaluateIRacingShiftLights instead returns one on/off flag per
 * light, and the caller places those flags in the frame.
 */
using System;
using System.Globalization;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware;

internal abstract class AbstractProRace2Evaluator : AbstractEvaluator
{
    /// <summary>
    /// Length of each of the four frames: bytes 0 to 12 hold the displays and the gear digit, and
    /// the LEDs may use any byte their ByteIndex names.
    /// </summary>
    internal const int BUFFER_LENGTH = 32;

    /// <summary>
    /// The left display's six positions run from byte 10 down to byte 5. The methods below write
    /// these same indices as literals, so a change here must be made there too.
    /// </summary>
    protected const byte LEFT_DISPLAY_1_BYTE_INDEX = 10;

    protected const byte LEFT_DISPLAY_2_BYTE_INDEX = 9;

    protected const byte LEFT_DISPLAY_3_BYTE_INDEX = 8;

    protected const byte LEFT_DISPLAY_4_BYTE_INDEX = 7;

    protected const byte LEFT_DISPLAY_5_BYTE_INDEX = 6;

    protected const byte LEFT_DISPLAY_6_BYTE_INDEX = 5;

    /// <summary>
    /// The right display's positions sit between the left ones: positions one to six are bytes 3,
    /// 4, 11, 0, 1 and 2.
    /// </summary>
    protected const byte RIGHT_DISPLAY_1_BYTE_INDEX = 3;

    protected const byte RIGHT_DISPLAY_2_BYTE_INDEX = 4;

    protected const byte RIGHT_DISPLAY_3_BYTE_INDEX = 11;

    protected const byte RIGHT_DISPLAY_4_BYTE_INDEX = 0;

    protected const byte RIGHT_DISPLAY_5_BYTE_INDEX = 1;

    protected const byte RIGHT_DISPLAY_6_BYTE_INDEX = 2;

    protected const byte GEAR_INDICATOR_BYTE_INDEX = 12;

    /// <summary>
    /// Spreads a 13-character label over both displays: characters 0 to 5 go to the left positions,
    /// 7 to 12 go to the right ones, and character 6 is never shown. When Description is blank,
    /// Name is used and must not be null, or Trim throws. Unlike the DisplayString methods, this
    /// one does not uppercase, so each character is looked up exactly as written.
    /// </summary>
    protected void DisplayDataItemDescription(byte[] buff, ProRaceDisplayedDataItem dataItemDescription)
	{
		string title = (!string.IsNullOrWhiteSpace(dataItemDescription.Description) ? dataItemDescription.Description.Trim() : dataItemDescription.Name.Trim());
		// A '/' in the unit becomes 'p'. A blank unit leaves a trailing space after the title, as
		// in "Gear ".
		string unit = (!string.IsNullOrWhiteSpace(dataItemDescription.Unit) ? dataItemDescription.Unit.Replace('/', 'p').Trim() : "");
		string field = string.Format("{0} {1}", title, unit);
		// Short labels are right-aligned and long ones are cut after 13 characters. Title "Speed"
		// with unit "km/h" gives "Speed kmph", padded to "   Speed kmph". The left shows "   Spe",
		// the 'e' at index 6 is dropped and the right shows "d kmph".
		field = field.Length <= 13 ? field.PadLeft(13) : field.Substring(0, 13);
		char[] chars = field.ToCharArray();
		// Each position has its own lookup table, with positions 4 to 6 sharing one. A character
		// the table lacks writes 0 instead of throwing.
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(chars[0], out var leftDigit1Segments))
		{
			leftDigit1Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(chars[1], out var leftDigit2Segments))
		{
			leftDigit2Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(chars[2], out var leftDigit3Segments))
		{
			leftDigit3Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[3], out var leftDigit4Segments))
		{
			leftDigit4Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[4], out var leftDigit5Segments))
		{
			leftDigit5Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[5], out var leftDigit6Segments))
		{
			leftDigit6Segments = 0;
		}
		buff[10] = leftDigit1Segments;
		buff[9] = leftDigit2Segments;
		buff[8] = leftDigit3Segments;
		buff[7] = leftDigit4Segments;
		buff[6] = leftDigit5Segments;
		buff[5] = leftDigit6Segments;
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(chars[0 + 7], out var rightDigit1Segments))
		{
			rightDigit1Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(chars[1 + 7], out var rightDigit2Segments))
		{
			rightDigit2Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(chars[2 + 7], out var rightDigit3Segments))
		{
			rightDigit3Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[3 + 7], out var rightDigit4Segments))
		{
			rightDigit4Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[4 + 7], out var rightDigit5Segments))
		{
			rightDigit5Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[5 + 7], out var rightDigit6Segments))
		{
			rightDigit6Segments = 0;
		}
		buff[3] = rightDigit1Segments;
		buff[4] = rightDigit2Segments;
		buff[11] = rightDigit3Segments;
		buff[0] = rightDigit4Segments;
		buff[1] = rightDigit5Segments;
		buff[2] = rightDigit6Segments;
	}

    /// <summary>
    /// Builds six characters: the sign, the minute and the units of seconds, or under a minute the
    /// seconds with the sign just before their first digit; then '.', the tenths and hundredths.
    /// They go to the right displays when rightDisplays is true, otherwise to the left ones. NaN,
    /// infinite or extremely large deltas throw OverflowException in the checked int casts.
    /// </summary>
    protected void EvaluateDeltaTime(byte[] buff, double deltaTime, bool rightDisplays)
	{
		// NaN fails the >= test and so gets '-', before the checked casts below throw.
		string sign = ((!(deltaTime >= 0.0)) ? "-" : "+");
		int minutes = checked((int)Math.Floor(Math.Abs(deltaTime) / 60.0));
		int seconds = checked((int)Math.Floor(Math.Abs(deltaTime) - minutes * 60));
		// Three digits of milliseconds are kept, but only tenths and hundredths are shown, so
		// thousandths are cut off rather than rounded. For -75.678 this gives minutes 1, seconds
		// 15 and milliseconds 678.
		int milliseconds = (int)Math.Round((Math.Abs(deltaTime) - minutes * 60 - seconds) * 1000.0);
		char digit1Char;
		char digit2Char;
		char digit3Char;
		// With a minute there is no position for the tens of seconds, so -75.678 shows '-', '1',
		// '5', '.', '6', '7'.
		if (minutes > 0)
		{
			digit1Char = sign[0];
			digit2Char = (char)('0' + minutes);
			digit3Char = (char)('0' + seconds % 10);
		}
		else
		{
			// Under ten seconds the first position blanks and the sign moves next to the digit:
			// 3.456 gives " +3.45", while 12.3 gives "+12.30".
			digit1Char = ((seconds < 10) ? ' ' : sign[0]);
			digit2Char = ((-1 < seconds && seconds < 10) ? sign[0] : (char)('0' + seconds / 10));
			digit3Char = (char)('0' + seconds % 10);
		}
		char[] chars = new char[6]
		{
			digit1Char,
			digit2Char,
			digit3Char,
			'.',
			(char)('0' + milliseconds / 100),
			(char)('0' + milliseconds % 100 / 10)
		};
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(chars[0], out var digit1Segments))
		{
			digit1Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(chars[1], out var digit2Segments))
		{
			digit2Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(chars[2], out var digit3Segments))
		{
			digit3Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[3], out var digit4Segments))
		{
			digit4Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[4], out var digit5Segments))
		{
			digit5Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[5], out var digit6Segments))
		{
			digit6Segments = 0;
		}
		if (rightDisplays)
		{
			buff[3] = digit1Segments;
			buff[4] = digit2Segments;
			buff[11] = digit3Segments;
			buff[0] = digit4Segments;
			buff[1] = digit5Segments;
			buff[2] = digit6Segments;
		}
		else
		{
			buff[10] = digit1Segments;
			buff[9] = digit2Segments;
			buff[8] = digit3Segments;
			buff[7] = digit4Segments;
			buff[6] = digit5Segments;
			buff[5] = digit6Segments;
		}
	}

    /// <summary>
    /// The time is the number H MM SS. "0:00:00" is a custom numeric format, so ':' is literal
    /// and the value is rounded to a whole number: 205.4 becomes "0:02:05", and the fixed
    /// substrings read its digit groups. Values of 100000 or more widen the first group and shift
    /// every later position. A blank, h, m, m, s and s go to the right display bytes.
    /// </summary>
    protected void EvaluateLapTime_Hmmss_Right_Displays(byte[] buff, double time)
	{
		string timeText = time.ToString("0:00:00", CultureInfo.InvariantCulture);
		string hourDigit = timeText.Substring(0, 1);
		string minuteDigits = timeText.Substring(2, 2);
		string secondDigits = timeText.Substring(5, 2);
		// Position one always shows whatever the first table holds for a space, or 0 if it holds
		// nothing.
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(' ', out var digit1Segments))
		{
			digit1Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(hourDigit[0], out var digit2Segments))
		{
			digit2Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(minuteDigits[0], out var digit3Segments))
		{
			digit3Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(minuteDigits[1], out var digit4Segments))
		{
			digit4Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(secondDigits[0], out var digit5Segments))
		{
			digit5Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(secondDigits[1], out var digit6Segments))
		{
			digit6Segments = 0;
		}
		buff[3] = digit1Segments;
		buff[4] = digit2Segments;
		buff[11] = digit3Segments;
		buff[0] = digit4Segments;
		buff[1] = digit5Segments;
		buff[2] = digit6Segments;
	}

    /// <summary>
    /// Splits the H MM SS number the same way as the right-display version but writes bytes 10 down
    /// to 5. For example, 13705 formats as "1:37:05", so the positions show blank, 1, 3, 7, 0, 5.
    /// </summary>
    protected void EvaluateLapTime_Hmmss_Left_Displays(byte[] buff, double time)
	{
		// A negative time gains a leading '-'. That '-' lands in the hour substring and shifts
		// every later substring by one character.
		string timeText = time.ToString("0:00:00", CultureInfo.InvariantCulture);
		string hourDigit = timeText.Substring(0, 1);
		string minuteDigits = timeText.Substring(2, 2);
		string secondDigits = timeText.Substring(5, 2);
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(' ', out var digit1Segments))
		{
			digit1Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(hourDigit[0], out var digit2Segments))
		{
			digit2Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(minuteDigits[0], out var digit3Segments))
		{
			digit3Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(minuteDigits[1], out var digit4Segments))
		{
			digit4Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(secondDigits[0], out var digit5Segments))
		{
			digit5Segments = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(secondDigits[1], out var digit6Segments))
		{
			digit6Segments = 0;
		}
		buff[10] = digit1Segments;
		buff[9] = digit2Segments;
		buff[8] = digit3Segments;
		buff[7] = digit4Segments;
		buff[6] = digit5Segments;
		buff[5] = digit6Segments;
	}

    /// <summary>
    /// Right-aligns a string on the six left positions. A null, empty or blank string leaves bytes
    /// 5 to 10 as they were. Each '/' becomes 'p' and letters are uppercased with the current
    /// culture, so "km/h" becomes "  KMPH". A string longer than six characters shows only its
    /// first six.
    /// </summary>
    protected void DisplayStringOnLeftDisplays(byte[] buff, string strValue)
	{
		if (!string.IsNullOrWhiteSpace(strValue))
		{
			char[] chars = strValue.Replace('/', 'p').PadLeft(6).ToUpper()
				.ToCharArray();
			if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(chars[0], out var digit1Segments))
			{
				digit1Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(chars[1], out var digit2Segments))
			{
				digit2Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(chars[2], out var digit3Segments))
			{
				digit3Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[3], out var digit4Segments))
			{
				digit4Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[4], out var digit5Segments))
			{
				digit5Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[5], out var digit6Segments))
			{
				digit6Segments = 0;
			}
			buff[10] = digit1Segments;
			buff[9] = digit2Segments;
			buff[8] = digit3Segments;
			buff[7] = digit4Segments;
			buff[6] = digit5Segments;
			buff[5] = digit6Segments;
		}
	}

    /// <summary>
    /// Follows the same rules as the left version but writes bytes 3, 4, 11, 0, 1 and 2. A blank
    /// string leaves those bytes unchanged.
    /// </summary>
    protected void DisplayStringOnRightDisplays(byte[] buff, string strValue)
	{
		if (!string.IsNullOrWhiteSpace(strValue))
		{
			char[] chars = strValue.Replace('/', 'p').PadLeft(6).ToUpper()
				.ToCharArray();
			if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(chars[0], out var digit1Segments))
			{
				digit1Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(chars[1], out var digit2Segments))
			{
				digit2Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(chars[2], out var digit3Segments))
			{
				digit3Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[3], out var digit4Segments))
			{
				digit4Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[4], out var digit5Segments))
			{
				digit5Segments = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(chars[5], out var digit6Segments))
			{
				digit6Segments = 0;
			}
			buff[3] = digit1Segments;
			buff[4] = digit2Segments;
			buff[11] = digit3Segments;
			buff[0] = digit4Segments;
			buff[1] = digit5Segments;
			buff[2] = digit6Segments;
		}
	}

    /// <summary>
    /// Returns one flag per light, all false while the car's redline is unknown (0). Thresholds
    /// start at 80% of 92% of the car's redline and rise by a step of 5% of that base, floored.
    /// Redline 10000 gives base 9200, start 7360 and step 460, so five lights turn on above 7820,
    /// 8280, 8740, 9200 and 9660. The live rpm must exceed its threshold strictly.
    /// </summary>
    internal bool[] EvaluateIRacingShiftLights(int numberShiftLights, IBririRoData data)
	{
		// A negative count throws OverflowException here, and a count of zero returns an empty
		// array.
		bool[] lightsOn = new bool[numberShiftLights];
		double[] thresholds = new double[numberShiftLights];
		// A negative redline also fails this test, so every flag stays false.
		if (data.MaxRPM > 0)
		{
			double baseRpm = data.MaxRPM * 0.92;
			double rpm = data.RPM;
			double startRpm = baseRpm * 0.8;
			// Flooring keeps the step whole. Redline 7100 gives base 6532, start 5225.6, step
			// floor(326.6) = 326 and a first threshold of 5551.6.
			double stepRpm = Math.Floor(baseRpm * 0.05);
			for (int i = 0; i < numberShiftLights; i++)
			{
				thresholds[i] = startRpm + (i + 1) * stepRpm;
			}
			for (int j = 0; j < numberShiftLights; j++)
			{
				lightsOn[j] = rpm > thresholds[j];
			}
		}
		return lightsOn;
	}
}
