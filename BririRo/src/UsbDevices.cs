using BririRo.Common;
using BririRo.Common.Framework.USB;
using BririRo.Common.UsbLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BririRo
{
    /// <summary>
    /// The main window's link between the output plugins and their USB devices: registers each
    /// plugin with its product IDs, has the UsbManager look for those products, and passes it the
    /// window's device-change messages. The UsbManager then hands the plugins their devices
    /// (UpdateDevices), the devices' data (DataReceived) and removals (UsbDeviceChanging).
    /// </summary>
    internal class UsbDevices : IDisposable
    {
        private readonly UsbManager usbManager = new UsbManager();

        /// <summary>
        /// The registered plugins by product ID.
        /// </summary>
        private readonly Dictionary<int, IDataOutputPlugin> plugins = new Dictionary<int, IDataOutputPlugin>();

        /// <summary>
        /// Raised when devices have been plugged in or unplugged.
        /// </summary>
        public event EventHandler ConnectedDevicesChanged
        {
            add { usbManager.ConnectedDevicesChanged += value; }
            remove { usbManager.ConnectedDevicesChanged -= value; }
        }

        /// <summary>
        /// The product IDs a plugin class names: its integer constants whose name holds PRODUCT_ID or ends in _PID.
        /// </summary>
        public static int[] ProductIdsOf(IDataOutputPlugin plugin)
        {
            return plugin.GetType()
                .GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .Where(field => field.IsLiteral && field.FieldType == typeof(int) && (field.Name.Contains("PRODUCT_ID") || field.Name.EndsWith("_PID")))
                .Select(field => (int)field.GetRawConstantValue())
                .ToArray();
        }

        /// <summary>
        /// Registers a plugin for the devices of the given product IDs (none: nothing is registered).
        /// </summary>
        public void Register(IDataOutputPlugin plugin, int[] productIds)
        {
            if (productIds.Length == 0)
            {
                return;
            }
            usbManager.RegisterPlugin(productIds, plugin);
            foreach (int productId in productIds)
            {
                plugins[productId] = plugin;
            }
        }

        /// <summary>
        /// Listens for device changes sent to the window (IntPtr.Zero: none), then looks for the
        /// registered products and hands the plugins what is plugged in now.
        /// </summary>
        public void Start(IntPtr windowHandle)
        {
            if (windowHandle != IntPtr.Zero)
            {
                usbManager.RegisterHandle(windowHandle);
            }
            usbManager.Init(plugins.Keys.Select(productId => new UsbSettings { ProductId = productId }).ToArray());
        }

        /// <summary>
        /// Called with every message of the window; acts on WM_DEVICECHANGE.
        /// </summary>
        public void ProcessMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            usbManager.ProcessMessage(Message.Create(hwnd, msg, wParam, lParam));
        }

        /// <summary>
        /// The codes of the plugins that have a device plugged in, as the device cards use them.
        /// </summary>
        public IEnumerable<string> ConnectedPluginCodes
        {
            get { return usbManager.ConnectedDevices.Select(device => plugins[device.ProductId].PluginCode).Distinct().ToList(); }
        }

        public void Dispose()
        {
            usbManager.Dispose();
        }
    }
}
