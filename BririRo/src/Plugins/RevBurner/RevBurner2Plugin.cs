using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.Plugins.RevBurner
{
    /// <summary>
    /// Drives the CircuitsGear RevBurner 2 from the car's speed through its speed settings
    /// (RevBurnerSpeedSettings): the speed as a percentage of the top speed, in the unit chosen,
    /// gives the pulses per minute of the table (linear between its steps), which go to the gauge
    /// as its timer value in the RevBurner report (01 20 hi lo 00 00 00 00).
    /// </summary>
    internal class RevBurner2Plugin : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "RevBurner2";

        /// <summary>
        /// The code names no product id for the RevBurner 2; this one is chosen here, next to the
        /// RevBurner's 0x5108.
        /// </summary>
        internal const int PRODUCT_ID = 0x5109;

        private const double KM_PER_MILE = 1.609344;

        private readonly object sync = new object();
        private SpecifiedDevice device;

        /// <summary>
        /// The timer value sent last (null: none yet), so an unchanged one is not sent again.
        /// </summary>
        private ushort? lastValue;

        private static RevBurnerSpeedSettings Settings => Configuration.Instance.ConfigurationSettings.RevBurnerSpeedSettings;

        public override string PluginCode => PLUGIN_CODE;

        public override string PluginName => "RevBurner 2";

        public override bool SupportsConfigurationScreen => false;

        /// <summary>
        /// Kept in the speed settings. Switching sends 0, so the needle rests.
        /// </summary>
        public override bool Enabled
        {
            get => Settings.Enabled;
            set
            {
                if (Settings.Enabled != value)
                {
                    Settings.Enabled = value;
                    Send(0);
                }
            }
        }

        public override void Init()
        {
            ReloadSettings();
        }

        public override void ReloadSettings()
        {
            lock (sync)
            {
                lastValue = null;
            }
        }

        public override void OnUpdateData(IBririRoData data)
        {
            base.OnUpdateData(data);
            if (data == null || !Enabled)
            {
                return;
            }
            Send(ConfigFormHelper.GetTimerValue(PulsePerMinute(Settings, data.Speed)));
        }

        /// <summary>
        /// The table's pulses per minute at the speed (km/h): 0 standing or with no top speed, the
        /// 100% value at and above the top speed, the first step's value below it.
        /// </summary>
        internal static ushort PulsePerMinute(RevBurnerSpeedSettings settings, double speedKmh)
        {
            if (settings.MaxSpeed == 0 || speedKmh <= 0)
            {
                return 0;
            }
            double speed = settings.UnitKmh ? speedKmh : speedKmh / KM_PER_MILE;
            double percent = Math.Min(100, 100 * speed / settings.MaxSpeed);
            byte[] percentages = RevBurnerSettings.Percentages;
            int[] pulses = percentages.Select(step => (int)typeof(RevBurnerSpeedSettings).GetProperty("PPM" + step.ToString("00")).GetValue(settings)).ToArray();
            int i = 0;
            while (i < percentages.Length - 1 && percent > percentages[i])
            {
                i++;
            }
            if (i == 0)
            {
                return (ushort)Math.Max(0, pulses[0]);
            }
            double ppm = pulses[i - 1] + (pulses[i] - pulses[i - 1]) * (percent - percentages[i - 1]) / (percentages[i] - percentages[i - 1]);
            return (ushort)Math.Max(0, Math.Min(ushort.MaxValue, ppm));
        }

        private void Send(ushort value)
        {
            lock (sync)
            {
                if (device == null || lastValue == value)
                {
                    return;
                }
                if (device.SendData(new byte[] { 1, 0x20, (byte)(value >> 8), (byte)(value & 0xFF), 0, 0, 0, 0 }))
                {
                    lastValue = value;
                }
            }
        }

        /// <summary>
        /// The first device of its product id is driven; a new one starts at 0.
        /// </summary>
        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            lock (sync)
            {
                device = devices.FirstOrDefault(d => d.ProductId == PRODUCT_ID);
                lastValue = null;
            }
            Send(0);
        }

        public override void UsbDeviceChanging()
        {
            lock (sync)
            {
                device = null;
            }
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
        }
    }
}
