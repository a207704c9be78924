using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.Plugins.FanController
{
    /// <summary>
    /// Drives USB fan controllers from the car's speed. A device is asked for its version
    /// ([ReadVersion]) and answers [ReturnVersion, version]: version 1 runs along the speed curve
    /// of its FanControllerSetting, version 2 between the minimum and maximum PWM (or at a fixed
    /// one) of its FanController2Settings; each gets its settings by serial number the first time.
    /// Each update sends [SetPwm, pwm] when the PWM has changed.
    /// </summary>
    internal class FanControllerPlugin : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "FANCONTROLLER";

        /// <summary>
        /// The code names no product id for the fan controller; this one is chosen here.
        /// </summary>
        internal const int FAN_CONTROLLER_PRODUCT_ID = 0xFA11;

        private readonly object specifiedDevicesLock = new object();
        private IList<SpecifiedDevice> specifiedDevices = new List<SpecifiedDevice>();

        /// <summary>
        /// The last PWM sent to each device.
        /// </summary>
        private readonly Dictionary<SpecifiedDevice, byte> dataCache = new Dictionary<SpecifiedDevice, byte>();

        private static FanControllerPluginSettings Settings => Configuration.Instance.ConfigurationSettings.FanControllerSettings;

        public override string PluginCode => PLUGIN_CODE;

        public override string PluginName => "Fan Controller";

        public override bool SupportsConfigurationScreen => false;

        public override bool Enabled
        {
            get => Settings.Enabled;
            set => Settings.Enabled = value;
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = devices ?? new List<SpecifiedDevice>();
            }
            foreach (var device in specifiedDevices)
            {
                device.SendData(new[] { (byte)Command.ReadVersion });
            }
        }

        public override void UsbDeviceChanging()
        {
            lock (specifiedDevicesLock)
            {
                specifiedDevices = new List<SpecifiedDevice>();
            }
            lock (dataCache)
            {
                dataCache.Clear();
            }
        }

        /// <summary>
        /// The version answer gives the device its version and, the first time, its settings.
        /// </summary>
        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            if (data == null || data.Length < 2 || data[0] != (byte)Command.ReturnVersion)
            {
                return;
            }
            specifiedDevice.FirmwareVersion = data[1];
            specifiedDevice.FirmwareIsCorrect = data[1] == 1 || data[1] == 2;
            var settings = Settings;
            if (data[1] == 1 && !settings.ControllersV1.Any(c => c.SerialNumber == specifiedDevice.SerialNumber))
            {
                settings.ControllersV1.Add(FanControllerPluginSettings.CreateDefaultControllerVersion1(specifiedDevice.SerialNumber));
            }
            if (data[1] == 2 && !settings.ControllersV2.Any(c => c.SerialNumber == specifiedDevice.SerialNumber))
            {
                settings.ControllersV2.Add(FanControllerPluginSettings.CreateDefaultControllerVersion2(specifiedDevice.SerialNumber));
            }
        }

        /// <summary>
        /// Sends each device of a known version its PWM for the data when it has changed; nothing
        /// while the plugin is disabled.
        /// </summary>
        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (data == null || !Enabled)
            {
                return;
            }
            IList<SpecifiedDevice> devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices;
            }
            foreach (var device in devices)
            {
                var buffer = new byte[2];
                if (!Evaluate(device, data, buffer))
                {
                    continue;
                }
                lock (dataCache)
                {
                    if (dataCache.TryGetValue(device, out var last) && last == buffer[1])
                    {
                        continue;
                    }
                    dataCache[device] = buffer[1];
                }
                buffer[0] = (byte)Command.SetPwm;
                device.SendData(buffer);
            }
        }

        /// <summary>
        /// Fills the buffer from the device's settings; false while its version or settings are
        /// not known.
        /// </summary>
        private static bool Evaluate(SpecifiedDevice device, IBririRoData data, byte[] buffer)
        {
            var settings = Settings;
            if (device.FirmwareVersion == 1)
            {
                var controller = settings.ControllersV1.FirstOrDefault(c => c.SerialNumber == device.SerialNumber);
                controller?.Evaluate(data, buffer);
                return controller != null;
            }
            if (device.FirmwareVersion == 2)
            {
                var controller = settings.ControllersV2.FirstOrDefault(c => c.SerialNumber == device.SerialNumber);
                controller?.Evaluate(data, buffer);
                return controller != null;
            }
            return false;
        }

        /// <summary>
        /// The fans stop when the game stops sending.
        /// </summary>
        public override void InputPluginStopped()
        {
            IList<SpecifiedDevice> devices;
            lock (specifiedDevicesLock)
            {
                devices = specifiedDevices;
            }
            lock (dataCache)
            {
                dataCache.Clear();
            }
            foreach (var device in devices)
            {
                device.SendData(new[] { (byte)Command.SetPwm, (byte)0 });
            }
        }
    }
}
