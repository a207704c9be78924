/*
 * Drives the NordaNor controller plugin against UsbStandIn boards attached through UsbDevices.
 * Connect hands the boards to the plugin and answers each board's version request. The tests then
 * feed BririRoData to the plugin, its settings evaluator or its forms, and compare what comes out
 * with expected values: output reports, evaluated segment bytes or saved configuration. Group and
 * Led write display groups and an LED straight into a board's settings before any data flows, and
 * Frames builds the reports that one data frame should produce. Several tests reload the shared
 * Configuration.Instance from disk to check that what a form or Write saved comes back.
 */
using BririRo.Common.Data;
using BririRo.Common.Framework.Keys;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Plugins.NordaNorControllerPlugin;
using BririRo.Stubs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static BririRo.Tests.Devices;

namespace BririRo.Tests
{
    public class NordaNorTests
    {
        /// <summary>
        /// A whole output report: report ID 0, the bytes, zeros up to the stand-in's 65 bytes.
        /// </summary>
        private static byte[] Report(params byte[] bytes) => Devices.Report(65, bytes);

        /// <summary>
        /// Command byte 0x00 in a full report. Connect waits for it before answering, and
        /// ReportsSince drops every copy of it so that comparisons see only data and configuration
        /// reports.
        /// </summary>
        private static readonly byte[] VersionRequest = Report(0x00);

        /// <summary>
        /// Has the program hand the plugin its boards and each board answer the version request
        /// (firmware 1, the one with buttons with its configuration).
        /// </summary>
        private static List<SpecifiedDevice> Connect(NordaNorControllerPlugin plugin, UsbDevices usb, params UsbStandIn[] boards)
        {
            // Devices.Connect attaches the boards first, because SpecifiedDevices has entries to
            // match by serial number only after that.
            Devices.Connect(usb, plugin);
            // Single throws when no device, or more than one, has a board's serial number, so each
            // board needs a distinct serial. The list keeps the order of boards, so devices[i]
            // belongs to boards[i].
            var devices = boards.Select(board => plugin.SpecifiedDevices.Single(d => d.SerialNumber == board.SerialNumber)).ToList();
            for (int i = 0; i < boards.Length; i++)
            {
                UsbStandIn board = boards[i];
                SpecifiedDevice device = devices[i];
                // A board's reply is given only after the plugin has written the version request
                // to that board.
                WaitFor(() => board.OutputReports.Any(r => r.SequenceEqual(VersionRequest)));
                // Answer gets the reply bytes and the condition that this device's
                // FirmwareIsCorrect be true. Boards with PRODUCT_ID get the longer reply, whose
                // extra bytes the config form test later sees in its check boxes and in the 0x02
                // report. The board without buttons gets only command 0x00 and firmware 1.
                Answer(board, () => device.FirmwareIsCorrect == true, board.ProductId == NordaNorControllerPlugin.PRODUCT_ID
                    ? new byte[] { 0, 0x00, 1, 5, 6, 7, 0x03, 0, 0, 0, 0x04, 0, 0, 0, 0, 0, 0, 0, 20 }
                    : new byte[] { 0, 0x00, 1 });
            }
            // In the same order as boards, so callers index by position.
            return devices;
        }

        /// <summary>
        /// Reports from index count on, minus any version request. Callers take count before the
        /// action under test, so earlier traffic is left out.
        /// </summary>
        private static IList<byte[]> ReportsSince(UsbStandIn board, int count) => board.OutputReports.Skip(count).Where(r => !r.SequenceEqual(VersionRequest)).ToList();

