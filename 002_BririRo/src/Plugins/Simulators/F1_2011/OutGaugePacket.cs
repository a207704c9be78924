using System.Net.Sockets;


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
        public OutGaugePacket(byte[] message)
        {
        }
    }
}
