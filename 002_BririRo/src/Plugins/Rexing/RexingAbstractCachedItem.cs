namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// UpdateCache records the last frame sent; CacheHit compares a new frame against it, so
    /// repeats can be skipped.
    /// </summary>
    internal abstract class RexingAbstractCachedItem
    {
        public abstract bool CacheHit(byte[] data);
        public abstract void UpdateCache(byte[] data);
    }

    internal class RexingSingleColorLedCachedItem : RexingAbstractCachedItem
    {
        /// <summary>
        /// Readonly fixes the array reference, so updates must write into it, not replace it.
        /// </summary>
        private readonly byte[] buffer;

        public RexingSingleColorLedCachedItem()
        {
        }

        public override bool CacheHit(byte[] data)
        {
            return true;
        }

        public override void UpdateCache(byte[] data)
        {
        }
    }

    internal class RexingRgbLedCachedItem : RexingAbstractCachedItem
    {
        private readonly byte[] buffer;

        public RexingRgbLedCachedItem()
        {
        
        }

        public override bool CacheHit(byte[] data)
        {
            return true;
        }

        public override void UpdateCache(byte[] data)
        {
      }
    }
}
