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

        /// <summary>
        /// A hit when every byte equals the stored one.
        /// </summary>
        public override bool CacheHit(byte[] buff)
        {
            if (lastData == null || buff == null || lastData.Length != buff.Length)
            {
                return false;
            }
            for (int i = 0; i < buff.Length; i++)
            {
                if (!FlagUnchanged(buff[i], i))
                {
                    return false;
                }
            }
            return true;
        }

        public override void UpdateCache(byte[] buff)
        {
            lastData = (byte[])buff?.Clone();
        }

        // i is 0 based index of byte where first flag is index 0
        private bool FlagUnchanged(byte t, int i)
        {
            return lastData[i] == t;
        }
    }
}
