using System;
using System.Globalization;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware;

/// <summary>
/// Turns text, lap times and deltas into segment bytes for two six-digit displays. Left digits 1 to
/// 6 go to report bytes 10 down to 5, right digits 1 to 6 to bytes 3, 4, 11, 0, 1, 2, and the gear
/// digit to byte 12. On both sides, digit 1 uses dict_displays_123, digit 2 dict_displays_456,
/// digit 3 dict_displays_789 and digits 4 to 6 dict_displays_10_11_12. A character without a key
/// becomes 0.
/// </summary>
internal abstract class AbstractProRace2Evaluator : AbstractEvaluator
{
    /// <summary>
    /// Length of each of the four frames: bytes 0 to 12 hold the displays and the gear digit, and
    /// the LEDs may use any byte their ByteIndex names.
    /// </summary>
    internal const int BUFFER_LENGTH = 32;

    protected const byte LEFT_DISPLAY_1_BYTE_INDEX = 10;

    protected const byte LEFT_DISPLAY_2_BYTE_INDEX = 9;

    protected const byte LEFT_DISPLAY_3_BYTE_INDEX = 8;

    protected const byte LEFT_DISPLAY_4_BYTE_INDEX = 7;

    protected const byte LEFT_DISPLAY_5_BYTE_INDEX = 6;

    protected const byte LEFT_DISPLAY_6_BYTE_INDEX = 5;

    protected const byte RIGHT_DISPLAY_1_BYTE_INDEX = 3;

    protected const byte RIGHT_DISPLAY_2_BYTE_INDEX = 4;

    protected const byte RIGHT_DISPLAY_3_BYTE_INDEX = 11;

    protected const byte RIGHT_DISPLAY_4_BYTE_INDEX = 0;

    protected const byte RIGHT_DISPLAY_5_BYTE_INDEX = 1;

    protected const byte RIGHT_DISPLAY_6_BYTE_INDEX = 2;

    protected const byte GEAR_INDICATOR_BYTE_INDEX = 12;

