using BririRo.Common.Framework.USB;
using System;
using System.Collections.Generic;
using System.Linq;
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
                ConnectedDevicesChangedEvent += value;
            }
            remove
            {
                ConnectedDevicesChangedEvent -= value;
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

        /// <summary>
        /// The devices handed to the plugins, i.e. those whose product ID has a plugin.
        /// </summary>
        public IList<SpecifiedDevice> ConnectedDevices
        {
            get { return specifiedDevicesMap.Where(MatchesDeviceEntry).SelectMany(entry => entry.Value).ToList(); }
        }

        /// <summary>
        /// Looks for the given products now and then whenever Windows tells of a device change.
        /// </summary>
        public void Init(UsbSettings[] usbSettings)
        {
            usb.DeviceChanging += usb_DeviceChanging;
            usb.DeviceChanged += usb_DeviceChanged;
            usb.DataRecieved += usb_DataRecieved;
            usb.ProductIds = usbSettings ?? this.usbSettings;
            usb.CheckDevicePresent();
        }

        public void RegisterHandle(IntPtr Handle)
        {
            usb.RegisterHandle(Handle);
        }

        public void UnregisterHandle()
        {
            usb.UnregisterHandle();
        }

        public void ProcessMessage(Message m)
        {
            usb.ParseMessages(m);
        }

        /// <summary>
        /// One plugin instance can be registered under several product IDs and is then shared
        /// across those products.
        /// </summary>
        public void RegisterPlugin(int[] productIds, IDataOutputPlugin plugin)
        {
            foreach (int productId in productIds)
            {
                pluginsMap[productId] = plugin;
            }
        }

        /// <summary>
        /// EventHandler for plugged in and unplugged devices - resets Hid device dictionary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void usb_DeviceChanging(object sender, EventArgs e)
        {
            specifiedDevicesMap.Clear();
            foreach (IDataOutputPlugin plugin in pluginsMap.Values.Distinct())
            {
                plugin.UsbDeviceChanging();
            }
        }

        /// <summary>
        /// Event Handler for plugged in and unplugged devices.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void usb_DeviceChanged(object sender, DevicesChangedEventArgs e)
        {
            specifiedDevicesMap.Clear();
            foreach (SpecifiedDevice device in usb.ConnectedDevices)
            {
                IList<SpecifiedDevice> devices;
                if (!specifiedDevicesMap.TryGetValue(device.ProductId, out devices))
                {
                    devices = new List<SpecifiedDevice>();
                    specifiedDevicesMap.Add(device.ProductId, devices);
                }
                devices.Add(device);
            }

            // Each plugin gets the devices of all its product IDs at once; one without devices gets an empty list
            List<KeyValuePair<int, IList<SpecifiedDevice>>> entries = specifiedDevicesMap.Where(MatchesDeviceEntry).ToList();
            foreach (IDataOutputPlugin plugin in pluginsMap.Values.Distinct())
            {
                plugin.UpdateDevices(entries.Where(entry => pluginsMap[entry.Key] == plugin).SelectMany(entry => entry.Value).ToList());
            }
            ConnectedDevicesChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A report the plugin refuses (it throws) ends here, and the device goes on being read.
        /// </summary>
        private void usb_DataRecieved(object sender, DataRecievedEventArgs e)
        {
            if (MatchesProductId(e.SpecifiedDevice.ProductId))
            {
                IDataOutputPlugin plugin = pluginsMap[e.SpecifiedDevice.ProductId];
                try
                {
                    plugin.DataReceived(e.SpecifiedDevice, e.Data);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(plugin.PluginCode + ": " + exception);
                }
            }
        }

        public void Dispose()
        {
            usb.DeviceChanging -= usb_DeviceChanging;
            usb.DeviceChanged -= usb_DeviceChanged;
            usb.DataRecieved -= usb_DataRecieved;
            usb.Dispose();
        }

        private bool MatchesProductId(int productId)
        {
            return pluginsMap.ContainsKey(productId);
        }

        private bool MatchesDeviceEntry(KeyValuePair<int, IList<SpecifiedDevice>> keyValuePair)
        {
            return MatchesProductId(keyValuePair.Key);
        }
    }
}