        /// <summary>
        /// A display group of the data item with its digits on the first places of the board.
        /// </summary>
        private static DisplayGroupSettingsNordaNor Group(AbstractNordaNorControllerSettings board, DataItemsNordaNor item, AdvanceSettingsNordaNor advance, string unit = Units.None)
        {
            // Name is the data item's text, and the display places point back to their group by
            // this name.
            var group = new DisplayGroupSettingsNordaNor { Name = item.ToString(), Enabled = true, DataItem = item, Unit = unit, AdvanceSettings = advance };
            board.DisplayGroups.Add(group);
            // One place per digit the advance settings report, stopping once the board holds 32
            // places, so a group added late can get fewer places than digits.
            for (byte digit = 0; digit < advance.GetTotalNumberOfDigits() && board.DisplaySettings.Count < 32; digit++)
            {
                // The next free place is the number of places already on the board, so groups fill
                // places in the order they are added.
                byte place = (byte)board.DisplaySettings.Count;
                // place % 8 and place / 8 split the place into two numbers of eight places each:
                // place 9 gives 1 and 1, place 3 gives 3 and 0.
                board.DisplaySettings.Add(new DisplaySettingsNordaNor(board.SerialNumber, group.Name, 0, (byte)(place % 8), (byte)(place / 8)) { DigitPosition = digit, DisplayGroupName = group.Name });
            }
            return group;
        }

        /// <summary>
        /// An LED at byte 9 (bank 2, first byte), bit 2.
        /// </summary>
        private static LedSettingsNordaNor Led(AbstractNordaNorControllerSettings board, DataItemsNordaNor item, Criteria criteria1, double value1)
        {
            // The second criterion is Equals 0 with LogicOperator.None, so only criteria1 and
            // value1 decide until a test sets Operator. In the evaluated arrays this LED shows at
            // index 8 with value 4 (1 << 2).
            var led = new LedSettingsNordaNor("LED", 9, 2, item, criteria1, value1, 0, Criteria.Equals, 0, 0, Units.None, LogicOperator.None);
            var leds = new LedsAdvanceSettingsNordaNor();
            // Defaults are loaded before the LED is added, so the LED joins whatever
            // LoadDefaultLedSettings puts in the list.
            leds.LoadDefaultLedSettings();
            leds.LedSettings.Add(led);
            // The LEDs go in as a display group of item LEDs, and Group adds places for it by the
            // LED settings' GetTotalNumberOfDigits.
            Group(board, DataItemsNordaNor.LEDs, leds);
            // Returned so callers can set blinking or a second criterion on the same object the
            // board holds.
            return led;
        }

        /// <summary>
        /// The four commands' reports for a frame whose bank 1 and bank 2 start with the bytes given.
        /// </summary>
        private static IEnumerable<byte[]> Frames(byte[] bank1, byte led, byte slow, byte fast)
        {
            // Each report is the command, then two banks, each an index byte followed by data
            // bytes. Index 0 carries first, padded with zeros to eight bytes; index 1 carries
            // second. Example: Banks(0x05, empty, 4) gives 0x05, 0, eight zeros, 1, 4, then zeros
            // up to 65 bytes.
            byte[] Banks(byte command, byte[] first, byte second) => Report(new byte[] { command, 0 }.Concat(first).Concat(new byte[8 - first.Length]).Concat(new byte[] { 1, second }).ToArray());
            // Banks with index 2 and 3, all zero. Four banks of eight bytes match the 32 places
            // Group can fill.
            byte[] upper(byte command) => Report(command, 2, 0, 0, 0, 0, 0, 0, 0, 0, 3);
            // Command 0x04 carries bank1 and led, 0x05 carries slow, 0x06 is all zeros and 0x07
            // carries fast. Each is followed by its upper banks, making eight reports per frame.
            return new[] { Banks(0x04, bank1, led), upper(0x04), Banks(0x05, new byte[0], slow), upper(0x05), Banks(0x06, new byte[0], 0), upper(0x06), Banks(0x07, new byte[0], fast), upper(0x07) };
        }

