/*
 * Keeps a copy of the last packet so that a caller can tell whether a new packet repeats it byte
 * for byte.
 */
using BririRo.ConfigurationSettings.OtherGauges;
using System.Linq;

namespace BririRo.Plugins.OtherGauges
{
    abstract class CachedItem
    {
        public abstract bool CacheHit(byte[] buff);
        public abstract void UpdateCache(byte[] buff);
    }

    internal class OtherGaugesCachedItems : CachedItem
    {
        byte[] lastData;

        /// <summary>
        /// A hit needs a stored copy of the same length, with every byte equal to the byte at the
        /// same index in lastData.
        /// </summary>
        public override bool CacheHit(byte[] buff) => lastData != null && lastData.Length == buff.Length && !buff.Where(AreDifferent).Any();

        public override void UpdateCache(byte[] buff)
        {
            lastData = (byte[])buff.Clone();
        }

        private bool AreDifferent(byte t, int i) => lastData[i] != t;
    }
}
