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

        public BririRo.Common.UsbLibrary.SpecifiedDevice SpecifiedDevice { get; set; }

        /// <summary>
        /// Pressed (true) or released.
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// The button bits as the device sent them.
        /// </summary>
        public long InButtons { get; set; }

        /// <summary>
        /// Milliseconds since the previous event of this button.
        /// </summary>
        public double EventInterval { get; set; }

        /// <summary>
        /// The keys to send for this button (SendKeys syntax).
        /// </summary>
        public string SendKeysStrContent { get; set; }

        public ButtonData(string serialNumber, int productId,int buttonNumber)
        {
            SerialNumber = serialNumber;
            ProductId = productId;
            ButtonNumber = buttonNumber;
        }
    }

    delegate void ButtonPressedEventHandler(object sender, ButtonData buttonData);
}
