using BririRo.Common.Framework.USB;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BririRo.Common.UsbLibrary
{
    /// <summary>
    /// Sits between UsbHidPort and the output plugins, routing each device's data by product ID.
    /// </summary>
    internal class UsbManager : IDisposable
    {
        /// <summary>
        /// Backing delegate for ConnectedDevicesChanged. Handlers are reached only through this
        /// field.
        /// </summary>
        private EventHandler ConnectedDevicesChangedEvent;

        #region Events

        public event EventHandler ConnectedDevicesChanged
        {
            add
            {
            }
            remove
            {
            }
        }
        #endregion

        /// <summary>
        /// Being readonly, only a constructor can replace this array. Init's parameter of the same
        /// name shadows it, so this.usbSettings is needed there to reach the field.
        /// </summary>
        private readonly UsbSettings[] usbSettings = Array.Empty<UsbSettings>(); //For connecting to a set of USB HID Class ProductIDs we need to supply an array

        /// <summary>
        /// The manager creates this port itself, so it exists before Init or RegisterHandle is
        /// called.
        /// </summary>
        private UsbHidPort usb = new UsbHidPort();
        //Each connecteddevice will have a dictionary of plugins which are specific to the productID 
        //(i.e. a drip led plugin connecting to a BIP will not be the same as one connecting to a WING)
        private IDictionary<int, IList<SpecifiedDevice>> specifiedDevicesMap = new Dictionary<int, IList<SpecifiedDevice>>();
        /// <summary>
        /// Keys are unique, so each product ID maps to one plugin. A second plugin for the same ID
        /// either replaces the first through the indexer or throws with Add.
        /// </summary>
        private IDictionary<int, IDataOutputPlugin> pluginsMap = new Dictionary<int, IDataOutputPlugin>();

        public void Init(UsbSettings[] usbSettings)
        {
        }

        public void RegisterHandle(IntPtr Handle)
        {
        }

        public void UnregisterHandle()
        {
        }

        public void ProcessMessage(Message m)
        {
        }

        /// <summary>
        /// One plugin instance can be registered under several product IDs and is then shared
        /// across those products.
        /// </summary>
        public void RegisterPlugin(int[] productIds, IDataOutputPlugin plugin)
        {
        }

        /// <summary>
        /// EventHandler for plugged in and unplugged devices - resets Hid device dictionary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void usb_DeviceChanging(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event Handler for plugged in and unplugged devices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void usb_DeviceChanged(object sender, DevicesChangedEventArgs e)
        {
        }

        private void usb_DataRecieved(object sender, DataRecievedEventArgs e)
        {
        }

        public void Dispose()
        {
        }

        private bool MatchesProductId(int productId)
        {
            return true;
        }

        private bool MatchesDeviceEntry(KeyValuePair<int, IList<SpecifiedDevice>> keyValuePair)
        {
            return true;
        }
    }
}