    /// <summary>
    /// Shows Description, or Name when Description is blank, plus Unit with '/' replaced by 'p', as
    /// one 13-character field across both displays. Shorter text is right-aligned with spaces;
    /// longer text is cut. Characters 0 to 5 go left, 7 to 12 go right, and character 6 is never
    /// shown. For example, a 10-character text gets three leading spaces, so its 4th character is
    /// the one dropped. Nothing is upper-cased, so lowercase letters other than c and u find no key
    /// and show blank. Name must not be null when Description is blank.
    /// </summary>
    protected void DisplayDataItemDescription(byte[] buff, ProRaceDisplayedDataItem dataItemDescription)
	{
		object obj = (!string.IsNullOrWhiteSpace(dataItemDescription.Description) ? dataItemDescription.Description.Trim() : dataItemDescription.Name.Trim());
		string text = (!string.IsNullOrWhiteSpace(dataItemDescription.Unit) ? dataItemDescription.Unit.Replace('/', 'p').Trim() : "");
		string text2 = string.Format("{0} {1}", obj, text);
		text2 = text2.Length <= 13 ? text2.PadLeft(13) : text2.Substring(0, 13);
		char[] array = text2.ToCharArray();
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(array[0], out var value))
		{
			value = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(array[1], out var value2))
		{
			value2 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(array[2], out var value3))
		{
			value3 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[3], out var value4))
		{
			value4 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[4], out var value5))
		{
			value5 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[5], out var value6))
		{
			value6 = 0;
		}
		buff[10] = value;
		buff[9] = value2;
		buff[8] = value3;
		buff[7] = value4;
		buff[6] = value5;
		buff[5] = value6;
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(array[0 + 7], out var value7))
		{
			value7 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(array[1 + 7], out var value8))
		{
			value8 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(array[2 + 7], out var value9))
		{
			value9 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[3 + 7], out var value10))
		{
			value10 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[4 + 7], out var value11))
		{
			value11 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[5 + 7], out var value12))
		{
			value12 = 0;
		}
		buff[3] = value7;
		buff[4] = value8;
		buff[11] = value9;
		buff[0] = value10;
		buff[1] = value11;
		buff[2] = value12;
	}

    /// <summary>
    /// Builds six characters: the sign, the minute and the units of seconds, or under a minute the
    /// seconds with the sign just before their first digit; then '.', the tenths and hundredths.
    /// They go to the right displays when rightDisplays is true, otherwise to the left ones. NaN,
    /// infinite or extremely large deltas throw OverflowException in the checked int casts.
    /// </summary>
    protected void EvaluateDeltaTime(byte[] buff, double deltaTime, bool rightDisplays)
	{
		string arg = ((!(deltaTime >= 0.0)) ? "-" : "+");
		int num = checked((int)Math.Floor(Math.Abs(deltaTime) / 60.0));
		int num2 = checked((int)Math.Floor(Math.Abs(deltaTime) - (double)(num * 60)));
		int num3 = (int)Math.Round((Math.Abs(deltaTime) - (double)(num * 60) - (double)num2) * 1000.0);
		char c;
		char c2;
		char c3;
		if (num > 0)
		{
			c = arg[0];
			c2 = (char)('0' + num);
			c3 = (char)('0' + num2 % 10);
		}
		else
		{
			c = ((num2 < 10) ? ' ' : arg[0]);
			c2 = ((-1 < num2 && num2 < 10) ? arg[0] : (char)('0' + num2 / 10));
			c3 = (char)('0' + num2 % 10);
		}
		char[] array = new char[6]
		{
			c,
			c2,
			c3,
			'.',
			(char)('0' + num3 / 100),
			(char)('0' + num3 % 100 / 10)
		};
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(array[0], out var value))
		{
			value = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(array[1], out var value2))
		{
			value2 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(array[2], out var value3))
		{
			value3 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[3], out var value4))
		{
			value4 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[4], out var value5))
		{
			value5 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[5], out var value6))
		{
			value6 = 0;
		}
		if (rightDisplays)
		{
			buff[3] = value;
			buff[4] = value2;
			buff[11] = value3;
			buff[0] = value4;
			buff[1] = value5;
			buff[2] = value6;
		}
		else
		{
			buff[10] = value;
			buff[9] = value2;
			buff[8] = value3;
			buff[7] = value4;
			buff[6] = value5;
			buff[5] = value6;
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
		string text = time.ToString("0:00:00", CultureInfo.InvariantCulture);
		string text2 = text.Substring(0, 1);
		string text3 = text.Substring(2, 2);
		string text4 = text.Substring(5, 2);
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(' ', out var value2))
		{
			value2 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(text2[0], out var value3))
		{
			value3 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(text3[0], out var value4))
		{
			value4 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(text3[1], out var value5))
		{
			value5 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(text4[0], out var value6))
		{
			value6 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(text4[1], out var value7))
		{
			value7 = 0;
		}
		buff[3] = value2;
		buff[4] = value3;
		buff[11] = value4;
		buff[0] = value5;
		buff[1] = value6;
		buff[2] = value7;
	}

    /// <summary>
    /// Same decoding and input limits as EvaluateLapTime_Hmmss_Right_Displays, written to left
    /// display bytes 10 down to 5.
    /// </summary>
    protected void EvaluateLapTime_Hmmss_Left_Displays(byte[] buff, double time)
	{
		string text = time.ToString("0:00:00", CultureInfo.InvariantCulture);
		string text2 = text.Substring(0, 1);
		string text3 = text.Substring(2, 2);
		string text4 = text.Substring(5, 2);
		if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(' ', out var value2))
		{
			value2 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(text2[0], out var value3))
		{
			value3 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(text3[0], out var value4))
		{
			value4 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(text3[1], out var value5))
		{
			value5 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(text4[0], out var value6))
		{
			value6 = 0;
		}
		if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(text4[1], out var value7))
		{
			value7 = 0;
		}
		buff[10] = value2;
		buff[9] = value3;
		buff[8] = value4;
		buff[7] = value5;
		buff[6] = value6;
		buff[5] = value7;
	}

    /// <summary>
    /// Null or blank input leaves the left bytes as they were. '/' becomes 'p' before upper-casing,
    /// so it shows as P. Text is right-aligned to six characters, and longer text shows only its
    /// first six. After upper-casing only uppercase keys match, so C has no key and shows blank.
    /// For example, "12" becomes "    12", putting 1 in byte 6 and 2 in byte 5.
    /// </summary>
    protected void DisplayStringOnLeftDisplays(byte[] buff, string strValue)
	{
		if (!string.IsNullOrWhiteSpace(strValue))
		{
			char[] array = strValue.Replace('/', 'p').PadLeft(6).ToUpper()
				.ToCharArray();
			if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(array[0], out var value))
			{
				value = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(array[1], out var value2))
			{
				value2 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(array[2], out var value3))
			{
				value3 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[3], out var value4))
			{
				value4 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[4], out var value5))
			{
				value5 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[5], out var value6))
			{
				value6 = 0;
			}
			buff[10] = value;
			buff[9] = value2;
			buff[8] = value3;
			buff[7] = value4;
			buff[6] = value5;
			buff[5] = value6;
		}
	}

    /// <summary>
    /// Right-display counterpart of DisplayStringOnLeftDisplays with the same rules; digits land in
    /// bytes 3, 4, 11, 0, 1, 2.
    /// </summary>
    protected void DisplayStringOnRightDisplays(byte[] buff, string strValue)
	{
		if (!string.IsNullOrWhiteSpace(strValue))
		{
			char[] array = strValue.Replace('/', 'p').PadLeft(6).ToUpper()
				.ToCharArray();
			if (!ProRace2Segments_SmallDisplays.dict_displays_123.TryGetValue(array[0], out var value))
			{
				value = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_456.TryGetValue(array[1], out var value2))
			{
				value2 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_789.TryGetValue(array[2], out var value3))
			{
				value3 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[3], out var value4))
			{
				value4 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[4], out var value5))
			{
				value5 = 0;
			}
			if (!ProRace2Segments_SmallDisplays.dict_displays_10_11_12.TryGetValue(array[5], out var value6))
			{
				value6 = 0;
			}
			buff[3] = value;
			buff[4] = value2;
			buff[11] = value3;
			buff[0] = value4;
			buff[1] = value5;
			buff[2] = value6;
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
		bool[] array = new bool[numberShiftLights];
		double[] array2 = new double[numberShiftLights];
		if (data.MaxRPM > 0)
		{
			double value = (double)data.MaxRPM * 0.92;
			double value2 = data.RPM;
			double value3 = value * 0.8;
			double num = Math.Floor(value * 0.05);
			for (int i = 0; i < numberShiftLights; i++)
			{
				double num2 = value3 + (double)(i + 1) * num;
				array2[i] = num2;
			}
			for (int j = 0; j < numberShiftLights; j++)
			{
				array[j] = value2 > array2[j];
			}
		}
		return array;
	}
}