        /// <summary>
        /// Two boards of different product IDs get the same groups and LED, and must receive
        /// identical frames.
        /// </summary>
        [Fact]
        public void BothBoardsShowGearLapTimeAndAnRpmLedThatBlinksFastAndGetOnlyChangedFrames()
        {
            var plugin = new NordaNorControllerPlugin();
            // Both boards use vendor 0x04D8 with different product IDs and serials. The board with
            // buttons comes first, so devices[0] is its device.
            using (var withButtons = UsbStandIn.Plug(0x04D8, NordaNorControllerPlugin.PRODUCT_ID, "NN-B1"))
            using (var noButtons = UsbStandIn.Plug(0x04D8, NordaNorControllerPlugin.PRODUCT_ID_NO_BUTTONS, "NN-N1"))
            using (var usb = new UsbDevices())
            {
                List<SpecifiedDevice> devices = Connect(plugin, usb, withButtons, noButtons);
                // The settings type follows the product ID: the board with buttons gets
                // NordaNorControllerSettings.
                Assert.IsType<NordaNorControllerSettings>(devices[0].Settings);
                Assert.Equal(20, ((NordaNorControllerSettings)devices[0].Settings).PollingInterval);
                // Settings are edited in place through each device, so the plugin sees the groups
                // without a save.
                foreach (AbstractNordaNorControllerSettings board in devices.Select(d => d.Settings))
                {
                    Group(board, DataItemsNordaNor.Gear, new GearValueSettingsNordaNor());
                    Group(board, DataItemsNordaNor.LapTime, new LapTimeSettingsNordaNor());
                    // The LED lights above 7000 rpm and blinks fast from 7500 on, so 6000 rpm
                    // gives neither and 8000 gives both.
                    Led(board, DataItemsNordaNor.Rpm, Criteria.GreaterThan, 7000).FastBlinkSettings = new BlinkingSettings { BlinkMode = BlinkMode.BlinkFast, Criteria1 = Criteria.GreaterThanEqual, CriteriaValue1 = 7500 };
                }
                plugin.Enabled = true;

                // Counted after Enabled is set, so any report sent while enabling falls outside
                // the comparison.
                int[] sent = { withButtons.OutputReports.Count, noButtons.OutputReports.Count };
                // The second 6000 repeats the first frame. Only the first and third updates
                // produce reports: two frames of eight reports each per board.
                foreach (int rpm in new[] { 6000, 6000, 8000 })
                {
                    plugin.OnUpdateData(new BririRoData { Gear = 3, CurrentLapTime = 83.4, RPM = rpm });
                }

                // Gear 3 on the first digit, 1.23 (1 min 23 s) on the next three; the LED lit and
                // blinking fast above 7500 rpm.
                byte[] digits = { 79, 6 | 128, 91, 79 };
                // At 6000 rpm the LED, slow and fast bytes are all 0. At 8000 rpm the LED bit 0x04
                // is lit and the same bit is set in the fast-blink command, while slow stays 0.
                var expected = Frames(digits, 0, 0, 0).Concat(Frames(digits, 0x04, 0, 0x04)).ToList();
                // Each board, whatever its product ID, must get the same sixteen reports in this
                // order.
                Assert.Equal(expected, ReportsSince(withButtons, sent[0]));
                Assert.Equal(expected, ReportsSince(noButtons, sent[1]));
            }
        }

        [Fact]
        public void ButtonReportReachesTheListenersWithItsBoard()
        {
            var plugin = new NordaNorControllerPlugin();
            // BlockingCollection lets the test wait for a listener call that may come from another
            // thread.
            var pressed = new System.Collections.Concurrent.BlockingCollection<ButtonData>();
            ButtonPressedEventHandler listener = (sender, buttonData) => pressed.Add(buttonData);
            // The notification server is one shared instance, so the listener is removed in
            // finally and later tests cannot fill this collection.
            GlobalNotificationServer.SingleInstance.ButtonPressed += listener;
            try
            {
                using (var board = UsbStandIn.Plug(0x04D8, NordaNorControllerPlugin.PRODUCT_ID, "NN-B2"))
                using (var usb = new UsbDevices())
                {
                    SpecifiedDevice device = Connect(plugin, usb, board).Single();
                    // The input is report ID 0, command 0x09, button 5 and status 1, then 0x10 0 0
                    // 0x80; read little-endian, those four bytes give InButtons 0x80000010.
                    board.SendInput(0, 0x09, 5, 1, 0x10, 0, 0, 0x80);
                    // Waits up to 5000 ms; false means no button event was raised.
                    Assert.True(pressed.TryTake(out ButtonData buttonData, 5000));
                    // The event carries the same SpecifiedDevice object that Connect returned for
                    // this board.
                    Assert.Same(device, buttonData.SpecifiedDevice);
                    Assert.Equal(new object[] { "NN-B2", 5, true, 0x80000010L }, new object[] { buttonData.SerialNumber, buttonData.ButtonNumber, buttonData.Status, buttonData.InButtons });
                }
            }
            finally
            {
                GlobalNotificationServer.SingleInstance.ButtonPressed -= listener;
            }
        }

