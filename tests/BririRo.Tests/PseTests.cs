using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using BririRo.Plugins.ZenteVel;
using BririRo.Plugins.ZenteVel.DDU_R;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Xunit;

namespace BririRo.Tests
{
    /// <summary>
    /// Runs alone: with other tests opening and closing stand-in devices at the same time, the
    /// stand-in sometimes loses a unit's reports.
    /// </summary>
    [CollectionDefinition(nameof(PseTests), DisableParallelization = true)]
    public class PseTestsCollection
    {
    }

    /// <summary>
    /// The PSE plugin with stand-in units. All in one class, so its tests never share the PSE
    /// product ids at the same time.
    /// </summary>
    [Collection(nameof(PseTests))]
    public class PseTests
    {
        private const int VendorId = 0x04D8;

        /// <summary>
        /// Byte 1 of this report is the same command byte that Connect's reply carries back at
        /// index 1. FramesSince drops every report equal to this one, because a firmware request
        /// has no payload report after it.
        /// </summary>
        private static readonly byte[] FirmwareRequest = Report(0x01);

        /// <summary>
        /// A whole output report: report ID 0, the bytes, zeros up to the stand-in's 65 bytes.
        /// </summary>
        private static byte[] Report(params byte[] bytes) => new byte[] { 0 }.Concat(bytes).Concat(new byte[64 - bytes.Length]).ToArray();

        /// <summary>
        /// Polls the condition every 10 ms on the calling thread. The test fails with "timed out"
        /// once 20 seconds pass without the condition holding.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Builds one LED rule: the RPM compared by criteria with a threshold, plus the colour and
        /// blinking used when the rule holds. Order sets which rule wins when several hold, as the
        /// evaluator tests show.
        /// </summary>
        private static DduLedConditionSettings Rpm(int order, CriteriaPSE criteria, double rpm, byte red, byte green, byte blue, BlinkingPSE blinking = BlinkingPSE.None)
        {
            return new DduLedConditionSettings
            {
                Order = order,
                Condition = new ConditionPSE { DataItem = DataItemPSE.Rpm, Criteria1 = criteria, CriteriaValue1 = rpm, Unit = UnitConverter.UnitsPSE.Rpm },
                Red = red,
                Green = green,
                Blue = blue,
                Blinking = blinking
            };
        }

        /// <summary>
        /// Plugs the unit, has the program hand it to the plugin, answers the firmware request and
        /// returns the unit as the plugin sees it.
        /// </summary>
        private static SpecifiedDevice Connect(PrecisionSimEngineeringPlugin plugin, UsbDevices usb, UsbStandIn unit, params byte[] firmware)
        {
            usb.Register(plugin, UsbDevices.ProductIdsOf(plugin));
            usb.Start(IntPtr.Zero);
            // Single throws unless exactly one device carries this serial number, so each test
            // gives each of its units its own serial.
            SpecifiedDevice device = plugin.SpecifiedDevices.Single(d => d.SerialNumber == unit.SerialNumber);
            WaitFor(() => unit.OutputReports.Any(r => r.SequenceEqual(FirmwareRequest)));
            // The reply is an input report: report ID 0, the command byte 0x01 echoed, then the
            // firmware bytes. For example, 1, 4, 0 is accepted and 1, 3, 9 is refused.
            unit.SendInput(new byte[] { 0, 0x01 }.Concat(firmware).ToArray());
            // FirmwareIsCorrect stays null until the plugin has read the reply, so waiting on it
            // also orders the reply before any data the test sends.
            WaitFor(() => device.FirmwareIsCorrect != null);
            return device;
        }

        /// <summary>
        /// The payload reports of the LED frames the unit got after its first count reports: each
        /// command report is followed by its payload, firmware requests have none.
        /// </summary>
        private static IList<byte[]> FramesSince(UsbStandIn unit, int count)
        {
            // The first count reports are history from before the action under test.
            List<byte[]> reports = unit.OutputReports.Skip(count).Where(r => !r.SequenceEqual(FirmwareRequest)).ToList();
            // Reports are read as command/payload pairs, and a trailing unpaired report is
            // ignored. Byte 1, the first byte after the report ID, is the command. Only pairs
            // whose command is Command_SetAllLeds are kept, and only the payload of each such pair
            // is returned.
            return Enumerable.Range(0, reports.Count / 2).Where(pair => reports[pair * 2][1] == (byte)Command.Command_SetAllLeds).Select(pair => reports[pair * 2 + 1]).ToList();
        }

