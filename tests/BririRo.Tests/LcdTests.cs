using BririRo.Common.Data;
using BririRo.Common;
using BririRo.Common.Framework.USB;
using BririRo.Stubs;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.LcdPlugin;
using BririRo.Plugins.Hardware.LcdDisplay.VirtualSimscreen;
using BririRo.Common.Framework.Keys;
using BririRo.Plugins.LcdPlugin.Widgets;
using BririRo.Plugins.NextionDisplays;
using BririRo.Public.Display;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static BririRo.Tests.Devices;
using VoCore;
using NextionCommand = BririRo.Plugins.NextionDisplays.Command;

namespace BririRo.Tests
{
    public class LcdTests
    {
        /// <summary>
        /// Each test saves under its own file names, so tests sharing this folder read only their
        /// own designs.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "BririRoLcdTests");

        /// <summary>
        /// Saves a 128×64 design: a white bar of the RPM over the top 8 rows and the gear as text.
        /// </summary>
        internal static string SaveRpmGearDesign(string name)
        {
            // Created on each call because the folder may not exist yet; creating an existing
            // folder does nothing.
            Directory.CreateDirectory(Folder);
            Design design = new Design(new Size(128, 64)) { BackgroundColor = Color.Black };
            // With Max 8000 the filled width is RPM / 8000 × 128 columns, e.g. 4000 fills 64.
            design.AddWidget(new BarWidget { X = 0, Y = 0, Width = 128, Height = 8, Max = 8000, Color = Color.White, Mode = BarStyle.LeftToRight, DataKey = "RPM" });
            design.AddWidget(new TextWidget { X = 0, Y = 16, Width = 64, Height = 40, Color = Color.White, Font = new Font(FontFamily.GenericSansSerif, 24f), DataKey = "Gear" });
            string path = Path.Combine(Folder, name);
            design.Save(path);
            return path;
        }

        /// <summary>
        /// A report as the device records it: report ID 0, then the command and its data, zero-padded to 65 bytes.
        /// </summary>
        internal static byte[] Report(byte command, params byte[] data) => Devices.Report(65, new[] { command }.Concat(data).ToArray());

        /// <summary>
        /// The last whole frame the device got: the data of the last 32 SetData reports [0, SetData, chunk, 32 bytes],
        /// when they are chunks 0 to 31 in turn; null while none is whole.
        /// </summary>
        private static byte[] Frame(UsbStandIn device)
        {
            // Keeps only SetData reports and takes the latest 32 in their sent order; fewer than
            // 32, or indexes out of order, make the result null below, which callers treat as not
            // yet drawn.
            byte[][] chunks = device.OutputReports.Where(r => r[1] == (byte)BririRo.Plugins.LcdPlugin.Command.SetData).Reverse().Take(32).Reverse().ToArray();
            // Rebuilding each report from its chunk index and the 32 bytes after it must give the
            // recorded report, so everything after the data is zero.
            Assert.All(chunks, chunk => Assert.Equal(Report(0, chunk.Skip(2).Take(33).ToArray()), chunk));
            // 32 chunks of 32 bytes make 1024 bytes, 128 × 64 pixels at one bit each; the tests
            // read the first 128 bytes as the bar's 128 columns in the top 8 rows.
            return chunks.Select(chunk => (int)chunk[2]).SequenceEqual(Enumerable.Range(0, 32)) ? chunks.SelectMany(chunk => chunk.Skip(3).Take(32)).ToArray() : null;
        }

