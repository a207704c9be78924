/*
 * Converts one character to the byte for the gear digit, using a table filled once in the static
 * constructor and then only read. Characters not in the table, including every uppercase letter,
 * give 0, the same as a space.
 */
using System.Collections.Generic;

namespace BririRo.Plugins.SimracingHardware
{
    internal static class ProRaceSegments_GearIndicator
    {
        private static readonly Dictionary<char, byte> dict;

        static ProRaceSegments_GearIndicator()
        {
            dict = new Dictionary<char, byte>();
            dict.Add(' ', 0);
            dict.Add('0', 238);
            dict.Add('1', 34);
            dict.Add('2', 214);
            dict.Add('3', 182);
            dict.Add('4', 58);
            dict.Add('5', 188);
            dict.Add('6', 252);
            dict.Add('7', 38);
            dict.Add('8', 254);
            dict.Add('9', 190);
            dict.Add('-', 16);
            // ProcessGearIndicator passes lowercase 'r' and 'n', which match these keys exactly.
            dict.Add('r', 0x50);
            dict.Add('n', 0x70);
        }

        public static byte GetSegments(char c)
        {
            return dict.TryGetValue(c, out byte segments) ? segments : (byte)0;
        }
    }
}
