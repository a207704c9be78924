using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.LcdPlugin;
using BririRo.Plugins.Hardware.LcdDisplay.VirtualSimscreen;
using BririRo.Common.Framework.Keys;
using BririRo.Plugins.LcdPlugin.Widgets;
using BririRo.Plugins.NextionDisplays;
using BririRo.Public.Display;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using VoCore;
using NextionCommand = BririRo.Plugins.NextionDisplays.Command;

namespace BririRo.Tests
{
    /// <summary>
    /// The LCD services and the Sim Monitor picture are shared by the program, so these tests run
    /// one after the other.
    /// </summary>
    [Collection("LCD services")]
    public class LcdTests
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "BririRoLcdTests");

        internal static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out waiting for " + what);
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Saves a 128×64 design: a white bar of the RPM over the top 8 rows and the gear as text.
        /// </summary>
        internal static string SaveRpmGearDesign(string name)
        {
            Directory.CreateDirectory(Folder);
            Design design = new Design(new Size(128, 64)) { BackgroundColor = Color.Black };
            design.AddWidget(new BarWidget { X = 0, Y = 0, Width = 128, Height = 8, Max = 8000, Color = Color.White, Mode = BarStyle.LeftToRight, DataKey = "RPM" });
            design.AddWidget(new TextWidget { X = 0, Y = 16, Width = 64, Height = 40, Color = Color.White, Font = new Font(FontFamily.GenericSansSerif, 24f), DataKey = "Gear" });
            string path = Path.Combine(Folder, name);
            design.Save(path);
            return path;
        }

        private static byte[] Frame(NDD display) => (byte[])typeof(NDD).GetField("lastFrame", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(display);

        [Fact]
        public void TelemetryDrawsTheDesignOnTheSimScreenAndItsButtonShowsTheNextDesign()
        {
            string first = SaveRpmGearDesign("rpm-gear.svd");
            string second = Path.Combine(Folder, "white.svd");
            new Design(new Size(128, 64)) { BackgroundColor = Color.White }.Save(second);
            SimScreenSettings2 settings = LcdDisplayPlugin.GetDisplaySettings("LCD-J2");
            settings.Path1 = first;
            settings.Path2 = second;
            settings.ButtonAction1 = (byte)LcdStudioKeys.NextDesign;

            var plugin = new LcdDisplayPlugin();
            plugin.Init();
            var device = new SpecifiedDevice { ProductId = LcdDisplayPlugin.SIMSCREEN1_PID, SerialNumber = "LCD-J2" };
            plugin.UpdateDevices(new[] { device, new SpecifiedDevice { ProductId = 0x1234, SerialNumber = "OTHER" } });
            NDD display = (NDD)Assert.Single(plugin.GetOwnDisplays()).Display;

            var data = new BririRoData { RPM = 4000, Gear = 3 };
            plugin.OnUpdateData(data);
            WaitFor(() => Frame(display)?[63] == 0xFF && Frame(display)[64] == 0, "a half bar");
            byte[] gear3 = Frame(display).Skip(256).ToArray();
            Assert.Contains(gear3, b => b != 0);

            data.RPM = 8000;
            data.Gear = 4;
            plugin.OnUpdateData(data);
            WaitFor(() => Frame(display).Take(128).All(b => b == 0xFF), "a full bar");
            Assert.NotEqual(gear3, Frame(display).Skip(256).ToArray());

            plugin.DataReceived(device, new byte[] { (byte)BririRo.Plugins.LcdPlugin.Command.ButtonPressed_SetId, 1 });
            WaitFor(() => Frame(display).All(b => b == 0xFF), "the second design");

            plugin.UpdateDevices(new SpecifiedDevice[0]);
            Assert.Empty(plugin.GetOwnDisplays());
            Assert.True(display.Unloaded);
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
            Assert.DoesNotContain("Widget", File.ReadAllText(path));

            Design loaded = Design.Load(path);
            Assert.Equal(design.Size, loaded.Size);
            Assert.Equal(Color.Navy.ToArgb(), loaded.BackgroundColor.ToArgb());
            Assert.Equal(design.Widgets.Select(w => new { Type = w.GetType(), w.Id, w.Name, w.rect, w.Level, w.DataKey }),
                loaded.Widgets.Select(w => new { Type = w.GetType(), w.Id, w.Name, w.rect, w.Level, w.DataKey }));
            var bar = (BarWidget)loaded.Widgets[0];
            Assert.Equal(new object[] { 9000.0, Color.Red.ToArgb(), BarStyle.TopToBottom, true, ComparisonCriteria.MoreThanOrEqual, 7500.5 },
                new object[] { bar.Max, bar.Color.ToArgb(), bar.Mode, bar.AlternateColorEnabled, bar.ComparisonCriteria, bar.CompareValue });
            var rectangle = (RectangleWidget)loaded.Widgets[1];
            Assert.Equal(Color.Lime.ToArgb(), rectangle.AlternateColor1.ToArgb());
            Assert.Equal(ComparisonCriteria.GreaterThan, rectangle.ComparisonCriteriaAlternateColor1);
            Assert.Equal("0.0", ((TextWidget)loaded.Widgets[2]).Format);
        }

        [Theory]
        [InlineData((int)ComparisonCriteria.MoreThanOrEqual, 6000, true)]
        [InlineData((int)ComparisonCriteria.MoreThanOrEqual, 5999, false)]
        [InlineData((int)ComparisonCriteria.LessThan, 5999, true)]
        [InlineData((int)ComparisonCriteria.Equal, 6001, false)]
        public void BarTakesItsAlternateColourWhileItsComparisonHolds(int criteria, int rpm, bool alternate)
        {
            var design = new Design(new Size(16, 4)) { BackgroundColor = Color.Black };
            var bar = new BarWidget { Width = 16, Height = 4, Max = 8000, Mode = BarStyle.LeftToRight, Color = Color.White, AlternateColor = Color.Red,
                AlternateColorEnabled = true, ComparisonCriteria = (ComparisonCriteria)criteria, CompareValue = 6000 };
            design.AddWidget(bar);
            bar.SetData(new LcdDataItem("RPM", "BririRo/RPM") { Value = rpm });
            using (var bitmap = new Bitmap(16, 4))
            {
                design.Render(Graphics.FromImage(bitmap));
                Assert.Equal((alternate ? Color.Red : Color.White).ToArgb(), bitmap.GetPixel(0, 1).ToArgb());
            }
        }

        [Theory]
        [InlineData(12.345, "0.0", "12.3")]
        [InlineData(3, "", "3")]
        [InlineData(null, "0.0", "-")]
        public void TextShowsItsValueThroughItsFormatOrItsTextWithoutOne(object value, string format, string shown)
        {
            var text = new TextWidget { Format = format, Text = "-" };
            text.SetData(new LcdDataItem("Fuel", "BririRo/Fuel") { Value = value });
            Assert.Equal(shown, text.DisplayText);
        }

        [Fact]
        public void ConfigFormShowsTheDisplayAndSavesAChange()
        {
            var plugin = new LcdDisplayPlugin();
            plugin.Init();
            var device = new SpecifiedDevice { ProductId = LcdDisplayPlugin.SIMSCREEN1_NEW_PID, SerialNumber = "LCD-J3" };
            LcdDisplayPlugin.GetDisplaySettings("LCD-J3").Brightness = 40;
            plugin.UpdateDevices(new[] { device });
            using (var form = (ConfigForm)plugin.PluginConfigForm)
            {
                TabControl tabs = (TabControl)form.Controls.Find("tabControl", false).Single();
                Assert.Equal("LCD-J3", Assert.Single(tabs.TabPages.Cast<TabPage>()).Name);
                NumericUpDown brightness = (NumericUpDown)form.Controls.Find("brightness", true).Single();
                Assert.Equal(40, brightness.Value);
                brightness.Value = 90;
                ((ComboBox)form.Controls.Find("buttonAction2", true).Single()).SelectedItem = LcdStudioKeys.PreviousDesign;
                Assert.True(form.OK());
            }
            SimScreenSettings2 settings = LcdDisplayPlugin.GetDisplaySettings("LCD-J3");
            Assert.Equal(90, settings.Brightness);
            Assert.Equal((byte)LcdStudioKeys.PreviousDesign, settings.ButtonAction2);
            plugin.UsbDeviceChanging();
        }
    }

    [Collection("LCD services")]
    public class NextionTests
    {
        /// <summary>
        /// Takes what the plugin queued for its writer (not started here) as (device, instruction).
        /// </summary>
        private static List<Tuple<SpecifiedDevice, string>> Queued(NextionDisplaysPlugin plugin)
        {
            var queue = (BlockingCollection<WriteMessage>)typeof(NextionDisplaysPlugin).GetField("outputMessagesQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plugin);
            var messages = new List<Tuple<SpecifiedDevice, string>>();
            while (queue.TryTake(out WriteMessage message))
            {
                Assert.Equal((byte)NextionCommand.WriteCommand, message.Buffer[0]);
                messages.Add(Tuple.Create(message.Device, Encoding.ASCII.GetString(message.Buffer, 1, message.Buffer.Length - 1)));
            }
            return messages;
        }

        [Fact]
        public void TelemetryBecomesCommandStringsForTheDisplayWithTheExpectedFirmwareOnly()
        {
            var plugin = new NextionDisplaysPlugin();
            var right = new SpecifiedDevice { ProductId = NextionDisplaysPlugin.PRODUCT_ID, SerialNumber = "NX-1" };
            var wrong = new SpecifiedDevice { ProductId = NextionDisplaysPlugin.PRODUCT_ID, SerialNumber = "NX-2" };
            plugin.UpdateDevices(new[] { right, wrong, new SpecifiedDevice { ProductId = 0x1234, SerialNumber = "X" } });
            Assert.Equal(2, plugin.SpecifiedDevices.Count);
            Assert.Contains(NextionDisplaysPlugin.Settings.Displays, d => d.SerialNumber == "NX-2");

            var data = new BririRoData { RPM = 5000, Gear = 3, Speed = 123.6, Pit = true };
            plugin.OnUpdateData(data);
            Assert.Empty(Queued(plugin));

            plugin.DataReceived(right, new byte[] { (byte)NextionCommand.ReturnVersion, 1 });
            plugin.DataReceived(wrong, new byte[] { (byte)NextionCommand.ReturnVersion, 2 });
            Assert.True(right.FirmwareIsCorrect);
            Assert.False(wrong.FirmwareIsCorrect);

            plugin.OnUpdateData(data);
            var first = Queued(plugin);
            Assert.All(first, m => Assert.Same(right, m.Item1));
            Assert.Subset(new HashSet<string>(first.Select(m => m.Item2)), new HashSet<string> { "RPM.val=5000", "Gear.val=3", "Speed.val=124", "Pit.val=1" });

            data.RPM = 5100;
            plugin.OnUpdateData(data);
            Assert.Equal(new[] { "RPM.val=5100" }, Queued(plugin).Select(m => m.Item2));
        }
    }

    [Collection("LCD services")]
    public class SimMonitorTests
    {
        private static bool Lit(int x, int y) => VirtualSimScreen.VirtualSimscreenBitmap?.GetPixel(x, y).GetBrightness() > 0.5f;

        [Fact]
        public void SimMonitorShowsTheDesignFedByTelemetryAndItsButtonsAndTouchSwitchDesigns()
        {
            string first = LcdTests.SaveRpmGearDesign("monitor.svd");
            Design design = new Design(new Size(128, 64)) { BackgroundColor = Color.White };
            design.AddWidget(new TextWidget { X = 0, Y = 0, Width = 128, Height = 64, WidgetAction = WidgetAction.MoveToDesign01 });
            string second = Path.Combine(Path.GetDirectoryName(first), "monitor-white.svd");
            design.Save(second);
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
            LcdTests.WaitFor(() => Lit(31, 4) && !Lit(33, 4), "a quarter bar");

            screen.KeysManager.NotifyKeyPressed(new ButtonData("1", 0, 19));
            LcdTests.WaitFor(() => Lit(100, 40), "the second design");
            screen.TouchScreenManager.NotifyTouch(new TouchData(10, 10));
            LcdTests.WaitFor(() => !Lit(100, 40), "the first design again");
            screen.KeysManager.NotifyKeyPressed(new ButtonData("1", 0, 18));
            LcdTests.WaitFor(() => Lit(100, 40), "the previous design, from the first the last");

            managed.Unload();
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
            usbd480.Open();
            Assert.NotNull(error);
            Assert.False(usbd480.AreAllOpen());

            usbd480.InsertUsbd480Device("usbd480");
            usbd480.OpenAndDisplayFailedUsbd480Displays();
            Assert.True(usbd480.AreAllOpen());
            Assert.Throws<USBDCouldNotOpenException>(() => usbd480.DisplayWidth = 0);
            var white = new Bitmap(2, 2);
            using (Graphics g = Graphics.FromImage(white)) g.Clear(Color.White);
            VirtualSimScreen.VirtualSimscreenBitmap = white;
            Assert.Equal(480 * 272 * 2, usbd480.LastFrame.Length);
            Assert.All(usbd480.LastFrame, b => Assert.Equal(0xFF, b));

            usbd480.Close();
            int frames = usbd480.FrameCount;
            new WinFormScreen().ClearScreen();
            Assert.Equal(frames, usbd480.FrameCount);
        }
    }
}
