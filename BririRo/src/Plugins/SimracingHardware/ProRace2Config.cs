/*
 * Edits one attached unit's settings: which data source each of the two displays shows, LED
 * colours, brightness and learned buttons. Initialize queries the brightness with an 11-byte HID
 * report through GetReport and enables the tabs only if the unit answers. It then loads the
 * settings and fills the two display lists from the ProRaceDataSource enum. Mouse positions over
 * the LED panels are matched against fixed coordinate tables, and a hit opens a colour dialog that
 * changes the in-memory settings. The brightness, quick-config, serial-number and learn actions
 * each build a report and send it through GetReport, which talks to the device only when exactly
 * one is attached. Save copies the held settings into the object passed in, then overwrites the
 * parts the page edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BririRo.Common.Framework;
using BririRo.Common.Framework.Keys;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.SimracingHardware;
using BririRo.Plugins.SimracingHardware.Protocol;
using Color = System.Drawing.Color;
using Timer = System.Threading.Timer;

namespace BririRo.Plugins.SimracingHardware
{
    internal partial class ProRace2Config : UserControl, IBaseControllerConfig
    {
        /// <summary>
        /// These are the settings the page edits. Initialize sets them, and Save, the LED click
        /// handlers and the tooltips read them, so Initialize must run before any of those.
        /// </summary>
        private ProRace2Settings controllerSettings;

        /// <summary>
        /// Initialize assigns this. GetReport and every config-mode action reach the device through
        /// it, so no report can be sent before Initialize.
        /// </summary>
        private SimRacingHardwarePlugin Plugin { get; set; }

        /// <summary>
        /// Initialize copies this value from the device.
        /// </summary>
        public string SerialNumber { get; private set; }
        public int ProductId { get; private set; }
        /// <summary>
        /// Unload calls Change(Infinite, Infinite) to stop its callbacks, and the constructor
        /// creates it disarmed.
        /// </summary>
        private readonly Timer timer;
        private string protocolEncoding;

        private int thresholdProtocol;

        /// <summary>
        /// Centres (x, y) of the 12 shift lights on their panel, LED i at 2i.
        /// </summary>
        private static readonly int[] shiftLightCoordinates = { 40, 40, 84, 40, 128, 40, 172, 40, 216, 40, 260, 40, 304, 40, 348, 40, 392, 40, 436, 40, 480, 40, 524, 40 };

        /// <summary>
        /// Centres (x, y) of the 15 other LEDs on their panel, three rows of five.
        /// </summary>
        private static readonly int[] gearCoordinates = { 56, 40, 168, 40, 280, 40, 392, 40, 504, 40, 56, 100, 168, 100, 280, 100, 392, 100, 504, 100, 56, 160, 168, 160, 280, 160, 392, 160, 504, 160 };

        /// <summary>
        /// Builds the controls only. No device I/O happens here, so the page stays inert until
        /// Initialize runs.
        /// </summary>
        public ProRace2Config()
        {

            // This must come first, because every statement below sets properties on controls that
            // it creates.
            InitializeComponent();

            // The pages stay disabled until Initialize gets an answer to the brightness query.
            tabPageBrightness.Enabled =
                tabPageData.Enabled =
                btnQuickConfig.Enabled =
                tabShiftLights.Enabled =
                tabOtherLEDs.Enabled = tabPageButtons.Enabled =  false;

            // Index 3 selects "8 ms" from the items 1, 2, 4, 8 and 16 ms.
            cmbPollingInverval.SelectedIndex = 3;
            // Assigning a sorter makes each list re-sort as items are added, so row order does not
            // follow enum order. Selection is restored and read through the Tag value, never by
            // position.
            lstLeftDisplays.ListViewItemSorter = new ListViewItemComparer();
            lstRightDisplays.ListViewItemSorter = new ListViewItemComparer();
            // Due time Infinite creates the timer disarmed; it fires only after Change is called,
            // then every 3000 ms.
            timer = new Timer(timer_callback, null, Timeout.Infinite, 3000);


        }

        /// <summary>
        /// Sends the report and reads one reply. Returns null unless exactly one device is found
        /// and both the device status and the read report Success, so callers must treat null as
        /// "no answer". On success the reply replaces the passed-in report object.
        /// </summary>
        private HidReport GetReport(HidReport report)
        
        {
            // deviceCount reports how many matching devices the plugin's controller config found.
            // The returned device is used only when that count is 1.
            HidUsbDevice hid = this.Plugin.ControllerConfig.GetDeviceHidUsb(out int deviceCount);
            // With zero or several devices attached, nothing is written at all.
            if (deviceCount == 1)
            {
                hid.WriteReport(report);
                // The && stops after a failed ReadStatus, so ReadReport is called only when the
                // status is Success.
                if (hid.ReadStatus == HidDeviceData.ReadStatus.Success && hid.ReadReport(out report) == HidDeviceData.ReadStatus.Success)
                    return report;
            }
            // Returns null when there are no devices or several, or when the status or the read
            // fails.
            return null;
        }

        /// <summary>
        /// Plugin is assigned first because GetReport reads it. The order after that is: brightness
        /// query, settings, display lists, LED handlers.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractControllerSettings controllerSetting, SimRacingHardwarePlugin plugin)
        {
            this.Plugin = plugin;

            SerialNumber = device.serialNumber;
            ProductId = device.productId;
            // These are hidden on every call to Initialize.
            groupBox1.Visible = groupBox3.Visible = groupBox5.Visible = btnQuickConfig.Visible = chkShowDataDescription.Visible = false;
                // Disabling again means a second call starts from the same state, so a failed
                // query leaves the pages disabled even after an earlier success.
                tabPageBrightness.Enabled =
                tabPageData.Enabled =
                btnQuickConfig.Enabled =
                tabShiftLights.Enabled =
                    tabOtherLEDs.Enabled =
                    tabPageButtons.Enabled = false;

            // This is an 11-byte report with the command in byte 1 and the sub-command in byte 2.
            // The reply carries the brightness in byte 3.
            HidReport report = new HidReport(11);
            report.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
            report.Data[2] = SimRacingControllerSettings.PR2_REPORT_GET_BRIGHTNESS;

            // Null means no single device answered. The pages then stay disabled and the slider
            // keeps its current value.
            HidReport reportConfig = GetReport(report);
            if (reportConfig != null)
            {
                int brightness= reportConfig.Data[3];
                // The byte range 0 to 255 matches the track bar's Minimum and Maximum, so the
                // Value setter cannot throw here.
                trcBrightness.Value = brightness;
                // Format "000" pads to three digits, so a brightness of 7 shows as 007.
                lblBrightness.Text = trcBrightness.Value.ToString("000");

                // Only a reply re-enables the set disabled above.
                tabPageBrightness.Enabled =
                    tabPageData.Enabled =
                btnQuickConfig.Enabled =
                tabShiftLights.Enabled =
                    tabOtherLEDs.Enabled =
                    tabPageButtons.Enabled = true;
            }

            #region LOAD SETTINGS

            // Without stored settings the page edits the ones the plugin uses for the device.
            // LoadSettings and the display loop below dereference the result.
            controllerSettings = (controllerSetting as ProRace2Settings) ?? (plugin.GetSettings(device.SerialNumber, device.ProductId) as ProRace2Settings);
            // Only the two shift-light checkboxes are loaded here. Every other field reaches Save
            // through the held object.
            LoadSettings(controllerSettings);
            #endregion
            
            #region Load DisplayData Items

            // Fill by groups e.g LEFT or RIGHT
            foreach (ProRaceDataSource dataSource in Enum.GetValues(typeof(ProRaceDataSource)))
              {
                var listViewItem = new ListViewItem(dataSource.ToString().SeparateWords());

                switch (dataSource)
                {


                        // These two sources are never offered in either list.
                        case ProRaceDataSource.UNEMPLOYED:
                        case ProRaceDataSource.CUSTOM_BYTES:
                            break;

                    default:
                        // Sources whose separated name is empty are skipped.
                        if (listViewItem.Text != "")
                        {
                            // The enum's integer value is stored as text, so a member worth 5
                            // becomes "5". Matching against the saved settings is a string
                            // comparison.
                            string value = ((int)dataSource).ToString();
                            // This Tag is the object Save later stores for the left display.
                            listViewItem.Tag = new ProRaceDisplayedDataItem { Value = value };
                            // The right list needs its own ListViewItem because an item can belong
                            // to only one ListView. It also needs its own Tag, because Save stores
                            // the Tag object itself and then writes its ExtraParameter fields.
                            var rightListViewItem = new ListViewItem(listViewItem.Text) { Tag = new ProRaceDisplayedDataItem { Value = value } };
                            lstLeftDisplays.Items.Add(listViewItem);
                            lstRightDisplays.Items.Add(rightListViewItem);
                            // Only the first saved item on each side is matched. A null or empty
                            // list makes the ?. chain yield null, so no row is selected.
                            if (controllerSettings.LeftDisplayItems?.FirstOrDefault()?.Value == value)
                                listViewItem.Selected = true;
                            if (controllerSettings.RightDisplayItems?.FirstOrDefault()?.Value == value)
                                rightListViewItem.Selected = true;
                        }

                        break;
                }
            }



                #endregion

            #region Shift Lights

            // Handlers are attached only to the panel's child controls that exist at this point,
            // and each call to Initialize subscribes them again.
            foreach (Control otherLedsControl in panelShiftLight.Controls)
            {
                otherLedsControl.MouseMove += shiftLightLeds_MouseMove;
                otherLedsControl.MouseLeave += shiftLightLeds_MouseLeave;
                otherLedsControl.MouseClick += shiftLightLeds_MouseClick;
            }
            #endregion

            #region Show RGB Other Leds

            // The other-LED panel gets the same treatment. Hovering reads OtherLedsSettings by
            // position, while clicking looks entries up by Order.
            foreach (Control otherLedsControl in panelOtherLeds.Controls)
            {
                otherLedsControl.MouseMove += otherLeds_MouseMove;
                otherLedsControl.MouseLeave += otherLeds_MouseLeave;
                otherLedsControl.MouseClick += othertLeds_MouseClick;
            }
            #endregion

            #region Brightness

            // This is set again so the label matches the slider even when the query failed and the
            // value stayed at its default.
            lblBrightness.Text = trcBrightness.Value.ToString("000");
            #endregion

            // This runs whether or not the brightness query answered.
            btnQuickConfig.Enabled = true;
        }

        /// <summary>
        /// Stops further timer callbacks without disposing the timer.
        /// </summary>
        public void Unload()
        {
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
        
        /// <summary>
        /// Save writes to the object passed in, not to the field. A side with no selected row keeps
        /// its previous display item.
        /// </summary>
        public void Save(AbstractControllerSettings abstractControllerSettings)
        {
            ProRace2Settings controllerSettings = abstractControllerSettings as ProRace2Settings;

            // What the page does not edit is kept from the settings it was given.
            controllerSettings.LeftDisplayItems = this.controllerSettings.LeftDisplayItems;
            controllerSettings.RightDisplayItems = this.controllerSettings.RightDisplayItems;
            controllerSettings.ShiftLightSettings = this.controllerSettings.ShiftLightSettings;
            controllerSettings.OtherLedsSettings = this.controllerSettings.OtherLedsSettings;
            // Button bindings pass through unchanged, because LearnButton talks only to the device
            // and never writes these fields.
            controllerSettings.LeftDisplayNextButton = this.controllerSettings.LeftDisplayNextButton;
            controllerSettings.LeftDisplayPrevButton = this.controllerSettings.LeftDisplayPrevButton;
            controllerSettings.RightDisplayNextButton = this.controllerSettings.RightDisplayNextButton;
            controllerSettings.RightDisplayPrevButton = this.controllerSettings.RightDisplayPrevButton;
            controllerSettings.DontBlinkGear = this.controllerSettings.DontBlinkGear;
            // The slider range is 0 to 255, so the byte cast keeps the value exactly.
            controllerSettings.Brightness = (byte)trcBrightness.Value;

            #region Display

            // MultiSelect is off, so SelectedItems[0] is the only selected row.
            if (lstLeftDisplays.SelectedIndices.Count != 0)
            {
                // The stored item is the list row's Tag itself, so the parameter resets below also
                // change that Tag.
                controllerSettings.LeftDisplayItems = new[] { (ProRaceDisplayedDataItem)lstLeftDisplays.SelectedItems[0].Tag };
                controllerSettings.LeftDisplayItems[0].ExtraParameter1 = 0;
                controllerSettings.LeftDisplayItems[0].ExtraParameter2 = ProRaceDataSource.UNEMPLOYED;
            }
            if (lstRightDisplays.SelectedIndices.Count != 0)
            {
                // The right side works the same way, using the separate Tag objects created for
                // the right list.
                controllerSettings.RightDisplayItems = new[] { (ProRaceDisplayedDataItem)lstRightDisplays.SelectedItems[0].Tag };
                controllerSettings.RightDisplayItems[0].ExtraParameter1 = 0;
                controllerSettings.RightDisplayItems[0].ExtraParameter2 = ProRaceDataSource.UNEMPLOYED;
            }

            #endregion

            // These two come back from the checkboxes that LoadSettings filled.
            controllerSettings.ShowSpeedLimiterPattern = chkSpeedLimiter.Checked;
            controllerSettings.ReadStateShiftLightsFromSimulator = chkIRacingShiftLights.Checked;
        }

        /// <summary>
        /// When the timer fires this runs on a thread-pool thread, so the device query stays off
        /// the UI thread. The control updates are then marshalled through BeginInvoke.
        /// </summary>
        private void timer_callback(object state)
        {
            // Reads the brightness back from the unit, as Initialize does.
            HidReport report = new HidReport(11);
            report.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
            report.Data[2] = SimRacingControllerSettings.PR2_REPORT_GET_BRIGHTNESS;
            HidReport reportConfig = GetReport(report);
            if (reportConfig != null)
            {
                // BeginInvoke queues the update on the UI thread without waiting. The lambda
                // captures this reply, so a later callback cannot change what is shown.
                BeginInvoke((Action)(() =>
                {
                    // Byte 3 lies within the track bar's range of 0 to 255, as in Initialize.
                    trcBrightness.Value = reportConfig.Data[3];
                    lblBrightness.Text = trcBrightness.Value.ToString("000");
                }));
            }
        }
        
        
        /// <summary>
        /// Appends one line per press, for example "Button 3 pressed". BeginInvoke lets the event
        /// be raised from any thread.
        /// </summary>
        private void NotificationServer_ButtonPressed(object sender, ButtonData buttonData)
        {
            BeginInvoke((Action)(() => txtButtonsLog.AppendText(string.Format("Button {0} pressed{1}", buttonData.ButtonNumber, Environment.NewLine))));
        }

        /// <summary>
        /// Copies only the two checkbox flags. Display, LED and button fields are used elsewhere or
        /// passed through by Save.
        /// </summary>
        private void LoadSettings(ProRace2Settings settings)
        {
            chkSpeedLimiter.Checked = settings.ShowSpeedLimiterPattern;
            chkIRacingShiftLights.Checked = settings.ReadStateShiftLightsFromSimulator;
        }

        /// <summary>
        /// shiftLightCoordinates is a flat array of x,y pairs, so the pair at i belongs to LED i /
        /// 2. A hit needs a squared distance under 9: an offset of (2,2) gives 8 and hits, while
        /// (3,0) gives 9 and misses. The first matching pair wins, and -1 means no LED was hit.
        /// </summary>
        private static int GetLedHitShiftLights(int x, int y)
        {
            // Steps by 2 over the x,y pairs. The 24 entries give indices 0 to 11.
            for (int i = 0; i < shiftLightCoordinates.Length; i += 2)
            {
                int xc = shiftLightCoordinates[i];
                int yc = shiftLightCoordinates[i + 1];

                int dx = x - xc;
                int dy = y - yc;

                // Each hit circle has a radius under 3 pixels. The centres are 44 apart, so at
                // most one LED can match.
                if (dx * dx + dy * dy < 9)
                    return i / 2;
            }

            return -1;
        }

        private void shiftLightLeds_MouseClick(Object sender, MouseEventArgs e)
        {
            Control current = (Control)sender;

            // The child control's Left and Top are subtracted from the event position. A child at
            // (10, 0) clicked at (30, 40) is tested as (20, 40).
            int indexClickedLed = GetLedHitShiftLights(e.X - current.Left, e.Y - current.Top);

            // Only shift LED indices 0 to 11 can be edited.
            if (indexClickedLed >= 0 && indexClickedLed < 12)
            {
                // LEDs are looked up by Order, not by list position. If no entry has that
                // index, no dialog opens.
                LedSettingsSRH led = controllerSettings.ShiftLightSettings?.FirstOrDefault(ls => ls.Order == indexClickedLed);
                if (led != null)
                {
                    // The dialog opens on the current colour, and Cancel leaves it unchanged. The
                    // change is made only to the settings object in memory.
                    using (ColorDialog colorDialog = new ColorDialog { Color = led.Color })
                    {
                        // Passing this makes the page the owner of the colour dialog.
                        if (colorDialog.ShowDialog(this) == DialogResult.OK)
                            led.Color = colorDialog.Color;
                    }
                }
            }

            // This runs on every click, including misses (-1), so any click on an index other than
            // 0 or 13 hides the checkbox.
            chkSpeedLimiter.Visible = indexClickedLed == 0 || indexClickedLed == 13;
        }

        private void shiftLightLeds_MouseLeave(Object sender, EventArgs e)
        {
            // An empty string removes the tooltip text for that control.
            toolTip.SetToolTip((Control)sender, "");

        }

        private void shiftLightLeds_MouseMove(Object sender, MouseEventArgs e)
        {
            Control current = (Control)sender;

            // This is the same hit test as the click handler, run on every mouse move.
            int indexClickedLed = GetLedHitShiftLights(e.X - current.Left, e.Y - current.Top);

            // Indices outside 0 to 11, including -1 for a miss, clear the tooltip.
            if (indexClickedLed >= 0 && indexClickedLed < 12)
                toolTip.SetToolTip(current, this.CreateTooltipShiftLight(indexClickedLed));
            else
                toolTip.SetToolTip(current, "");
        }

        /// <summary>
        /// The label is one-based, so index 0 shows "Led #1".
        /// </summary>
        private string CreateTooltipShiftLight(int index) => $"Led #{index + 1}";

        /// <summary>
        /// This uses the hovered index as a list position, so OtherLedsSettings needs an entry at
        /// every index from 0 to 14 that can be hit.
        /// </summary>
        private string CreateTooltipOtherLeds(int index) => $"{controllerSettings.OtherLedsSettings[index].Description}";

        /// <summary>
        /// Same hit test as the shift lights, run over gearCoordinates.
        /// </summary>
        private static int GetLedHitOtherLeds(int x, int y)
        {
            // The 30 entries give 15 pairs, indices 0 to 14. The centres are 112 apart across and
            // 60 apart down.
            for (int i = 0; i < gearCoordinates.Length; i += 2)
            {
                int xc = gearCoordinates[i];
                int yc = gearCoordinates[i + 1];

                int dx = x - xc;
                int dy = y - yc;

                if (dx * dx + dy * dy < 9)
                    return i / 2;
            }

            return -1;
        }

        /// <summary>
        /// Follows the same flow as the shift-light click, but it never touches chkSpeedLimiter.
        /// </summary>
        private void othertLeds_MouseClick(Object sender, MouseEventArgs e)
        {
            Control current = (Control)sender;
            int indexClickedLed = GetLedHitOtherLeds(e.X - current.Left, e.Y - current.Top);

            // Only other-LED indices 0 to 14 are accepted, here and in the tooltip.
            if (indexClickedLed >= 0 && indexClickedLed < 15)
            {
                // Entries are found by Order, as with the shift lights, so a missing Order opens
                // no dialog.
                LedSettingsSRH led = controllerSettings.OtherLedsSettings?.FirstOrDefault(ls => ls.Order == indexClickedLed);
                if (led != null)
                {
                    using (ColorDialog colorDialog = new ColorDialog { Color = led.Color })
                    {
                        if (colorDialog.ShowDialog(this) == DialogResult.OK)
                            led.Color = colorDialog.Color;
                    }
                }
            }
        }

        private void otherLeds_MouseLeave(Object sender, EventArgs e)
        {
            // Leaving a child control clears its tooltip.
            toolTip.SetToolTip((Control)sender, "");
        }

        private void otherLeds_MouseMove(Object sender, MouseEventArgs e)
        {
            Control current = (Control)sender;

            // Runs the hit test on the pointer position shifted by the child control's offset, as
            // in the click handler.
            int indexClickedLed = BririRo.Plugins.SimracingHardware.ProRace2Config.GetLedHitOtherLeds(e.X - current.Left, e.Y - current.Top);

            // A hit reads OtherLedsSettings by position, while a miss clears the tooltip.
            if (indexClickedLed >= 0 && indexClickedLed < 15)
                toolTip.SetToolTip(current, this.CreateTooltipOtherLeds(indexClickedLed));
            else
                toolTip.SetToolTip(current, "");
        }

        /// <summary>
        /// Every scroll step sends a set-brightness report at once; the reply is not checked.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            // Uses the same 11-byte layout as the brightness query, with the set sub-command and
            // the new level in byte 3.
            HidReport report = new HidReport(11);
            report.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
            report.Data[2] = SimRacingControllerSettings.PR2_REPORT_SET_BRIGHTNESS;
            report.Data[3] = (byte)Convert.ToByte(trcBrightness.Value);

            HidReport reportConfig = GetReport(report);
            // The label follows the slider even when the device does not answer.
            lblBrightness.Text = trcBrightness.Value.ToString("000");

        }

        /// <summary>
        /// Takes the report from EnterConfigModeReport and overwrites bytes 1 to 3. The button
        /// turns red before the send, whatever the result.
        /// </summary>
        private void btnQuickConfig_Click(object sender, EventArgs e)
        {
            // Starting from EnterConfigModeReport keeps whatever that report holds beyond the
            // three bytes written here.
            HidReport report = this.Plugin.ControllerConfig.Program.EnterConfigModeReport();

            btnQuickConfig.ForeColor = Color.Red;
            report.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
            report.Data[2] = SimRacingControllerSettings.PR2_REPORT_ENTER_PROGRAM_MODE;
            report.Data[3] = SimRacingControllerSettings.PR2_QUICK_CONFIG; //unlock config for change parameters
            GetReport(report);
        }

        private void chkRotaryEncoder_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void chkToggle_CheckedChanged(object sender, EventArgs e)
        {
            
        }
  

        private void btnSerialNumber_Click(object sender, EventArgs e)
        {
            // Built from the config-mode report, like the other device actions.
            HidReport report = this.Plugin.ControllerConfig.Program.EnterConfigModeReport();

            report.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
            report.Data[2] = SimRacingControllerSettings.PR2_REPORT_EXIT_PROGRAM_MODE;
            // Index 40 requires the report from EnterConfigModeReport to hold at least 41 bytes;
            // the 11-byte reports built elsewhere in this class would be too short.
            report.Data[40] = 0xeb;
            this.GetReport(report);

            // Called directly on the UI thread. The brightness query runs here, and the label
            // update is still queued through BeginInvoke.
            timer_callback(null);        
        }

        /// <summary>
        /// Asks the device to learn a mapping for one control and button pair, then logs reply byte
        /// 4, or "RETURN NULL" when GetReport returns null.
        /// </summary>
        private void LearnButton(NumericUpDown numCtrl, NumericUpDown numButton)
        {
            // A blank line separates each learn attempt in the log.
            this.txtButtonsLog.AppendText(Environment.NewLine);
            // Bytes 1 to 4 of the config-mode report are overwritten. Any later bytes keep what
            // EnterConfigModeReport put there.
            var hidreport = this.Plugin.ControllerConfig.Program.EnterConfigModeReport();
            hidreport.Data[1] = SimRacingControllerSettings.PR2_SET_REPORT_COMMAND;
            hidreport.Data[2] = SimRacingControllerSettings.PR2_REPORT_LEARN_BUTTON;
            // Both NumericUpDown fields have Maximum 255 and the default Minimum of 0, so these
            // byte casts cannot overflow.
            hidreport.Data[3] = (byte)numCtrl.Value;
            hidreport.Data[4] = (byte)numButton.Value;
            HidReport hidreportResult = GetReport(hidreport);
            if (hidreportResult != null)
            {
                // The byte is written in decimal, so a reply byte of 12 logs "RETURN: 12".
                this.txtButtonsLog.AppendText("RETURN: " + Convert.ToString(hidreportResult.Data[4]) + "\r\n");

            }
            else
                this.txtButtonsLog.AppendText("RETURN NULL" + "\r\n");
        }
      
        private void btnUpLeft_Click(object sender, EventArgs e)
        {
            // Each Learn handler passes its own group's Control and Button fields.
            this.LearnButton(numCtrlUpLeft, numButtonUpLeft);
        }

        private void btnDownLeft_Click(object sender, EventArgs e)
        {
            this.LearnButton(numCtrlDownLeft, numButtonDownLeft);
        }

        private void btnUpRight_Click(object sender, EventArgs e)
        {
            this.LearnButton(numCtrlUpRight, numButtonUpRight);
        }

        /// <summary>
        /// This is the Learn button of the Down Right group.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.LearnButton(numCtrlDownRight, numButtonDownRight);
        }

        private void chkIRacingShiftLights_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkDonBlinkGear_CheckedChanged(object sender, EventArgs e)
        {
            // The gear number can only be edited while the checkbox is ticked; it starts disabled.
            txtDontBlinkGear.Enabled = chkDonBlinkGear.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the ToolTip created with it in InitializeComponent, so disposing it
            // also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, lays it out and wires its handlers. The SuspendLayout and
        /// BeginInit calls at the start pair with ResumeLayout and EndInit at the end, so the
        /// property changes apply as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBrightness = new System.Windows.Forms.TabPage();
            this.grpGear = new System.Windows.Forms.GroupBox();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.trcBrightness = new System.Windows.Forms.TrackBar();
            this.btnSerialNumber = new System.Windows.Forms.Button();
            this.chkDonBlinkGear = new System.Windows.Forms.CheckBox();
            this.lblDontBlinkGear = new System.Windows.Forms.Label();
            this.txtDontBlinkGear = new System.Windows.Forms.NumericUpDown();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkShowDataDescription = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstRightDisplays = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lstLeftDisplays = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabShiftLights = new System.Windows.Forms.TabPage();
            this.btnQuickConfig = new System.Windows.Forms.Button();
            this.chkSpeedLimiter = new System.Windows.Forms.CheckBox();
            this.chkIRacingShiftLights = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelShiftLight = new System.Windows.Forms.Panel();
            this.tabOtherLEDs = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.panelOtherLeds = new System.Windows.Forms.Panel();
            this.tabPageButtons = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkRotaryEncoder0102 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0304 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0506 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0708 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0910 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1112 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1314 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1516 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbPollingInverval = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkToggle01 = new System.Windows.Forms.CheckBox();
            this.chkToggle02 = new System.Windows.Forms.CheckBox();
            this.chkToggle03 = new System.Windows.Forms.CheckBox();
            this.chkToggle04 = new System.Windows.Forms.CheckBox();
            this.chkToggle05 = new System.Windows.Forms.CheckBox();
            this.chkToggle06 = new System.Windows.Forms.CheckBox();
            this.chkToggle07 = new System.Windows.Forms.CheckBox();
            this.chkToggle08 = new System.Windows.Forms.CheckBox();
            this.chkToggle09 = new System.Windows.Forms.CheckBox();
            this.chkToggle10 = new System.Windows.Forms.CheckBox();
            this.chkToggle11 = new System.Windows.Forms.CheckBox();
            this.chkToggle12 = new System.Windows.Forms.CheckBox();
            this.chkToggle13 = new System.Windows.Forms.CheckBox();
            this.chkToggle14 = new System.Windows.Forms.CheckBox();
            this.chkToggle15 = new System.Windows.Forms.CheckBox();
            this.chkToggle16 = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numCtrlUpLeft = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numButtonUpLeft = new System.Windows.Forms.NumericUpDown();
            this.btnUpLeft = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numCtrlDownLeft = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numButtonDownLeft = new System.Windows.Forms.NumericUpDown();
            this.btnDownLeft = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numCtrlUpRight = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numButtonUpRight = new System.Windows.Forms.NumericUpDown();
            this.btnUpRight = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numCtrlDownRight = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numButtonDownRight = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtButtonsLog = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPageBrightness.SuspendLayout();
            this.grpGear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDontBlinkGear)).BeginInit();
            this.tabPageData.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabShiftLights.SuspendLayout();
            this.tabOtherLEDs.SuspendLayout();
            this.tabPageButtons.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlUpLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonUpLeft)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlDownLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonDownLeft)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlUpRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonUpRight)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlDownRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonDownRight)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBrightness);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Controls.Add(this.tabShiftLights);
            this.tabControl1.Controls.Add(this.tabOtherLEDs);
            this.tabControl1.Controls.Add(this.tabPageButtons);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageBrightness
            // 
            this.tabPageBrightness.Controls.Add(this.grpGear);
            this.tabPageBrightness.Controls.Add(this.btnSerialNumber);
            this.tabPageBrightness.Controls.Add(this.chkDonBlinkGear);
            this.tabPageBrightness.Controls.Add(this.lblDontBlinkGear);
            this.tabPageBrightness.Controls.Add(this.txtDontBlinkGear);
            this.tabPageBrightness.Name = "tabPageBrightness";
            this.tabPageBrightness.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBrightness.Text = "Brightness";
            this.tabPageBrightness.UseVisualStyleBackColor = true;
            // 
            // grpGear
            // 
            this.grpGear.Controls.Add(this.trcBrightness);
            this.grpGear.Controls.Add(this.lblBrightness);
            this.grpGear.Location = new System.Drawing.Point(8, 8);
            this.grpGear.Name = "grpGear";
            this.grpGear.Size = new System.Drawing.Size(300, 80);
            this.grpGear.Text = "Brightness";
            // 
            // trcBrightness
            // 
            this.trcBrightness.Location = new System.Drawing.Point(8, 20);
            this.trcBrightness.Maximum = 255;
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Size = new System.Drawing.Size(220, 45);
            this.trcBrightness.TickFrequency = 16;
            this.trcBrightness.Scroll += new System.EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(240, 24);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Text = "000";
            // 
            // btnSerialNumber
            // 
            this.btnSerialNumber.Location = new System.Drawing.Point(8, 96);
            this.btnSerialNumber.Name = "btnSerialNumber";
            this.btnSerialNumber.Size = new System.Drawing.Size(120, 23);
            this.btnSerialNumber.Text = "Serial Number";
            this.btnSerialNumber.UseVisualStyleBackColor = true;
            this.btnSerialNumber.Click += new System.EventHandler(this.btnSerialNumber_Click);
            // 
            // chkDonBlinkGear
            // 
            this.chkDonBlinkGear.AutoSize = true;
            this.chkDonBlinkGear.Location = new System.Drawing.Point(8, 130);
            this.chkDonBlinkGear.Name = "chkDonBlinkGear";
            this.chkDonBlinkGear.Text = "Don't blink gear";
            this.chkDonBlinkGear.UseVisualStyleBackColor = true;
            this.chkDonBlinkGear.CheckedChanged += new System.EventHandler(this.chkDonBlinkGear_CheckedChanged);
            // 
            // lblDontBlinkGear
            // 
            this.lblDontBlinkGear.AutoSize = true;
            this.lblDontBlinkGear.Location = new System.Drawing.Point(8, 158);
            this.lblDontBlinkGear.Name = "lblDontBlinkGear";
            this.lblDontBlinkGear.Text = "Gear:";
            // 
            // txtDontBlinkGear
            // 
            this.txtDontBlinkGear.Enabled = false;
            this.txtDontBlinkGear.Location = new System.Drawing.Point(60, 156);
            this.txtDontBlinkGear.Name = "txtDontBlinkGear";
            this.txtDontBlinkGear.Size = new System.Drawing.Size(60, 20);
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.groupBox2);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageData.Text = "Data";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lstLeftDisplays);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.lstRightDisplays);
            this.groupBox2.Controls.Add(this.chkShowDataDescription);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Displays";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Left display";
            // 
            // lstLeftDisplays
            // 
            this.lstLeftDisplays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader2 });
            this.lstLeftDisplays.FullRowSelect = true;
            this.lstLeftDisplays.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstLeftDisplays.HideSelection = false;
            this.lstLeftDisplays.Location = new System.Drawing.Point(8, 38);
            this.lstLeftDisplays.MultiSelect = false;
            this.lstLeftDisplays.Name = "lstLeftDisplays";
            this.lstLeftDisplays.Size = new System.Drawing.Size(270, 320);
            this.lstLeftDisplays.UseCompatibleStateImageBehavior = false;
            this.lstLeftDisplays.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 245;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(290, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Right display";
            // 
            // lstRightDisplays
            // 
            this.lstRightDisplays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
            this.lstRightDisplays.FullRowSelect = true;
            this.lstRightDisplays.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstRightDisplays.HideSelection = false;
            this.lstRightDisplays.Location = new System.Drawing.Point(290, 38);
            this.lstRightDisplays.MultiSelect = false;
            this.lstRightDisplays.Name = "lstRightDisplays";
            this.lstRightDisplays.Size = new System.Drawing.Size(270, 320);
            this.lstRightDisplays.UseCompatibleStateImageBehavior = false;
            this.lstRightDisplays.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 245;
            // 
            // chkShowDataDescription
            // 
            this.chkShowDataDescription.AutoSize = true;
            this.chkShowDataDescription.Location = new System.Drawing.Point(8, 366);
            this.chkShowDataDescription.Name = "chkShowDataDescription";
            this.chkShowDataDescription.Text = "Show data description";
            this.chkShowDataDescription.UseVisualStyleBackColor = true;
            // 
            // tabShiftLights
            // 
            this.tabShiftLights.Controls.Add(this.panelShiftLight);
            this.tabShiftLights.Controls.Add(this.label7);
            this.tabShiftLights.Controls.Add(this.chkSpeedLimiter);
            this.tabShiftLights.Controls.Add(this.chkIRacingShiftLights);
            this.tabShiftLights.Controls.Add(this.btnQuickConfig);
            this.tabShiftLights.Name = "tabShiftLights";
            this.tabShiftLights.Padding = new System.Windows.Forms.Padding(3);
            this.tabShiftLights.Text = "Shift Lights";
            this.tabShiftLights.UseVisualStyleBackColor = true;
            // 
            // panelShiftLight
            // 
            this.panelShiftLight.Location = new System.Drawing.Point(8, 8);
            this.panelShiftLight.Name = "panelShiftLight";
            this.panelShiftLight.Size = new System.Drawing.Size(560, 80);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 96);
            this.label7.Name = "label7";
            this.label7.Text = "Click a LED to change its color";
            // 
            // chkSpeedLimiter
            // 
            this.chkSpeedLimiter.AutoSize = true;
            this.chkSpeedLimiter.Location = new System.Drawing.Point(8, 120);
            this.chkSpeedLimiter.Name = "chkSpeedLimiter";
            this.chkSpeedLimiter.Text = "Speed limiter";
            this.chkSpeedLimiter.UseVisualStyleBackColor = true;
            // 
            // chkIRacingShiftLights
            // 
            this.chkIRacingShiftLights.AutoSize = true;
            this.chkIRacingShiftLights.Location = new System.Drawing.Point(8, 144);
            this.chkIRacingShiftLights.Name = "chkIRacingShiftLights";
            this.chkIRacingShiftLights.Text = "iRacing shift lights";
            this.chkIRacingShiftLights.UseVisualStyleBackColor = true;
            this.chkIRacingShiftLights.CheckedChanged += new System.EventHandler(this.chkIRacingShiftLights_CheckedChanged);
            // 
            // btnQuickConfig
            // 
            this.btnQuickConfig.Location = new System.Drawing.Point(8, 172);
            this.btnQuickConfig.Name = "btnQuickConfig";
            this.btnQuickConfig.Size = new System.Drawing.Size(120, 23);
            this.btnQuickConfig.Text = "Quick Config";
            this.btnQuickConfig.UseVisualStyleBackColor = true;
            this.btnQuickConfig.Click += new System.EventHandler(this.btnQuickConfig_Click);
            // 
            // tabOtherLEDs
            // 
            this.tabOtherLEDs.Controls.Add(this.panelOtherLeds);
            this.tabOtherLEDs.Controls.Add(this.label8);
            this.tabOtherLEDs.Name = "tabOtherLEDs";
            this.tabOtherLEDs.Padding = new System.Windows.Forms.Padding(3);
            this.tabOtherLEDs.Text = "Other LEDs";
            this.tabOtherLEDs.UseVisualStyleBackColor = true;
            // 
            // panelOtherLeds
            // 
            this.panelOtherLeds.Location = new System.Drawing.Point(8, 8);
            this.panelOtherLeds.Name = "panelOtherLeds";
            this.panelOtherLeds.Size = new System.Drawing.Size(560, 200);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 216);
            this.label8.Name = "label8";
            this.label8.Text = "Click a LED to change its color";
            // 
            // tabPageButtons
            // 
            this.tabPageButtons.Controls.Add(this.groupBox1);
            this.tabPageButtons.Controls.Add(this.groupBox4);
            this.tabPageButtons.Controls.Add(this.groupBox3);
            this.tabPageButtons.Controls.Add(this.groupBox5);
            this.tabPageButtons.Controls.Add(this.groupBox6);
            this.tabPageButtons.Controls.Add(this.groupBox8);
            this.tabPageButtons.Controls.Add(this.groupBox7);
            this.tabPageButtons.Controls.Add(this.groupBox9);
            this.tabPageButtons.Name = "tabPageButtons";
            this.tabPageButtons.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageButtons.Text = "Buttons";
            this.tabPageButtons.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0102);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0304);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0506);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0708);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0910);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1112);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1314);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1516);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 130);
            this.groupBox1.Text = "Rotary Encoders";
            // 
            // chkRotaryEncoder0102
            // 
            this.chkRotaryEncoder0102.AutoSize = true;
            this.chkRotaryEncoder0102.Location = new System.Drawing.Point(10, 20);
            this.chkRotaryEncoder0102.Name = "chkRotaryEncoder0102";
            this.chkRotaryEncoder0102.Text = "Encoder 01-02";
            this.chkRotaryEncoder0102.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder0102.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0304
            // 
            this.chkRotaryEncoder0304.AutoSize = true;
            this.chkRotaryEncoder0304.Location = new System.Drawing.Point(10, 44);
            this.chkRotaryEncoder0304.Name = "chkRotaryEncoder0304";
            this.chkRotaryEncoder0304.Text = "Encoder 03-04";
            this.chkRotaryEncoder0304.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder0304.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0506
            // 
            this.chkRotaryEncoder0506.AutoSize = true;
            this.chkRotaryEncoder0506.Location = new System.Drawing.Point(10, 68);
            this.chkRotaryEncoder0506.Name = "chkRotaryEncoder0506";
            this.chkRotaryEncoder0506.Text = "Encoder 05-06";
            this.chkRotaryEncoder0506.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder0506.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0708
            // 
            this.chkRotaryEncoder0708.AutoSize = true;
            this.chkRotaryEncoder0708.Location = new System.Drawing.Point(10, 92);
            this.chkRotaryEncoder0708.Name = "chkRotaryEncoder0708";
            this.chkRotaryEncoder0708.Text = "Encoder 07-08";
            this.chkRotaryEncoder0708.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder0708.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0910
            // 
            this.chkRotaryEncoder0910.AutoSize = true;
            this.chkRotaryEncoder0910.Location = new System.Drawing.Point(105, 20);
            this.chkRotaryEncoder0910.Name = "chkRotaryEncoder0910";
            this.chkRotaryEncoder0910.Text = "Encoder 09-10";
            this.chkRotaryEncoder0910.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder0910.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1112
            // 
            this.chkRotaryEncoder1112.AutoSize = true;
            this.chkRotaryEncoder1112.Location = new System.Drawing.Point(105, 44);
            this.chkRotaryEncoder1112.Name = "chkRotaryEncoder1112";
            this.chkRotaryEncoder1112.Text = "Encoder 11-12";
            this.chkRotaryEncoder1112.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder1112.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1314
            // 
            this.chkRotaryEncoder1314.AutoSize = true;
            this.chkRotaryEncoder1314.Location = new System.Drawing.Point(105, 68);
            this.chkRotaryEncoder1314.Name = "chkRotaryEncoder1314";
            this.chkRotaryEncoder1314.Text = "Encoder 13-14";
            this.chkRotaryEncoder1314.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder1314.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1516
            // 
            this.chkRotaryEncoder1516.AutoSize = true;
            this.chkRotaryEncoder1516.Location = new System.Drawing.Point(105, 92);
            this.chkRotaryEncoder1516.Name = "chkRotaryEncoder1516";
            this.chkRotaryEncoder1516.Text = "Encoder 15-16";
            this.chkRotaryEncoder1516.UseVisualStyleBackColor = true;
            this.chkRotaryEncoder1516.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkToggle01);
            this.groupBox4.Controls.Add(this.chkToggle02);
            this.groupBox4.Controls.Add(this.chkToggle03);
            this.groupBox4.Controls.Add(this.chkToggle04);
            this.groupBox4.Controls.Add(this.chkToggle05);
            this.groupBox4.Controls.Add(this.chkToggle06);
            this.groupBox4.Controls.Add(this.chkToggle07);
            this.groupBox4.Controls.Add(this.chkToggle08);
            this.groupBox4.Controls.Add(this.chkToggle09);
            this.groupBox4.Controls.Add(this.chkToggle10);
            this.groupBox4.Controls.Add(this.chkToggle11);
            this.groupBox4.Controls.Add(this.chkToggle12);
            this.groupBox4.Controls.Add(this.chkToggle13);
            this.groupBox4.Controls.Add(this.chkToggle14);
            this.groupBox4.Controls.Add(this.chkToggle15);
            this.groupBox4.Controls.Add(this.chkToggle16);
            this.groupBox4.Location = new System.Drawing.Point(216, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(370, 130);
            this.groupBox4.Text = "Toggles";
            // 
            // chkToggle01
            // 
            this.chkToggle01.AutoSize = true;
            this.chkToggle01.Location = new System.Drawing.Point(10, 20);
            this.chkToggle01.Name = "chkToggle01";
            this.chkToggle01.Text = "Toggle 01";
            this.chkToggle01.UseVisualStyleBackColor = true;
            this.chkToggle01.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle02
            // 
            this.chkToggle02.AutoSize = true;
            this.chkToggle02.Location = new System.Drawing.Point(100, 20);
            this.chkToggle02.Name = "chkToggle02";
            this.chkToggle02.Text = "Toggle 02";
            this.chkToggle02.UseVisualStyleBackColor = true;
            this.chkToggle02.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle03
            // 
            this.chkToggle03.AutoSize = true;
            this.chkToggle03.Location = new System.Drawing.Point(190, 20);
            this.chkToggle03.Name = "chkToggle03";
            this.chkToggle03.Text = "Toggle 03";
            this.chkToggle03.UseVisualStyleBackColor = true;
            this.chkToggle03.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle04
            // 
            this.chkToggle04.AutoSize = true;
            this.chkToggle04.Location = new System.Drawing.Point(280, 20);
            this.chkToggle04.Name = "chkToggle04";
            this.chkToggle04.Text = "Toggle 04";
            this.chkToggle04.UseVisualStyleBackColor = true;
            this.chkToggle04.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle05
            // 
            this.chkToggle05.AutoSize = true;
            this.chkToggle05.Location = new System.Drawing.Point(10, 44);
            this.chkToggle05.Name = "chkToggle05";
            this.chkToggle05.Text = "Toggle 05";
            this.chkToggle05.UseVisualStyleBackColor = true;
            this.chkToggle05.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle06
            // 
            this.chkToggle06.AutoSize = true;
            this.chkToggle06.Location = new System.Drawing.Point(100, 44);
            this.chkToggle06.Name = "chkToggle06";
            this.chkToggle06.Text = "Toggle 06";
            this.chkToggle06.UseVisualStyleBackColor = true;
            this.chkToggle06.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle07
            // 
            this.chkToggle07.AutoSize = true;
            this.chkToggle07.Location = new System.Drawing.Point(190, 44);
            this.chkToggle07.Name = "chkToggle07";
            this.chkToggle07.Text = "Toggle 07";
            this.chkToggle07.UseVisualStyleBackColor = true;
            this.chkToggle07.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle08
            // 
            this.chkToggle08.AutoSize = true;
            this.chkToggle08.Location = new System.Drawing.Point(280, 44);
            this.chkToggle08.Name = "chkToggle08";
            this.chkToggle08.Text = "Toggle 08";
            this.chkToggle08.UseVisualStyleBackColor = true;
            this.chkToggle08.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle09
            // 
            this.chkToggle09.AutoSize = true;
            this.chkToggle09.Location = new System.Drawing.Point(10, 68);
            this.chkToggle09.Name = "chkToggle09";
            this.chkToggle09.Text = "Toggle 09";
            this.chkToggle09.UseVisualStyleBackColor = true;
            this.chkToggle09.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle10
            // 
            this.chkToggle10.AutoSize = true;
            this.chkToggle10.Location = new System.Drawing.Point(100, 68);
            this.chkToggle10.Name = "chkToggle10";
            this.chkToggle10.Text = "Toggle 10";
            this.chkToggle10.UseVisualStyleBackColor = true;
            this.chkToggle10.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle11
            // 
            this.chkToggle11.AutoSize = true;
            this.chkToggle11.Location = new System.Drawing.Point(190, 68);
            this.chkToggle11.Name = "chkToggle11";
            this.chkToggle11.Text = "Toggle 11";
            this.chkToggle11.UseVisualStyleBackColor = true;
            this.chkToggle11.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle12
            // 
            this.chkToggle12.AutoSize = true;
            this.chkToggle12.Location = new System.Drawing.Point(280, 68);
            this.chkToggle12.Name = "chkToggle12";
            this.chkToggle12.Text = "Toggle 12";
            this.chkToggle12.UseVisualStyleBackColor = true;
            this.chkToggle12.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle13
            // 
            this.chkToggle13.AutoSize = true;
            this.chkToggle13.Location = new System.Drawing.Point(10, 92);
            this.chkToggle13.Name = "chkToggle13";
            this.chkToggle13.Text = "Toggle 13";
            this.chkToggle13.UseVisualStyleBackColor = true;
            this.chkToggle13.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle14
            // 
            this.chkToggle14.AutoSize = true;
            this.chkToggle14.Location = new System.Drawing.Point(100, 92);
            this.chkToggle14.Name = "chkToggle14";
            this.chkToggle14.Text = "Toggle 14";
            this.chkToggle14.UseVisualStyleBackColor = true;
            this.chkToggle14.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle15
            // 
            this.chkToggle15.AutoSize = true;
            this.chkToggle15.Location = new System.Drawing.Point(190, 92);
            this.chkToggle15.Name = "chkToggle15";
            this.chkToggle15.Text = "Toggle 15";
            this.chkToggle15.UseVisualStyleBackColor = true;
            this.chkToggle15.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle16
            // 
            this.chkToggle16.AutoSize = true;
            this.chkToggle16.Location = new System.Drawing.Point(280, 92);
            this.chkToggle16.Name = "chkToggle16";
            this.chkToggle16.Text = "Toggle 16";
            this.chkToggle16.UseVisualStyleBackColor = true;
            this.chkToggle16.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.cmbPollingInverval);
            this.groupBox3.Location = new System.Drawing.Point(8, 144);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 56);
            this.groupBox3.Text = "Polling";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 24);
            this.label13.Name = "label13";
            this.label13.Text = "Interval";
            // 
            // cmbPollingInverval
            // 
            this.cmbPollingInverval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPollingInverval.Items.AddRange(new object[] { "1 ms", "2 ms", "4 ms", "8 ms", "16 ms" });
            this.cmbPollingInverval.Location = new System.Drawing.Point(70, 20);
            this.cmbPollingInverval.Name = "cmbPollingInverval";
            this.cmbPollingInverval.Size = new System.Drawing.Size(120, 21);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.numCtrlUpLeft);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.numButtonUpLeft);
            this.groupBox5.Controls.Add(this.btnUpLeft);
            this.groupBox5.Location = new System.Drawing.Point(8, 206);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(140, 100);
            this.groupBox5.Text = "Up Left";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 22);
            this.label9.Name = "label9";
            this.label9.Text = "Control";
            // 
            // numCtrlUpLeft
            // 
            this.numCtrlUpLeft.Location = new System.Drawing.Point(60, 20);
            this.numCtrlUpLeft.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numCtrlUpLeft.Name = "numCtrlUpLeft";
            this.numCtrlUpLeft.Size = new System.Drawing.Size(70, 20);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 48);
            this.label10.Name = "label10";
            this.label10.Text = "Button";
            // 
            // numButtonUpLeft
            // 
            this.numButtonUpLeft.Location = new System.Drawing.Point(60, 46);
            this.numButtonUpLeft.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numButtonUpLeft.Name = "numButtonUpLeft";
            this.numButtonUpLeft.Size = new System.Drawing.Size(70, 20);
            // 
            // btnUpLeft
            // 
            this.btnUpLeft.Location = new System.Drawing.Point(8, 72);
            this.btnUpLeft.Name = "btnUpLeft";
            this.btnUpLeft.Size = new System.Drawing.Size(122, 23);
            this.btnUpLeft.Text = "Learn";
            this.btnUpLeft.UseVisualStyleBackColor = true;
            this.btnUpLeft.Click += new System.EventHandler(this.btnUpLeft_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.numCtrlDownLeft);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.numButtonDownLeft);
            this.groupBox6.Controls.Add(this.btnDownLeft);
            this.groupBox6.Location = new System.Drawing.Point(152, 206);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(140, 100);
            this.groupBox6.Text = "Down Left";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 22);
            this.label11.Name = "label11";
            this.label11.Text = "Control";
            // 
            // numCtrlDownLeft
            // 
            this.numCtrlDownLeft.Location = new System.Drawing.Point(60, 20);
            this.numCtrlDownLeft.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numCtrlDownLeft.Name = "numCtrlDownLeft";
            this.numCtrlDownLeft.Size = new System.Drawing.Size(70, 20);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 48);
            this.label12.Name = "label12";
            this.label12.Text = "Button";
            // 
            // numButtonDownLeft
            // 
            this.numButtonDownLeft.Location = new System.Drawing.Point(60, 46);
            this.numButtonDownLeft.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numButtonDownLeft.Name = "numButtonDownLeft";
            this.numButtonDownLeft.Size = new System.Drawing.Size(70, 20);
            // 
            // btnDownLeft
            // 
            this.btnDownLeft.Location = new System.Drawing.Point(8, 72);
            this.btnDownLeft.Name = "btnDownLeft";
            this.btnDownLeft.Size = new System.Drawing.Size(122, 23);
            this.btnDownLeft.Text = "Learn";
            this.btnDownLeft.UseVisualStyleBackColor = true;
            this.btnDownLeft.Click += new System.EventHandler(this.btnDownLeft_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.Controls.Add(this.numCtrlUpRight);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.numButtonUpRight);
            this.groupBox8.Controls.Add(this.btnUpRight);
            this.groupBox8.Location = new System.Drawing.Point(296, 206);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(140, 100);
            this.groupBox8.Text = "Up Right";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 22);
            this.label5.Name = "label5";
            this.label5.Text = "Control";
            // 
            // numCtrlUpRight
            // 
            this.numCtrlUpRight.Location = new System.Drawing.Point(60, 20);
            this.numCtrlUpRight.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numCtrlUpRight.Name = "numCtrlUpRight";
            this.numCtrlUpRight.Size = new System.Drawing.Size(70, 20);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 48);
            this.label6.Name = "label6";
            this.label6.Text = "Button";
            // 
            // numButtonUpRight
            // 
            this.numButtonUpRight.Location = new System.Drawing.Point(60, 46);
            this.numButtonUpRight.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numButtonUpRight.Name = "numButtonUpRight";
            this.numButtonUpRight.Size = new System.Drawing.Size(70, 20);
            // 
            // btnUpRight
            // 
            this.btnUpRight.Location = new System.Drawing.Point(8, 72);
            this.btnUpRight.Name = "btnUpRight";
            this.btnUpRight.Size = new System.Drawing.Size(122, 23);
            this.btnUpRight.Text = "Learn";
            this.btnUpRight.UseVisualStyleBackColor = true;
            this.btnUpRight.Click += new System.EventHandler(this.btnUpRight_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label3);
            this.groupBox7.Controls.Add(this.numCtrlDownRight);
            this.groupBox7.Controls.Add(this.label4);
            this.groupBox7.Controls.Add(this.numButtonDownRight);
            this.groupBox7.Controls.Add(this.button1);
            this.groupBox7.Location = new System.Drawing.Point(440, 206);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(140, 100);
            this.groupBox7.Text = "Down Right";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 22);
            this.label3.Name = "label3";
            this.label3.Text = "Control";
            // 
            // numCtrlDownRight
            // 
            this.numCtrlDownRight.Location = new System.Drawing.Point(60, 20);
            this.numCtrlDownRight.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numCtrlDownRight.Name = "numCtrlDownRight";
            this.numCtrlDownRight.Size = new System.Drawing.Size(70, 20);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Name = "label4";
            this.label4.Text = "Button";
            // 
            // numButtonDownRight
            // 
            this.numButtonDownRight.Location = new System.Drawing.Point(60, 46);
            this.numButtonDownRight.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numButtonDownRight.Name = "numButtonDownRight";
            this.numButtonDownRight.Size = new System.Drawing.Size(70, 20);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 72);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(122, 23);
            this.button1.Text = "Learn";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.txtButtonsLog);
            this.groupBox9.Location = new System.Drawing.Point(8, 312);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(578, 100);
            this.groupBox9.Text = "Log";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 18);
            this.label14.Name = "label14";
            this.label14.Text = "Returned values";
            // 
            // txtButtonsLog
            // 
            this.txtButtonsLog.Location = new System.Drawing.Point(8, 36);
            this.txtButtonsLog.Multiline = true;
            this.txtButtonsLog.Name = "txtButtonsLog";
            this.txtButtonsLog.ReadOnly = true;
            this.txtButtonsLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtButtonsLog.Size = new System.Drawing.Size(562, 56);
            // 
            // ProRace2Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ProRace2Config";
            this.Size = new System.Drawing.Size(604, 450);
            this.tabControl1.ResumeLayout(false);
            this.tabPageBrightness.ResumeLayout(false);
            this.tabPageBrightness.PerformLayout();
            this.grpGear.ResumeLayout(false);
            this.grpGear.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDontBlinkGear)).EndInit();
            this.tabPageData.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabShiftLights.ResumeLayout(false);
            this.tabShiftLights.PerformLayout();
            this.tabOtherLEDs.ResumeLayout(false);
            this.tabOtherLEDs.PerformLayout();
            this.tabPageButtons.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlUpLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonUpLeft)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlDownLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonDownLeft)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlUpRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonUpRight)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCtrlDownRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numButtonDownRight)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This container is passed to the ToolTip so that Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A single tooltip serves both LED panels. The hover handlers replace its text for each
        /// child control.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TabPage tabPageButtons;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkToggle16;
        private System.Windows.Forms.CheckBox chkToggle15;
        private System.Windows.Forms.CheckBox chkToggle14;
        private System.Windows.Forms.CheckBox chkToggle13;
        private System.Windows.Forms.CheckBox chkToggle12;
        private System.Windows.Forms.CheckBox chkToggle11;
        private System.Windows.Forms.CheckBox chkToggle10;
        private System.Windows.Forms.CheckBox chkToggle09;
        private System.Windows.Forms.CheckBox chkToggle08;
        private System.Windows.Forms.CheckBox chkToggle07;
        private System.Windows.Forms.CheckBox chkToggle06;
        private System.Windows.Forms.CheckBox chkToggle05;
        private System.Windows.Forms.CheckBox chkToggle04;
        private System.Windows.Forms.CheckBox chkToggle03;
        private System.Windows.Forms.CheckBox chkToggle02;
        private System.Windows.Forms.CheckBox chkToggle01;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Its items run 1, 2, 4, 8 and 16 ms, with a drop-down list style that allows no typed
        /// values.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPollingInverval;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkRotaryEncoder1516;
        private System.Windows.Forms.CheckBox chkRotaryEncoder1314;
        private System.Windows.Forms.CheckBox chkRotaryEncoder1112;
        private System.Windows.Forms.CheckBox chkRotaryEncoder0910;
        private System.Windows.Forms.CheckBox chkRotaryEncoder0708;
        private System.Windows.Forms.CheckBox chkRotaryEncoder0506;
        private System.Windows.Forms.CheckBox chkRotaryEncoder0304;
        private System.Windows.Forms.CheckBox chkRotaryEncoder0102;
        private System.Windows.Forms.TabPage tabOtherLEDs;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panelOtherLeds;
        private System.Windows.Forms.TabPage tabShiftLights;
        private System.Windows.Forms.Button btnQuickConfig;
        private System.Windows.Forms.CheckBox chkSpeedLimiter;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Mouse positions over this panel's children are tested against shiftLightCoordinates.
        /// </summary>
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkShowDataDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// These lists are single-select, and each row's Tag carries the ProRaceDisplayedDataItem
        /// that Save stores.
        /// </summary>
        private System.Windows.Forms.ListView lstRightDisplays;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView lstLeftDisplays;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPageBrightness;
        private System.Windows.Forms.Button btnSerialNumber;
        private System.Windows.Forms.GroupBox grpGear;
        private System.Windows.Forms.Label lblBrightness;
        /// <summary>
        /// Range 0 to 255. Its Scroll event sends the level to the device immediately.
        /// </summary>
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown numButtonUpLeft;
        private System.Windows.Forms.NumericUpDown numCtrlUpLeft;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.NumericUpDown numButtonDownRight;
        private System.Windows.Forms.NumericUpDown numCtrlDownRight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.NumericUpDown numButtonUpRight;
        private System.Windows.Forms.NumericUpDown numCtrlUpRight;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.NumericUpDown numButtonDownLeft;
        private System.Windows.Forms.NumericUpDown numCtrlDownLeft;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox9;
        /// <summary>
        /// A read-only multiline log written by LearnButton and by the button-press handler.
        /// </summary>
        private System.Windows.Forms.TextBox txtButtonsLog;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnUpLeft;
        private System.Windows.Forms.Button btnUpRight;
        private System.Windows.Forms.Button btnDownLeft;
        /// <summary>
        /// The Learn button of the Down Right group.
        /// </summary>
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chkIRacingShiftLights;
        private System.Windows.Forms.Label lblDontBlinkGear;
        private System.Windows.Forms.CheckBox chkDonBlinkGear;
        /// <summary>
        /// Enabled only while chkDonBlinkGear is ticked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtDontBlinkGear;
    }
    }
