/*
 * Holds a FastBitmap, a pointer to the current pixel and an x/y position, plus the four-byte pixel
 * layout that pointer addresses.
 */
using System;

namespace BririRo.Plugins.LcdPlugin
{
    internal unsafe class FastBitmapEnumerator : IDisposable
    {
        private readonly FastBitmap fastBitmap;
        private readonly bool locked;
        private PixelData* pCurrentPixel;
        private int x;
        private int y;

        public FastBitmapEnumerator(FastBitmap fastBitmap)
        {
            this.fastBitmap = fastBitmap;
        }

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            return false;
        }

        public PixelData* Current => pCurrentPixel;
    }

    /// <summary>
    /// Fields are declared blue, green, red, alpha, so a pointer to this struct reads four pixel
    /// bytes stored in that order.
    /// </summary>
    internal struct PixelData
    {
        /// <summary>
        /// Packs the channels as 0xAARRGGBB: alpha 255, red 0x10, green 0x20 and blue 0x30 give
        /// 0xFF102030.
        /// </summary>
        public uint pxVal => (uint)((alpha << 24) + (red << 16) + (green << 8) + blue);

        public byte blue;
        public byte green;
        public byte red;
        public byte alpha;

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
