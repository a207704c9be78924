/*
 * Copies one datagram into eight float fields by reading it as a Tmd. An array shorter than 19
 * bytes leaves every field at 0, as with the reader's initial empty packet.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace BririRo.Plugins.Dirt3
{
    public class OutGaugePacket
    {
        public float SessionTime, CurrentLapTime, Speed, Throttle, Brake, Gear, Rpm, Lap;

        public OutGaugePacket(byte[] message)
        {
            if (message.Length >= 19)
            {
                // Pinning holds the array at a fixed address while PtrToStructure copies from it,
                // so the handle can be freed as soon as the copy is made.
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
