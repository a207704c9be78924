/*
 * Pairs a static Encode from an object to a string with a static Decode back, each marked so the
 * JIT never inlines it.
 */
using System;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal class Base64Encoder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Object Decode(string s)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encode(Object o)
        {
            return null;
        }
    }
}
