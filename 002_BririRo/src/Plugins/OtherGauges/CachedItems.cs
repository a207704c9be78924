using BririRo.ConfigurationSettings.OtherGauges;

namespace BririRo.Plugins.OtherGauges
{
    /// <summary>
    /// Contract for output caching: CacheHit tests a buffer against stored state, and UpdateCache
    /// replaces that state.
    /// </summary>
    abstract class CachedItem
    {
        public abstract bool CacheHit(byte[] buff);
        public abstract void UpdateCache(byte[] buff);
    }

    internal class OtherGaugesCachedItems : CachedItem
    {
        byte[] lastData;

        public override bool CacheHit(byte[] buff) => true;

        public override void UpdateCache(byte[] buff)
        {
        }

        private bool AreDifferent(byte t, int i) => true;
    }
}
