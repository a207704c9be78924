using System;
using System.Diagnostics.CodeAnalysis;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// This is the concrete device type used throughout. FindDevices returns these, UsbHidPort
    /// lists them in ConnectedDevices, and UsbManager groups them by product ID.
    /// </summary>
    internal class SpecifiedDevice : HIDDevice
    {
        #region Events
        /// <summary>
        /// Event that is raised when a device sends a valid packet to the host.
        /// </summary>
        private EventHandler<DataRecievedEventArgs> DataReceivedEvent;

        /// <summary>
        /// Explicit accessors over DataReceivedEvent. A subscriber gets data only from this device
        /// instance, so a port watching several devices subscribes to each one.
        /// </summary>
        public event EventHandler<DataRecievedEventArgs> DataReceived
        {
            // Handlers must be combined into DataReceivedEvent here, because no compiler-generated
            // field exists.
            add
            {
            }
            remove
            {
            }
        }
        #endregion

        #region HIDDevice Methods
        /// <summary>
        /// Create input report of the specified type.
        /// </summary>
        /// <returns>Returns the input report of the correct type.</returns>
        public override InputReport CreateInputReport()
        {
            return null;
        }

        /// <summary>
        /// Call an event based upon the input report
        /// </summary>
        /// <param name="oInRep">Input report read from the device.</param>
        protected override void HandleDataReceived(InputReport oInRep)
        {
        }
        #endregion

        #region Device Communication Methods
        /// <summary>
        /// Method to send data to the device.
        /// </summary>
        /// <param name="data">The reports to be sent to the device</param>
        /// <returns>Boolean indicating successful send</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public bool SendData(byte[] data)
        {
            return true;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Dispose method to clean up the stuff that may not be covered in the base call.  
        /// </summary>
        /// <param name="bDisposing">Indicates whether we are disposing or whether the class is in the process of being finalized.</param>
        protected override void Dispose(bool bDisposing)
        {
        }
        #endregion
    }
}
