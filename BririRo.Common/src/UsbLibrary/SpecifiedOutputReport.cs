using System;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>  
    /// Summary description for SpecifiedOutputReport.  
    /// </summary>  
    internal class SpecifiedOutputReport : OutputReport
    {
        /// <summary>
        /// The report ID that goes in byte 0, ahead of the data.
        /// </summary>
        private readonly byte outReportId;

        /// <summary>
        /// Concrete output report, tied to the device it is created for.
        /// </summary>
        public SpecifiedOutputReport(HIDDevice oDev) : base(oDev)
        {
            outReportId = oDev.OutReportId ?? 0;
        }

        /// <summary>
        /// Loads the bytes to send into this report before it goes to Write.
        /// </summary>
        public void SetData(byte[] data)
        {
            byte[] arrBuff = Buffer;
            if (data.Length > arrBuff.Length - 1)
            {
                throw HIDDeviceException.GenerateError("The data is longer than the device's report");
            }
            arrBuff[0] = outReportId;
            Array.Copy(data, 0, arrBuff, 1, data.Length);
        }
    }
}
