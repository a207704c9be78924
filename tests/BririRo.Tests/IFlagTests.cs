/*
 * Checks the iFlag plugin three ways: a panel plugged with UsbStandIn, the static IFlagEvaluator,
 * and the config form. On the panel, the plugin first asks for the firmware version and sends no
 * flag page until the expected version comes back. After that it alternates the two pages of a
 * blinking flag. A button report from the panel changes the brightness. The evaluator cases turn a
 * flag, an overlay and a gear into two 8×8 pages and a blink speed. All tests share the settings
 * held in Configuration.Instance, so whatever one test writes stays there for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.iFlag;
using BririRo.Stubs;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    public class IFlagTests
    {
        /// <summary>
        /// Read through Configuration.Instance on every access, so a write here changes the very
        /// settings the plugin and the config form use.
        /// </summary>
        private static iFlagPluginSettings Settings => Configuration.Instance.ConfigurationSettings.iFlagPluginSettings;

        /// <summary>
        /// A page as the panel gets it (report ID 0, SetLeds, then red, green, blue of the 64 LEDs).
        /// </summary>
        private static byte[] Report(byte red, byte green, byte blue) =>
            new byte[] { 0, 1 }.Concat(Enumerable.Repeat(new[] { red, green, blue }, 64).SelectMany(led => led)).ToArray();

        [Fact]
        public void PanelBlinksTheYellowFlagOnceItsFirmwareIsRightAndShowsTheBrightnessOfItsButtons()
        {
            // With brightness 48, a full-colour yellow comes out as (48, 48, 0) on the panel,
            // which is the yellow page built below.
            Settings.Enabled = true;
            Settings.Brightness = 48;
            var plugin = new iFlagPlugin();
            var yellowFlag = new BririRoData { iFlagFlags = iFlagFlags.FLASHING_FLAG_BLACK_YELLOW_FAST };
            // The 194 is the length of a whole page from Report: report ID and command, then 64 ×
            // 3 colour bytes.
            using (var device = UsbStandIn.Plug(0x1209, iFlagPlugin.CONTROLLER_PRODUCT_ID, "IF-1", 3, 194))
            using (var usb = new UsbDevices())
            {
                // Init runs before Devices.Connect hands the panel to the plugin.
                plugin.Init();
                Devices.Connect(usb, plugin);
                try
                {
                    // The first report is the version request, and it must be out before flag data
                    // is fed in.
                    WaitForReports(device, 1);
                    plugin.OnUpdateData(yellowFlag);
                    // Until the panel answers, the yellow flag sends nothing: the only report is
                    // the 194 zero bytes of the version request.
                    Assert.Equal(new[] { new byte[194] }, device.OutputReports);   // asked for its version (0x00), no page yet

                    // The panel answers with report ID 0, command 0x00 and the version the plugin
                    // expects, which clears SuspendDataSend.
                    device.SendInput(0, 0x00, iFlagPlugin.EXPECTED_FIRMWARE_VERSION);
                    WaitFor(() => !plugin.SuspendDataSend);
                    // 40 updates 20 ms apart take about 800 ms. With 250 ms per page that is
                    // roughly three changes after the first page, for example "YBYB".
                    for (int i = 0; i < 40; i++, Thread.Sleep(20))
                        plugin.OnUpdateData(yellowFlag);
                    byte[] yellow = Report(48, 48, 0), black = Report(0, 0, 0);
                    // Skips the version request. Any page that is neither full yellow nor black
                    // becomes "?" and makes the match below fail.
                    string pages = string.Concat(device.OutputReports.Skip(1).Select(r => r.SequenceEqual(yellow) ? "Y" : r.SequenceEqual(black) ? "B" : "?"));
                    // Two identical letters in a row fail the pattern, so a page that did not
                    // change must not have been sent again.
                    Assert.Matches("^(YB)+Y?$|^(BY)+B?$", pages);   // 250 ms each, only when the page changes

                    // Button command 0x03 from the panel lowers the brightness from 48 to 40.
                    device.SendInput(0, 0x03);   // brightness down
                    // Byte 2 is the red value of the first LED, after the report ID and the
                    // command byte.
                    WaitFor(() => device.OutputReports.Last()[2] == 40);
                    // After the button, the panel shows every LED white at the new brightness,
                    // (40, 40, 40), instead of the flag.
                    Assert.Equal(Report(40, 40, 40), device.OutputReports.Last());
                    Assert.Equal(40, Settings.Brightness);
                }
                finally
                {
                    // Unloads in finally, so a failed assertion still stops the plugin before the
                    // panel and UsbDevices are disposed.
                    plugin.OnUnload();
                }
            }
        }

        /// <summary>
        /// A page as 8 rows of letters: . black, Y yellow, B blue, G green, P purple, M the gear's magenta.
        /// </summary>
        private static string Picture(byte[] page)
        {
            // Colours are keyed as 24-bit RGB, so only exact full values match. The evaluator
            // cases use Brightness 255 for this reason.
            var letters = new Dictionary<int, char> { { 0x000000, '.' }, { 0xFFFF00, 'Y' }, { 0x0000FF, 'B' }, { 0x00FF00, 'G' }, { 0x800080, 'P' }, { 0xFF00FF, 'M' } };
            // The page starts with one byte before its RGB triples. LED (row, column) begins at 1
            // + 3 × (row × 8 + column); for example, row 1 column 2 begins at 31. Any unknown
            // colour shows as '?'.
            return string.Join("/", Enumerable.Range(0, 8).Select(row => new string(Enumerable.Range(0, 8)
                .Select(column => 1 + 3 * (row * 8 + column)).Select(i => letters.TryGetValue(page[i] << 16 | page[i + 1] << 8 | page[i + 2], out char letter) ? letter : '?').ToArray())));
        }

        private const string Blue = "BBBBBBYY/BBBBBYYY/BBBBYYYB/BBBYYYBB/BBYYYBBB/BYYYBBBB/YYYBBBBB/YYBBBBBB";
        private const string Green = "GGGGGGGG/GGGGGGGG/GGGGGGGG/GGGGGGGG/GGGGGGGG/GGGGGGGG/GGGGGGGG/GGGGGGGG";
        /// <summary>
        /// The spotter overlay takes the two left columns (purple, then black) and leaves the green
        /// flag on the rest.
        /// </summary>
        private const string SpotterLeft = "P.GGGGGG/P.GGGGGG/P.GGGGGG/P.GGGGGG/P.GGGGGG/P.GGGGGG/P.GGGGGG/P.GGGGGG";
        private const string Dark = "......../......../......../......../......../......../......../........";
        /// <summary>
        /// M is the gear colour, built from GearIndicatorColorRed and GearIndicatorColorBlue at 255
        /// (0xFF00FF).
        /// </summary>
        private const string Gear3 = "......../..MMM.../....M.../..MMM.../....M.../..MMM.../......../........";

        /// <summary>
        /// Each case gives the flag and overlay by enum name, spotter on or off, the gear, the gear
        /// that must not blink, and the two expected pages.
        /// </summary>
        [Theory]
        [InlineData("DIAGONAL_STRIPE_FLAG_BLUE_YELLOW_SLOW", "NONE", false, 0, 0, Blue, Blue)]
        [InlineData("SIMPLE_FLAG_GREEN_GREEN_SLOW", "WARN_L_OVERLAY_BLACK_PURPLE", true, 0, 0, SpotterLeft, SpotterLeft)]
        [InlineData("SIMPLE_FLAG_GREEN_GREEN_SLOW", "WARN_L_OVERLAY_BLACK_PURPLE", false, 0, 0, Green, Green)]   // spotter off
        [InlineData("MEATBALL_FLAG_BLACK_ORANGE_SLOW", "NONE", false, 0, 0, Dark, Dark)]                         // repairs off
        [InlineData("NONE", "NONE", false, 3, 0, Gear3, Dark)]        // the gear blinks above its rpm
        [InlineData("NONE", "NONE", false, 3, 3, Gear3, Gear3)]       // but never in the gear not to blink
        public void FlagOverlayAndGearMakeTheTwoPages(string flag, string overlay, bool spotter, int gear, byte dontBlinkGear, string page1, string page2)
        {
            // Rpm 6500 is below the data's RPM of 7000, so the gear blinks: its second page is
            // dark. The exception is when DontBlinkGear equals the gear, as in the last case where
            // 3 stays lit on both pages. The gear indicator is enabled only when a gear is given.
            var settings = new iFlagPluginSettings
            {
                Brightness = 255, SpotterOverlay = spotter, GearIndicatorEnabled = gear > 0, BlinkGearIndicator = true, Rpm = 6500, DontBlinkGear = dontBlinkGear,
                GearIndicatorColorRed = 255, GearIndicatorColorBlue = 255
            };
            // The names are parsed with Enum.Parse, so a misspelt name throws instead of quietly
            // choosing another flag.
            var data = new BririRoData { iFlagFlags = (iFlagFlags)Enum.Parse(typeof(iFlagFlags), flag), iFlagOverlay = (iFlagOverlay)Enum.Parse(typeof(iFlagOverlay), overlay), Gear = gear, RPM = 7000 };
            IFlagEvaluator.Evaluate(settings, data, out byte[] first, out byte[] second, out BlinkSpeedIFlag speed);
            Assert.Equal(page1, Picture(first));
            Assert.Equal(page2, Picture(second));
            // Every case here expects SLOW, including the ones with no flag at all.
            Assert.Equal(BlinkSpeedIFlag.SLOW, speed);
        }

        [Fact]
        public void ConfigFormShowsAndSavesTheSettings()
        {
            // Set before the form opens, so the checkbox has to show the stored value.
            Settings.RepairsOverlay = true;
            var plugin = new iFlagPlugin();
            using (var form = plugin.PluginConfigForm)
            {
                form.Show();
                // Searches nested controls as well, and Single fails if a name is missing or
                // appears twice.
                Control Find(string name) => form.Controls.Find(name, true).Single();
                Assert.True(((CheckBox)Find("chkRepairs")).Checked);
                ((TrackBar)Find("trcBrightness")).Value = 32;
                ((CheckBox)Find("chkSpotterOverlay")).Checked = true;
                ((ComboBox)Find("cmbAccidentStyle")).SelectedItem = iFlagIncidentStyleMap.Big;
                // OK returns true and saves the changed controls into the configuration.
                Assert.True(form.OK());
            }
            // Reloads the configuration, so the asserts below read what OK saved.
            Configuration.Instance.Load();
            Assert.Equal(32, Settings.Brightness);
            Assert.True(Settings.SpotterOverlay);
            // The repairs checkbox was left alone, so its value has to survive the save unchanged.
            Assert.True(Settings.RepairsOverlay);
            Assert.Equal(iFlagIncidentStyleMap.Big, Settings.IncidentStyle);
        }
    }
}
