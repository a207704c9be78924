/*
 * Each item holds a fixed-size byte buffer: CacheHit reports whether a frame equals it byte for
 * byte, and UpdateCache copies a frame into it. The single-colour and RGB kinds differ only in
 * buffer size.
 */
using System;
using System.Linq;

namespace BririRo.Plugins.Rexing
{
    internal abstract class RexingAbstractCachedItem
    {
        public abstract bool CacheHit(byte[] data);
        public abstract void UpdateCache(byte[] data);
    }

    internal class RexingSingleColorLedCachedItem : RexingAbstractCachedItem
    {
        private readonly byte[] buffer;

        public RexingSingleColorLedCachedItem()
        {
            buffer = new byte[RexingWheels.RexingWheel.RgbStripLedCount];
        }

        public override bool CacheHit(byte[] data)
        {
            // SequenceEqual also compares lengths, so a frame shorter or longer than the buffer is
            // never a hit.
            return data.SequenceEqual(buffer);
        }

        public override void UpdateCache(byte[] data)
        {
            // Copies only as many bytes as both arrays hold, so a shorter frame leaves the
            // buffer's later bytes unchanged.
            Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));
        }
    }

    internal class RexingRgbLedCachedItem : RexingAbstractCachedItem
    {
        private readonly byte[] buffer;

        public RexingRgbLedCachedItem()
        {
            // Three bytes for each shift light and function LED.
            buffer = new byte[(RexingWheels.RexingWheel.ShiftLightCount + RexingWheels.RexingWheel.FunctionLedCount) * 3];
        }

        /// <summary>
        /// A frame of another length than the buffer never hits.
        /// </summary>
        public override bool CacheHit(byte[] data)
        {
            return data.SequenceEqual(buffer);
        }

        public override void UpdateCache(byte[] data)
        {
            Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));
        }
    }
}