        [Fact]
        public void TelemetryDrawsTheDesignOnTheSimScreenAndItsButtonShowsTheNextDesign()
        {
            string first = SaveRpmGearDesign("rpm-gear.svd");
            string second = Path.Combine(Folder, "white.svd");
            new Design(new Size(128, 64)) { BackgroundColor = Color.White }.Save(second);
            SimScreenSettings2 settings = LcdDisplayPlugin.GetDisplaySettings("LCD-J2");
            settings.Path1 = first;
            settings.Path2 = second;
            // Button 1 is bound to moving to the next design, the all-white one.
            settings.ButtonAction1 = (byte)LcdStudioKeys.NextDesign;

            var plugin = new LcdDisplayPlugin();
            plugin.Init();
            // Plugged before Connect, so the wiring hands this device over while connecting.
            using (var device = UsbStandIn.Plug(0x04D8, LcdDisplayPlugin.SIMSCREEN1_PID, "LCD-J2"))
            using (var usb = Devices.Connect(plugin))
            {
                // Kept so the test can check, after unplugging, that this display was unloaded.
                NDD display = (NDD)Assert.Single(plugin.GetOwnDisplays()).Display;
                // Connecting makes the plugin ask the device for its version.
                Assert.Contains(Report((byte)BririRo.Plugins.LcdPlugin.Command.ReadVersion), device.OutputReports);

                var data = new BririRoData { RPM = 4000, Gear = 3 };
                plugin.OnUpdateData(data);
                // RPM 4000 of 8000 fills half of 128 columns: byte 63 is the last lit column and
                // byte 64 the first dark one; the ?. covers the frame not being whole yet.
                WaitFor(() => Frame(device)?[63] == 0xFF && Frame(device)[64] == 0, "a half bar");
                // At 128 bytes per 8 rows, byte 256 starts row 16, where the gear text is drawn.
                byte[] gear3 = Frame(device).Skip(256).ToArray();
                Assert.Contains(gear3, b => b != 0);

                data.RPM = 8000;
                data.Gear = 4;
                plugin.OnUpdateData(data);
                WaitFor(() => Frame(device)?.Take(128).All(b => b == 0xFF) == true, "a full bar");
                // Gear 4 must redraw the text area differently from gear 3.
                Assert.NotEqual(gear3, Frame(device).Skip(256).ToArray());

                // Input report with ID 0, the button command and button 1; the white second design
                // then lights every byte.
                device.SendInput(0, (byte)BririRo.Plugins.LcdPlugin.Command.ButtonPressed_SetId, 1);
                WaitFor(() => Frame(device)?.All(b => b == 0xFF) == true, "the second design");

                // Unplugging is followed by the removal message the wiring reacts to, after which
                // the plugin has no displays left.
                device.Unplug();
                DeviceChange(usb, Win32Usb.DEVICE_REMOVECOMPLETE);
                Assert.Empty(plugin.GetOwnDisplays());
                Assert.True(display.Unloaded);
            }
        }

        [Fact]
        public void DesignFileLoadsBackWithTheSameWidgetsAndBindings()
        {
            var design = new Design(new Size(128, 64)) { BackgroundColor = Color.Navy };
            design.AddWidget(new BarWidget { Name = "rpm", X = 1, Y = 2, Width = 100, Height = 8, Level = 2, Max = 9000, Color = Color.Red, Mode = BarStyle.TopToBottom,
                AlternateColorEnabled = true, ComparisonCriteria = ComparisonCriteria.MoreThanOrEqual, CompareValue = 7500.5, DataKey = "RPM" });
            design.AddWidget(new RectangleWidget { X = 5, Y = 6, Width = 7, Height = 8, AlternateColor1 = Color.Lime, ComparisonCriteriaAlternateColor1 = ComparisonCriteria.GreaterThan, DataKey = "Speed" });
            design.AddWidget(new TextWidget { X = 9, Y = 10, Width = 50, Height = 12, Format = "0.0", Text = "-", DataKey = "Fuel" });
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, "roundtrip.svd");
            design.Save(path);
            // None of the three widgets' class names, each ending in Widget, appears in the saved
            // text.
            Assert.DoesNotContain("Widget", File.ReadAllText(path));