        [Fact]
        public void ConfigFormShowsTheBoardAndSendsAndKeepsWhatItSaves()
        {
            var plugin = new NordaNorControllerPlugin();
            using (var board = UsbStandIn.Plug(0x04D8, NordaNorControllerPlugin.PRODUCT_ID, "NN-B3"))
            using (var usb = new UsbDevices())
            {
                SpecifiedDevice device = Connect(plugin, usb, board).Single();
                ((NordaNorControllerSettings)device.Settings).Brightness = 3;
                // Counted before the form opens, so ReportsSince sees only what the form sends.
                int sent = board.OutputReports.Count;
                using (var form = plugin.PluginConfigForm)
                {
                    // Show builds the form's window so that its controls can be found and set as a
                    // user would set them.
                    form.Show();
                    // One tab for the one connected board; Single fails if the form lists more or
                    // fewer.
                    TabPage tab = ((TabControl)form.Controls.Find("tabControl", false).Single()).TabPages.Cast<TabPage>().Single();
                    Assert.Equal("NordaNor NN-B3", tab.Text);
                    TrackBar brightness = (TrackBar)tab.Controls.Find("trcBrightness", true).Single();
                    Assert.Equal(3, brightness.Value);
                    // The board's reply said inputs 1-2 are an encoder and input 3 a toggle switch.
                    Assert.True(((CheckBox)tab.Controls.Find("chkRotaryEncoder0102", true).Single()).Checked);
                    Assert.True(((CheckBox)tab.Controls.Find("chkToggle03", true).Single()).Checked);

                    // Setting Value and Checked directly raises the controls' change events as a
                    // user edit would.
                    brightness.Value = 6;
                    ((CheckBox)tab.Controls.Find("chkToggle09", true).Single()).Checked = true;
                    // The reports and the saved file are checked after the form is disposed.
                    Assert.True(form.OK());
                }

                // Brightness 6 goes out first, as command 0x03 with 6 four times. The 0x02 report
                // then repeats the configuration bytes from the board's reply in Connect (3, 0, 0,
                // 0, 4, ..., 20), with the byte after 4 now 1 for checked toggle 9.
                Assert.Equal(new[] { Report(0x03, 6, 6, 6, 6), Report(0x02, 3, 0, 0, 0, 4, 1, 0, 0, 0, 0, 0, 0, 20) }, ReportsSince(board, sent));
                // Reloaded from disk, so the values below are what was saved, not what the
                // settings in memory hold.
                Configuration.Instance.Load();
                var kept = (NordaNorControllerSettings)Configuration.Instance.ConfigurationSettings.NordaNorPluginSettings.ControllersSettings.Single(c => c.SerialNumber == "NN-B3");
                Assert.Equal(new byte[] { 6, 1 }, new[] { kept.Brightness, kept.ToggleSwitchesRow2 });
            }
        }

        [Fact]
        public void ChooseDataItemReturnsTheCheckedItemOrTheButtonWithItsNumbers()
        {
            // As a group of LEDs opens it: LED items and the buttons tab.
            using (var dialog = new ChooseDataItem { LEDsDataItems = true, ShowButtonsTab = true })
            {
                dialog.Show();
                ((RadioButton)dialog.Controls.Find("rdGear", true).Single()).Checked = true;
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                // PerformClick on OK closes with DialogResult.OK, and the chosen item is read back
                // through PluginUtilities.DataItemOf.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(DataItemsNordaNor.Gear, PluginUtilities.DataItemOf(dialog.DataItemInfo));
            }
            // A new dialog, so nothing chosen in the first one carries over.
            using (var dialog = new ChooseDataItem { LEDsDataItems = true, ShowButtonsTab = true })
            {
                dialog.Show();
                ((RadioButton)dialog.Controls.Find("rbButton", true).Single()).Checked = true;
                ((NumericUpDown)dialog.Controls.Find("numControllerId", true).Single()).Value = 2;
                ((NumericUpDown)dialog.Controls.Find("numButtonNumber", true).Single()).Value = 5;
                ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                DataItemInfo info = dialog.DataItemInfo;
                // The button choice gives the Button item plus the controller id and button number
                // from the two boxes.
                Assert.Equal((DataItemsNordaNor.Button, 2, 5), (PluginUtilities.DataItemOf(info), info.ButtonControllerId, info.ButtonNumber));
            }
        }

