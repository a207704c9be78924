/*
 * Turns characters into digit segment bytes through a fixed lookup table and writes strings across
 * a digit array, folding each '.' into the digit before it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal static class Segments
    {
        static readonly Dictionary<char, byte> dict;



        static Segments()
        {
            // Add throws on a repeated key, so a duplicate character here would make the static
            // constructor fail and the whole class unusable.
            dict = new Dictionary<char, byte>();

            dict.Add(' ', 0);
            dict.Add('0', 63);
            dict.Add('1', 6);
            dict.Add('2', 91);
            dict.Add('3', 79);
            dict.Add('4', 102);
            dict.Add('5', 109);
            dict.Add('6', 125);
            dict.Add('7', 7);
            dict.Add('8', 127);
            dict.Add('9', 111);
            dict.Add('-', 64);
            dict.Add('.', 128);
            dict.Add('r', 80);
            dict.Add('n', 84);
            dict.Add('L', 56);
            dict.Add('A', 119);
            dict.Add('P', 115);
            dict.Add('S', 109);
            dict.Add('H', 118);
        }


        public static byte GetSegments(char c)
        {
            // Characters missing from the table, such as 'E' or lowercase 'a', give 0 and leave
            // the digit dark.
            return dict.TryGetValue(c, out byte value) ? value : (byte)0;
        }

        /// <summary>
        /// Writes text on the digits from the first on; a '.' lights the point of the digit before
        /// it, so "1.23" takes three digits. Text longer than numberOfDigits keeps its leftmost digits.
        /// </summary>
        public static void Write(string text, byte[] segments, int numberOfDigits)
        {
            // Starting at -1 means a leading '.' has no digit before it and takes a digit of its
            // own.
            int digit = -1;
            foreach (char c in text)
            {
                if (c == '.' && digit >= 0)
                {
                    segments[digit] |= GetSegments('.');
                    continue;
                }
                if (++digit >= numberOfDigits)
                {
                    break;
                }
                segments[digit] = GetSegments(c);
            }
        }

    }
}
