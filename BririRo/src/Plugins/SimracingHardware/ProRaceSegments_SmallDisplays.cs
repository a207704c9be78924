/*
 * Converts one character to the byte for a small display digit. The table is built once in the
 * static constructor and then only read. DisplayText uses it for each character it places, and any
 * character not listed gives 0, the same as a space.
 */
using System.Collections.Generic;

namespace BririRo.Plugins.SimracingHardware
{
    internal static class ProRaceSegments_SmallDisplays
    {
        private static readonly Dictionary<char, byte> dict;

        static ProRaceSegments_SmallDisplays()
        {
            dict = new Dictionary<char, byte>();
            dict.Add(' ', 0);
            dict.Add('0', 235);
            dict.Add('1', 9);
            dict.Add('2', 211);
            dict.Add('3', 91);
            dict.Add('4', 57);
            dict.Add('5', 122);
            dict.Add('6', 250);
            dict.Add('7', 11);
            dict.Add('8', 251);
            dict.Add('9', 123);
            dict.Add('-', 16);
            // DisplayText ORs this byte onto the preceding character's byte to light a decimal
            // point.
            dict.Add('.', 4);

            // Keys are case-sensitive: 'c' and 'u' match only lowercase, so after ToUpperInvariant
            // a 'C' in a description finds no entry and shows blank.
            dict.Add('A', 187);
            dict.Add('B', 248);
            dict.Add('c', 208);
            dict.Add('D', 217);
            dict.Add('E', 242);
            dict.Add('F', 178);
            dict.Add('G', 234);
            dict.Add('L', 224);
            dict.Add('I', 9);
            dict.Add('N', 152);
            dict.Add('M', 138);
            dict.Add('O', 235);
            dict.Add('P', 179);
            dict.Add('R', 144);
            dict.Add('S', 122);
            dict.Add('T', 240);
            dict.Add('u', 200);
            dict.Add('U', 233);
            dict.Add('X', 185);
        }

        public static byte GetSegments(char c)
        {
            return dict.TryGetValue(c, out byte segments) ? segments : (byte)0;
        }
    }
}  
