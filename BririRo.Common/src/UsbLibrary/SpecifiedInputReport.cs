using System;

namespace BririRo.Common.UsbLibrary
{
    internal class SpecifiedInputReport : InputReport
    {
        /// <summary>
        /// This field is separate from the base Buffer, so Data and Buffer can refer to different
        /// arrays.
        /// </summary>
        private byte[] arrData;

        public SpecifiedInputReport(HIDDevice oDev) : base(oDev)
        {
        }

        /// <summary>  
        /// Specialisation of the ProcessData method.  
        /// Basically it takes the buffer of data and stores it in an array where we can check the data type and get the value to our hearts content in the derived instance of the HIDDevice Abstract class.
        /// This is basically like the Client Interface layer, where we define events, methods, properties to make it easier for the application to use this derived class to set with the device.
        /// </summary>  
        public override void ProcessData()
        {
            // Byte 0 is the report ID; the data follows it
            byte[] arrBuffer = Buffer;
            arrData = new byte[arrBuffer.Length - 1];
            Array.Copy(arrBuffer, 1, arrData, 0, arrData.Length);
        }

        /// <summary>  
        /// Accessor for the data array, should only really be used internally.  
        /// </summary>  
        public byte[] Data
        {
            // Returns the stored array itself, not a copy, so a caller that changes it changes
            // this report's data.
            get
            { return arrData; }
        }
    }
}
