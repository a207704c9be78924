using System;
using System.Collections.Generic;
using BririRo.Common;
using BririRo.Common.ConfigurationSettings;
using BririRo.Common.Db;
using BririRo.Common.Util.Extensions;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.LcdPlugin.Ks0108Usb;

namespace BririRo.Plugins.LcdPlugin
{
    internal class LcdDisplayPlugin : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "LcdDisplay";

        public const int SIMSCREEN1_PID = 0x0301;
        public const int SIMSCREEN1_NEW_PID = 0xe20c;

        public override void Init()
        {
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }


        public override void ReloadSettings()
        {
        }

        public override void UsbDeviceChanging()
        {
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
        }

        public override string PluginCode => PLUGIN_CODE;

        public override bool SupportsConfigurationScreen => true;

        public override string PluginName => null;

        public override string PluginNotes => null;

        public override BaseConfigForm PluginConfigForm => null;

        private void IDisplayManager_DisplayStatusChanged(object sender, EventArgs e)
        {
        }

        private void UpdateHardwareStatus()
        {
        }

        private static IDisplayManager GetDisplayManager()
        {
            return null;
        }
    }
}
