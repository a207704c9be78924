using System.Linq;


namespace BririRo.Plugins.ZenteVel
{
    /// <summary>
    /// Remembers the frame last sent to one device so an identical frame can be skipped. A frame
    /// hits only when it has the same length and the same bytes.
    /// </summary>
    internal abstract class PrecisionSimEngineeringCachedItem
    {
        public abstract bool CacheHit(byte[] data);

        public abstract void UpdateCache(byte[] data);
    }

    internal class DduCachedItem : PrecisionSimEngineeringCachedItem
    {
        /// <summary>
        /// Empty until the first UpdateCache, so the first frame is always a miss.
        /// </summary>
        private byte[] buffer = new byte[0];

        public override bool CacheHit(byte[] data)
        {
            return buffer.SequenceEqual(data);
        }

        public override void UpdateCache(byte[] data)
        {
            buffer = (byte[])data.Clone();
        }
    }

    internal class DduMaxCachedItem : PrecisionSimEngineeringCachedItem
    {
        /// <summary>
        /// Empty until the first UpdateCache, so the first frame is always a miss.
        /// </summary>
        private byte[] buffer = new byte[0];

        public override bool CacheHit(byte[] data)
        {
            return buffer.SequenceEqual(data);
        }

        public override void UpdateCache(byte[] data)
        {
            buffer = (byte[])data.Clone();
        }
    }

    internal class DduRCachedItem : PrecisionSimEngineeringCachedItem
    {
        /// <summary>
        /// Empty until the first UpdateCache, so the first frame is always a miss.
        /// </summary>
        private byte[] buffer = new byte[0];

        public override bool CacheHit(byte[] data)
        {
            return buffer.SequenceEqual(data);
        }

        public override void UpdateCache(byte[] data)
        {
            buffer = (byte[])data.Clone();
        }
    }

    internal class DduGpxCachedItem : PrecisionSimEngineeringCachedItem
    {
        /// <summary>
        /// Empty until the first UpdateCache, so the first frame is always a miss.
        /// </summary>
        private byte[] buffer = new byte[0];

        public override bool CacheHit(byte[] data)
        {
            return buffer.SequenceEqual(data);
        }

        public override void UpdateCache(byte[] data)
        {
            buffer = (byte[])data.Clone();
        }
    }
}
