using System;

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
            // The buffer is allocated once at 9 bytes and, being readonly, is never replaced.
            buffer = new Byte[9];
        }

        public override bool CacheHit(Byte[] data)
        {
            return true;
        }

        public override void UpdateCache(Byte[] data)
        {
        }
    }
}