        [Fact]
        public void ExportedBoardSettingsImportWhole()
        {
            // CreateInstance with PRODUCT_ID gives the settings class of the board with buttons;
            // the cast fails for any other class.
            var board = (NordaNorControllerSettings)AbstractNordaNorControllerSettings.CreateInstance(NordaNorControllerPlugin.PRODUCT_ID, "NN-B4");
            Group(board, DataItemsNordaNor.LapTime, new LapTimeSettingsNordaNor { TimeFormat = LapTimeFormatNordaNor.ThreeDecimalDigits });
            // Slow blinking with BlinkAlways, to check that blinking survives the round trip.
            Led(board, DataItemsNordaNor.Abs, Criteria.Equals, 1).SlowBlinkSettings = new BlinkingSettings { BlinkMode = BlinkMode.BlinkSlow, BlinkAlways = true };
            board.BrightnessSettings.Add(new ledBrightness { SerialNumber = "NN-B4", ProductID = board.ProductId, Brightness = 7 });
            // The file sits in the configuration file's folder. CreateDirectory makes the folder
            // when it is missing and returns it when it exists.
            string file = Path.Combine(Directory.CreateDirectory(Path.GetDirectoryName(Configuration.FilePath)).FullName, "board.json");
            board.Write(file);

            // A fresh instance, so everything checked below came from the file.
            var imported = new NordaNorControllerSettings();
            imported.Read(file);
            Assert.Equal("NN-B4", imported.SerialNumber);
            // The group comes back as LapTimeSettingsNordaNor, so the file keeps each group's
            // concrete advance-settings type.
            Assert.Equal(LapTimeFormatNordaNor.ThreeDecimalDigits, ((LapTimeSettingsNordaNor)imported.DisplayGroups[0].AdvanceSettings).TimeFormat);
            // Six places, as many as the six digits the three-decimal lap time shows in
            // DisplayGroups.
            Assert.Equal(6, imported.DisplaySettings.Count);
            // Blinking reads back as the slow settings set before writing.
            Assert.Equal(BlinkMode.BlinkSlow, ((LedsAdvanceSettingsNordaNor)imported.DisplayGroups[1].AdvanceSettings).LedSettings.Single().Blinking.BlinkMode);
            Assert.Equal(7, imported.BrightnessSettings.Single().Brightness);
        }

