using System;
using System.Diagnostics.CodeAnalysis;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// The kinds of device a plugin can tell apart on the same product.
    /// </summary>
    internal enum DeviceType
    {
        Unknown,
        OtherGaugeController,
        FuelMeter
    }

    /// <summary>
    /// This is the concrete device type used throughout. FindDevices returns these, UsbHidPort
    /// lists them in ConnectedDevices, and UsbManager groups them by product ID.
    /// </summary>
    internal class SpecifiedDevice : HIDDevice
    {
        #region Other names
        // The plugins read the product ID and the serial number under these names as well.
        public int PID => ProductId;

        public int Pid => ProductId;

        public int productId => ProductId;

        public int DeviceProductId => ProductId;

        public string DeviceSerial => SerialNumber;

        public string serialNumber => SerialNumber;
        #endregion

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
                DataReceivedEvent += value;
            }
            remove
            {
                DataReceivedEvent -= value;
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
            return new SpecifiedInputReport(this);
        }

        /// <summary>
        /// Call an event based upon the input report
        /// </summary>
        /// <param name="oInRep">Input report read from the device.</param>
        protected override void HandleDataReceived(InputReport oInRep)
        {
            // Fire the event handler if assigned
            SpecifiedInputReport report = (SpecifiedInputReport)oInRep;
            DataReceivedEvent?.Invoke(this, new DataRecievedEventArgs(report.Data, this));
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
            try
            {
                SpecifiedOutputReport oRep = new SpecifiedOutputReport(this);
                oRep.SetData(data);
                Write(oRep);
                return true;
            }
            catch (HIDDeviceException)
            {
                return false;
            }
        }
        #endregion

        #region Plugin's view of the device
        /// <summary>
        /// The device is plugged in and open: false once it has been removed or closed.
        /// </summary>
        public bool Online { get; private set; } = true;

        /// <summary>
        /// A device whose assignment is locked is not offered for configuration.
        /// </summary>
        public bool AssignmentLocked { get; set; }

        /// <summary>
        /// The name a plugin shows for the device.
        /// </summary>
        public string FriendlyName { get; set; }

        /// <summary>
        /// The settings a plugin keeps for the device.
        /// </summary>
        public object Settings { get; set; }

        /// <summary>
        /// The kind of device, for a plugin that drives several kinds (set by the plugin).
        /// </summary>
        public DeviceType UsbDeviceType { get; set; }

        /// <summary>
        /// A configuration form is showing test values on the device.
        /// </summary>
        public bool IsTestValuesAcquired { get; set; }

        /// <summary>
        /// The device has answered with a firmware version its plugin supports.
        /// </summary>
        public bool FirmwareVersionVerified { get; set; }

        protected override void HandleDeviceRemoved()
        {
            Online = false;
            base.HandleDeviceRemoved();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Dispose method to clean up the stuff that may not be covered in the base call.  
        /// </summary>
        /// <param name="bDisposing">Indicates whether we are disposing or whether the class is in the process of being finalized.</param>
        protected override void Dispose(bool bDisposing)
        {
            Online = false;
            if (bDisposing)
            {
                DataReceivedEvent = null;
            }
            base.Dispose(bDisposing);
        }
        #endregion

        /// <summary>
        /// The device's name as a plugin shows it (the SimRacing Hardware configuration form names
        /// its tabs with it).
        /// </summary>
        public string Name { get; set; }
    }
}
