/*
 * Reads one datagram as a Tmd into ten float fields, including clutch and maximum RPM. An array
 * shorter than 34 bytes leaves all fields at 0, like the reader's initial empty packet.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace BririRo.Plugins.DirtRally2
{
    class OutGaugePacket
    {
        public float SessionTime, CurrentLapTime, Speed, Throttle, Brake, Clutch, Gear, Rpm, Lap, MaxRpm;

        public OutGaugePacket(byte[] message)
        {
            if (message.Length >= 34)
            {
                // The array is pinned while PtrToStructure copies from its address and is freed
                // once the copy exists.
                GCHandle Handle = GCHandle.Alloc(message, GCHandleType.Pinned);
                Tmd r = Marshal.PtrToStructure<Tmd>(Handle.AddrOfPinnedObject());
                Handle.Free();

                this.SessionTime = r.SESSION_TIME;
                this.CurrentLapTime = r.CURRENT_LAP;
                this.Speed = r.SPEED;
                this.Throttle = r.THROTTLE;
                this.Brake = r.BRAKE;
                this.Clutch = r.CLUTCH;
                // A raw gear of 0 is reported as 1. Any other value, such as 3, passes through
                // unchanged.
                this.Gear = (r.GEAR == 0 ? 1 : r.GEAR);
                this.Rpm = r.RPM;
                this.Lap = r.LAP_COUNTER;
                this.MaxRpm = r.MAX_RPM;
            }
        }
    }
}