        public static IEnumerable<object[]> DisplayGroups()
        {
            // The length of digits is also the number of places the group must take on the board.
            object[] Row(AdvanceSettingsNordaNor advance, DataItemsNordaNor item, string unit, BririRoData data, params byte[] digits) => new object[] { advance, item, unit, data, digits };
            // With TruckTransmission, gear 2 goes through TruckGears to "L" and fills one digit.
            yield return Row(new GearValueSettingsNordaNor { TruckTransmission = true, TruckGears = new[] { new TruckGearSettings { Gear = 2, TruckGear = "L" } } }, DataItemsNordaNor.Gear, Units.None, new BririRoData { Gear = 2 }, 56);
            yield return Row(new GearValueSettingsNordaNor(), DataItemsNordaNor.Gear, Units.None, new BririRoData { Gear = -1, GameName = "RaceRoom Racing Experience" }, 63);
            // Two integers and one decimal make three digits for 95.47.
            yield return Row(new GeneralValuesSettingsNordaNor { NumberOfIntegers = 2, NumberOfDecimals = 1, ShowDecimalPoint = true }, DataItemsNordaNor.WaterTemp, Units.DegreeC, new BririRoData { WaterTemp = 95.47 }, 111, 109 | 128, 109);
            // A unit the converter does not take for a temperature leaves the group dark.
            yield return Row(new GeneralValuesSettingsNordaNor(), DataItemsNordaNor.WaterTemp, Units.None, new BririRoData { WaterTemp = 95 }, 0, 0, 0);
            // Three decimal digits make six digits for 83.456.
            yield return Row(new LapTimeSettingsNordaNor { TimeFormat = LapTimeFormatNordaNor.ThreeDecimalDigits }, DataItemsNordaNor.LapTime, Units.None, new BririRoData { CurrentLapTime = 83.456 }, 134, 91, 79 | 128, 102, 109, 125);
            // Empty data has no lap time, so the setting alone decides what the three digits show.
            yield return Row(new LapTimeSettingsNordaNor { DisplayDashesWhenNoTime = true }, DataItemsNordaNor.LapTime, Units.None, new BririRoData(), 128, 128, 128);
            yield return Row(new LapTimeSettingsNordaNor { DisplayZerosWhenNoTime = true }, DataItemsNordaNor.LapTime, Units.None, new BririRoData(), 63 | 128, 63, 63);
            // In the pit lane the best lap is held for ShowForXSec seconds.
            yield return Row(new LapTimeSettingsNordaNor { IsBestLap = true, ShowForXSec = 5 }, DataItemsNordaNor.LapTime, Units.None, new BririRoData { CurrentLapTime = 12, BestLapTime = 83.4, IsActive = true, IsInPitLane = true }, 134, 91, 79);
            // The default gap settings give four digits for 1.5.
            yield return Row(new GapTimeSettingsNordaNor(), DataItemsNordaNor.GapFromLeader, Units.None, new BririRoData { GapFromLeader = 1.5 }, 6 | 128, 109, 63, 63);
            yield return Row(new GapTimeSettingsNordaNor { DisplayDashesWhenNoTime = true }, DataItemsNordaNor.GapFromNext, Units.None, new BririRoData(), 64, 64, 64, 64);
            // A delta of -0.25 takes five digits.
            yield return Row(new DeltaTimeSettingsNordaNor(), DataItemsNordaNor.DeltaToBestLap, Units.None, new BririRoData { LapDeltaToBestLap = -0.25 }, 64, 63 | 128, 91, 109, 63);
        }

        [Theory]
        [MemberData(nameof(DisplayGroups))]
        public void DisplayGroupShowsItsValueOnItsDigits(AdvanceSettingsNordaNor advance, DataItemsNordaNor item, string unit, object data, byte[] digits)
        {
            // A new board for each row, so places start at 0.
            var board = AbstractNordaNorControllerSettings.CreateInstance(NordaNorControllerPlugin.PRODUCT_ID_NO_BUTTONS, "NN-N2");
            Group(board, item, advance, unit);
            // Only segments is checked here; the three blink arrays are discarded.
            board.GetEvaluator().Evaluate(board, (BririRoData)data, out byte[] segments, out _, out _, out _);
            // segments holds 32 bytes, one per place, and places past the group's digits stay 0.
            Assert.Equal(digits.Concat(new byte[32 - digits.Length]), segments);
            // The group takes a place on the board for each digit it shows, and no more.
            Assert.Equal(digits.Length, board.DisplaySettings.Count);
        }

