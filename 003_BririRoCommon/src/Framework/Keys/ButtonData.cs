using System;

namespace BririRo.Common.Framework.Keys
{
    /// <summary>
    /// Event data for a hardware button press. The serial number and product id identify the device
    /// that sent it.
    /// </summary>
    class ButtonData : EventArgs
    {
        public string SerialNumber { get; set; }
        public int ProductId { get; set; }

        /// <summary>
        /// The number of the pressed button on that device.
        /// </summary>
        public int ButtonNumber { get; set; }

        public ButtonData(string serialNumber, int productId,int buttonNumber)
        {
            SerialNumber = serialNumber;
            ProductId = productId;
            ButtonNumber = buttonNumber;
        }
    }
}
