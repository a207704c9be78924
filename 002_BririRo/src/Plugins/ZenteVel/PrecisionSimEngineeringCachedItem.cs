using static BririRo.ConfigurationSettings.PrecisionSimEngineering.AbstractPseControllerSettings;


namespace BririRo.Plugins.ZenteVel
{
    /// <summary>
    /// Remembers the bytes last sent to one device so identical data can be skipped. Data must be
    /// at least as long as the bytes compared, or indexing throws.
    /// </summary>
    internal abstract class PrecisionSimEngineeringCachedItem
    {
        public abstract bool CacheHit(byte[] data);

        public abstract void UpdateCache(byte[] data);
    }

    internal class DduCachedItem : PrecisionSimEngineeringCachedItem
    {
        /// <summary>
        /// A new item starts zeroed, so data whose compared bytes are all zero hits before the
        /// first UpdateCache.
        /// </summary>
        private readonly byte[] buffer = new byte[3];

        public override bool CacheHit(byte[] data)
        {
            return buffer[0] == data[0]
                && buffer[1] == data[1]
                && buffer[2] == data[2];
        }

        public override void UpdateCache(byte[] data)
        {
            buffer[0] = data[0];
            buffer[1] = data[1];
            buffer[2] = data[2];
        }
    }

    internal class DduMaxCachedItem : PrecisionSimEngineeringCachedItem
    {
        private readonly byte[] buffer = new byte[11];

        public override bool CacheHit(byte[] data)
        {
            return buffer[0] == data[0]
                && buffer[1] == data[1]
                && buffer[2] == data[2];
        }

        public override void UpdateCache(byte[] data)
        {
            buffer[0] = data[0];
            buffer[1] = data[1];
            buffer[2] = data[2];
        }
    }

    internal class DduRCachedItem : PrecisionSimEngineeringCachedItem
    {
        private readonly byte[] buffer = new byte[40];

        public override bool CacheHit(byte[] data)
        {
            // Only bytes 1 to 3 are compared. Byte 0 is stored, but a change in byte 0 alone still
            // counts as a hit.
            return buffer[1] == data[1]
                && buffer[2] == data[2]
                && buffer[3] == data[3];
        }

        public override void UpdateCache(byte[] data)
        {
            buffer[0] = data[0];
            buffer[1] = data[1];
            buffer[2] = data[2];
            buffer[3] = data[3];
        }
    }

    internal class DduGpxCachedItem : PrecisionSimEngineeringCachedItem
    {
        private readonly byte[] buffer = new byte[5];

        /// <summary>
        /// All five bytes must match for a hit.
        /// </summary>
        public override bool CacheHit(byte[] data)
        {
            return buffer[0] == data[0]
                && buffer[1] == data[1]
                && buffer[2] == data[2]
                && buffer[3] == data[3]
                && buffer[4] == data[4];
        }

        public override void UpdateCache(byte[] data)
        {
            buffer[0] = data[0];
            buffer[1] = data[1];
            buffer[2] = data[2];
            buffer[3] = data[3];
            buffer[4] = data[4];
        }
    }
}
