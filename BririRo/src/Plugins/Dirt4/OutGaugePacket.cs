/*
 * Reads one datagram as a Tmd and copies it into eight float fields. An array under 19 bytes
 * leaves all fields at 0, which is what the reader's initial empty packet shows.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace BririRo.Plugins.Dirt4
{
    public class OutGaugePacket
    {
        public float SessionTime, CurrentLapTime, Speed, Throttle, Brake, Gear, Rpm, Lap;

        public OutGaugePacket(byte[] message)
        {
            if (message.Length >= 19)
            {
                // The array is pinned so PtrToStructure copies from a fixed address. The handle is
                // released right after, once the values are in r.
                GCHandle Handle = GCHandle.Alloc(message, GCHandleType.Pinned);
                Tmd r = Marshal.PtrToStructure<Tmd>(Handle.AddrOfPinnedObject());
                Handle.Free();

                this.SessionTime = r.SESSION_TIME;
                this.CurrentLapTime = r.CURRENT_LAP;
                this.Speed = r.SPEED;
                this.Throttle = r.THROTTLE;
                this.Brake = r.BRAKE;
                this.Gear = r.GEAR;
                this.Rpm = r.RPM;
                this.Lap = r.LAP_COUNTER;
            }
        }


    }
}
