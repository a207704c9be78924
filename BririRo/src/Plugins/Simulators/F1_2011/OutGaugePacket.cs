using System.Net.Sockets;
using System.Runtime.InteropServices;


namespace BririRo.Plugins.Simulators.F1_2011
{
    /// <summary>
    /// Every field is a float, gear and lap included. Round or cast them before treating them as
    /// whole numbers.
    /// </summary>
    internal class OutGaugePacket
    {
        public float SessionTime;
        public float CurrentLapTime;
        public float Speed;
        public float Throttle;
        public float Brake;
        public float Gear;
        public float Rpm;
        public float Lap;
        /// <summary>
        /// Copies one datagram through the Tmd layout; a message under 19 bytes leaves every field
        /// at 0.
        /// </summary>
        public OutGaugePacket(byte[] message)
        {
            if (message.Length >= 19)
            {
                // Pinned so PtrToStructure reads from a fixed address; freed straight after.
                GCHandle handle = GCHandle.Alloc(message, GCHandleType.Pinned);
                Tmd r = Marshal.PtrToStructure<Tmd>(handle.AddrOfPinnedObject());
                handle.Free();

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
