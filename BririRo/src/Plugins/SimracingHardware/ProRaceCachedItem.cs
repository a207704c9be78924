/*
 * Keeps the last frame built for a device so a repeated identical frame can be recognised.
 * CacheHit builds a fresh item from the candidate buffers with UpdateCache and compares its bytes
 * with the ones held. Each subclass lays the four buffers out for one device family: the ProRace
 * Micro as one flat 227-byte array, the ProRace2 as nine 257-byte rows with fixed bytes, and the
 * wheel display as four 257-byte rows. UpdateCache overwrites the held frame, so a hit is always
 * measured against the most recent update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// The four buffers are the parts of one frame; each subclass decides which parts it uses and
    /// where they go.
    /// </summary>
    internal abstract class ProRaceCachedItem
    {
        public abstract bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4);
        public abstract void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4);
    }

    /// <summary>
    /// buff4 takes no part in this layout.
    /// </summary>
    internal class ProRaceMicroCachedItem : ProRaceCachedItem
    {
        /// <summary>
        /// Stays null until the first UpdateCache, and CacheHit is false before then.
        /// </summary>
        private byte[] Buffer;

        public ProRaceMicroCachedItem()
        {
        }

        /// <summary>
        /// A hit when the frame these buffers make equals the one held.
        /// </summary>
        public override bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            if (Buffer == null)
            {
                return false;
            }
            // A temporary item lays the candidate out exactly as UpdateCache would, so both sides
            // are compared in the same layout.
            ProRaceMicroCachedItem item = new ProRaceMicroCachedItem();
            item.UpdateCache(buff1, buff2, buff3, buff4);
            return item.Buffer.SequenceEqual(Buffer);
        }

        public override void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            // A new array each time, so nothing from the previous frame carries over. buff1 goes
            // at 0, buff2 at 3 and buff3 at 73; a later copy overwrites any overlap with an
            // earlier one, and CopyTo throws if a piece runs past byte 226.
            Buffer = new byte[227];
            buff1.CopyTo(Buffer, 0);
            buff2.CopyTo(Buffer, 3);
            buff3.CopyTo(Buffer, 73);
        }
    }


    internal class ProRace2CachedItem : ProRaceCachedItem
    {
        /// <summary>
        /// Nine rows of 257 bytes.
        /// </summary>
        private readonly byte[,] Buffers = new byte[9, 257];

        public ProRace2CachedItem()
        {
        }

        /// <summary>
        /// A hit when the rows these buffers make equal the ones held.
        /// </summary>
        public override bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            ProRace2CachedItem item = new ProRace2CachedItem();
            item.UpdateCache(buff1, buff2, buff3, buff4);
            // Cast<byte>() walks the 2-D array row by row, so the comparison covers all 9 × 257
            // bytes, including zero padding.
            return item.Buffers.Cast<byte>().SequenceEqual(Buffers.Cast<byte>());
        }

        public override void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            int rowLength = Buffers.GetLength(1);
            // Cleared first so bytes this frame does not write are zero, and a shorter buffer
            // cannot match on the previous frame's leftovers.
            Array.Clear(Buffers, 0, Buffers.Length);

            // BlockCopy counts bytes across the whole array, so row r starts at byte r * 257; a
            // buffer longer than 257 bytes spills into the next row.
            System.Buffer.BlockCopy(buff1, 0, Buffers, 0, buff1.Length);

            // synchro command
            Buffers[0, 256] = 0x55;

            // Starts at byte 257, just past the 0x55 written at byte 256 of row 0, so that marker
            // survives.
            System.Buffer.BlockCopy(buff2, 0, Buffers, rowLength, buff2.Length);

            // Byte 256 of rows 1 and 2 is forced to zero after their copies.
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

            // buff4 is copied last, from row 3 (byte 771) on, so it overwrites the zeroes set
            // above for every byte it reaches; bytes past its length keep them.
            System.Buffer.BlockCopy(buff4, 0, Buffers, 3 * rowLength, buff4.Length);
        }
    }

    /// <summary>
    /// Same approach without fixed bytes: four 257-byte rows starting at bytes 0, 257, 514 and 771.
    /// </summary>
    internal class WheelDisplayCachedItem : ProRaceCachedItem
    {
        /// <summary>
        /// Rows 0 to 3 hold buff1 to buff4.
        /// </summary>
        private readonly byte[,] Buffers = new byte[4, 257];

        public WheelDisplayCachedItem()
        {
        }

        /// <summary>
        /// A hit when the rows these buffers make equal the ones held.
        /// </summary>
        public override bool CacheHit(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            WheelDisplayCachedItem item = new WheelDisplayCachedItem();
            item.UpdateCache(buff1, buff2, buff3, buff4);
            // Compares all 4 × 257 bytes in row order, padding included.
            return item.Buffers.Cast<byte>().SequenceEqual(Buffers.Cast<byte>());
        }

        public override void UpdateCache(byte[] buff1, byte[] buff2, byte[] buff3, byte[] buff4)
        {
            // Cleared first so a shorter frame leaves zeros, not the tail of the previous one.
            Array.Clear(Buffers, 0, Buffers.Length);
            System.Buffer.BlockCopy(buff1, 0, Buffers, 0, buff1.Length);
            System.Buffer.BlockCopy(buff2, 0, Buffers, Buffers.GetLength(1), buff2.Length);
            System.Buffer.BlockCopy(buff3, 0, Buffers, 2 * Buffers.GetLength(1), buff3.Length);
            System.Buffer.BlockCopy(buff4, 0, Buffers, 3 * Buffers.GetLength(1), buff4.Length);
        }
    }
}
