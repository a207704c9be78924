using BririRo.Common.Framework.USB;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// Provides access to the HID objects from Windows.  It is required that you
    /// Call this in your main window Window Process override such that we are
    /// able to process device changed notifications.
    /// </summary>
    internal class UsbHidPort : IDisposable
    {

        /// <summary>
        /// Starts as IntPtr.Zero, meaning no device-change notification registration is held yet.
        /// </summary>
        private IntPtr usb_event_handle = IntPtr.Zero;
        /// <summary>
        /// Window handle given to RegisterHandle. It stays IntPtr.Zero until then.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        /// <summary>
        /// Backing delegates for the three explicit events below. Raising or clearing handlers must
        /// go through these fields, because the accessors have no compiler-generated storage.
        /// </summary>
        private EventHandler DeviceChangingEvent;
        private EventHandler<DevicesChangedEventArgs> DeviceChangedEvent;
        private EventHandler<DataRecievedEventArgs> RecieveEvent;

        #region Events

        /// <summary>
        /// This is a separate event from DeviceChanged, so subscribers can react when a change
        /// starts and again when the new device list is known.
        /// </summary>
        public event EventHandler DeviceChanging
        {
            add
            {
                DeviceChangingEvent += value;
            }
            remove
            {
                DeviceChangingEvent -= value;
            }
        }

        public event EventHandler<DevicesChangedEventArgs> DeviceChanged
        {
            add
            {
                DeviceChangedEvent += value;
            }
            remove
            {
                DeviceChangedEvent -= value;
            }
        }

        /// <summary>
        /// This re-raises data from any connected device, and the args carry which SpecifiedDevice
        /// sent it.
        /// </summary>
        public event EventHandler<DataRecievedEventArgs> DataRecieved
        {
            add
            {
                RecieveEvent += value;
            }
            remove
            {
                RecieveEvent -= value;
            }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// The constructor 
        /// </summary>
        public UsbHidPort()
        {
            DeviceClass = Win32Usb.HIDGuid;
        }
        #endregion



        #region Working with Products
        //For connecting to a set of Different USB HID Class ProductIDs we need to supply an array
        private UsbSettings[] usbSettings;
        /// <summary>
        /// Each entry describes one product to look for under VendorId. Setting it replaces the
        /// whole array rather than adding to it.
        /// </summary>
        public UsbSettings[] ProductIds
        {
            get
            {
                return usbSettings;
            }
            set
            {
                usbSettings = value;
            }
        }
        #endregion

        #region VID Property
        /// <summary>
        /// The vendor ID for the device we are looking for.
        /// </summary>
        private int Vid;

        /// <summary>
        /// A single vendor ID applies to every product in ProductIds. It is a plain field with no
        /// validation, so any int is accepted.
        /// </summary>
        public int VendorId
        {
            get
            { return Vid; }
            set
            { Vid = value; }
        }
        #endregion

        #region DeviceClass Property
        /// <summary>
        /// The GUID to ask for when we are listening to Windows.  This
        /// should be set to the class GUID of the HID device you are looking
        /// for unless you want to work with all the USB devices.
        /// </summary>
        private Guid DeviceGuid = new Guid(); // Guid.Empty cant be used in a constant expression.

        /// <summary>
        /// Private setter: callers can read the class GUID, but only this class chooses it.
        /// </summary>
        public Guid DeviceClass
        {
            get
            { return this.DeviceGuid; }
            private set
            { DeviceGuid = value; }
        }
        #endregion

        #region Get Device List
        /// <summary>
        /// Null until the port assigns a list.
        /// </summary>
        private List<SpecifiedDevice> _ConnectedDevices;

        /// <summary>
        /// The private setter means only the port replaces the list. Callers still get the list
        /// itself, not a copy, and can change its contents.
        /// </summary>
        public List<SpecifiedDevice> ConnectedDevices
        {
            get { return _ConnectedDevices; }
            private set { _ConnectedDevices = value; }
        }
        #endregion
        #region Register Handle
        /// <summary>
        /// This function should be called when we get called to process windows
        /// messages.  Please call this method passing the message ID and the
        /// handle since it will be used to work out if Windows is telling us
        /// that a device has either been connected or disconnected.
        /// </summary>
        /// <param name="Handle">The handle of the window.</param>
        public void RegisterHandle(IntPtr Handle)
        {
            usb_event_handle = Win32Usb.RegisterForUsbEvents(Handle, DeviceGuid);
            this.handle = Handle;
        }

        /// <summary>
        /// Since the service runs constantly in the background, we need to
        /// tell windows when we are no longer bothered in listening to device
        /// change notifications.  We will call this function to stop the
        /// notifications.  You should call this function when you need to
        /// dispose of the object, or you want to stop of listening.
        /// </summary>
        /// <returns></returns>
        public bool UnregisterHandle()
        {
            if (usb_event_handle == IntPtr.Zero)
            {
                return true;
            }
            bool bUnregistered = Win32Usb.UnregisterForUsbEvents(usb_event_handle);
            usb_event_handle = IntPtr.Zero;
            this.handle = IntPtr.Zero;
            return bUnregistered;
        }
        #endregion

        #region Process Messages
        /// <summary>
        /// This function should be called when we get called to process windows
        /// messages.  Please call this method passing the message ID and the
        /// handle since it will be used to work out if Windows is telling us
        /// that a device has either been connected or disconnected.
        /// </summary>
        /// <param name="m">The message coming from Windows.</param>
        public void ParseMessages(Message m)
        {
            if (m.Msg == Win32Usb.WM_DEVICECHANGE)
            {
                switch (m.WParam.ToInt32())
                {
                    case Win32Usb.DEVICE_ARRIVAL:
                    case Win32Usb.DEVICE_REMOVECOMPLETE:
                        CheckDevicePresent();
                        break;
                }
            }
        }
        #endregion

        #region Check Device Present
        /// <summary>
        /// Rechecks the device present status, then compares it to our last
        /// known status.  If they are different, then we raise the event for
        /// it.  This method will quit if the VID of the device we are currently
        /// controlling isn't what we expect.
        /// </summary>
        public void CheckDevicePresent()
        {
            List<SpecifiedDevice> devices = SpecifiedDevice.FindDevices(Vid, usbSettings ?? new UsbSettings[0]);

            // Same devices as before: keep the ones already open
            if (_ConnectedDevices != null && SameDevices(_ConnectedDevices, devices))
            {
                devices.ForEach(device => device.Dispose());
                return;
            }

            DeviceChangingEvent?.Invoke(this, EventArgs.Empty);
            if (_ConnectedDevices != null)
            {
                foreach (SpecifiedDevice device in _ConnectedDevices)
                {
                    device.DataReceived -= connectedDevice_DataReceived;
                    device.Dispose();
                }
            }
            foreach (SpecifiedDevice device in devices)
            {
                device.DataReceived += connectedDevice_DataReceived;
            }
            ConnectedDevices = devices;
            DeviceChangedEvent?.Invoke(this, new DevicesChangedEventArgs());
        }

        /// <summary>
        /// Whether both lists hold the same device paths.
        /// </summary>
        private static bool SameDevices(List<SpecifiedDevice> known, List<SpecifiedDevice> found)
        {
            return known.Count == found.Count && known.TrueForAll(device => found.Exists(other => other.ID == device.ID));
        }
        #endregion

        #region Data Read Helper Function
        /// <summary>
        /// Pass on a message for data that we received from the HID.
        /// </summary>
        /// <param name="sender">Event originator.</param>
        /// <param name="e">Arguments associated with the read.</param>
        private void connectedDevice_DataReceived(object sender, DataRecievedEventArgs e)
        {
            RecieveEvent?.Invoke(this, e);
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            UnregisterHandle();
            if (_ConnectedDevices != null)
            {
                foreach (SpecifiedDevice device in _ConnectedDevices)
                {
                    device.DataReceived -= connectedDevice_DataReceived;
                    device.Dispose();
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Simple event args that allow us to simply tell people that
    /// devices have been connected/disconnected.
    /// </summary>
    internal class DevicesChangedEventArgs : EventArgs
    {
    }
}
