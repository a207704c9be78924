/*
 * Tests the RevBurner tachometer and the RevBurner2 speed needle. The timer table is written into
 * the shared configuration, the plugin is connected to a UsbStandIn through the host, and each
 * update's output report is compared with the expected timer value. The config-form test drives
 * export and import through the file dialog with a WinForms timer, then checks that OK refuses a
 * bad table and saves a good one. RevBurner2's pulse calculation is also checked directly as a
 * static function over fixed settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.RevBurner;
using BririRo.Plugins.RevBurnerProto;
using BririRo.Stubs;
using BririRo.UserControls;
using Xunit;

namespace BririRo.Tests
{
    public class RevBurnerTests
    {
        private static PluginsSettings Current => Configuration.Instance.ConfigurationSettings;

        /// <summary>
        /// The RevBurner report as the device gets it (report ID 0 first).
        /// </summary>
        private static byte[] Report(ushort value) => new byte[] { 0, 1, 0x20, (byte)(value >> 8), (byte)value, 0, 0, 0, 0 };

        /// <summary>
        /// The stored table: each step's timer value is 600 per percent, the max rpm 8000.
        /// </summary>
        private static void StoreTable()
        {
            // Every step is set to percent × 600 through its TimerValueNN property, e.g.
            // TimerValue75 = 45000, so each expected value follows from its percent.
            Current.RevBurnerProtoSettings.MaxRpm = 8000;
            foreach (byte percent in RevBurnerSettings.Percentages)
                typeof(RevBurnerProtoSettings).GetProperty("TimerValue" + percent.ToString("00")).SetValue(Current.RevBurnerProtoSettings, (ushort)(percent * 600));
        }

        [Fact]
        public void TachometerMovesTheNeedleThroughTheTableAndTestsARowAsAFeatureReport()
        {
            StoreTable();
            var plugin = new TachometerPluginProto();
            using (var device = UsbStandIn.Plug(0x1209, TachometerPluginProto.PRODUCT_ID, "RB-1", 9, 9, 9))
            using (var usb = new UsbDevices())
            {
                plugin.Init();
                Devices.Connect(usb, plugin);
                // a step (75%), between steps (51%: 30000..33000), below the first step, past max, standing
                foreach (int rpm in new[] { 6000, 4100, 100, 9000 })
                    plugin.OnUpdateData(new BririRoData { RPM = rpm, Speed = 80 });
                plugin.OnUpdateData(new BririRoData { RPM = 6000, Speed = 0 });
                // Reports carry the value high byte first, so 45000 is 0xAF, 0xC8. 6000 of 8000
                // rpm is 75%, 45000; 4100 is 51.25%, and 30600 is 51 × 600, one fifth of the way
                // from 30000 to 33000; 100 rpm gets the first step's 1800 (3 × 600); 9000 gets
                // 60000 (100 × 600); speed 0 gives 0 whatever the rpm.
                Assert.Equal(new[] { Report(45000), Report(30600), Report(1800), Report(60000), Report(0) }, device.OutputReports);

                plugin.SendTimerTestValue(12345);
                // The test value goes out as a feature report, not an output report: 12345 is
                // 0x3039, high byte first in the third and fourth bytes.
                Assert.Equal(new[] { new byte[] { 0, 0, 0x30, 0x39, 0, 0, 0, 0, 0 } }, device.FeatureReports);
            }
        }

        /// <summary>
        /// Accepts the next file dialog (Mono's own form) with the given file.
        /// </summary>
        private static void AnswerFileDialog(string path, string button)
        {
            // A WinForms timer ticks on the UI thread, so it runs inside the modal dialog's
            // message loop that the button click opens.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog == null)
                    return;
                // Disposing on the first tick that finds the dialog makes each call answer one
                // dialog only.
                timer.Dispose();
                // The file name box is the ComboBox of exactly that type set to DropDown, not a
                // subclass.
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void ConfigFormImportsItsExportAndSavesTheTable()
        {
            StoreTable();
            var plugin = new TachometerPluginProto();
            plugin.Init();
            // A unique file in the temp folder, deleted in finally whether the test passes or not.
            string file = Path.Combine(Path.GetTempPath(), "RevBurner" + Guid.NewGuid().ToString("N") + ".json");
            try
            {
                using (var form = plugin.PluginConfigForm)
                {
                    form.Show();
                    var grid = (DataGridView)form.Controls.Find("dtgValues", true).Single();
                    Assert.Equal(RevBurnerSettings.Percentages.Length, grid.Rows.Count);
                    // Row 10 is the 50% step, which is why TimerValue50 holds 31000 after the
                    // reload.
                    grid.Rows[10].Cells["Value"].Value = "31000";
                    AnswerFileDialog(file, "Save");
                    ((Button)form.Controls.Find("btnExport", true).Single()).PerformClick();
                    Assert.True(File.Exists(file));

                    // Changed after the export so that the import must bring 31000 back; every
                    // other row keeps percent × 600.
                    grid.Rows[10].Cells["Value"].Value = "1";
                    AnswerFileDialog(file, "Open");
                    ((Button)form.Controls.Find("btnImport", true).Single()).PerformClick();
                    Assert.Equal(RevBurnerSettings.Percentages.Select((p, i) => i == 10 ? 31000 : p * 600), grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["Value"].Value)));

                    // A percent not above the row before it would make the needle's interpolation divide by zero.
                    grid.Rows[10].Cells["Percent"].Value = "45";
                    Assert.False(form.OK());
                    // With 50 the rows rise again and OK saves the table.
                    grid.Rows[10].Cells["Percent"].Value = "50";
                    Assert.True(form.OK());
                }
                Configuration.Instance.Load();
                Assert.Equal(31000, Current.RevBurnerProtoSettings.TimerValue50);
                // MaxRpm comes through the save untouched, and the plugin's own table sees the new
                // value too.
                Assert.Equal(8000, Current.RevBurnerProtoSettings.MaxRpm);
                Assert.Equal(31000, plugin.TachometerSettings.TimerValues[10]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RevBurner2MovesTheNeedleThroughItsSpeedTable()
        {
            var speed = Current.RevBurnerSpeedSettings;
            speed.MaxSpeed = 200;
            speed.UnitKmh = true;
            speed.PPM50 = 5000;
            speed.PPM55 = 5500;
            speed.PPM100 = 10000;
            var plugin = new RevBurner2Plugin();
            using (var device = UsbStandIn.Plug(0x1209, RevBurner2Plugin.PRODUCT_ID, "RB2-1", 9, 9))
            using (var usb = new UsbDevices())
            {
                plugin.Init();
                Devices.Connect(usb, plugin);
                plugin.OnUpdateData(new BririRoData { Speed = 105 });
                plugin.Enabled = true;
                plugin.OnUpdateData(new BririRoData { Speed = 105 });
                plugin.OnUpdateData(new BririRoData { Speed = 105 });
                plugin.OnUpdateData(new BririRoData { Speed = 250 });
                // Four updates give three reports: a zero value, then 105 of 200 km/h, 52.5%,
                // halfway from 5000 to 5500 pulses, and 250 km/h past the top speed at the 100%
                // value; one of the repeated 105 km/h updates sends nothing.
                Assert.Equal(new[] { Report(0), Report(ConfigFormHelper.GetTimerValue(5250)), Report(ConfigFormHelper.GetTimerValue(10000)) }, device.OutputReports);
            }
        }

        [Theory]
        [InlineData(true, 105, 5250)]                 // 52.5% between the 50% and 55% steps
        [InlineData(false, 105 * 1.609344, 5250)]     // the same in mph
        [InlineData(true, 400, 10000)]                // past the top speed: 100%
        [InlineData(true, 2, 300)]                    // below the first step: its value
        [InlineData(true, 0, 0)]                      // standing
        public void RevBurner2TakesThePulsesAtTheSpeedsPercentage(bool kmh, double speedKmh, int ppm)
        {
            // The speed is passed in km/h; with UnitKmh false it is compared in mph, so 105 ×
            // 1.609344 km/h is again 105 of 200, 52.5%.
            var settings = new RevBurnerSpeedSettings { MaxSpeed = 200, UnitKmh = kmh, PPM03 = 300, PPM50 = 5000, PPM55 = 5500, PPM100 = 10000 };
            Assert.Equal(ppm, RevBurner2Plugin.PulsePerMinute(settings, speedKmh));
        }
    }
}
