/*
 * Runs the relay controller and ProShift plugins against UsbStandIn devices attached through
 * UsbDevices. Each test connects through ConnectRelayBoard or ConnectProShift, which wait for the
 * plugin's identification or firmware request and answer it. The test then changes settings the
 * plugin holds, pushes BririRoData through OnUpdateData and waits for the output reports the
 * device records. Form tests drive WinForms controls, partly through private fields read with
 * Field, and reload the shared Configuration.Instance to see what was saved. Each test that
 * connects a plugin ends with OnUnload.
 */
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.ProShift;
using BririRo.Plugins.RelayController;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    /// <summary>
    /// The relay controller and ProShift plugins with stand-in devices.
    /// </summary>
    public class RelayShiftTests
    {
        /// <summary>
        /// A whole output report: report ID 0, the bytes, zeros up to the stand-in's 65 bytes.
        /// </summary>
        private static byte[] Report(params byte[] bytes) => Devices.Report(65, bytes);

        /// <summary>
        /// Plugs a relay board in, has the program hand it to the plugin and answers the plugin's
        /// request for the board's identification, after which the plugin sends data.
        /// </summary>
        private static RelayControllerPlugin ConnectRelayBoard(UsbDevices usb, UsbStandIn board)
        {
            var plugin = new RelayControllerPlugin();
            // Init runs before any device is attached.
            plugin.Init();
            Devices.Connect(usb, plugin);
            // Report(1) is the identification request. SameBytes makes Contains compare arrays by
            // content instead of by reference.
            WaitFor(() => board.OutputReports.Contains(Report(1), SameBytes));
            // The reply is report ID 0, then ID_BT as produced by BitConverter in the machine's
            // byte order, then the ASCII name.
            board.SendInput(new byte[] { 0 }.Concat(BitConverter.GetBytes(SH_ID_BT.ID_BT)).Concat(Encoding.ASCII.GetBytes("Relay board")).ToArray());
            // Waiting until SuspendDataSend clears means the plugin has taken the reply and will
            // send data on the next update.
            WaitFor(() => !plugin.SuspendDataSend);
            return plugin;
        }

        /// <summary>
        /// Relays are found by serial number and Order; Single throws when none matches.
        /// </summary>
        private static RelaySetting Relay(RelayControllerPlugin plugin, string serialNumber, int number) => plugin.ControllerSetting.Single(cs => cs.SerialNumber == serialNumber).RelaySettings.Single(r => r.Order == number);

        private static byte[] Send(RelayControllerPlugin plugin, UsbStandIn board, BririRoData data)
        {
            int count = board.OutputReports.Count;
            plugin.OnUpdateData(data);
            // Waits for at least one new report, since it may be written after OnUpdateData
            // returns. Only the newest report is returned.
            WaitFor(() => board.OutputReports.Count > count);
            return board.OutputReports.Last();
        }

        [Fact]
        public void RelaysFollowTheirCriteriaJoinedByAndOrOr()
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-1"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                // Relay 1 closes for 5000 < rpm < 7000.
                RelaySetting inBand = Relay(plugin, "RL-1", 1);
                inBand.Data = DataItemsRelayController.Rpm;
                inBand.Criteria = CriteriaRelayController.GreaterThan;
                inBand.CriteriaValue = 5000;
                inBand.Operator = LogicOperatorRelayController.And;
                inBand.Criteria2 = CriteriaRelayController.SmallerThan;
                inBand.CriteriaValue2 = 7000;
                // Relay 3 closes for speed < 10 or speed > 80.
                RelaySetting outOfBand = Relay(plugin, "RL-1", 3);
                outOfBand.Data = DataItemsRelayController.Speed;
                outOfBand.Criteria = CriteriaRelayController.SmallerThan;
                outOfBand.CriteriaValue = 10;
                outOfBand.Operator = LogicOperatorRelayController.Or;
                outOfBand.Criteria2 = CriteriaRelayController.GreaterThan;
                outOfBand.CriteriaValue2 = 80;

                // Relay n is bit n-1 of the byte after command 0. At 6000 rpm and speed 90 both
                // relays close: 0x01 | 0x04 = 0x05.
                Assert.Equal(Report(0, 0x05, 0, 0), Send(plugin, board, new BririRoData { RPM = 6000, Speed = 90 }));
                // 7500 rpm is out of relay 1's band, and speed 5 is below 10: only 0x04.
                Assert.Equal(Report(0, 0x04, 0, 0), Send(plugin, board, new BririRoData { RPM = 7500, Speed = 5 }));
                // 5500 rpm is in the band, and speed 50 meets neither condition: only 0x01.
                Assert.Equal(Report(0, 0x01, 0, 0), Send(plugin, board, new BririRoData { RPM = 5500, Speed = 50 }));
                // OnUnload ends the plugin's work before the devices are disposed.
                plugin.OnUnload();
            }
        }

        [Fact]
        public void HeldRelayStaysOnForItsHoldTimeThenReleases()
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-2"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                RelaySetting pit = Relay(plugin, "RL-2", 2);
                pit.Data = DataItemsRelayController.Pit;
                pit.RelayHoldHighMs = 1000;

                var watch = Stopwatch.StartNew();
                // Pit closes relay 2, which is bit 1, 0x02.
                Assert.Equal(Report(0, 0x02, 0, 0), Send(plugin, board, new BririRoData { Pit = true }));
                // Read after the report arrives, so on is no earlier than the moment the relay
                // went on.
                long on = watch.ElapsedMilliseconds;
                byte[] held = Send(plugin, board, new BririRoData());
                // Checked only when the machine got here within the hold time.
                if (watch.ElapsedMilliseconds < 1000)
                    Assert.Equal(Report(0, 0x02, 0, 0), held);
                // 50 ms past the hold time as a margin for timing.
                WaitFor(() => watch.ElapsedMilliseconds > on + 1050);
                // Once the hold has passed and Pit is off, every relay bit is 0.
                Assert.Equal(Report(0, 0, 0, 0), Send(plugin, board, new BririRoData()));
                plugin.OnUnload();
            }
        }

        [Theory]
        [InlineData(BlinkingEnum.BlinkAtNormFrequency, 250)]
        [InlineData(BlinkingEnum.BlinkAtLowFrequency, 500)]
        public void BlinkingRelayTogglesAtItsSpeedWhileOn(BlinkingEnum blinking, int halfPeriodMs)
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-3"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                RelaySetting ignition = Relay(plugin, "RL-3", 4);
                ignition.Data = DataItemsRelayController.Ignition;
                // Relay 4 is bit 3, read as 0x08 at index 2, after the report ID and command
                // bytes.
                ignition.Blinking = blinking;

                var states = new List<bool>();
                var watch = Stopwatch.StartNew();
                // Samples for three half periods, 750 ms at 250 and 1500 ms at 500, about every 10
                // ms plus each Send's wait.
                while (watch.ElapsedMilliseconds < 3 * halfPeriodMs)
                {
                    states.Add(Send(plugin, board, new BririRoData { Ignition = true })[2] == 0x08);
                    Thread.Sleep(10);
                }
                Assert.Contains(true, states);
                // The relay must be seen both on and off while Ignition stays true.
                Assert.Contains(false, states);
                // A state lasts about half a period, so it changes at most about every half period.
                int changes = states.Zip(states.Skip(1), (a, b) => a != b).Count(c => c);
                // Three half periods allow about three changes, and 4 leaves room for a boundary
                // at either end of the window.
                Assert.InRange(changes, 1, 4);
                // Ignition off clears every bit, whatever phase the blinking was in.
                Assert.Equal(Report(0, 0, 0, 0), Send(plugin, board, new BririRoData { Ignition = false }));
                plugin.OnUnload();
            }
        }

        [Fact]
        public void RelayConfigFormShowsTheBoardAndSavesAChangedRow()
        {
            using (var board = UsbStandIn.Plug(0x1234, RelayControllerPlugin.PRODUCT_ID, "RL-4"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectRelayBoard(usb, board);
                // Relay 2 is changed outside the form, to check that saving the form leaves it
                // alone.
                Relay(plugin, "RL-4", 2).Data = DataItemsRelayController.Speed;
                Relay(plugin, "RL-4", 2).CriteriaValue = 250;
                using (var form = (Plugins.RelayController.ConfigForm)plugin.PluginConfigForm)
                {
                    form.Show();
                    var tab = Assert.Single(form.Controls.OfType<System.Windows.Forms.TabControl>().Single().TabPages.Cast<System.Windows.Forms.TabPage>());
                    // The rows sit in the control held by the tab's Tag; the row named "1" is
                    // relay 1.
                    var row = (RelaySettingControl)((System.Windows.Forms.Control)tab.Tag).Controls.Find("1", true).Single();
                    // SelectedIndex is set to the enum value, so the combo must list data items in
                    // enum order.
                    Field<System.Windows.Forms.ComboBox>(row, "cmbData").SelectedIndex = (int)DataItemsRelayController.Rpm;
                    Field<System.Windows.Forms.ComboBox>(row, "cmbCriteria").SelectedItem = CriteriaRelayController.GreaterThan;
                    Field<System.Windows.Forms.NumericUpDown>(row, "txtCriteriaValue").Value = 80;
                    Assert.True(form.OK());
                }
                // Reloaded from disk, so relay 1 must come back with the form's values.
                Configuration.Instance.Load();
                RelaySetting saved = Relay(plugin, "RL-4", 1);
                Assert.Equal(new object[] { DataItemsRelayController.Rpm, CriteriaRelayController.GreaterThan, 80.0 }, new object[] { saved.Data, saved.Criteria, saved.CriteriaValue });
                // Relay 2 keeps 250, so saving did not overwrite rows that were not edited in the
                // form.
                Assert.Equal(250, Relay(plugin, "RL-4", 2).CriteriaValue);
                plugin.OnUnload();
            }
        }

        /// <summary>
        /// Plugs a ProShift unit in, has the program hand it to the plugin and answers the
        /// plugin's firmware request with the given version.
        /// </summary>
        private static ProShiftPlugin ConnectProShift(UsbDevices usb, UsbStandIn unit, byte firmware)
        {
            var plugin = new ProShiftPlugin();
            plugin.Init();
            Devices.Connect(usb, plugin);
            // Report(2) is the firmware request.
            WaitFor(() => unit.OutputReports.Contains(Report(2), SameBytes));
            // The reply is report ID 0, command 2, then the firmware byte.
            unit.SendInput(0, 2, firmware);
            SpecifiedDevice device = plugin.SpecifiedDevices.Single();
            // FirmwareIsCorrect goes from null to true or false after the reply. Data flows only
            // when it is true, so the wait on SuspendDataSend is made only then.
            WaitFor(() => device.FirmwareIsCorrect != null);
            if (device.FirmwareIsCorrect == true)
                WaitFor(() => !plugin.SuspendDataSend);
            return plugin;
        }

        private static ProShiftControllerSetting Bar(ProShiftPlugin plugin, string serialNumber) => plugin.Configuration.Controllers.Single(cs => cs.SerialNumber == serialNumber);

        /// <summary>
        /// Accepted pairs here are no buttons with firmware 1 and with buttons with 2 or 3. The
        /// other pairs are in ProShiftUnitWithOtherFirmwareGetsNothing.
        /// </summary>
        [Theory]
        [InlineData(ProShiftPlugin.PRODUCT_ID_SMD_NO_BUTTONS, 1)]
        [InlineData(ProShiftPlugin.PRODUCT_ID_SMD_WITH_BUTTONS, 2)]
        [InlineData(ProShiftPlugin.PRODUCT_ID_SMD_WITH_BUTTONS, 3)]
        public void ProShiftBarFollowsTheRpmRampOfItsLeds(int productId, byte firmware)
        {
            using (var unit = UsbStandIn.Plug(0x1234, productId, "PS-1"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectProShift(usb, unit, firmware);
                // Report(0, 60) is the brightness report sent after connecting. Waiting for it
                // keeps it from being taken as a bar frame.
                WaitFor(() => unit.OutputReports.Last().SequenceEqual(Report(0, 60)));
                // The last LED lights only for speed 10 to 20 together with Pit.
                LedSetting pit = Bar(plugin, "PS-1").LedSettingList.Last();
                pit.Data = DataItemsProShift.Speed;
                pit.Criteria = CriteriaProShift.In;
                pit.MinCriteriaValue = 10;
                pit.MaxCriteriaValue = 20;
                pit.Operator = LogicOperatorProShift.And;
                pit.Data2 = DataItemsProShift.Pit;
                pit.Criteria2 = CriteriaProShift.GreaterThan;
                pit.MinCriteriaValue2 = 0;

                // Each tuple is rpm percent, speed and pit.
                var ramp = new[] { (0.0, 0.0, false), (50, 0, false), (70, 15, true), (95, 15, false), (100.5, 20, true) };
                // Command 1 is followed by two bytes: LEDs 1 to 8 in the first and 9 to 12 in the
                // low bits of the second. 70 % at speed 15 in the pit gives five ramp LEDs (0x1F)
                // plus the last LED (0x08). 95 % without pit gives ten LEDs (0xFF, 0x03). 100.5 %
                // at speed 20 gives all twelve, so 20 counts as inside In 10..20.
                var expected = new[] { Report(1), Report(1, 0x01), Report(1, 0x1F, 0x08), Report(1, 0xFF, 0x03), Report(1, 0xFF, 0x0F) };
                for (int i = 0; i < ramp.Length; i++)
                {
                    int count = unit.OutputReports.Count;
                    plugin.OnUpdateData(new BririRoData { RpmPerc = ramp[i].Item1, Speed = ramp[i].Item2, Pit = ramp[i].Item3 });
                    WaitFor(() => unit.OutputReports.Count > count);
                    Assert.Equal(expected[i], unit.OutputReports.Last());
                }
                // An unchanged bar is not sent again.
                int sent = unit.OutputReports.Count;
                plugin.OnUpdateData(new BririRoData { RpmPerc = 100.5, Speed = 20, Pit = true });
                // A fixed sleep rather than WaitFor, because no report is expected.
                Thread.Sleep(100);
                Assert.Equal(sent, unit.OutputReports.Count);
                plugin.OnUnload();
            }
        }

        [Theory]
        [InlineData(ProShiftPlugin.PRODUCT_ID_SMD_NO_BUTTONS, 2)]
        [InlineData(ProShiftPlugin.PRODUCT_ID_SMD_WITH_BUTTONS, 1)]
        public void ProShiftUnitWithOtherFirmwareGetsNothing(int productId, byte firmware)
        {
            using (var unit = UsbStandIn.Plug(0x1234, productId, "PS-2"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectProShift(usb, unit, firmware);
                plugin.OnUpdateData(new BririRoData { RpmPerc = 100 });
                // Neither data nor brightness may reach a unit whose firmware was rejected.
                plugin.UpdateProShiftBrightness("PS-2", 20);
                Thread.Sleep(100);
                // Only copies of the firmware request were recorded.
                Assert.All(unit.OutputReports, report => Assert.Equal(Report(2), report));
                plugin.OnUnload();
            }
        }

        [Fact]
        public void ProShiftBlinkingLedAlternatesAndTheBarTakesBrightnessAndANewId()
        {
            using (var unit = UsbStandIn.Plug(0x1234, ProShiftPlugin.PRODUCT_ID_SMD_NO_BUTTONS, "PS-3"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectProShift(usb, unit, 1);
                // LED 1 blinks, and at 50 % it is the one LED lit (0x01 in the ramp test).
                Bar(plugin, "PS-3").LedSettingList[0].ProShiftLight = new ProShiftLight { Blink = true };
                int count = unit.OutputReports.Count;
                var watch = Stopwatch.StartNew();
                while (watch.ElapsedMilliseconds < 1200)
                {
                    plugin.OnUpdateData(new BririRoData { RpmPerc = 50 });
                    Thread.Sleep(10);
                }
                // Only bar frames, command 1, sent after count.
                var frames = unit.OutputReports.Skip(count).Where(r => r[1] == 1).ToList();
                Assert.Contains(Report(1, 0x01), frames, SameBytes);
                Assert.Contains(Report(1), frames, SameBytes);
                // Each frame differs from the one before in its first LED byte, so a bar is sent
                // only when it changes, even while blinking.
                Assert.All(frames.Zip(frames.Skip(1), (a, b) => a[2] != b[2]), Assert.True);

                plugin.UpdateProShiftBrightness("PS-3", 35);
                // Brightness goes out as command 0 followed by the value.
                WaitFor(() => unit.OutputReports.Last().SequenceEqual(Report(0, 35)));

                // The new id goes out with command 3 as eight uppercase hex characters in ASCII,
                // checked below.
                plugin.SetProShiftDeviceId("PS-3", plugin.path);
                byte[] setId = unit.OutputReports.Last();
                Assert.Equal(3, setId[1]);
                string id = Encoding.ASCII.GetString(setId, 2, 8);
                Assert.Matches("^[0-9A-F]{8}$", id);
                Assert.Equal(Report(new byte[] { 3 }.Concat(Encoding.ASCII.GetBytes(id)).ToArray()), setId);
                Configuration.Instance.Load();
                // After the reload, the controller is stored under the new id as its serial
                // number.
                Assert.Single(Configuration.Instance.ConfigurationSettings.ProShiftSettings.Controllers, cs => cs.SerialNumber == id);
                plugin.OnUnload();
            }
        }

        [Fact]
        public void ProShiftConfigFormSavesBrightnessAndARowAndLedsGoThroughCsv()
        {
            using (var unit = UsbStandIn.Plug(0x1234, ProShiftPlugin.PRODUCT_ID_SMD_WITH_BUTTONS, "PS-4"))
            using (var usb = new UsbDevices())
            {
                var plugin = ConnectProShift(usb, unit, 2);
                using (var form = (Plugins.ProShift.ConfigForm)plugin.PluginConfigForm)
                {
                    form.Show();
                    var tab = Assert.Single(form.Controls.OfType<System.Windows.Forms.TabControl>().Single().TabPages.Cast<System.Windows.Forms.TabPage>());
                    // The tab's first control is the unit's ControllerConfig.
                    var config = (Plugins.ProShift.ControllerConfig)tab.Controls[0];
                    Field<System.Windows.Forms.TrackBar>(config, "trackBrightness").Value = 40;
                    var rows = Field<System.Windows.Forms.Panel>(config, "panelLedSettings").Controls.OfType<LedSettingControl>().ToList();
                    // One row per LED, twelve in all.
                    Assert.Equal(12, rows.Count);
                    // Row index 2 gets 65. After the reload, the unedited row 1 still holds 50.
                    Field<System.Windows.Forms.NumericUpDown>(rows[2], "txtCriteriaValue").Value = 65;
                    // Pit speed: And keeps the row's data item, unit and blinking for both conditions; Outside keeps the value as shown.
                    Field<System.Windows.Forms.ComboBox>(rows[10], "cmbData").SelectedIndex = Field<System.Windows.Forms.ComboBox>(rows[11], "cmbData").SelectedIndex = 12;
                    Field<System.Windows.Forms.ComboBox>(rows[10], "cmbLogicOp").SelectedItem = LogicOperatorProShift.And;
                    Field<System.Windows.Forms.ComboBox>(rows[10], "cmbUnits").SelectedItem = "Mph";
                    // Clicking the blink button turns blinking on for row index 10, which is
                    // checked after the reload.
                    Field<System.Windows.Forms.Button>(rows[10], "btnBlinking").PerformClick();
                    Field<System.Windows.Forms.ComboBox>(rows[11], "cmbCriteria").SelectedItem = CriteriaProShift.OutSide;
                    Field<System.Windows.Forms.NumericUpDown>(rows[11], "txtCriteriaValue").Value = 60;
                    // A unit's box sits before the blink button, clear of the value boxes; a data item without units then saves no unit.
                    Field<System.Windows.Forms.ComboBox>(rows[8], "cmbData").SelectedIndex = 5;
                    Field<System.Windows.Forms.ComboBox>(rows[8], "cmbUnits").SelectedItem = "Strict";
                    var (units, value2) = (Field<System.Windows.Forms.ComboBox>(rows[8], "cmbUnits"), Field<System.Windows.Forms.NumericUpDown>(rows[8], "txtCriteriaValue2"));
                    Assert.True(units.Left >= value2.Right && value2.Width >= 80);
                    // Index 2 then saves as Rpm with no unit, even though "Strict" was chosen
                    // before.
                    Field<System.Windows.Forms.ComboBox>(rows[8], "cmbData").SelectedIndex = 2;
                    // Fuel level below 5 gallons reopens as fuel level in gallons, 5.
                    Field<System.Windows.Forms.ComboBox>(rows[9], "cmbData").SelectedIndex = 9;
                    Field<System.Windows.Forms.ComboBox>(rows[9], "cmbUnits").SelectedItem = Units.Gallons;
                    Field<System.Windows.Forms.NumericUpDown>(rows[9], "txtCriteriaValue").Value = 5;
                    Assert.True(form.OK());
                }
                // Checked right after the first OK, before the form is reopened.
                Assert.Equal((DataItemsProShift.Rpm, (string)null), (Bar(plugin, "PS-4").LedSettingList[8].Data.Value, Bar(plugin, "PS-4").LedSettingList[8].Unit));
                // Reopened and saved unchanged, the rows keep what they hold.
                using (var form = (Plugins.ProShift.ConfigForm)plugin.PluginConfigForm)
                {
                    form.Show();
                    // A second OK without edits must keep every row as it was.
                    Assert.True(form.OK());
                }
                Configuration.Instance.Load();
                ProShiftControllerSetting saved = Bar(plugin, "PS-4");
                Assert.Equal(40, saved.Brightness);
                Assert.Equal(new double?[] { 50, 65 }, saved.LedSettingList.Skip(1).Take(2).Select(l => l.MinCriteriaValue));
                // The first eight rows all keep RpmPercentage.
                Assert.Equal(DataItemsProShift.RpmPercentage, Assert.Single(saved.LedSettingList.Take(8).Select(l => l.Data).Distinct()));
                // The gallon value is stored as ConvertCriteriaValue(5, Gallons) returns it.
                Assert.Equal((CriteriaProShift.SmallerThan, Units.Gallons, LedSettingControl.ConvertCriteriaValue(5, Units.Gallons)), (saved.LedSettingList[9].Criteria, saved.LedSettingList[9].Unit, saved.LedSettingList[9].MinCriteriaValue.Value));
                Assert.Equal((DataItemsProShift.PitSpeed, DataItemsProShift.PitSpeed, "Mph", true), (saved.LedSettingList[10].Data.Value, saved.LedSettingList[10].Data2, saved.LedSettingList[10].Unit, saved.LedSettingList[10].ProShiftLight.Blink));
                // Row index 11's unit was not changed in the form and saves as Km/h, and the
                // Outside value keeps 60 as entered.
                Assert.Equal((DataItemsProShift.PitSpeed, "Km/h", 60.0), (saved.LedSettingList[11].Data.Value, saved.LedSettingList[11].Unit, saved.LedSettingList[11].MinCriteriaValue.Value));
                plugin.OnUnload();

                // A saved row is given an upper bound, a second data item and blinking so that the
                // CSV round trip covers them.
                LedSetting led = saved.LedSettingList[2];
                led.MaxCriteriaValue = 80.5;
                led.Operator = LogicOperatorProShift.And;
                led.Data2 = DataItemsProShift.Gear;
                led.ProShiftLight = new ProShiftLight { Blink = true };
                string line = led.ToCsv();
                // ToCsv ends with a newline. FromCsv is given the line without it, and ToCsv of
                // the parsed row must match exactly.
                Assert.EndsWith(Environment.NewLine, line);
                Assert.Equal(line, LedSetting.FromCsv(line.TrimEnd()).ToCsv());
            }
        }

        /// <summary>
        /// Reads a private instance field by name through reflection. GetField returns null for an
        /// unknown name, so the call then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
    }
}