            Design loaded = Design.Load(path);
            Assert.Equal(design.Size, loaded.Size);
            // Colours compare by ARGB because Color equality also compares whether a colour is
            // named, and a loaded colour need not be.
            Assert.Equal(Color.Navy.ToArgb(), loaded.BackgroundColor.ToArgb());
            // Widgets come back in the same order and as the same types, with the same IDs, names,
            // bounds, levels and data keys.
            Assert.Equal(design.Widgets.Select(w => new { Type = w.GetType(), w.Id, w.Name, w.rect, w.Level, w.DataKey }),
                loaded.Widgets.Select(w => new { Type = w.GetType(), w.Id, w.Name, w.rect, w.Level, w.DataKey }));
            var bar = (BarWidget)loaded.Widgets[0];
            // The bar's six own settings, boxed into one array so a single assert compares them
            // all.
            Assert.Equal(new object[] { 9000.0, Color.Red.ToArgb(), BarStyle.TopToBottom, true, ComparisonCriteria.MoreThanOrEqual, 7500.5 },
                new object[] { bar.Max, bar.Color.ToArgb(), bar.Mode, bar.AlternateColorEnabled, bar.ComparisonCriteria, bar.CompareValue });
            var rectangle = (RectangleWidget)loaded.Widgets[1];
            Assert.Equal(Color.Lime.ToArgb(), rectangle.AlternateColor1.ToArgb());
            Assert.Equal(ComparisonCriteria.GreaterThan, rectangle.ComparisonCriteriaAlternateColor1);
            Assert.Equal("0.0", ((TextWidget)loaded.Widgets[2]).Format);
        }

        /// <summary>
        /// The bar compares RPM with 6000: 6000 ≥ 6000 and 5999 &lt; 6000 hold, while 5999 ≥ 6000
        /// and 6001 = 6000 don't.
        /// </summary>
        [Theory]
        [InlineData((int)ComparisonCriteria.MoreThanOrEqual, 6000, true)]
        [InlineData((int)ComparisonCriteria.MoreThanOrEqual, 5999, false)]
        [InlineData((int)ComparisonCriteria.LessThan, 5999, true)]
        [InlineData((int)ComparisonCriteria.Equal, 6001, false)]
        public void BarTakesItsAlternateColourWhileItsComparisonHolds(int criteria, int rpm, bool alternate)
        {
            var design = new Design(new Size(16, 4)) { BackgroundColor = Color.Black };
            // 5999 or more RPM of 8000 lights about 12 of 16 columns, so pixel (0, 1) is inside
            // the bar and shows its current colour.
            var bar = new BarWidget { Width = 16, Height = 4, Max = 8000, Mode = BarStyle.LeftToRight, Color = Color.White, AlternateColor = Color.Red,
                AlternateColorEnabled = true, ComparisonCriteria = (ComparisonCriteria)criteria, CompareValue = 6000 };
            design.AddWidget(bar);
            // The data item carries the value the bar both draws and compares.
            bar.SetData(new LcdDataItem("RPM", "BririRo/RPM") { Value = rpm });
            using (var bitmap = new Bitmap(16, 4))
            {
                design.Render(Graphics.FromImage(bitmap));
                Assert.Equal((alternate ? Color.Red : Color.White).ToArgb(), bitmap.GetPixel(0, 1).ToArgb());
            }
        }

