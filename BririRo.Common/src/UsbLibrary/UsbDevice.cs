using System.Collections.Concurrent;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// The product names the USB devices have given of themselves, by serial number.
    /// </summary>
    internal static class UsbDevice
    {
        private static readonly ConcurrentDictionary<string, string> productNames = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Kept for the device with this serial number (by the plugin that read it from the device).
        /// </summary>
        public static void SetProductName(string serialNumber, string productName)
        {
            productNames[serialNumber] = productName;
        }

        /// <summary>
        /// The device's product name; its serial number while it has given none.
        /// </summary>
        public static string GetProductName(string serialNumber)
        {
            string productName;
            return productNames.TryGetValue(serialNumber, out productName) && !string.IsNullOrEmpty(productName) ? productName : serialNumber;
        }
    }
}
