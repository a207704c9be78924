using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// A connected board as the configuration panels know it, by serial number
    /// (NordaNorControllerPlugin.LedDevices).
    /// </summary>
    internal class ledDevice
    {
        public ledDevice(SpecifiedDevice device)
        {
            Device = device;
        }

        public SpecifiedDevice Device { get; }

        public int ProductID => Device.ProductId;
    }

    internal static class MatrixTest
    {
        /// <summary>
        /// Tests every segment and LED of the board: all of them are set to off, then to on
        /// (0 dark, 1 lit).
        /// </summary>
        internal static void RunMatrixTest(this SpecifiedDevice device, int off, int on)
        {
            foreach (int state in new[] { off, on })
            {
                byte[] frame = new byte[Consts.NumberOfLeds];
                for (int i = 0; i < frame.Length; i++)
                {
                    frame[i] = state == 0 ? (byte)0x00 : (byte)0xFF;
                }
                NordaNorControllerPlugin.SendTwoBanksOfDisplaysData(device, Command.SetSegments, frame, Bank.Bank1, Bank.Bank2, false);
                NordaNorControllerPlugin.SendTwoBanksOfDisplaysData(device, Command.SetSegments, frame, Bank.Bank3, Bank.Bank4, false);
            }
        }
    }
}