        [Fact]
        public void ImageShowsTheNewPictureTheEditorGivesIt()
        {
            var design = new Design(new Size(4, 4)) { BackgroundColor = Color.Black };
            var image = new ImageWidget { Width = 4, Height = 4 };
            design.AddWidget(image);
            // The widget is changed through its property-grid object, the way the editor changes
            // it.
            var grid = (ImageWidgetPropertyGrid)image.PropertyGridObject;
            foreach (Color color in new[] { Color.Red, Color.Blue })
            {
                var picture = new Bitmap(4, 4);
                using (var graphics = Graphics.FromImage(picture))
                    graphics.Clear(color);
                // The same size as the last picture, so only the new picture makes the widget rebuild.
                grid.Picture = picture;
                using (var bitmap = new Bitmap(4, 4))
                {
                    design.Render(Graphics.FromImage(bitmap));
                    // Pixel (1, 1) lies inside the 4 × 4 widget, so it must show the new picture's
                    // colour.
                    Assert.Equal(color.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                }
            }
            // A new size mode lays the picture out anew: a 2 × 2 picture stretched over the widget, then moved off its middle.
            var small = new Bitmap(2, 2);
            using (var graphics = Graphics.FromImage(small))
                graphics.Clear(Color.Red);
            grid.Picture = small;
            // Stretch spreads the red 2 × 2 picture over all 4 × 4 pixels, so (1, 1) is red; in
            // the top-left mode it must not be red.
            foreach (var (mode, red) in new[] { (SizeMode.Stretch, true), (SizeMode.StretchTopLeft, false) })
            {
                grid.SizeMode = mode;
                using (var bitmap = new Bitmap(4, 4))
                {
                    design.Render(Graphics.FromImage(bitmap));
                    Assert.Equal(red, bitmap.GetPixel(1, 1).ToArgb() == Color.Red.ToArgb());
                }
            }
        }

        [Theory]
        [InlineData(12.345, "0.0", "12.3")]
        [InlineData(3, "", "3")]
        [InlineData(null, "0.0", "-")]
        public void TextShowsItsValueThroughItsFormatOrItsTextWithoutOne(object value, string format, string shown)
        {
            // With a format the value is formatted, so 12.345 with 0.0 gives 12.3; an empty format
            // shows the value as it is, and a null value shows the Text, -.
            var text = new TextWidget { Format = format, Text = "-" };
            text.SetData(new LcdDataItem("Fuel", "BririRo/Fuel") { Value = value });
            Assert.Equal(shown, text.DisplayText);
        }

        [Fact]
        public void ConfigFormShowsTheDisplayAndSavesAChange()
        {
            var plugin = new LcdDisplayPlugin();
            plugin.Init();
            // Set before the form exists, so the form must show 40 when it opens.
            LcdDisplayPlugin.GetDisplaySettings("LCD-J3").Brightness = 40;
            using (var device = UsbStandIn.Plug(0x04D8, LcdDisplayPlugin.SIMSCREEN1_NEW_PID, "LCD-J3"))
            using (var usb = Devices.Connect(plugin))
            {
                using (var form = (ConfigForm)plugin.PluginConfigForm)
                {
                    TabControl tabs = (TabControl)form.Controls.Find("tabControl", false).Single();
                    // One tab per connected display, named by its serial number.
                    Assert.Equal("LCD-J3", Assert.Single(tabs.TabPages.Cast<TabPage>()).Name);
                    NumericUpDown brightness = (NumericUpDown)form.Controls.Find("brightness", true).Single();
                    Assert.Equal(40, brightness.Value);
                    brightness.Value = 90;
                    ((ComboBox)form.Controls.Find("buttonAction2", true).Single()).SelectedItem = LcdStudioKeys.PreviousDesign;
                    // OK must succeed for the changes to be sent to the device and saved.
                    Assert.True(form.OK());
                }
                // Last picks the newest brightness report, which must carry 90 once the form is
                // applied.
                Assert.Equal(Report((byte)BririRo.Plugins.LcdPlugin.Command.SetBrightness, 90), device.OutputReports.Last(r => r[1] == (byte)BririRo.Plugins.LcdPlugin.Command.SetBrightness));
                device.Unplug();
                DeviceChange(usb, Win32Usb.DEVICE_REMOVECOMPLETE);
            }
            // Reloading the configuration shows the changes were saved, not only held in memory.
            Configuration.Instance.Load();
            SimScreenSettings2 settings = LcdDisplayPlugin.GetDisplaySettings("LCD-J3");
            Assert.Equal(90, settings.Brightness);
            Assert.Equal((byte)LcdStudioKeys.PreviousDesign, settings.ButtonAction2);
        }
    }

    public class NextionTests
    {
        /// <summary>
        /// The instructions the device got, as [0, WriteCommand, ASCII text] reports.
        /// </summary>
        private static List<byte[]> Written(UsbStandIn device) => device.OutputReports.Where(r => r[1] == (byte)NextionCommand.WriteCommand).ToList();

