using System;
using System.Collections.Generic;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Keeps the last frame so a frame that has not changed need not be sent again.
    /// </summary>
    internal abstract class ProRaceCachedItem
    {
        public abstract bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4);
        public abstract void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4);
    }

    internal class ProRaceMicroCachedItem : ProRaceCachedItem
    {
        /// <summary>
        /// Stays null until the first UpdateCache, and CacheHit throws before then.
        /// </summary>
        private byte[] Buffer;

        public ProRaceMicroCachedItem()
        {
        }

        /// <summary>
        /// Reads 8-byte words from bytes 0 to 55 of the cache, and the first 8 bytes of each
        /// argument it uses. A result of zero is taken as a hit.
        /// </summary>
        public override bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            const int longCompareSize = sizeof(long);
            long result =
                BitConverter.ToInt64(Buffer, 0) ^ BitConverter.ToInt64(buff1, 0)
                ^ BitConverter.ToInt64(Buffer, 1 * longCompareSize) ^ BitConverter.ToInt64(buff3, 0)
                ^ BitConverter.ToInt64(Buffer, 2 * longCompareSize) ^ BitConverter.ToInt64(buff3, 0)
                ^ BitConverter.ToInt64(Buffer, 3 * longCompareSize) ^ BitConverter.ToInt64(buff3, 0)
                ^ BitConverter.ToInt64(Buffer, 4 * longCompareSize) ^ BitConverter.ToInt64(buff4, 0)
                ^ BitConverter.ToInt64(Buffer, 5 * longCompareSize) ^ BitConverter.ToInt64(buff4, 0)
                ^ BitConverter.ToInt64(Buffer, 6 * longCompareSize) ^ BitConverter.ToInt64(buff4, 0);
            return result == 0;
        }

        public override void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            // A fresh, zero-filled array on each call. The copies run in order, so buff2
            // overwrites buff1 from byte 3 and buff3 overwrites from byte 73. Each must fit in 227
            // bytes, so buff3 may hold at most 154.
            Buffer = new byte[227];
            buff1.CopyTo(Buffer, 0);
            buff2.CopyTo(Buffer, 3);
            buff3.CopyTo(Buffer, 73);
            //left 7seg display
            Buffer[1] = 0;
            Buffer[2] = 0;
            Buffer[3] = 0;
            Buffer[4] = 0;
            Buffer[5] = 0;
            Buffer[6] = 0;
            Buffer[7] = 0;

            // middle display
            Buffer[1] = 0;
            Buffer[2] = 0;
            Buffer[3] = 0;
            Buffer[4] = 0;
            Buffer[5] = 0;
            Buffer[6] = 0;
            Buffer[7] = 0;

            //right 7seg display
            Buffer[8] = 0;
            Buffer[9] = 0;
            Buffer[10] = 0;
            Buffer[11] = 0;
            Buffer[13] = 0;
            Buffer[14] = 0;
            Buffer[15] = 0;

            //left single LED
            Buffer[16] = 0;
            Buffer[17] = 0;
            Buffer[18] = 0;

            //middle single LED
            Buffer[19] = 0;
            Buffer[20] = 0;
            Buffer[21] = 0;

            //right single LED
            Buffer[22] = 0;
            Buffer[23] = 0;
            Buffer[24] = 0;

            // left DP
            Buffer[25] = 0;

            // right DP
            Buffer[26] = 0;

            // top left colon
            Buffer[27] = 0;

            //bottom left colon
            Buffer[28] = 0;

            // top right colon
            Buffer[29] = 0;

            //bottom right colon
            Buffer[30] = 0;
        }
    }


    internal class ProRace2CachedItem : ProRaceCachedItem
    {
        /// <summary>
        /// Nine rows of 257 bytes. In the flat view that BlockCopy uses, row r starts at byte r *
        /// 257.
        /// </summary>
        private readonly byte[,] Buffers = new byte[9, 257];

        public ProRace2CachedItem()
        {
        }

        public override bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            const int longCompareSize = sizeof(long);

            byte[] cachedBuffer = new byte[Buffers.GetLength(1)];
            // BlockCopy treats the 2D array as flat and row-major, so copying one row length takes
            // row 0 only. The compare reads bytes 0 to 71 of row 0. buff1 to buff3 need at least
            // 16 bytes each and buff4 at least 24.
            System.Buffer.BlockCopy(Buffers, 0, cachedBuffer, 0, cachedBuffer.Length);

            long result =
                BitConverter.ToInt64(cachedBuffer, 0) ^ BitConverter.ToInt64(buff1, 0)
                ^ BitConverter.ToInt64(cachedBuffer, 1 * longCompareSize) ^ BitConverter.ToInt64(buff1, 0 + longCompareSize)
                ^ BitConverter.ToInt64(cachedBuffer, 2 * longCompareSize) ^ BitConverter.ToInt64(buff2, 0)
                ^ BitConverter.ToInt64(cachedBuffer, 3 * longCompareSize) ^ BitConverter.ToInt64(buff2, 0 + longCompareSize)
                ^ BitConverter.ToInt64(cachedBuffer, 4 * longCompareSize) ^ BitConverter.ToInt64(buff3, 0)
                ^ BitConverter.ToInt64(cachedBuffer, 5 * longCompareSize) ^ BitConverter.ToInt64(buff3, 0 + longCompareSize)
                ^ BitConverter.ToInt64(cachedBuffer, 6 * longCompareSize) ^ BitConverter.ToInt64(buff4, 0)
                ^ BitConverter.ToInt64(cachedBuffer, 7 * longCompareSize) ^ BitConverter.ToInt64(buff4, 0 + longCompareSize)
                ^ BitConverter.ToInt64(cachedBuffer, 8 * longCompareSize) ^ BitConverter.ToInt64(buff4, 0 + 2 * longCompareSize);

            return result == 0;
        }

        public override void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            int rowLength = Buffers.GetLength(1);
            // Clears all nine rows, so rows and tails that the copies do not reach read as zero.
            Array.Clear(Buffers, 0, Buffers.Length);

            // BlockCopy ignores row bounds. Bytes of buff1 beyond 257 spill into row 1 until the
            // buff2 copy overwrites them.
            System.Buffer.BlockCopy(buff1, 0, Buffers, 0, buff1.Length);

            // synchro command
            Buffers[0, 256] = 0x55;

            System.Buffer.BlockCopy(buff2, 0, Buffers, rowLength, buff2.Length);

            Buffers[1, 256] = 0;

            System.Buffer.BlockCopy(buff3, 0, Buffers, 2 * rowLength, buff3.Length);

            Buffers[2, 256] = 0;

            // left 7seg display
            Buffers[3, 0] = 0x00;
            Buffers[3, 1] = 0x00;
            Buffers[3, 2] = 0x00;
            Buffers[3, 3] = 0x00;
            Buffers[3, 4] = 0x00;
            Buffers[3, 5] = 0x00;
            Buffers[3, 6] = 0x00;

            // right 7seg display
            Buffers[4, 0] = 0x00;
            Buffers[4, 1] = 0x00;
            Buffers[4, 2] = 0x00;
            Buffers[4, 3] = 0x00;
            Buffers[4, 4] = 0x00;
            Buffers[4, 5] = 0x00;
            Buffers[4, 6] = 0x00;

            // left single LED
            Buffers[5, 0] = 0x00;
            Buffers[5, 1] = 0x00;
            Buffers[5, 2] = 0x00;

            // right single LED
            Buffers[6, 0] = 0x00;
            Buffers[6, 1] = 0x00;
            Buffers[6, 2] = 0x00;

            // left DP
            Buffers[7, 0] = 0x00;

            // right DP
            Buffers[8, 0] = 0x00;
        }
    }

    internal class WheelDisplayCachedItem : ProRaceCachedItem
    {
        /// <summary>
        /// Row 0 holds buff1 and row 1 holds buff2.
        /// </summary>
        private readonly byte[,] Buffers = new byte[2, 257];

        public WheelDisplayCachedItem()
        {
        }

        public override bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            // Only the first four bytes of each row are read, and they are compared with the first
            // four bytes of buff1. buff1 needs at least 4 bytes.
            byte[] firstBuffer = new byte[sizeof(int)];
            byte[] secondBuffer = new byte[sizeof(int)];
            System.Buffer.BlockCopy(Buffers, 0, firstBuffer, 0, firstBuffer.Length);
            System.Buffer.BlockCopy(Buffers, Buffers.GetLength(1), secondBuffer, 0, secondBuffer.Length);

            long result =
                BitConverter.ToInt32(firstBuffer, 0) ^ BitConverter.ToInt32(buff1, 0)
                ^ BitConverter.ToInt32(secondBuffer, 0) ^ BitConverter.ToInt32(buff1, 0)
                ^ BitConverter.ToInt32(firstBuffer, 0) ^ BitConverter.ToInt32(buff1, 0)
                ^ BitConverter.ToInt32(secondBuffer, 0) ^ BitConverter.ToInt32(buff1, 0)
                ^ BitConverter.ToInt32(firstBuffer, 0) ^ BitConverter.ToInt32(buff1, 0)
                ^ BitConverter.ToInt32(firstBuffer, 0) ^ BitConverter.ToInt32(buff1, 0);
            return result == 0;
        }

        public override void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            Array.Clear(Buffers, 0, Buffers.Length);
            System.Buffer.BlockCopy(buff1, 0, Buffers, 0, buff1.Length);
            System.Buffer.BlockCopy(buff2, 0, Buffers, Buffers.GetLength(1), buff2.Length);

            // 7seg displays
            Buffers[0, 0] = 0x00;
            Buffers[0, 1] = 0x00;
            Buffers[0, 2] = 0x00;
            Buffers[0, 3] = 0x00;

            // dots
            Buffers[1, 0] = 0x00;
            Buffers[1, 1] = 0x00;
            Buffers[1, 2] = 0x00;
            Buffers[1, 3] = 0x00;
        }
    }
}
