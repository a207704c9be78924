using System;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// This class encapsulates a general Report that is to be transmitted to a HID
    /// device.  Since this is an abstract class, you will not be able to create
    /// an instantiation of it but you will need to have your classes inherit from it
    /// and implement the creation of each type of report that the device supports.
    /// 
    /// All reports should return a byte report when writing and also receive a byte
    /// report from the device.  This base class will manage the transformation from
    /// byte reports to an internal buffer.
    /// </summary>
    internal abstract class Report
    {
        /// <summary>
        /// Array and length are stored separately, so the length is not simply derived from the
        /// array.
        /// </summary>
        private byte[] m_arrBuffer;
        /// <summary>
        /// Intended size of the report, as set by the owning device.
        /// </summary>
        private int m_nLength;

        /// <summary>
        /// Setup the report buffer such that we create it based on the HIDDevice
        /// object passed in the constructor.  This allows us to know how long the
        /// buffer should be.
        /// </summary>
        /// <param name="oDev">The device from which this should report should originate.</param>
        protected Report(HIDDevice oDev)
        {
            m_nLength = oDev.UseFeatureReports ? oDev.FeatureReportLenght
                : this is InputReport ? oDev.InputReportLength : oDev.OutputReportLength;
            m_arrBuffer = new byte[m_nLength];
        }

        /// <summary>
        /// Set the report up with the relevant data that has come from the device.  This
        /// method will fail if the device is trying to send us more data than the buffer
        /// will allow.
        /// </summary>
        /// <param name="arrBytes">The byte array builder since we expect readers/writers to be
        /// defined as members of the report.</param>
        protected void SetBuffer(byte[] arrBytes)
        {
            if (arrBytes.Length > m_nLength)
            {
                throw HIDDeviceException.GenerateError("The report is longer than the device's report length");
            }
            Array.Copy(arrBytes, m_arrBuffer, arrBytes.Length);
        }


        #region Accessor functions
        /// <summary>
        /// Allows us to set/get the buffer directly without us having to do the whole
        /// create/reader/writer all the time for simple reports.
        /// </summary>
        public byte[] Buffer
        {
            get { return m_arrBuffer; }
            // Stores the caller's array reference itself, so later changes by the caller show in
            // the report. m_nLength is not touched, so BufferLength can then differ from
            // Buffer.Length.
            set { m_arrBuffer = value; }
        }

        /// <summary>
        /// Read-only from outside, so only Report can change the recorded length.
        /// </summary>
        public int BufferLength
        {
            get { return m_nLength; }
        }
        #endregion
    }
}
