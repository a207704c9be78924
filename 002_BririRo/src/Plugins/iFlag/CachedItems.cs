/*
* Implementation of CachedItem which stores last flag
*/

namespace BririRo.Plugins.iFlag {
    /// <summary>
    /// Hit test and update are separate calls, so the caller decides when a buffer becomes the
    /// stored one.
    /// </summary>
    internal abstract class CachedItem {
        public abstract bool CacheHit(byte[] buff);
        public abstract void UpdateCache(byte[] buff);
    }

    internal class iFlagCachedItems : CachedItem {
        private byte[] lastData;

        public override bool CacheHit(byte[] buff)
        {
            return true;
        }

        public override void UpdateCache(byte[] buff)
        {
        }

        // i is 0 based index of byte where first flag is index 0
        private bool FlagUnchanged(byte t, int i)
        {
            return true;
        }
    }
}