        /// <summary>
        /// Each instruction travels as its ASCII bytes in one WriteCommand report, zero-padded like
        /// the LCD reports.
        /// </summary>
        private static byte[] Report(string instruction) => LcdTests.Report((byte)NextionCommand.WriteCommand, Encoding.ASCII.GetBytes(instruction));

        [Fact]
        public void TelemetryBecomesCommandStringsForTheDisplayWithTheExpectedFirmwareOnly()
        {
            var plugin = new NextionDisplaysPlugin();
            // Both devices share vendor and product ID and differ only by serial number.
            using (var right = UsbStandIn.Plug(0x04D8, NextionDisplaysPlugin.PRODUCT_ID, "NX-1"))
            using (var wrong = UsbStandIn.Plug(0x04D8, NextionDisplaysPlugin.PRODUCT_ID, "NX-2"))
            using (var usb = Devices.Connect(plugin))
            {
                // Init runs after Connect here, with both devices already handed over.
                plugin.Init();
                try
                {
                    Assert.Equal(2, plugin.SpecifiedDevices.Count);
                    // The serial that isn't known yet gets a display entry in the plugin's
                    // settings.
                    Assert.Contains(NextionDisplaysPlugin.Settings.Displays, d => d.SerialNumber == "NX-2");
                    // The first report to each device asks for its firmware version.
                    Assert.Equal(LcdTests.Report((byte)NextionCommand.ReturnVersion), right.OutputReports[0]);

                    var data = new BririRoData { RPM = 1000, Gear = 3, Speed = 123.6, Pit = true };
                    plugin.OnUpdateData(data);
                    // Version 1 counts as correct firmware and 2 as wrong; FirmwareIsCorrect stays
                    // null until each reply is read.
                    right.SendInput(0, (byte)NextionCommand.ReturnVersion, 1);
                    wrong.SendInput(0, (byte)NextionCommand.ReturnVersion, 2);
                    WaitFor(() => plugin.SpecifiedDevices.All(d => d.FirmwareIsCorrect != null), "the version replies");
                    Assert.True(plugin.SpecifiedDevices.Single(d => d.SerialNumber == "NX-1").FirmwareIsCorrect);
                    Assert.False(plugin.SpecifiedDevices.Single(d => d.SerialNumber == "NX-2").FirmwareIsCorrect);

                    data.RPM = 5000;
                    plugin.OnUpdateData(data);
                    // Evaluating the same data directly gives every instruction the plugin should
                    // send; Speed 123.6 rounds to 124 and Pit true becomes 1.
                    new NextionDisplayEvaluator(null).Evaluate(data, out string[] all);
                    Assert.Subset(new HashSet<string>(all), new HashSet<string> { "RPM.val=5000", "Gear.val=3", "Speed.val=124", "Pit.val=1" });
                    WaitFor(() => Written(right).Count >= all.Length, "the instructions");
                    // The right device gets exactly these instructions, one report each, in the
                    // evaluator's order.
                    Assert.Equal(all.Select(Report), Written(right));

                    data.RPM = 5100;
                    plugin.OnUpdateData(data);
                    WaitFor(() => Written(right).Count > all.Length, "the changed value");
                    // After that, only the value that changed is sent again.
                    Assert.Equal(new[] { Report("RPM.val=5100") }, Written(right).Skip(all.Length));
                    // The device with wrong firmware never gets an instruction.
                    Assert.Empty(Written(wrong));
                }
                finally
                {
                    // Unloading in finally stops the plugin even when an assert throws.
                    plugin.OnUnload();
                }
            }
        }
    }

    public class SimMonitorTests
    {
        /// <summary>
        /// A pixel counts as lit when its brightness is above half; with no bitmap yet the result
        /// is null, which compares as false.
        /// </summary>
        private static bool Lit(int x, int y) => VirtualSimScreen.VirtualSimscreenBitmap?.GetPixel(x, y).GetBrightness() > 0.5f;

