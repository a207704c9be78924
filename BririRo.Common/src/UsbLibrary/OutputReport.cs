namespace BririRo.Common.UsbLibrary
{
    /// <summary>  
    /// Base class for reports that are going to be written to the device.  
    /// </summary>  
    internal abstract class OutputReport : Report
    {
        /// <summary>
        /// Abstract with a protected constructor, so only derived report types exist, and each one
        /// is built for one device.
        /// </summary>
        protected OutputReport(HIDDevice oDev) : base(oDev)
        {
        }
    }
}
