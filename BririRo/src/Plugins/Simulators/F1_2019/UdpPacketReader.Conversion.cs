using System.Runtime.InteropServices;

namespace BririRo.Plugins.Simulators.F1_2019
{
    partial class UdpPacketReader
    {
        /// <summary>
        /// Order of the per-wheel arrays in the game's packets.
        /// </summary>
        private enum WheelPosition
        {
            rearLeft,
            rearRight,
            frontLeft,
            frontRight
        }

        /// <summary>
        /// Reads a T laid out from offset onwards in the message, which must hold all of it.
        /// </summary>
        private static T ByteArrayToObjectAt<T>(byte[] message, int offset) where T : struct
        {
            GCHandle handle = GCHandle.Alloc(message, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure<T>(handle.AddrOfPinnedObject() + offset);
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
