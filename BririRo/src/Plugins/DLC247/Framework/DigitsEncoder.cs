using System.Collections.Generic;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.Plugins.DLC247.Framework
{
    /// <summary>
    /// Turns characters into 7-segment digits: bit n of a digit is segment n (a to g, then the point),
    /// with the character patterns of the sibling controller's Segments table.
    /// </summary>
    internal static class DigitsEncoder
    {
        private const int PointSegment = 7;

        /// <summary>
        /// One digit as one entry per segment (1 lit, 0 dark); its point is lit when the next
        /// character is a '.'.
        /// </summary>
        internal static byte[] SingleEncoding(char digit, char next)
        {
            byte pattern = Segments.GetSegments(digit);
            byte[] segments = new byte[DefaultSettings.SegmentsPerDigit];
            for (int i = 0; i < segments.Length; i++)
            {
                segments[i] = (byte)((pattern >> i) & 1);
            }
            if (next == '.')
            {
                segments[PointSegment] = 1;
            }
            return segments;
        }

        /// <summary>
        /// One byte per digit of the text. A '.' lights the point of the digit before it (of a blank
        /// digit when nothing stands before it), so "1.5" is two digits.
        /// </summary>
        internal static byte[] Encode(string text)
        {
            List<byte> digits = new List<byte>();
            foreach (char c in text)
            {
                if (c == '.' && digits.Count > 0 && (digits[digits.Count - 1] & (1 << PointSegment)) == 0)
                {
                    digits[digits.Count - 1] |= 1 << PointSegment;
                }
                else
                {
                    digits.Add(Segments.GetSegments(c));
                }
            }
            return digits.ToArray();
        }
    }
}
