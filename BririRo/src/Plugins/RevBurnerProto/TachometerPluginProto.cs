/*
 * Turns each data update into a gauge timer value and writes it to one USB device. RPM becomes a
 * per-mille of MaxRpm, clamped to 0..1000, Interpolate maps it through the settings table, and
 * SendUsbValue packs the result into an 8-byte message. UpdateDevices tracks the device with
 * PRODUCT_ID in SpecifiedDevice and raises DeviceAttached or DeviceRemoved on each change.
 * Replacing TachometerSettings, toggling Enabled, or Init calls ResetCache, which sends 0 and
 * empties the caches. While SuspendDataSend is set, which the config form does, nothing is written
 * except explicit test values from SendTimerTestValue.
 */
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BririRo.Plugins.RevBurnerProto
{
    /// <summary>
    /// Converts engine revs, as a fraction of MaxRpm, into a gauge timer value through the
    /// percent-to-timer table and writes it to the USB device. Its WPF configuration window,
    /// which the main window opens, is UserControls/RevBurnerConfigWindow.xaml.
    /// </summary>
    internal partial class TachometerPluginProto : DataOutputPluginBase
    {
        internal const string PLUGIN_CODE = "RevBurner";
        internal const int PRODUCT_ID = 0x5108;
        /// <summary>
        /// Upper bound the config form enforces on timer values in the table.
        /// </summary>
        internal const ushort MAX_TIMER_VALUE = 64900;

        private readonly ManualResetEvent updating;
        /// <summary>
        /// Keyed by per-mille 0..1000 and emptied by ResetCache.
        /// </summary>
        private readonly IDictionary<int, ushort> RpmCache;
        private readonly IDictionary<double, ushort> SpeedCache;
        private EventHandler deviceAttached;
        private EventHandler deviceRemoved;
        private TachometerSettingsProto tachometerSettings;
        private bool suspendDataSend;
        private bool enabled;
        private readonly object myLock;

        /// <summary>
        /// Null when no matching device is attached. Only UpdateDevices sets it.
        /// </summary>
        internal SpecifiedDevice SpecifiedDevice;

        /// <summary>
        /// The devices the USB stack handed over last.
        /// </summary>
        internal IList<SpecifiedDevice> USBDevices { get; private set; } = new List<SpecifiedDevice>();

        /// <summary>
        /// Cleared whenever the stored settings are loaded.
        /// </summary>
        internal bool IsModified { get; set; }

        public TachometerPluginProto()
        {
            updating = new ManualResetEvent(false);
            RpmCache = new Dictionary<int, ushort>();
            SpeedCache = new Dictionary<double, ushort>();
            myLock = new object();
        }

        public event EventHandler DeviceAttached
        {
            // The lock serialises subscribe and unsubscribe, which the config form does from the
            // UI thread.
            add { lock (myLock) { deviceAttached += value; } }
            remove { lock (myLock) { deviceAttached -= value; } }
        }
        public event EventHandler DeviceRemoved
        {
            add { lock (myLock) { deviceRemoved += value; } }
            remove { lock (myLock) { deviceRemoved -= value; } }
        }
        internal TachometerSettingsProto TachometerSettings
        {
            get => tachometerSettings;
            set
            {
                // Assigning the current value again leaves the caches alone.
                if (tachometerSettings != value)
                {
                    tachometerSettings = value;
                    ResetCache();
                }
            }
        }
        internal bool SuspendDataSend
        {
            get => suspendDataSend;
            set
            {
                if (suspendDataSend != value)
                {
                    suspendDataSend = value;
                }
            }
        }

        public override void Init()
        {
            Shared.WriteLine($"START: TachometerPluginProto.Init");

            try
            {
                IsModified = false;
                TachometerSettings = LoadSettings();
                // The explicit reset also covers the case where the setter sees the same value and
                // skips its own reset.
                ResetCache();

                Shared.WriteLine($"END: TachometerPluginProto.Init");
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so ReloadSettings' own catch is not reached for
                // them.
                Shared.LogException(exception, "NascarTachPlugin.Init");
            }
        }

        public override void ReloadSettings()
        {
            Shared.WriteLine($"START: TachometerPluginProto.ReloadSettings");

            try
            {
                // ConfigForm calls this on close, which drops table values applied with Calculate
                // but not saved.
                Init();

                Shared.WriteLine($"END: TachometerPluginProto.ReloadSettings");
            }
            catch (Exception exception)
            {
                Shared.LogException(exception, "TachometerPluginProto.ReloadSettings");
            }
        }

        public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data)
        {
            Shared.WriteLine($"START: TachometerPluginProto.DataReceived");
            //nothing here, not listening for HID On Temp
            Shared.WriteLine($"END: TachometerPluginProto.DataReceived");
        }

        public override void UsbDeviceChanging()
        {
            //Do NOT auto-detect, or interact with USB devices here.
        }

        public override bool Enabled
        {
            get => enabled;
            set
            {
                // Only a real change clears the caches and, unless sending is suspended, sends 0.
                if (enabled != value)
                {
                    enabled = value;
                    ClearDisplay();
                    ResetCache();
                }
            }
        }

        private void ClearDisplay()
        {
        }

        public override bool SupportsConfigurationScreen => true;

        public override string PluginName => "Tachometer (Proto)";

        public override string PluginCode => PLUGIN_CODE;

        public override BaseConfigForm PluginConfigForm
        {
            get
            {
                // A new form is built on every access and given the current device list.
                var configForm = new ConfigForm(this);
                configForm.USBDevices = USBDevices;
                return configForm;
            }
        }

        public override void OnUpdateData(IBririRoData data)
        {
            Shared.WriteLine($"START: TachometerPluginProto.OnUpdateData");
            var val = CalculateValueToSend(data);
            Shared.WriteLine($"{val} - {tachometerSettings.MaxValue} {((float)val / tachometerSettings.MaxValue)}");
            SendUsbValue(val);
            Shared.WriteLine($"END: TachometerPluginProto.OnUpdateData");
        }

        public override void UpdateDevices(IList<SpecifiedDevice> devices)
        {
            Shared.WriteLine($"START: Tachometer Plugin.UpdateDevices");
            USBDevices = devices;

            // The first device with PRODUCT_ID wins if several match.
            var myDevice = devices.Where(x => x.Pid == PRODUCT_ID).FirstOrDefault();

            if (myDevice is null)
            {
                // DeviceRemoved fires only on the change from attached to absent, not on every
                // update without the device.
                if (SpecifiedDevice != null)
                {
                    SpecifiedDevice = null;
                    Shared.WriteLine($"END: Tachometer Plugin.UpdateDevices - device removed");
                    deviceRemoved?.Invoke(this, EventArgs.Empty);
                }

                Shared.WriteLine($"END: Tachometer Plugin.UpdateDevices - no device ");
                return;
            }

            // DeviceAttached fires for a first attach and when a different device (by Equals)
            // replaces the old one.
            if (SpecifiedDevice == null || !myDevice.Equals(SpecifiedDevice))
            {
                SpecifiedDevice = myDevice;
                Shared.WriteLine($"END: Tachometer Plugin.UpdateDevices - device added");
                deviceAttached?.Invoke(this, EventArgs.Empty);
            }

        }

        private static TachometerSettingsProto LoadSettings()
        {
            Shared.WriteLine($"START: TachometerPluginProto.LoadSettings");
            var settings = TachometerSettingsProto.Load();
            Shared.WriteLine($"END: TachometerPluginProto.LoadSettings");
            return settings;
        }

        private ushort CalculateValueToSend(IBririRoData data)
        {
            Shared.WriteLine($"START: TachometerPluginProto.CalculateValueToSend");
            ushort val;
            // The zero check keeps MaxRpm out of the divisor. A speed of 0 sends 0 whatever the
            // RPM.
            if (TachometerSettings.MaxRpm == 0 || data.Speed == 0)
                val = 0;
            else
            {
                // Example: RPM 4500 with MaxRpm 6000 gives 1000*4500/6000 = 750. RPM above MaxRpm
                // clamps to 1000, which is 100 percent.
                var milles = (int)(1000f * data.RPM / TachometerSettings.MaxRpm);
                if (milles < 0)
                    milles = 0;
                if (milles > 1000)
                    milles = 1000;
                // il primo test servirebbe a inviare il valore quando viene raggiunto
                // ma se raggiunge un valore molto alto prima di terminare rischio l'hang dell'arduino
                // meglio inviare ogni 50 millesimi
                if ((milles % 50) != 0 || !RpmCache.TryGetValue(milles, out val))
                {
                    // Reached when milles is not a multiple of 50 or has no cached entry. For
                    // example, 760 is interpolated on every call, while 750 is computed once and
                    // then read from RpmCache until ResetCache.
                    val = Interpolate((ushort)milles);
                    SpeedCache.Clear();
                    RpmCache[milles] = val;
                }
            }
            Shared.WriteLine($"END: TachometerPluginProto.CalculateValueToSend");
            return val;
        }

        /// <summary>
        /// Linear interpolation over the table; an empty table gives 0. Percentages must be strictly
        /// increasing, because equal neighbours make xd zero and the division throws. At or below
        /// the first percentage it returns the first timer value. Above the last it extrapolates
        /// from the last pair. Example: percents {0,50,100} and timers {0,20000,40000} with
        /// millesimi 750 give perc 75, so 20000*25/50+20000 = 30000.
        /// </summary>
        internal ushort Interpolate(ushort millesimi)
        {
            // Integer division, so 750 to 759 all give 75, and steps below ten per-mille don't
            // change the output.
            var perc = (ushort)(millesimi / 10);    // millesimi in percentuale
            var settings = TachometerSettings;
            var percentiles = settings.PercentValues;
            var tscaling = settings.TimerValues;
            if (percentiles.Length == 0 || tscaling.Length == 0)
                return 0;
            int i = 0;
            // Stops at the first percentage not below perc, or at the last index, which is what
            // lets values above the table extrapolate.
            while (i < (percentiles.Length - 1) && perc > percentiles[i])
                i++;
            // Also taken when the table has a single entry.
            if (i == 0)
                return tscaling[0];
            var x0 = percentiles[i - 1];
            var y0 = tscaling[i - 1];
            var x1 = percentiles[i];
            var y1 = tscaling[i];
            var xd = x1 - x0;
            var yd = y1 - y0;
            // The ushort operands promote to int, so a falling table gives a negative yd without
            // wrapping before the cast. The division truncates toward zero.
            var result = (ushort)(yd * (perc - x0) / xd + y0);
            return result;
        }

        internal void SendTimerTestValue(ushort timerValue)
        {
            Shared.WriteLine($"START: RevBurner Plugin.SendUsbValue");
            // Skips both interpolation and SuspendDataSend, so the config form can test a value
            // while live sending is suspended. The outcome is only logged.
            if (ClsDevice.SetFeature(SpecifiedDevice, 0, (int)timerValue))
                Shared.WriteLine($"Feature sent and confirmed");
            else
                Shared.WriteLine($"Feature sent but not confirmed");
            Shared.WriteLine($"END: RevBurner Plugin.SendUsbValue");
        }

        private void SendUsbValue(ushort value)
        {
            // While suspended, the zero that ResetCache sends is also dropped.
            if (SuspendDataSend)
            {
                return;
            }

            uint id = 0x08885160;   //  Just an an ID (32 bits) chosen by the programmer.

            // The value goes high byte first. For example, 30000 (0x7530) gives 1, 0x20, 0x75,
            // 0x30, 0, 0, 0, 0.
            byte[] data = new byte[8] { 1, 0x20,
                                        (byte)((value >> 8) & 0xFF),
                                        (byte)(value & 0xFF),
                                        0, 0, 0, 0 };

            ClsDevice.WriteData(SpecifiedDevice, id, data);
        }

        internal void ResetCache()
        {
            // Sends 0 before clearing, so the gauge drops rather than holding a value computed
            // from the old table.
            SendUsbValue(0);     // invalida qualsiasi valore che stiamo trasmettendo
            RpmCache.Clear();
            SpeedCache.Clear();
        }
    }
}
