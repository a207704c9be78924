using System;
using System.Linq;

namespace BririRo.Plugins.DDU
{
    internal abstract class AbstractDduCachedItem
    {
        /// <summary>
        /// Each derived cache decides for itself whether a byte array counts as a hit.
        /// </summary>
        public abstract bool CacheHit(Byte[] data);
        public abstract void UpdateCache(Byte[] data);
    }

    internal class DduCachedItem : AbstractDduCachedItem
    {
        private readonly Byte[] buffer;

        public DduCachedItem()
        {
            // The buffer holds a whole 20-byte LED frame and, being readonly, is never replaced.
            buffer = new Byte[20];
        }

        /// <summary>
        /// A hit is a frame equal to the one kept, byte for byte.
        /// </summary>
        public override bool CacheHit(Byte[] data)
        {
            return data.Length == buffer.Length && data.SequenceEqual(buffer);
        }

        public override void UpdateCache(Byte[] data)
        {
            Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));
        }
    }
}