        /// <summary>
        /// Example: in row 3, 5000 fails &gt; 7500 but passes &lt; 7000, so Or lights the LED. In
        /// row 4, 8000 passes &gt; 3000 but fails &lt; 7000, so And leaves it dark.
        /// </summary>
        [Theory]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThan, 7000, LogicOperator.None, 7000, BlinkMode.DontBlink, false, 0, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThanEqual, 7000, LogicOperator.None, 7000, BlinkMode.DontBlink, false, 4, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThan, 7500, LogicOperator.Or, 5000, BlinkMode.DontBlink, false, 4, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThan, 3000, LogicOperator.And, 8000, BlinkMode.DontBlink, false, 0, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.NotEquals, 0, LogicOperator.None, 1, BlinkMode.DontBlink, false, 4, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThan, 0, LogicOperator.None, 8000, BlinkMode.BlinkSlow, false, 4, 4, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThan, 0, LogicOperator.None, 8000, BlinkMode.BlinkNormal, true, 4, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Rpm, Criteria.GreaterThan, 0, LogicOperator.None, 7000, BlinkMode.BlinkFast, false, 4, 0, 0, 0)]
        [InlineData(DataItemsNordaNor.Abs, Criteria.Equals, 5, LogicOperator.None, 1, BlinkMode.BlinkNormal, false, 4, 0, 4, 0)]
        [InlineData(DataItemsNordaNor.Abs, Criteria.Equals, 5, LogicOperator.None, 0, BlinkMode.BlinkNormal, false, 0, 0, 0, 0)]
        public void LedIsLitAndBlinksByItsCriteria(DataItemsNordaNor item, Criteria criteria1, double value1, LogicOperator logicOperator, int value,
            BlinkMode blinkMode, bool blinkNever, byte lit, byte slow, byte normal, byte fast)
        {
            var board = AbstractNordaNorControllerSettings.CreateInstance(NordaNorControllerPlugin.PRODUCT_ID, "NN-B5");
            // Led puts the LED at index 8, bit 2, so an expected 4 means set.
            LedSettingsNordaNor led = Led(board, item, criteria1, value1);
            // The second criterion, if any, is "below 7000"; blinking (slow, normal or fast) is
            // from 7500 on.
            led.Operator = logicOperator;
            led.Criteria2 = Criteria.SmallerThan;
            led.CriteriaValue2 = 7000;
            // ABS rows blink from 1 so blinking follows ABS; RPM rows blink from 7500, so 8000
            // blinks and 7000 does not (row with BlinkFast).
            var blinking = new BlinkingSettings { BlinkMode = blinkMode, BlinkNever = blinkNever, Criteria1 = Criteria.GreaterThanEqual, CriteriaValue1 = item == DataItemsNordaNor.Abs ? 1 : 7500 };
            // One object fills all three slots, yet the expected bytes set only the array that
            // matches BlinkMode, and BlinkNever keeps even that one clear.
            led.SlowBlinkSettings = led.NormBlinkSettings = led.FastBlinkSettings = blinking;
            // value drives both RPM and ABS, and ABS is true for any nonzero value.
            board.GetEvaluator().Evaluate(board, new BririRoData { RPM = value, ABS = value != 0 }, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);
            Assert.Equal(new[] { lit, slow, normal, fast }, new[] { segments[8], blinkSlow[8], blinkNorm[8], blinkFast[8] });
        }

        [Fact]
        public void BlinkingDialogShowsAndKeepsOneBlinkSpeedWithItsCriteria()
        {
            var led = new LedSettingsNordaNor
            {
                NormBlinkSettings = new BlinkingSettings { BlinkMode = BlinkMode.BlinkNormal, Criteria1 = Criteria.GreaterThanEqual, CriteriaValue1 = 7500, Operator = LogicOperator.And, Criteria2 = Criteria.NotEquals, CriteriaValue2 = 8000 }
            };
            // Units supplies the dialog's unit list; only Rpm here.
            using (var dialog = new BlinkingLedWithCriteria { LedSettings = led, Units = new[] { Units.Rpm } })
            {
                dialog.Show();
                Control Find(string name) => dialog.Controls.Find(name, true).Single();
                // The dialog checks the radio of the one speed whose mode is set.
                Assert.True(((RadioButton)Find("rdNorm")).Checked);
                Assert.Equal(new object[] { ">=", "AND", "<>" }, new[] { "cmbCriteria1Norm", "cmbLogicOpNorm", "cmbCriteria2Norm" }.Select(name => ((ComboBox)Find(name)).SelectedItem));

                ((RadioButton)Find("rdFast")).Checked = true;
                ((ComboBox)Find("cmbCriteria1Fast")).SelectedItem = "<";
                // The text 3000 is read back as CriteriaValue1 3000.0, and "<" as
                // Criteria.SmallerThan.
                Find("txtCriteria1ValueFast").Text = "3000";
                ((Button)Find("btnOK")).PerformClick();
            }
            // Choosing fast turns the normal speed off, so one blink speed remains.
            Assert.Equal(BlinkMode.DontBlink, led.NormBlinkSettings.BlinkMode);
            // Operator stays None because no second condition was set for fast.
            Assert.Equal(new object[] { BlinkMode.BlinkFast, Criteria.SmallerThan, 3000.0, LogicOperator.None }, new object[] { led.Blinking.BlinkMode, led.Blinking.Criteria1, led.Blinking.CriteriaValue1, led.Blinking.Operator });
        }
    }
}
