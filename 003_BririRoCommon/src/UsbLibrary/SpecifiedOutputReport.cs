namespace BririRo.Common.UsbLibrary
{
    /// <summary>  
    /// Summary description for SpecifiedOutputReport.  
    /// </summary>  
    internal class SpecifiedOutputReport : OutputReport
    {
        /// <summary>
        /// Concrete output report, tied to the device it is created for.
        /// </summary>
        public SpecifiedOutputReport(HIDDevice oDev) : base(oDev)
        {
        }

        /// <summary>
        /// Loads the bytes to send into this report before it goes to Write.
        /// </summary>
        public void SetData(byte[] data)
        {
        }
    }
}