        [Fact]
        public void SimMonitorShowsTheDesignFedByTelemetryAndItsButtonsAndTouchSwitchDesigns()
        {
            string first = LcdTests.SaveRpmGearDesign("monitor.svd");
            Design design = new Design(new Size(128, 64)) { BackgroundColor = Color.White };
            design.AddWidget(new TextWidget { X = 0, Y = 0, Width = 128, Height = 64, WidgetAction = WidgetAction.MoveToDesign01 });
            string second = Path.Combine(Path.GetDirectoryName(first), "monitor-white.svd");
            design.Save(second);
            // Settings are static, so they are filled before Init; buttons 18 and 19 on joystick 1
            // go to the previous and next design.
            LcdDisplayPlugin.Settings.VirtualSimScreenSettings = new VirtualSimScreenSettings
            {
                Path1 = first, Path2 = second,
                PrevDesignJoystickButton = new JoystickButton { SerialNumber = 1, Button = 18 },
                NextDesignJoystickButton = new JoystickButton { SerialNumber = 1, Button = 19 }
            };
            var plugin = new LcdDisplayPlugin();
            plugin.Init();
            var screen = new VirtualSimScreen();
            ManagedDisplay managed = LcdDisplayPlugin.GetDisplayManager().SetDisplay(screen);
            plugin.OnUpdateData(new BririRoData { RPM = 2000 });
            // RPM 2000 of 8000 fills a quarter of 128 columns, 0 to 31, so x 31 is lit and x 33 is
            // not.
            WaitFor(() => Lit(31, 4) && !Lit(33, 4), "a quarter bar");

            screen.KeysManager.NotifyKeyPressed(new ButtonData("1", 0, 19));
            // (100, 40) is black background in the first design and white in the second.
            WaitFor(() => Lit(100, 40), "the second design");
            // The touch lands on the full-screen text widget, whose action moves to design 1.
            screen.TouchScreenManager.NotifyTouch(new TouchData(10, 10));
            WaitFor(() => !Lit(100, 40), "the first design again");
            screen.KeysManager.NotifyKeyPressed(new ButtonData("1", 0, 18));
            WaitFor(() => Lit(100, 40), "the previous design, from the first the last");

            managed.Unload();
            // 1024 × 512 pixels at 2 bytes each, all 0xFF, make a white picture of that size.
            screen.DataReceived(Enumerable.Repeat((byte)0xFF, 1024 * 512 * 2).ToArray());
            Assert.Equal(new Size(1024, 512), VirtualSimScreen.VirtualSimscreenBitmap.Size);
            Assert.True(Lit(1000, 500));
        }

        [Fact]
        public void UsbDisplaysShowTheSimMonitorPictureWhileOpen()
        {
            var usbd480 = new USBD480Display();
            string error = null;
            usbd480.DisplayError += (sender, e) => error = e.Message;
            // With no device inserted, opening raises DisplayError and leaves the display closed.
            usbd480.Open();
            Assert.NotNull(error);
            Assert.False(usbd480.AreAllOpen());

            // A named device is inserted, then the displays that failed to open are opened again.
            usbd480.InsertUsbd480Device("usbd480");
            usbd480.OpenAndDisplayFailedUsbd480Displays();
            Assert.True(usbd480.AreAllOpen());
            // Setting the width to 0 throws instead of being taken.
            Assert.Throws<USBDCouldNotOpenException>(() => usbd480.DisplayWidth = 0);
            var white = new Bitmap(2, 2);
            using (Graphics g = Graphics.FromImage(white)) g.Clear(Color.White);
            VirtualSimScreen.VirtualSimscreenBitmap = white;
            // Setting the monitor bitmap sends a whole 480 × 272 frame at 2 bytes a pixel, 261,120
            // bytes, and the white picture makes every byte 0xFF.
            Assert.Equal(480 * 272 * 2, usbd480.LastFrame.Length);
            Assert.All(usbd480.LastFrame, b => Assert.Equal(0xFF, b));

            usbd480.Close();
            // Once the display is closed, clearing a screen must send it no frame.
            int frames = usbd480.FrameCount;
            new WinFormScreen().ClearScreen();
            Assert.Equal(frames, usbd480.FrameCount);
        }
    }
}
