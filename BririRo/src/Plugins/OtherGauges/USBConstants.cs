namespace BririRo.Plugins.OtherGauges
{
    internal static class USBConstants
    {
        /// <summary>
        /// The serial number that stands for every device of a product.
        /// </summary>
        internal const string USB_DEVICE_ALL = "ALL";
    }
}
