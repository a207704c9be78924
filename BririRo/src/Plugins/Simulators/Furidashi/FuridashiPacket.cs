/*
 * Decodes one 64-byte telemetry datagram. The byte-array constructor checks the length, then reads
 * each field with BitConverter at its fixed offset. The parameterless constructor leaves every
 * field at zero. The constructor does not check the signature or the game id;
 * FuridashiPacketReader does that before and after decoding.
 */
using System;

namespace BririRo.Plugins.Simulators.Furidashi
{
    internal class FuridashiPacket
    {
        /// <summary>
        /// Fields are 4 bytes each, starting at offsets 0x00 through 0x3C, so the last one (Gear)
        /// ends at 0x40, which is 64.
        /// </summary>
        public const int Size = 64;

        //Format 'B' UDP telemetry packet (sent by Furidashi: Drift Cyber Sport to UDP port 20782).
        //All values are little-endian.
        public uint Signature;          //0x0000 - "DTRF"
        public uint GameId;             //0x0004 - always 11
        public float Pitch;             //0x0008
        public float Roll;              //0x000C
        public float Heading;           //0x0010
        public float AccLongitude;      //0x0014
        public float AccLatitude;       //0x0018
        public float AccVertical;       //0x001C
        public float TractionLoss;      //0x0020
        public float SuspensionFR;      //0x0024
        public float SuspensionFL;      //0x0028
        public float SuspensionRR;      //0x002C
        public float SuspensionRL;      //0x0030
        public float SpeedKmh;          //0x0034
        public float Rpm;               //0x0038
        public int Gear;                //0x003C

        public FuridashiPacket()
        {
        }

        public FuridashiPacket(byte[] buffer)
        {
            if (buffer == null) throw new ArgumentNullException("buffer");
            // Only a minimum length is required. Longer buffers, such as the reader's 1024-byte
            // buffer, are accepted, and bytes past 64 are ignored.
            if (buffer.Length < Size) throw new ArgumentOutOfRangeException("buffer");

            Signature = BitConverter.ToUInt32(buffer, 0x0000);
            GameId = BitConverter.ToUInt32(buffer, 0x0004);
            Pitch = BitConverter.ToSingle(buffer, 0x0008);
            Roll = BitConverter.ToSingle(buffer, 0x000C);
            Heading = BitConverter.ToSingle(buffer, 0x0010);
            AccLongitude = BitConverter.ToSingle(buffer, 0x0014);
            AccLatitude = BitConverter.ToSingle(buffer, 0x0018);
            AccVertical = BitConverter.ToSingle(buffer, 0x001C);
            TractionLoss = BitConverter.ToSingle(buffer, 0x0020);
            SuspensionFR = BitConverter.ToSingle(buffer, 0x0024);
            SuspensionFL = BitConverter.ToSingle(buffer, 0x0028);
            SuspensionRR = BitConverter.ToSingle(buffer, 0x002C);
            SuspensionRL = BitConverter.ToSingle(buffer, 0x0030);
            SpeedKmh = BitConverter.ToSingle(buffer, 0x0034);
            Rpm = BitConverter.ToSingle(buffer, 0x0038);
            Gear = BitConverter.ToInt32(buffer, 0x003C);
        }
    }
}