        /// <summary>
        /// Six updates give four frames. The second 4999 repeats the previous frame and is not sent
        /// again, and neither is the second 6500.
        /// </summary>
        [Fact]
        public void DduRGetsItsLedFrameFromTheRpmOnlyWhenItChanges()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            using (var unit = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, "DDUR-1"))
            using (var usb = new UsbDevices())
            {
                // Firmware 1.4.0 is the lowest accepted version, as the test named
                // FirmwareBelow140 shows.
                SpecifiedDevice device = Connect(plugin, usb, unit, 1, 4, 0);
                Assert.True(device.FirmwareIsCorrect);

                var settings = (DduRSettings)plugin.FindControllerSettings(device);
                // A DDU R has 13 shift lights; with its 4 function LEDs that makes 17 LEDs in a
                // frame.
                Assert.Equal(13, settings.DduShiftArrayLedSettings.Length);
                settings.GlobalBrightness = 5;
                settings.DduShiftArrayLedSettings[0].Conditions.Add(Rpm(1, CriteriaPSE.GreaterThanEqual, 5000, 0, 255, 0));
                settings.DduShiftArrayLedSettings[1].Conditions.Add(Rpm(1, CriteriaPSE.GreaterThan, 6000, 200, 0, 0, BlinkingPSE.Fast));
                // Order 0 beats order 1, so above 7000 rpm LED 1 takes this slow blue rule, even
                // though the fast red rule also holds.
                settings.DduShiftArrayLedSettings[1].Conditions.Add(Rpm(0, CriteriaPSE.GreaterThan, 7000, 0, 0, 100, BlinkingPSE.Slow));

                // Counts the reports sent up to now, so FramesSince returns only the frames caused
                // by the updates below.
                int sent = unit.OutputReports.Count;
                foreach (int rpm in new[] { 4999, 4999, 5000, 6500, 6500, 7200 })
                {
                    plugin.OnUpdateData(new BririRoData { RPM = rpm });
                }

                // 17 LEDs: 51 colour bytes, then 5 bytes of blink modes (two bits per LED).
                byte[] dark = new byte[56];
                // At 5000 rpm only LED 0's rule holds (it uses >=). Its green byte is index 1.
                // Green 255 at GlobalBrightness 5 comes out as 127.
                byte[] at = (byte[])dark.Clone();
                at[1] = 127;
                byte[] above = (byte[])at.Clone();
                // At 6500 rpm LED 1 is red, byte 3, and 200 scales to 100. Its two blink bits sit
                // at shift 2 in the first blink byte, index 51, because LED n uses byte 51 + n / 4
                // and shift n % 4 * 2.
                above[3] = 100;
                above[51] = (byte)BlinkingPSE.Fast << 2;
                byte[] higher = (byte[])at.Clone();
                // At 7200 rpm LED 1 is blue, byte 5, and 100 scales to 50. LED 0 stays at 127
                // green.
                higher[5] = 50;
                higher[51] = (byte)BlinkingPSE.Slow << 2;
                Assert.Equal(new[] { Report(dark), Report(at), Report(above), Report(higher) }, FramesSince(unit, sent));
            }
        }

        /// <summary>
        /// Runs a form's button handler, as a click does.
        /// </summary>
        private static void Click(object form, string handler) => form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

        /// <summary>
        /// Serialises the settings with the XmlSerializer for their runtime type, so two settings
        /// objects can be compared by their XML text.
        /// </summary>
        private static string Xml(AbstractPseControllerSettings settings)
        {
            var writer = new StringWriter();
            new XmlSerializer(settings.GetType()).Serialize(writer, settings);
            return writer.ToString();
        }

        /// <summary>
        /// Firmware 1.3.9 is refused, and the plugin then shows a form titled WARNING.
        /// </summary>
        [Fact]
        public void FirmwareBelow140IsWarnedAbout()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            using (var unit = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_MAX_PRODUCT_ID_NO_BUTTONS, "MAX-1"))
            using (var usb = new UsbDevices())
            {
                SpecifiedDevice device = Connect(plugin, usb, unit, 1, 3, 9);
                Assert.False(device.FirmwareIsCorrect);
                System.Windows.Forms.Form warning = null;
                // OpenForms is searched repeatedly, because the warning appears on another thread
                // after the firmware check.
                WaitFor(() => (warning = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Text == "WARNING")) != null);
                // The form is closed through Invoke so that Close runs on the thread that owns it.
                warning.Invoke((Action)warning.Close);
                // The read goes on once the warning is closed; the unit stays until it has.
                WaitFor(() => !warning.Visible);
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void ConfigFormShowsAPagePerUnitSavesItAndImportsItsExport()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            // The plugin saves its settings to Configuration.FilePath. The test writes to a
            // temporary file and restores the path in finally, so real settings are never touched.
            string savedSettings = Configuration.FilePath;
            string export = Path.GetTempFileName();
            Configuration.FilePath = Path.GetTempFileName();
            try
            {
                using (var dduR = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, "DDUR-2"))
                using (var ddu = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_PRODUCT_ID_NO_BUTTONS, "DDU-2"))
                using (var usb = new UsbDevices())
                {
                    SpecifiedDevice device = Connect(plugin, usb, dduR, 1, 4, 0);
                    var settings = (DduRSettings)plugin.FindControllerSettings(device);
                    settings.DduFunctionLedSettings[1].Conditions.Add(Rpm(0, CriteriaPSE.SmallerThan, 900, 9, 8, 7, BlinkingPSE.Normal));
                    // This XML is the state the export holds, and the import must bring it back
                    // exactly.
                    string before = Xml(settings);

                    using (var form = (ConfigForm)plugin.PluginConfigForm)
                    {
                        form.Show();
                        // The page keys are sorted by product id, descending, so the order in
                        // which pages are created does not matter.
                        Assert.Equal(new[] { PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, PrecisionSimEngineeringPlugin.DDU_PRODUCT_ID_NO_BUTTONS }, form.Pages.Select(p => p.Key.ProductId).OrderByDescending(p => p));
                        var page = (DDUConfig)form.Pages.Single(p => p.Key == device).Value;
                        // The export comes before the quick config, so the file keeps the custom
                        // function LED rule.
                        page.Export(export);
                        // The quick config replaces the shift light rules. Afterwards shift light
                        // 0 has a single rule on RpmPerc with threshold 60.
                        Click(page, "btnLedsQuickConfig_Click");
                        // OK saves the settings and must return true; the asserts below read the
                        // stored settings and the saved file.
                        Assert.True(form.OK());
                    }
                    // The settings are fetched again, because the form may have replaced the
                    // object obtained earlier.
                    settings = (DduRSettings)plugin.FindControllerSettings(device);
                    ConditionPSE first = settings.DduShiftArrayLedSettings[0].Conditions.Single().Condition;
                    Assert.Equal(DataItemPSE.RpmPerc, first.DataItem);
                    Assert.Equal(60, first.CriteriaValue1);
                    // Checks the JSON text written to the settings file, not just the settings
                    // held in memory.
                    Assert.Contains("\"CriteriaValue1\": 60.0", File.ReadAllText(Configuration.FilePath));

                    using (var form = (ConfigForm)plugin.PluginConfigForm)
                    {
                        form.Show();
                        ((DDUConfig)form.Pages.Single(p => p.Key == device).Value).Import(export);
                        Assert.True(form.OK());
                    }
                    // The import, saved with OK, restores the settings as they were before the
                    // quick config, down to their serialised XML.
                    Assert.Equal(before, Xml(plugin.FindControllerSettings(device)));
                }
            }
            finally
            {
                // Cleanup runs even when an assert fails. Configuration.FilePath is restored last,
                // after its temporary file is deleted.
                File.Delete(Configuration.FilePath);
                File.Delete(export);
                Configuration.FilePath = savedSettings;
            }
        }

        /// <summary>
        /// Reads a private instance field, such as a designer control, from a form by its exact
        /// name.
        /// </summary>
        private static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Runs step on the UI thread, from within the modal dialogs too, until it returns true.
        /// A step must not open a dialog itself (Mono runs no tick while one runs): it posts it.
        /// </summary>
        private static System.Windows.Forms.Timer Drive(Func<bool> step)
        {
            // A WinForms timer ticks on the UI thread's message loop. It keeps ticking inside the
            // loop that a modal dialog runs, which is how the step reaches dialogs that are
            // blocking the test.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                if (step())
                    timer.Stop();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The frames are compared only after OK. Until the wizards' settings are saved, RPM 6000
        /// gives a dark frame.
        /// </summary>
        [Fact]
        public void ShiftLightAndPitStopWizardsChangeTheFrameOnceSaved()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            string savedSettings = Configuration.FilePath;
            Configuration.FilePath = Path.GetTempFileName();
            try
            {
                using (var unit = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS, "DDUR-3"))
                using (var usb = new UsbDevices())
                {
                    // Firmware 2.0.1 is above the 1.4.0 minimum.
                    SpecifiedDevice device = Connect(plugin, usb, unit, 2, 0, 1);
                    // Sends one frame before sent is counted, so the same RPM after saving shows
                    // up as a new frame only if the saved rules change it.
                    plugin.OnUpdateData(new BririRoData { RPM = 6000 });
                    int sent = unit.OutputReports.Count;

                    using (var form = (ConfigForm)plugin.PluginConfigForm)
                    {
                        form.Show();
                        var page = (DDUConfig)form.Pages.Single().Value;
                        // Counts the dialogs handled: 0 while waiting for the shift light wizard,
                        // 1 after filling it in, 2 after the pit stop wizard's OK.
                        int stage = 0;
                        using (Drive(() =>
                        {
                            var shiftLights = System.Windows.Forms.Application.OpenForms.OfType<DduShiftLightWizard2>().FirstOrDefault();
                            var pitStopLights = System.Windows.Forms.Application.OpenForms.OfType<DDUPitStopLightsWizard2>().FirstOrDefault();
                            if (stage == 0 && shiftLights != null)
                            {
                                stage = 1;
                                Field<System.Windows.Forms.CheckBox>(shiftLights, "chkShiftLights").Checked = true;
                                Field<System.Windows.Forms.NumericUpDown>(shiftLights, "txtFrom").Value = 5000;
                                Field<System.Windows.Forms.NumericUpDown>(shiftLights, "txtTo").Value = 7400;
                                Field<System.Windows.Forms.CheckBox>(shiftLights, "chkShiftPoint").Checked = true;
                                Field<System.Windows.Forms.NumericUpDown>(shiftLights, "txtBlinkValue").Value = 7500;
                                // Next opens the pit stop wizard as a modal dialog. It is posted
                                // with BeginInvoke so that the tick returns first, as Drive's rule
                                // requires.
                                shiftLights.BeginInvoke((Action)(() => Click(shiftLights, "btnNext_Click")));
                            }
                            else if (stage == 1 && pitStopLights != null)
                            {
                                stage = 2;
                                Click(pitStopLights, "btnOk_Click");
                            }
                            // Returning true stops the timer. The using below disposes it once the
                            // button handler returns.
                            return stage == 2;
                        }))
                        {
                            // The handler blocks while the wizards are open; the timer's ticks
                            // fill them in and close them.
                            Click(page, "btnShiftLightWizard_Click");
                        }
                        Assert.Equal(2, stage);
                        Assert.True(form.OK());
                    }

                    // Two updates give two frames: RPM 6000 lights the rising shift lights, and
                    // 7600 in the pit lane gives the full shift frame.
                    foreach (var data in new[] { new BririRoData { RPM = 6000 }, new BririRoData { RPM = 7600, IsInPitLane = true } })
                    {
                        plugin.OnUpdateData(data);
                    }

                    // 13 shift lights from 5000 to 7400 rpm, 200 rpm apart, green; at 7500 all red
                    // and fast blinking; in the pit lane the 4 function LEDs white.
                    byte[] rising = new byte[56];
                    // Thresholds 5000, 5200, up to 7400 are 13 steps, one per shift light. At 6000
                    // rpm the first six (5000 to 6000) are on, in green, at byte led * 3 + 1, at
                    // full brightness.
                    for (int led = 0; led <= 5; led++)
                        rising[led * 3 + 1] = 255;
                    byte[] shift = new byte[56];
                    for (int led = 0; led < 13; led++)
                    {
                        shift[led * 3] = 255;
                        // Each LED's blink mode takes two bits: byte 51 + led / 4, shifted by led
                        // % 4 * 2. LEDs 0 to 3 fill byte 51 and LED 12 lands in byte 54.
                        shift[51 + led / 4] |= (byte)((int)BlinkingPSE.Fast << (led % 4 * 2));
                    }
                    for (int led = 13; led < 17; led++)
                        shift[led * 3] = shift[led * 3 + 1] = shift[led * 3 + 2] = 255;
                    Assert.Equal(new[] { Report(rising), Report(shift) }, FramesSince(unit, sent));
                }
            }
            finally
            {
                File.Delete(Configuration.FilePath);
                Configuration.FilePath = savedSettings;
            }
        }

        [Fact]
        public void SpeedLimiterPatternAlternatesTheShiftLightsOnceSaved()
        {
            var plugin = new PrecisionSimEngineeringPlugin();
            string savedSettings = Configuration.FilePath;
            Configuration.FilePath = Path.GetTempFileName();
            try
            {
                using (var unit = UsbStandIn.Plug(VendorId, PrecisionSimEngineeringPlugin.DDU_PRODUCT_ID_NO_BUTTONS_LICENSED, "DDU-4"))
                using (var usb = new UsbDevices())
                {
                    // The licensed DDU product id is used here, and firmware 1.9.9 is accepted.
                    Connect(plugin, usb, unit, 1, 9, 9);
                    using (var form = (ConfigForm)plugin.PluginConfigForm)
                    {
                        form.Show();
                        var page = (DDUConfig)form.Pages.Single().Value;
                        bool saved = false;
                        using (Drive(() =>
                        {
                            var pattern = System.Windows.Forms.Application.OpenForms.OfType<SpeedLimiterAlternatePattern>().FirstOrDefault();
                            // Everything happens in one tick: the fields are set and Save is
                            // clicked directly, because Save opens no further dialog.
                            if (pattern != null)
                            {
                                Field<System.Windows.Forms.Panel>(pattern, "pnlColor1").BackColor = System.Drawing.Color.FromArgb(10, 20, 30);
                                Field<System.Windows.Forms.Panel>(pattern, "pnlColor2").BackColor = System.Drawing.Color.FromArgb(40, 50, 60);
                                Field<System.Windows.Forms.ComboBox>(pattern, "cmbSpeed").SelectedIndex = 0;
                                Click(pattern, "btnSave_Click");
                                saved = true;
                            }
                            return saved;
                        }))
                        {
                            // Blocks until the pattern dialog is closed by the timer's Save click.
                            Click(page, "btnSpeedLimiterAlternatePattern_Click");
                        }
                        Assert.True(saved);
                        Assert.True(form.OK());
                    }

                    int sent = unit.OutputReports.Count;
                    var watch = Stopwatch.StartNew();
                    // Sends the same data for about 600 ms, more than two 250 ms periods. Any
                    // change in the frames therefore comes from the plugin's own pattern timing,
                    // not from the data.
                    while (watch.ElapsedMilliseconds < 600)
                    {
                        plugin.OnUpdateData(new BririRoData { SpeedLimiter = true });
                        Thread.Sleep(10);
                    }
                    // A DDU: 10 shift lights and 4 function LEDs, the shift lights in the first
                    // colour for 125 ms, then in the second (fast: a 250 ms period).
                    IList<byte[]> frames = FramesSince(unit, sent);
                    // A DDU has 14 LEDs: 42 colour bytes plus 4 blink bytes (28 bits, two per
                    // LED). Only the 10 shift lights take the pattern colours.
                    byte[] first = new byte[46], second = new byte[46];
                    for (int led = 0; led < 10; led++)
                    {
                        Array.Copy(new byte[] { 10, 20, 30 }, 0, first, led * 3, 3);
                        Array.Copy(new byte[] { 40, 50, 60 }, 0, second, led * 3, 3);
                    }
                    // Exactly the two frames occur. Both sides are sorted by byte 1, the first red
                    // byte (10 or 40), so their order does not matter.
                    Assert.Equal(new[] { Report(first), Report(second) }.OrderBy(f => f[1]), frames.Distinct(new FrameComparer()).OrderBy(f => f[1]));
                    // No two frames in a row are equal, so each frame is sent only when the
                    // colours actually alternate.
                    Assert.All(frames.Zip(frames.Skip(1), (a, b) => a.SequenceEqual(b)), Assert.False);
                }
            }
            finally
            {
                File.Delete(Configuration.FilePath);
                Configuration.FilePath = savedSettings;
            }
        }

        /// <summary>
        /// Compares frames by content, because arrays compare by reference by default.
        /// </summary>
        private class FrameComparer : IEqualityComparer<byte[]>
        {
            public bool Equals(byte[] x, byte[] y) => x.SequenceEqual(y);

            /// <summary>
            /// Equal arrays have equal byte sums, so this hash agrees with Equals, although
            /// different frames can collide.
            /// </summary>
            public int GetHashCode(byte[] frame) => frame.Sum(b => b);
        }
    }

    /// <summary>
    /// The rules of the PSE evaluator, on a DDU R's settings (13 shift lights, 4 function LEDs).
    /// </summary>
    public class PseEvaluatorTests
    {
        /// <summary>
        /// Calls the evaluator the settings provide, with the settings and the data. The frame
        /// comes back as an out parameter, in the same layout as the payload sent to units.
        /// </summary>
        private static byte[] Evaluate(AbstractPseControllerSettings settings, BririRoData data)
        {
            settings.GetEvaluator().Evaluate(settings, data, out byte[] frame);
            return frame;
        }

        private static AbstractPseControllerSettings WithCondition(ConditionPSE condition)
        {
            // Fresh DDU R settings, so each row starts with no other rules.
            var settings = AbstractPseControllerSettings.CreateInstance(PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS);
            // Function LED 2 gets a single rule. No Order is set, and red 255 is the byte Lit
            // checks.
            settings.DduFunctionLedSettings[2].Conditions.Add(new DduLedConditionSettings { Condition = condition, Red = 255, Green = 100 });
            return settings;
        }

        /// <summary>
        /// Whether function LED 2 (LED 15) is lit.
        /// </summary>
        private static bool Lit(AbstractPseControllerSettings settings, BririRoData data) => Evaluate(settings, data)[15 * 3] == 255;

        [Theory]
        [InlineData(CriteriaPSE.Equals, 5999, false)]
        [InlineData(CriteriaPSE.Equals, 6000, true)]
        [InlineData(CriteriaPSE.SmallerThan, 5999, true)]
        [InlineData(CriteriaPSE.SmallerThan, 6000, false)]
        [InlineData(CriteriaPSE.SmallerThanEqual, 6000, true)]
        [InlineData(CriteriaPSE.SmallerThanEqual, 6001, false)]
        [InlineData(CriteriaPSE.GreaterThanEqual, 5999, false)]
        [InlineData(CriteriaPSE.GreaterThanEqual, 6000, true)]
        [InlineData(CriteriaPSE.GreaterThan, 6000, false)]
        [InlineData(CriteriaPSE.GreaterThan, 6001, true)]
        public void CriteriaCompareTheValueWithTheThreshold(CriteriaPSE criteria, int rpm, bool lit)
        {
            // The threshold is 6000 rpm, and each criterion is tested just on either side of it.
            var settings = WithCondition(new ConditionPSE { DataItem = DataItemPSE.Rpm, Criteria1 = criteria, CriteriaValue1 = 6000, Unit = "Rpm" });
            Assert.Equal(lit, Lit(settings, new BririRoData { RPM = rpm }));
        }

        [Theory]
        [InlineData(LogicOperatorPSE.None, 7000, 1, true)]
        [InlineData(LogicOperatorPSE.And, 7000, 1, false)]
        [InlineData(LogicOperatorPSE.And, 7000, 3, true)]
        [InlineData(LogicOperatorPSE.Or, 5000, 3, true)]
        [InlineData(LogicOperatorPSE.Or, 5000, 1, false)]
        public void TheSecondComparisonCountsWithAndOrOr(LogicOperatorPSE logic, int rpm, int gear, bool lit)
        {
            // With None only the RPM counts, so gear 1 still lights the LED. And needs gear 3 or
            // higher as well; Or holds at 5000 rpm once gear is at least 3.
            var settings = WithCondition(new ConditionPSE { DataItem = DataItemPSE.Rpm, Criteria1 = CriteriaPSE.GreaterThan, CriteriaValue1 = 6000, LogicOperator = logic, DataItem2 = DataItemPSE.Gear, Criteria2 = CriteriaPSE.GreaterThanEqual, CriteriaValue2 = 3 });
            Assert.Equal(lit, Lit(settings, new BririRoData { RPM = rpm, Gear = gear }));
        }

        [Theory]
        [InlineData(DataItemPSE.Speed, "Mph", 60, 97, true)]
        [InlineData(DataItemPSE.Speed, "Mph", 60, 96, false)]
        [InlineData(DataItemPSE.WaterTemp, "°F", 212, 101, true)]
        [InlineData(DataItemPSE.WaterTemp, "°F", 212, 99, false)]
        [InlineData(DataItemPSE.WheelFL_Pressure, "Psi", 30, 207, true)]
        [InlineData(DataItemPSE.WheelFL_Pressure, "Psi", 30, 206, false)]
        public void ThresholdsAreInTheirUnit(DataItemPSE dataItem, string unit, double threshold, double native, bool lit)
        {
            // The threshold is given in the stated unit, while the data stay in native units. 60
            // mph is about 96.6 km/h, 212 °F is 100 °C and 30 psi is about 206.8 kPa, so each pair
            // of rows straddles the converted value.
            var settings = WithCondition(new ConditionPSE { DataItem = dataItem, Criteria1 = CriteriaPSE.GreaterThanEqual, CriteriaValue1 = threshold, Unit = unit });
            // All three fields carry the same value, so whichever item the row picks reads it.
            var data = new BririRoData { Speed = native, WaterTemp = native, WheelFrontLeftPressure = native };
            Assert.Equal(lit, Lit(settings, data));
        }

        [Theory]
        [InlineData(DataItemPSE.IsInPitLane, false, false, true)]
        [InlineData(DataItemPSE.IsInPitLane, true, true, false)]
        [InlineData(DataItemPSE.TurnBoth, true, false, false)]
        [InlineData(DataItemPSE.TurnBoth, true, true, true)]
        [InlineData(DataItemPSE.None, true, true, false)]
        public void OnOffItemsHoldWhenOnWhateverTheCriteria(DataItemPSE dataItem, bool left, bool right, bool pitLane)
        {
            // SmallerThan -1 is used, so the result shows that the criteria are ignored for these
            // items.
            var settings = WithCondition(new ConditionPSE { DataItem = dataItem, Criteria1 = CriteriaPSE.SmallerThan, CriteriaValue1 = -1 });
            // Expected result: IsInPitLane holds when in the pit lane, TurnBoth only when both
            // turn lights are on, and None never holds.
            bool on = dataItem == DataItemPSE.IsInPitLane ? pitLane : dataItem == DataItemPSE.TurnBoth && left && right;
            Assert.Equal(on, Lit(settings, new BririRoData { TurnLightLeft = left, TurnLightRight = right, IsInPitLane = pitLane }));
        }

        [Fact]
        public void TheFirstConditionThatHoldsInOrderGivesColourBlinkingAndBrightness()
        {
            var settings = AbstractPseControllerSettings.CreateInstance(PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS);
            settings.GlobalBrightness = 5;
            // The rules are added out of order: the one with Order 1 comes second, so the result
            // shows they are evaluated by Order.
            settings.DduShiftArrayLedSettings[5].Conditions.AddRange(new[]
            {
                new DduLedConditionSettings { Order = 2, Red = 200, Blinking = BlinkingPSE.Fast },
                new DduLedConditionSettings { Order = 1, Condition = new ConditionPSE { DataItem = DataItemPSE.IsInPitLane }, Blue = 100, Blinking = BlinkingPSE.Slow },
            });
            // Shift light 5's colour bytes are 15 to 17 and its blink bits are byte 52 (51 + 5 /
            // 4) at shift 2 (5 % 4 * 2). At brightness 5, blue 100 becomes 50.
            byte[] frame = Evaluate(settings, new BririRoData { IsInPitLane = true });
            Assert.Equal(new byte[] { 0, 0, 50 }, frame.Skip(15).Take(3));
            Assert.Equal((int)BlinkingPSE.Slow << 2, frame[51 + 1]);
            // Not in the pit lane, the Order 1 rule fails and the Order 2 rule applies. It has no
            // condition set, and red 200 becomes 100.
            frame = Evaluate(settings, new BririRoData());
            Assert.Equal(new byte[] { 100, 0, 0 }, frame.Skip(15).Take(3));
            Assert.Equal((int)BlinkingPSE.Fast << 2, frame[51 + 1]);
            Assert.Equal(56, frame.Length);
            // Exactly two non-zero bytes: LED 5's colour byte and its blink byte. No other LED has
            // a rule.
            Assert.Equal(2, frame.Count(b => b != 0));
        }
    }
}
