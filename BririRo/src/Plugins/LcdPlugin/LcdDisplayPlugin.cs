/*
 * Connects the host's telemetry and USB devices to the LCD display services. Init hooks display
 * status changes and registers one data variable per telemetry property; OnUpdateData then pushes
 * every property value into the data service on each update. UpdateDevices keeps specifiedDevices
 * in step with connected devices of the two supported product IDs: it unloads displays whose
 * device is gone and creates an NDD for each new one. GetOwnDisplays narrows the shared display
 * manager to those devices. Every path goes through GetDisplayManager, which starts the services
 * lazily under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Public.Display;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Drives the SimScreen USB LCDs: one 128×64 display (NDD) per device, showing the designs of its
    /// settings. Every telemetry value is a data item keyed by its name in IBririRoData (e.g. "RPM",
    /// "Gear", "Speed"), which the widgets bind to. The device's buttons run the button actions
    /// through the keypad service.
    /// </summary>
    internal class LcdDisplayPlugin : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "LcdDisplay";

        /// <summary>
        /// The two product IDs accepted by UpdateDevices; a device with either one gets a display.
        /// </summary>
        public const int SIMSCREEN1_PID = 0x0301;
        public const int SIMSCREEN1_NEW_PID = 0xe20c;

        /// <summary>
        /// Static, so every plugin instance shares one lock and the services are started only once
        /// per process.
        /// </summary>
        private static readonly object coreLock = new object();

        /// <summary>
        /// The telemetry values that become data items: numbers, flags and text.
        /// </summary>
        private static readonly PropertyInfo[] telemetryProperties = typeof(IBririRoData).GetProperties()
            .Where(p => p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)).ToArray();

        /// <summary>
        /// Also serves as the lock object for UpdateDevices and GetOwnDisplays; it is cleared and
        /// refilled on each device update.
        /// </summary>
        private readonly List<SpecifiedDevice> specifiedDevices = new List<SpecifiedDevice>();

        /// <summary>
        /// The file the data sent is logged to (chosen in the main window), or null.
        /// </summary>
        private string dataLogPath;

        internal void SetDataToLog(string path)
        {
            dataLogPath = path;
        }

        /// <summary>
        /// Appends the data sent to a display (by its index) to the log file, if one is set.
        /// </summary>
        internal void DataSend(int display, byte[] data)
        {
            // With no log path set, nothing is written.
            if (dataLogPath == null)
            {
                return;
            }
            // FileMode.Append creates the file if needed and writes at its end. The file is opened
            // and closed on each call, so the bytes from all displays follow one another with no
            // separator.
            using (FileStream stream = new FileStream(dataLogPath, FileMode.Append))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public override void Init()
        {
            // GetDisplayManager runs first, so the services are started before IDataService is
            // looked up.
            GetDisplayManager().DisplayStatusChanged += IDisplayManager_DisplayStatusChanged;
            IDataService dataService = ServiceStore.Instance.GetService<IDataService>();
            foreach (PropertyInfo property in telemetryProperties)
            {
                // A property such as RPM is registered under the path "BririRo/RPM"; OnUpdateData
                // sets values by the same bare name.
                dataService.RegisterVariable(property.Name, "BririRo/" + property.Name);
            }
        }

        /// <summary>
        /// Passes a device's report to its display.
        /// </summary>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            // The ?. skips devices that have no display, so their reports are ignored.
            GetDisplayManager().GetDisplay(specifiedDevice)?.Display.DataReceived(data);
        }

        /// <summary>
        /// Sets every telemetry value on its data item; the data service tells the widgets of the
        /// values that changed.
        /// </summary>
        public override void OnUpdateData(IBririRoData data)
        {
            // The base method runs even when data is null; only the value push below is skipped.
            base.OnUpdateData(data);
            IDataService dataService = ServiceStore.Instance.GetService<IDataService>();
            if (data == null || dataService == null)
            {
                return;
            }
            foreach (PropertyInfo property in telemetryProperties)
            {
                object value;
                // Reflection wraps an exception thrown by a getter in TargetInvocationException;
                // that property is skipped for this update only, and the rest are still set.
                try
                {
                    value = property.GetValue(data);
                }
                catch (TargetInvocationException)
                {
                    continue;
                }
                dataService.SetValue(property.Name, value);
            }
        }

        public override void ReloadSettings()
        {
            // Each display reloads its settings and playlist, and afterwards UpdateHardwareStatus
            // sends the settings to the hardware.
            foreach (ManagedDisplay managedDisplay in GetOwnDisplays())
            {
                managedDisplay.Display.LoadSettings();
                managedDisplay.Scheduler.LoadPlaylist();
            }
            UpdateHardwareStatus();
        }

        public override void UsbDeviceChanging()
        {
            // An empty list unloads every display of this plugin and clears specifiedDevices until
            // the next UpdateDevices call.
            UpdateDevices(new List<SpecifiedDevice>());
        }

        /// <summary>
        /// Unloads the displays of devices that are gone and puts a display on each new SimScreen.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            IDisplayManager displayManager = GetDisplayManager();
            // GetOwnDisplays takes the same lock on the same thread; Monitor locks are reentrant,
            // so this does not deadlock.
            lock (specifiedDevices)
            {
                // The check runs before Clear because GetOwnDisplays filters by the old
                // specifiedDevices; after clearing, the displays of removed devices could no
                // longer be found.
                foreach (ManagedDisplay managedDisplay in GetOwnDisplays())
                {
                    if (!devices.Contains(managedDisplay.Display.Device))
                    {
                        managedDisplay.Unload();
                    }
                }
                specifiedDevices.Clear();
                // Only devices with ID 0x0301 or 0xe20c are kept; any other device is ignored
                // here.
                foreach (SpecifiedDevice device in devices.Where(d => d.ProductId == SIMSCREEN1_PID || d.ProductId == SIMSCREEN1_NEW_PID))
                {
                    specifiedDevices.Add(device);
                    // A device that already has a display keeps it, so reconnecting does not
                    // rebuild it.
                    if (displayManager.GetDisplay(device) == null)
                    {
                        displayManager.SetDisplay(new NDD(device));
                    }
                }
            }
            // The notification is sent once per update, after the lock is released.
            displayManager.NotifyDisplayStatusChanged();
        }

        public override string PluginCode => PLUGIN_CODE;

        public override bool SupportsConfigurationScreen => true;

        public override string PluginName => "LCD Displays";

        public override string PluginNotes => "SimScreen USB LCD displays (128x64): designs drawn from the telemetry";

        /// <summary>
        /// Each read creates a new ConfigForm bound to this plugin.
        /// </summary>
        public override BaseConfigForm PluginConfigForm => new ConfigForm(this);

        /// <summary>
        /// The managed displays of this plugin's devices.
        /// </summary>
        internal IList<ManagedDisplay> GetOwnDisplays()
        {
            lock (specifiedDevices)
            {
                // ToList returns a snapshot, so callers can iterate while devices change; only NDD
                // displays whose device is in specifiedDevices are kept.
                return GetDisplayManager().GetDisplays().Where(d => d.Display is NDD && specifiedDevices.Contains(d.Display.Device)).ToList();
            }
        }

        private void IDisplayManager_DisplayStatusChanged(object sender, EventArgs e)
        {
            UpdateHardwareStatus();
        }

        /// <summary>
        /// Sends each display its settings (brightness).
        /// </summary>
        private void UpdateHardwareStatus()
        {
            foreach (ManagedDisplay managedDisplay in GetOwnDisplays())
            {
                managedDisplay.Display.InitializeDisplay();
            }
        }

        /// <summary>
        /// The settings of a display, added with the defaults when it has none yet.
        /// </summary>
        internal static SimScreenSettings2 GetDisplaySettings(string id)
        {
            // Locking the settings object makes the lookup and the add of defaults one step, so
            // two callers cannot add two entries for one ID.
            LcdPluginSettings lcdSettings = Settings;
            lock (lcdSettings)
            {
                if (lcdSettings.NewDisplaySettings == null)
                {
                    lcdSettings.NewDisplaySettings = new List<SimScreenSettings2>();
                }
                // The first entry with a matching ID wins. For example, the first call for "A"
                // stores default settings, and later calls return that same object.
                SimScreenSettings2 settings = lcdSettings.NewDisplaySettings.FirstOrDefault(d => d.ID == id);
                if (settings == null)
                {
                    settings = LcdPluginSettings.CreateDefaultNewDisplaySettings(id);
                    lcdSettings.NewDisplaySettings.Add(settings);
                }
                return settings;
            }
        }

        /// <summary>
        /// The LCD section of the program's settings.
        /// </summary>
        internal static LcdPluginSettings Settings => Configuration.Instance.ConfigurationSettings.LcdPluginSettings;

        /// <summary>
        /// The display manager of the LCD services; the first call starts the services (events,
        /// keypad, plugins from the registry, the core refresh loop).
        /// </summary>
        internal static IDisplayManager GetDisplayManager()
        {
            // The whole check-and-start runs under coreLock, so concurrent first calls start the
            // services only once.
            lock (coreLock)
            {
                ServiceStore store = ServiceStore.Instance;
                // The presence of ICoreService marks the services as already started.
                if (store.GetService<ICoreService>() == null)
                {
                    // The core service is added and run last, after the event, log, keypad and
                    // plugin services are already in the store.
                    store.AddProvider(new EventService());
                    store.Add(new LogService());
                    store.Add(new KeypadService());
                    store.AddProvider(new PluginService());
                    CoreService coreService = new CoreService();
                    store.AddProvider(coreService);
                    coreService.Run();
                }
                return store.GetService<IDisplayManager>();
            }
        }
    }
}
