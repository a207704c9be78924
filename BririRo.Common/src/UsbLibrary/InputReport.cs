namespace BririRo.Common.UsbLibrary
{
    /// <summary>  
    /// Summary description for InputReport.  
    /// </summary>  
    internal abstract class InputReport : Report
    {
        /// <summary>
        /// Protected constructor on an abstract type, so instances come only from subclasses such
        /// as SpecifiedInputReport. Each one is tied to the device that reads it.
        /// </summary>
        protected InputReport(HIDDevice oDev) : base(oDev)
        {
        }

        /// <summary>  
        /// Process the data that comes back from the device.You must  
        /// make sure that the HID class sets the buffer before you try  
        /// and process the data since it allows for fast sets of the  
        /// buffer from the receive thread.  
        /// </summary>  
        public abstract void ProcessData();

        /// <summary>  
        /// Final use function to set the data to the buffer, should  
        /// only ever be called by the listen thread of HIDDevice.  
        /// </summary>  
        /// <param name="arrData">The data coming from the listening thread.</param>  
        public void SetData(byte[] arrData)
        {
            SetBuffer(arrData);
            ProcessData();
        }
    }
}
