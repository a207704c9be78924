/*
 * Provides the settings page for one controller. Initialize chooses a ProRace3Settings object,
 * fills the tab controls from it and only then stores it in controllerSettings. From then on, the
 * checkbox handlers write their groups back into that object as the user edits. The two LED panels
 * turn the mouse x position into an LED index, edit the settings through IRacingHelper and hand
 * the whole object to the plugin, keyed by SerialNumber and ProductId. Save copies the edited
 * values into the settings object the caller passes. Import reads an XML file into a new settings
 * object and refills the form, while export writes the plugin's stored settings to XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.SimracingHardware;
using BririRo.Common.Framework;
using BririRo.Common.UsbLibrary;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BririRo.Common.Framework.Keys;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Implements IBaseControllerConfig through Initialize, Save and Unload. The constructor only
    /// builds the controls, so Initialize must run before any handler that uses Plugin or
    /// controllerSettings.
    /// </summary>
    internal class ProRace3Config : UserControl, IBaseControllerConfig
    {
        /// <summary>
        /// The working object that the handlers edit. It stays null until the end of Initialize,
        /// and stays null for good when no ProRace3Settings is found; in that case the
        /// CheckedChanged handlers and Save return early.
        /// </summary>
        private ProRace3Settings controllerSettings;

        /// <summary>
        /// Local reference to the main plugin class, as setup object needs access
        /// </summary>
        private SimRacingHardwarePlugin _plugin;

        /// <summary>
        /// Wraps _plugin with no checks. Initialize sets it, and every handler here that reaches
        /// the device or the stored settings goes through this property.
        /// </summary>
        private SimRacingHardwarePlugin Plugin
        {
            get { return _plugin; }
            set { _plugin = value; }
        }

        /// <summary>
        /// Together with ProductId, this identifies the device in every call to the plugin.
        /// </summary>
        public string SerialNumber { get; private set; }


        /// <summary>
        /// Copied from the device in Initialize, even when a friendly name replaces the serial
        /// number.
        /// </summary>
        public int ProductId { get; private set; }

        public ProRace3Config()
        {
            InitializeComponent();
        }

        public void Initialize(SpecifiedDevice device, AbstractControllerSettings controllerSetting, SimRacingHardwarePlugin plugin)
        {
            this.Plugin = plugin;
            // The settings passed in are used when they are a ProRace3Settings. Only otherwise
            // does the plugin lookup run, and with a null plugin the null-conditional leaves
            // settings null. A lookup result of another type also becomes null through the as
            // cast.
            ProRace3Settings settings = (controllerSetting as ProRace3Settings) ?? (plugin?.GetSettings(device.SerialNumber, device.ProductId) as ProRace3Settings);
            // A non-empty friendly name replaces the raw serial. For example, friendly name "Wheel
            // A" with device serial "X1" gives "Wheel A", and an empty name gives "X1". The name
            // is read from controllerSetting even when that object is not a ProRace3Settings.
            SerialNumber = string.IsNullOrEmpty(controllerSetting?.SerialNumberFriendlyName) ? device.SerialNumber : controllerSetting.SerialNumberFriendlyName;
            ProductId = device.ProductId;
            // The boxes are set before controllerSettings, so their handlers copy nothing while
            // loading. The ProRace4 and ProRace5 tabs have no ProRace3Settings and keep the
            // controls' defaults.
            if (settings != null)
            {
                LoadSettings(settings);
                // Assigning a Value above Maximum makes a TrackBar throw
                // ArgumentOutOfRangeException, so Math.Min caps it. With the default maximum of
                // 10, a stored brightness of 200 shows as 10. A byte is never below the default
                // minimum of 0.
                trcBrightness.Value = Math.Min((int)settings.Brightness, trcBrightness.Maximum);
                // The label is set here because TrackBar.Scroll is raised only by user input, not
                // by assigning Value in code.
                lblBrightness.Text = "" + trcBrightness.Value;
                // Neither this box nor chkShowDataDescription has a CheckedChanged handler, so
                // their state matters only when Save reads it.
                chkSpeedLimiter.Checked = settings.ShowSpeedLimiterPattern;
                chkShowDataDescription.Checked = settings.ShowDescriptionOnDataChanges;
            }
            controllerSettings = settings;
        }

        public void Unload()
        {
            // Passing Timeout.Infinite as both the due time and the period stops further
            // callbacks. The null-conditional skips the call when there is no timer.
            timer?.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Save(AbstractControllerSettings abstractControllerSettings)
        {
            // The boxes are copied into controllerSettings as they change; the new settings take
            // them, and what the page does not edit, from there.
            ProRace3Settings settings = abstractControllerSettings as ProRace3Settings;
            // Nothing is written when the target is not a ProRace3Settings or when this page never
            // got settings, so the caller's object keeps its old values.
            if (settings == null || controllerSettings == null)
            {
                return;
            }
            settings.Brightness = (byte)trcBrightness.Value;
            settings.ShowSpeedLimiterPattern = chkSpeedLimiter.Checked;
            settings.ShowDescriptionOnDataChanges = chkShowDataDescription.Checked;
            settings.ReadStateShiftLightsFromSimulator = controllerSettings.ReadStateShiftLightsFromSimulator;
            settings.DontBlinkGear = controllerSettings.DontBlinkGear;
            settings.RotaryEncodersRow1 = controllerSettings.RotaryEncodersRow1;
            settings.RotaryEncodersRow2 = controllerSettings.RotaryEncodersRow2;
            settings.ToggleSwitchesRow1 = controllerSettings.ToggleSwitchesRow1;
            settings.ToggleSwitchesRow2 = controllerSettings.ToggleSwitchesRow2;
            settings.ToggleSwitchesRow3 = controllerSettings.ToggleSwitchesRow3;
            settings.PollingInterval = controllerSettings.PollingInterval;
            settings.ShiftLightSettings = controllerSettings.ShiftLightSettings;
            settings.OtherLedsSettings = controllerSettings.OtherLedsSettings;
            settings.LeftDisplayItems = controllerSettings.LeftDisplayItems;
            settings.RightDisplayItems = controllerSettings.RightDisplayItems;
            settings.LeftDisplayNextButton = controllerSettings.LeftDisplayNextButton;
            settings.LeftDisplayPrevButton = controllerSettings.LeftDisplayPrevButton;
            settings.RightDisplayNextButton = controllerSettings.RightDisplayNextButton;
            settings.RightDisplayPrevButton = controllerSettings.RightDisplayPrevButton;
        }

        /// <summary>
        /// Holds the last text shown by either LED panel, or null when no LED is under the cursor.
        /// MouseMove compares new text against it, and the shift-light click passes it to
        /// LedSettingsEdit.
        /// </summary>
        private string tooltip;

        /// <summary>
        /// Passed to LedSettingsEdit by the other-LEDs click, where the shift-light click passes
        /// the tooltip text instead.
        /// </summary>
        private int tooltipIndex;

        /// <summary>
        /// Stopped by Unload through a null-conditional call.
        /// </summary>
        private readonly System.Threading.Timer timer;

        private void timer_callback(object state)
        {
            if (string.IsNullOrWhiteSpace(tooltip))
                return;
        }



        /// <summary>
        /// Appends one line per press; for example, ButtonNumber 7 logs "Button 7 pressed".
        /// BeginInvoke queues the append on the thread that owns the control and returns without
        /// waiting, so whoever raises ButtonPressed is not held up by the UI. The call needs the
        /// control's handle to exist.
        /// </summary>
        void NotificationServer_ButtonPressed(object sender, ButtonData buttonData)
        {
            // Shows the button a learn request is waiting for.
            BeginInvoke((Action)(() => txtButtonsLog.AppendText(string.Format("Button {0} pressed{1}", buttonData.ButtonNumber, Environment.NewLine))));
        }

        /// <summary>
        /// Setting Checked to a different value raises CheckedChanged. While controllerSettings is
        /// set, each of those handlers copies every box in its group into controllerSettings, not
        /// into the settings passed here. This happens part way through loading.
        /// </summary>
        void LoadSettings(ProRace3Settings settings)
        {
            // The rows take 8, 2, 8, 8 and 4 boxes, in the same order the CheckedChanged handlers
            // pass them to ToRow. If the order is changed in one place and not the other, values
            // move between boxes on the next save.
            ToggleRows.FromRow(settings.RotaryEncodersRow1, chkRotaryEncoder0102, chkRotaryEncoder0304, chkRotaryEncoder0506, chkRotaryEncoder0708, chkRotaryEncoder0910, chkRotaryEncoder1112, chkRotaryEncoder1314, chkRotaryEncoder1516);
            ToggleRows.FromRow(settings.RotaryEncodersRow2, chkRotaryEncoder1718, chkRotaryEncoder1920);
            ToggleRows.FromRow(settings.ToggleSwitchesRow1, chkToggle01, chkToggle02, chkToggle03, chkToggle04, chkToggle05, chkToggle06, chkToggle07, chkToggle08);
            ToggleRows.FromRow(settings.ToggleSwitchesRow2, chkToggle09, chkToggle10, chkToggle11, chkToggle12, chkToggle13, chkToggle14, chkToggle15, chkToggle16);
            ToggleRows.FromRow(settings.ToggleSwitchesRow3, chkToggle17, chkToggle18, chkToggle19, chkToggle20);
            // The match uses Equals, so the combo items must have the same type as
            // PollingInterval. A string "10" would not match a byte 10.
            cmbPollingInverval.SelectedItem = settings.PollingInterval;
            ProRace3LedHelper.Defaults(settings);
            // The panels are invalidated after Defaults, so the repaint reads the settings as that
            // call left them.
            panelShiftLight.Invalidate();
            panelOtherLeds.Invalidate();
            // The text is set before the check box because checking the box can run
            // chkDonBlinkGear_CheckedChanged, which parses this text. For example, if
            // controllerSettings.DontBlinkGear is 0 and the imported value is 3, the text becomes
            // "3" and the box turns checked. The handler then sees the stored 0 disagree, stores 3
            // and sends it.
            txtDontBlinkGear.Text = settings.DontBlinkGear.ToString();
            chkDonBlinkGear.Checked = settings.DontBlinkGear != 0;
            // While controllerSettings is set, a change here runs
            // chkIRacingShiftLights_CheckedChanged, which copies the flag and sends the whole
            // settings object to the device.
            chkIRacingShiftLights.Checked = settings.ReadStateShiftLightsFromSimulator;
        }

        /// <summary>
        /// Maps a horizontal position on the shift-light panel to a 1-based LED number in 25-pixel
        /// bands, so the LEDs are not numbered left to right: 1..25 gives 9, 26..50 gives 1, and so
        /// on. Any x outside 1..200, including 0, negatives and 201..225 at the right edge of the
        /// 226-pixel panel, gives 5. The result is always 1..9, and callers subtract 1 to get index
        /// 0..8. For example, x = 60 returns 2, which is index 1.
        /// </summary>
        private static int GetLedHitShiftLights(int x, int y)
        {
            // Only x decides the result. The y argument is ignored, so the full height of each
            // band maps to one LED.
            if ((x >= 1) && (x <= 25))
            {
                return 9;
            }
            else if ((x >= 26) && (x <= 50))
            {
                return 1;
            }
            else if ((x >= 51) && (x <= 75))
            {
                return 2;
            }
            else if ((x >= 76) && (x <= 100))
            {
                return 8;
            }
            else if ((x >= 101) && (x <= 125))
            {
                return 3;
            }
            else if ((x >= 126) && (x <= 150))
            {
                return 7;
            }
            else if ((x >= 151) && (x <= 175))
            {
                return 4;
            }
            else if ((x >= 176) && (x <= 200))
            {
                return 6;
            }
            else
            {
                return 5;
            }
        }

        /// <summary>
        /// The hit test returns 1..9, so the index here is 0..8. After the edit, the panel is
        /// redrawn and the whole settings object is sent to the device at once.
        /// </summary>
        private void shiftLightLeds_MouseClick(object sender, MouseEventArgs e)
        {
            //get led index
            int indexClickedLed = GetLedHitShiftLights(e.X, e.Y) - 1;

            if (indexClickedLed < 0)
                return;

            // The third argument is the text left by the last MouseMove. For example, after
            // hovering at x = 60 it is "Shift light LED 2".
            IRacingHelper.LedSettingsEdit((ProRace3Settings)this.controllerSettings, indexClickedLed, tooltip);
            // Invalidate only queues a repaint. The paint runs later on the UI thread, after this
            // handler and the device call below have returned.
            panelShiftLight.Invalidate();
            this.Plugin.ApplyCustomIRacingDash(SerialNumber, ProductId, controllerSettings);
        }

        private void shiftLightLeds_MouseLeave(object sender, EventArgs e)
        {
            // Hide removes only the popup; the tooltip field keeps its text.
            toolTip.Hide(panelShiftLight);
        }

        private void shiftLightLeds_MouseMove(object sender, MouseEventArgs e)
        {
            // Subtracting 1 turns the hit test's 1..9 into 0..8, and CreateTooltipShiftLight adds
            // the 1 back. For example, x = 60 gives 2, then index 1, then "Shift light LED 2".
            string newTooltip = CreateTooltipShiftLight(GetLedHitShiftLights(e.X, e.Y) - 1);
            // Both panels share the tooltip field. Comparing with it means the tooltip is only
            // rebuilt when the LED under the cursor changes, not on every pixel of movement. Hide
            // before Show moves it next to the cursor.
            if (tooltip != newTooltip)
            {
                tooltip = newTooltip;
                toolTip.Hide(panelShiftLight);
                // The popup is placed 20 pixels right of and below the cursor, in the panel's own
                // coordinates.
                if (tooltip != null)
                    toolTip.Show(tooltip, panelShiftLight, e.X + 20, e.Y + 20);
            }
        }

        /// <summary>
        /// Index 0..8 from the shift-light hit test shows as LED 1..9. This never returns null, so
        /// over that panel a tooltip is always shown.
        /// </summary>
        private string CreateTooltipShiftLight(int index)
        {
            return string.Format("Shift light LED {0}", (byte)(index + 1));
        }

        /// <summary>
        /// The indexes match GetLedHitOtherLeds, and the LED number shown is the index plus one. Any
        /// other index, including -1, returns null so that MouseMove hides the tooltip instead of
        /// showing stale text.
        /// </summary>
        private string CreateTooltipOtherLeds(int index)
        {
            // Indexes 0 and 1 share one label and differ only in the LED number. The format puts
            // the label first, so index 2 gives "Rotary encoder 1 (top left) (LED 3)".
            switch (index)
            {
                case 0: return string.Format("{1} (LED {0})", index + 1, "START / DEPART button");
                case 1: return string.Format("{1} (LED {0})", index + 1, "START / DEPART button");
                case 2: return string.Format("{1} (LED {0})", index + 1, "Rotary encoder 1 (top left)");
                case 3: return string.Format("{1} (LED {0})", index + 1, "Rotary encoder 2 (bottom left)");
                case 4: return string.Format("{1} (LED {0})", index + 1, "Rotary encoder 3 (top right)");
                case 5: return string.Format("{1} (LED {0})", index + 1, "Rotary encoder 4 (bottom right)");
                case 6: return string.Format("{1} (LED {0})", index + 1, "Rotary encoders lightspeed");
                case 7: return string.Format("{1} (LED {0})", index + 1, "Frame around displays");
            }

            return null;
        }

        /// <summary>
        /// Maps a horizontal position on the 481-pixel other-LEDs panel to index 0..7. Gaps between
        /// bands (12..14, 205, 241..242, 276, 466..467) and anything outside 0..480 return -1. On
        /// -1 a click is ignored and CreateTooltipOtherLeds returns null, which hides the tooltip.
        /// The bands do not overlap, so the order of the checks does not matter.
        /// </summary>
        private static int GetLedHitOtherLeds(int x, int y)
        {
            // Only x decides, as in the shift-light hit test. For example, x = 230 falls in
            // 223..240 and returns 3, shown as LED 4, while x = 241 lands in a gap and returns -1.
            if ((x >= 0) && (x <= 11))
            {
                return 0;
            }
            
            if ((x >= 15) && (x <= 204))
            {
                return 1;
            }
            if ((x >= 206) && (x <= 222))
            {
                return 2;
            }
            if ((x >= 223) && (x <= 240))
            {
                return 3;
            }
            if ((x >= 243) && (x <= 258))
            {
                return 4;
            }
            if ((x >= 259) && (x <= 275))
            {
                return 5;
            }
            if ((x >= 277) && (x <= 465))
            {
                return 6;
            }
            if ((x >= 468) && (x <= 480))
            {
                return 7;
            }
            return -1;
        }

        /// <summary>
        /// Unlike the shift-light click, the hit test here already returns a 0-based index, so
        /// nothing is subtracted.
        /// </summary>
        private void othertLeds_MouseClick(object sender, MouseEventArgs e)
        {
            //get led index
            int indexClickedLed = GetLedHitOtherLeds(e.X, e.Y);

            // A click in a gap or beyond the last band gives -1 and changes nothing.
            if (indexClickedLed < 0)
                return;

            IRacingHelper.LedSettingsEdit((ProRace3Settings)this.controllerSettings, indexClickedLed, tooltipIndex);
            panelOtherLeds.Invalidate();
            Plugin.ApplyCustomIRacingDash(SerialNumber, ProductId, controllerSettings);
        }

        private void otherLeds_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(panelOtherLeds);
        }

        private void otherLeds_MouseMove(object sender, MouseEventArgs e)
        {
            // A gap gives -1, CreateTooltipOtherLeds turns that into null, and the block below
            // then hides the popup without showing a new one.
            string newTooltip = CreateTooltipOtherLeds(GetLedHitOtherLeds(e.X, e.Y));
            // The texts of the two panels never coincide, so sharing the field cannot make one
            // panel skip a tooltip because of the other.
            if (tooltip != newTooltip)
            {
                tooltip = newTooltip;
                toolTip.Hide(panelOtherLeds);
                if (tooltip != null)
                    toolTip.Show(tooltip, panelOtherLeds, e.X + 20, e.Y + 20);
            }
        }

        /// <summary>
        /// Runs only when the user moves the bar. The label and the device brightness update at
        /// once, while the value reaches the settings object only in Save.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            lblBrightness.Text = "" + trcBrightness.Value;
            // Values above 255 wrap when cast to byte, for example 300 becomes 44. The default
            // TrackBar range of 0..10 stays well inside this.
            this.Plugin.LedThreadRequestSetBrightness((byte)trcBrightness.Value);
        }

        private void btnQuickConfig_Click(object sender, EventArgs e)
        {
            // Both panels are invalidated after the call, so each repaints from the settings as
            // the helper left them. No ApplyCustomIRacingDash call follows here.
            IRacingHelper.LedSettingsQuickConfig((ProRace3Settings)this.controllerSettings, "ProRace3");
            panelShiftLight.Invalidate();
            panelOtherLeds.Invalidate();
        }
        /// <summary>
        /// All ten encoder boxes share this handler. It copies every box, so which one raised the
        /// event does not matter. The null check skips changes made before a settings object is
        /// attached.
        /// </summary>
        private void chkRotaryEncoder_CheckedChanged(object sender, EventArgs e)
        {
            if (controllerSettings == null)
                return;

            controllerSettings.RotaryEncodersRow1 = ToggleRows.ToRow(chkRotaryEncoder0102, chkRotaryEncoder0304, chkRotaryEncoder0506, chkRotaryEncoder0708, chkRotaryEncoder0910, chkRotaryEncoder1112, chkRotaryEncoder1314, chkRotaryEncoder1516);
            controllerSettings.RotaryEncodersRow2 = ToggleRows.ToRow(chkRotaryEncoder1718, chkRotaryEncoder1920);
        }

        /// <summary>
        /// All twenty toggle boxes share this handler, and it copies them all. Changes are not
        /// recorded while controllerSettings is null.
        /// </summary>
        private void chkToggle_CheckedChanged(object sender, EventArgs e)
        {
            if (controllerSettings == null)
                return;

            // The three rows hold toggles 1..8, 9..16 and 17..20.
            controllerSettings.ToggleSwitchesRow1 = ToggleRows.ToRow(chkToggle01, chkToggle02, chkToggle03, chkToggle04, chkToggle05, chkToggle06, chkToggle07, chkToggle08);
            controllerSettings.ToggleSwitchesRow2 = ToggleRows.ToRow(chkToggle09, chkToggle10, chkToggle11, chkToggle12, chkToggle13, chkToggle14, chkToggle15, chkToggle16);
            controllerSettings.ToggleSwitchesRow3 = ToggleRows.ToRow(chkToggle17, chkToggle18, chkToggle19, chkToggle20);
        }

        private void btnSerialNumber_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws ArgumentNullException when SerialNumber is null or empty.
            // It also needs an STA thread, which the UI thread provides.
            Clipboard.SetText(SerialNumber);
            MessageBox.Show("Serial number copied to clipboard");
        }



        /// <summary>
        /// Each call adds one more ButtonPressed subscription on every notification server. After n
        /// clicks the handler runs n times for each press.
        /// </summary>
        private void LearnButton(NumericUpDown numCtrl, NumericUpDown numButton)
        {
            // With no notification servers in the plugin, the loop subscribes nothing and no press
            // is logged.
            foreach (var item in this.Plugin.NotificationServers)
            {
                item.ButtonPressed += new NotificationServer.ButtonPressedHandler(NotificationServer_ButtonPressed);
            }
        }

        /// <summary>
        /// Each Learn button passes the controller and button boxes of its own group.
        /// </summary>
        private void btnUpLeft_Click(object sender, EventArgs e)
        {
            LearnButton(numCtrlUpLeft, numButtonUpLeft);
        }

        private void btnDownLeft_Click(object sender, EventArgs e)
        {
            LearnButton(numCtrlDownLeft, numButtonDownLeft);
        }

        private void btnUpRight_Click(object sender, EventArgs e)
        {
            LearnButton(numCtrlUpRight, numButtonUpRight);
        }

        private void btnDownRight_Click(object sender, EventArgs e)
        {
            LearnButton(numCtrlDownRight, numButtonDownRight);
        }

        private void btnTestDisplay01_Click(object sender, EventArgs e)
        {
            TestDisplay(0);
        }

        private void btnTestDisplay02_Click(object sender, EventArgs e)
        {
            TestDisplay(1);
        }

        private void btnTestDisplay03_Click(object sender, EventArgs e)
        {
            TestDisplay(2);
        }

        private void btnTestDisplay04_Click(object sender, EventArgs e)
        {
            TestDisplay(3);
        }

        private void btnTestDisplay05_Click(object sender, EventArgs e)
        {
            TestDisplay(4);
        }

        private void btnTestDisplay06_Click(object sender, EventArgs e)
        {
            TestDisplay(5);
        }

        private void btnTestDisplay07_Click(object sender, EventArgs e)
        {
            TestDisplay(6);
        }

        private void btnTestDisplay08_Click(object sender, EventArgs e)
        {
            TestDisplay(7);
        }

        private void btnTestDisplay09_Click(object sender, EventArgs e)
        {
            TestDisplay(8);
        }

        private void btnTestDisplay10_Click(object sender, EventArgs e)
        {
            TestDisplay(9);
        }

        private void btnTestDisplay11_Click(object sender, EventArgs e)
        {
            TestDisplay(10);
        }

        private void btnTestDisplay12_Click(object sender, EventArgs e)
        {
            TestDisplay(11);
        }

        private void btnTestDisplay13_Click(object sender, EventArgs e)
        {
            TestDisplay(12);
        }

        private void btnTestDisplay14_Click(object sender, EventArgs e)
        {
            TestDisplay(13);
        }

        private void btnTestDisplay15_Click(object sender, EventArgs e)
        {
            TestDisplay(14);
        }

        private void btnTestDisplay16_Click(object sender, EventArgs e)
        {
            TestDisplay(15);
        }

        /// <summary>
        /// Test buttons 1..16 pass display indexes 0..15.
        /// </summary>
        private void TestDisplay(byte displayIndex)
        {
            // A new one-element list carries the index, so Test 5 sends a list holding 4. The two
            // arguments before it are passed as null.
            this.Plugin.ApplyDisplays(SerialNumber, ProductId, null, null, new List<byte>()
            {
                displayIndex
            });
        }

        /// <summary>
        /// The change is sent to the device straight away rather than waiting for Save.
        /// </summary>
        private void chkIRacingShiftLights_CheckedChanged(object sender, EventArgs e)
        {
            if (controllerSettings == null)
                return;

            controllerSettings.ReadStateShiftLightsFromSimulator = chkIRacingShiftLights.Checked;
            // The whole settings object is sent, not only the changed flag.
            Plugin.ApplyCustomIRacingDash(SerialNumber, ProductId, controllerSettings);
        }

        /// <summary>
        /// The device is only updated when the flag actually changes. If the gear box text does not
        /// parse as an unsigned number, it is reset to the stored DontBlinkGear.
        /// </summary>
        private void chkDonBlinkGear_CheckedChanged(object sender, EventArgs e)
        {
            if (controllerSettings == null)
                return;

            bool enabled = chkDonBlinkGear.Checked;
            // DontBlinkGear != 0 is the stored on/off state, so nothing happens when the box
            // already agrees with it, as when LoadSettings sets the same state.
            if ((controllerSettings.DontBlinkGear != 0) != enabled)
            {
                uint v;
                if (!uint.TryParse(txtDontBlinkGear.Text, out v))
                    txtDontBlinkGear.Text = controllerSettings.DontBlinkGear.ToString();
                // The byte cast keeps the low 8 bits, so 260 becomes 4, and unchecking always
                // stores 0. For example, text "4" with the box checked and 0 stored gives 4.
                controllerSettings.DontBlinkGear = enabled ? (byte)v : (byte)0;
                Plugin.ApplyCustomIRacingDash(SerialNumber, ProductId, controllerSettings);
            }
        }

        /// <summary>
        /// The file is read with DTD processing prohibited and no resolver, so a document that
        /// declares a DTD throws XmlException rather than being expanded, and no external entity is
        /// fetched.
        /// </summary>
        private void btnInport_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the form, the device and controllerSettings unchanged.
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ProRace3Settings importController;

                // Malformed XML, or a root that does not match ProRace3Settings, makes Deserialize
                // throw out of this handler.
                var serializer = new XmlSerializer(typeof(ProRace3Settings));
                using (var sr = new StreamReader(ofd.FileName))
                using (var xr = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    importController = (ProRace3Settings)serializer.Deserialize(xr);
                }
                // Both calls come after the reader is closed, so nothing reaches the device or the
                // form unless the whole file deserialized. The device is updated before the form
                // is refilled.
                Plugin.ApplyCustomIRacingDash(SerialNumber, ProductId, importController);
                // LoadSettings leaves the brightness, speed limiter and data description boxes as
                // they were, since only Initialize sets those from a settings object.
                LoadSettings(importController);
            }
        }

        /// <summary>
        /// This exports the settings the plugin holds for this serial number and product id, not
        /// the current values of the form controls.
        /// </summary>
        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The plugin is queried by SerialNumber, which may be the friendly name chosen in
                // Initialize. The cast throws InvalidCastException if the plugin holds settings of
                // another type for this device.
                ProRace3Settings settings = (ProRace3Settings)this.Plugin.GetSettings(SerialNumber, ProductId);

                var serializer = new XmlSerializer(typeof(ProRace3Settings));
                // StreamWriter opened on a path overwrites an existing file and writes UTF-8.
                using (var sw = new StreamWriter(sfd.FileName))
                {
                    serializer.Serialize(sw, settings);
                }
            }
        }

        /// <summary>
        /// The components container owns the tooltip. Controls added to the Controls collections
        /// are disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from a finalizer, and managed components are
            // not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkShowDataDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstRightDisplays;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ListView lstLeftDisplays;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPageBrightness;
        private System.Windows.Forms.Button btnSerialNumber;
        private System.Windows.Forms.GroupBox grpGear;
        private System.Windows.Forms.Label lblBrightness;
        /// <summary>
        /// InitializeComponent sets no Minimum or Maximum, so the bar keeps the TrackBar defaults
        /// of 0 and 10.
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
        private System.Windows.Forms.TextBox txtButtonsLog;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnUpLeft;
        private System.Windows.Forms.Button btnUpRight;
        private System.Windows.Forms.Button btnDownLeft;
        private System.Windows.Forms.Button btnDownRight;
        private System.Windows.Forms.CheckBox chkRotaryEncoder1920;
        private System.Windows.Forms.CheckBox chkRotaryEncoder1718;
        private System.Windows.Forms.CheckBox chkToggle20;
        private System.Windows.Forms.CheckBox chkToggle19;
        private System.Windows.Forms.CheckBox chkToggle18;
        private System.Windows.Forms.CheckBox chkToggle17;
        private System.Windows.Forms.Button btnTestDisplay01;
        private System.Windows.Forms.Button btnTestDisplay16;
        private System.Windows.Forms.Button btnTestDisplay15;
        private System.Windows.Forms.Button btnTestDisplay14;
        private System.Windows.Forms.Button btnTestDisplay13;
        private System.Windows.Forms.Button btnTestDisplay12;
        private System.Windows.Forms.Button btnTestDisplay11;
        private System.Windows.Forms.Button btnTestDisplay10;
        private System.Windows.Forms.Button btnTestDisplay09;
        private System.Windows.Forms.Button btnTestDisplay08;
        private System.Windows.Forms.Button btnTestDisplay07;
        private System.Windows.Forms.Button btnTestDisplay06;
        private System.Windows.Forms.Button btnTestDisplay05;
        private System.Windows.Forms.Button btnTestDisplay04;
        private System.Windows.Forms.Button btnTestDisplay03;
        private System.Windows.Forms.Button btnTestDisplay02;
        private System.Windows.Forms.CheckBox chkIRacingShiftLights;
        private System.Windows.Forms.Label lblDontBlinkGear;
        private System.Windows.Forms.CheckBox chkDonBlinkGear;
        /// <summary>
        /// This is a NumericUpDown. The code goes through its Text rather than Value, and
        /// uint.TryParse reads that text.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtDontBlinkGear;
        private System.Windows.Forms.TabPage tabImportExport;
        private System.Windows.Forms.Button btnExportSettings;
        private System.Windows.Forms.Button btnInport;
        /// <summary>
        /// Filtered to .xml files and used only by btnInport_Click.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofd;
        /// <summary>
        /// DefaultExt "xml" adds the extension when the user types a file name without one.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog sfd;

        /// <summary>
        /// The hit-test bands in GetLedHitShiftLights and GetLedHitOtherLeds are tied to the panel
        /// sizes set here (226 and 481 pixels wide). Resizing either panel means changing those
        /// bands too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBrightness = new System.Windows.Forms.TabPage();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tabShiftLights = new System.Windows.Forms.TabPage();
            this.tabOtherLEDs = new System.Windows.Forms.TabPage();
            this.tabPageButtons = new System.Windows.Forms.TabPage();
            this.tabImportExport = new System.Windows.Forms.TabPage();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.trcBrightness = new System.Windows.Forms.TrackBar();
            this.btnSerialNumber = new System.Windows.Forms.Button();
            this.grpGear = new System.Windows.Forms.GroupBox();
            this.chkDonBlinkGear = new System.Windows.Forms.CheckBox();
            this.lblDontBlinkGear = new System.Windows.Forms.Label();
            this.txtDontBlinkGear = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstLeftDisplays = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lstRightDisplays = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.chkShowDataDescription = new System.Windows.Forms.CheckBox();
            this.btnTestDisplay01 = new System.Windows.Forms.Button();
            this.btnTestDisplay02 = new System.Windows.Forms.Button();
            this.btnTestDisplay03 = new System.Windows.Forms.Button();
            this.btnTestDisplay04 = new System.Windows.Forms.Button();
            this.btnTestDisplay05 = new System.Windows.Forms.Button();
            this.btnTestDisplay06 = new System.Windows.Forms.Button();
            this.btnTestDisplay07 = new System.Windows.Forms.Button();
            this.btnTestDisplay08 = new System.Windows.Forms.Button();
            this.btnTestDisplay09 = new System.Windows.Forms.Button();
            this.btnTestDisplay10 = new System.Windows.Forms.Button();
            this.btnTestDisplay11 = new System.Windows.Forms.Button();
            this.btnTestDisplay12 = new System.Windows.Forms.Button();
            this.btnTestDisplay13 = new System.Windows.Forms.Button();
            this.btnTestDisplay14 = new System.Windows.Forms.Button();
            this.btnTestDisplay15 = new System.Windows.Forms.Button();
            this.btnTestDisplay16 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.panelShiftLight = new System.Windows.Forms.Panel();
            this.btnQuickConfig = new System.Windows.Forms.Button();
            this.chkSpeedLimiter = new System.Windows.Forms.CheckBox();
            this.chkIRacingShiftLights = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panelOtherLeds = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkRotaryEncoder0102 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0304 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0506 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0708 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder0910 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1112 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1314 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1516 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1718 = new System.Windows.Forms.CheckBox();
            this.chkRotaryEncoder1920 = new System.Windows.Forms.CheckBox();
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
            this.chkToggle17 = new System.Windows.Forms.CheckBox();
            this.chkToggle18 = new System.Windows.Forms.CheckBox();
            this.chkToggle19 = new System.Windows.Forms.CheckBox();
            this.chkToggle20 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbPollingInverval = new System.Windows.Forms.ComboBox();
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
            this.btnDownRight = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtButtonsLog = new System.Windows.Forms.TextBox();
            this.btnInport = new System.Windows.Forms.Button();
            this.btnExportSettings = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBrightness);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Controls.Add(this.tabShiftLights);
            this.tabControl1.Controls.Add(this.tabOtherLEDs);
            this.tabControl1.Controls.Add(this.tabPageButtons);
            this.tabControl1.Controls.Add(this.tabImportExport);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPageBrightness
            // 
            this.tabPageBrightness.Controls.Add(this.trcBrightness);
            this.tabPageBrightness.Controls.Add(this.lblBrightness);
            this.tabPageBrightness.Controls.Add(this.btnSerialNumber);
            this.tabPageBrightness.Controls.Add(this.grpGear);
            this.tabPageBrightness.Name = "tabPageBrightness";
            this.tabPageBrightness.Text = "General";
            this.tabPageBrightness.UseVisualStyleBackColor = true;
            // 
            // trcBrightness
            // 
            this.trcBrightness.Location = new System.Drawing.Point(10, 10);
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Size = new System.Drawing.Size(200, 45);
            this.trcBrightness.Scroll += new System.EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(220, 20);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Text = "0";
            // 
            // btnSerialNumber
            // 
            this.btnSerialNumber.Location = new System.Drawing.Point(10, 70);
            this.btnSerialNumber.Name = "btnSerialNumber";
            this.btnSerialNumber.Size = new System.Drawing.Size(200, 23);
            this.btnSerialNumber.Text = "Copy serial number";
            this.btnSerialNumber.UseVisualStyleBackColor = true;
            this.btnSerialNumber.Click += new System.EventHandler(this.btnSerialNumber_Click);
            // 
            // grpGear
            // 
            this.grpGear.Controls.Add(this.chkDonBlinkGear);
            this.grpGear.Controls.Add(this.lblDontBlinkGear);
            this.grpGear.Controls.Add(this.txtDontBlinkGear);
            this.grpGear.Location = new System.Drawing.Point(10, 110);
            this.grpGear.Name = "grpGear";
            this.grpGear.Size = new System.Drawing.Size(300, 80);
            this.grpGear.Text = "Gear";
            // 
            // chkDonBlinkGear
            // 
            this.chkDonBlinkGear.AutoSize = true;
            this.chkDonBlinkGear.Location = new System.Drawing.Point(10, 20);
            this.chkDonBlinkGear.Name = "chkDonBlinkGear";
            this.chkDonBlinkGear.Text = "Don't blink gear";
            this.chkDonBlinkGear.CheckedChanged += new System.EventHandler(this.chkDonBlinkGear_CheckedChanged);
            // 
            // lblDontBlinkGear
            // 
            this.lblDontBlinkGear.AutoSize = true;
            this.lblDontBlinkGear.Location = new System.Drawing.Point(10, 48);
            this.lblDontBlinkGear.Name = "lblDontBlinkGear";
            this.lblDontBlinkGear.Text = "Don't blink gear above";
            // 
            // txtDontBlinkGear
            // 
            this.txtDontBlinkGear.Location = new System.Drawing.Point(160, 46);
            this.txtDontBlinkGear.Name = "txtDontBlinkGear";
            this.txtDontBlinkGear.Size = new System.Drawing.Size(60, 20);
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.groupBox2);
            this.tabPageData.Controls.Add(this.btnTestDisplay01);
            this.tabPageData.Controls.Add(this.btnTestDisplay02);
            this.tabPageData.Controls.Add(this.btnTestDisplay03);
            this.tabPageData.Controls.Add(this.btnTestDisplay04);
            this.tabPageData.Controls.Add(this.btnTestDisplay05);
            this.tabPageData.Controls.Add(this.btnTestDisplay06);
            this.tabPageData.Controls.Add(this.btnTestDisplay07);
            this.tabPageData.Controls.Add(this.btnTestDisplay08);
            this.tabPageData.Controls.Add(this.btnTestDisplay09);
            this.tabPageData.Controls.Add(this.btnTestDisplay10);
            this.tabPageData.Controls.Add(this.btnTestDisplay11);
            this.tabPageData.Controls.Add(this.btnTestDisplay12);
            this.tabPageData.Controls.Add(this.btnTestDisplay13);
            this.tabPageData.Controls.Add(this.btnTestDisplay14);
            this.tabPageData.Controls.Add(this.btnTestDisplay15);
            this.tabPageData.Controls.Add(this.btnTestDisplay16);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Text = "Displays";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lstLeftDisplays);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.lstRightDisplays);
            this.groupBox2.Controls.Add(this.chkShowDataDescription);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(600, 260);
            this.groupBox2.Text = "Displayed data";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Left displays";
            // 
            // lstLeftDisplays
            // 
            this.lstLeftDisplays.CheckBoxes = true;
            this.lstLeftDisplays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lstLeftDisplays.Location = new System.Drawing.Point(10, 40);
            this.lstLeftDisplays.Name = "lstLeftDisplays";
            this.lstLeftDisplays.Size = new System.Drawing.Size(280, 180);
            this.lstLeftDisplays.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Data";
            this.columnHeader2.Width = 250;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(305, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Right displays";
            // 
            // lstRightDisplays
            // 
            this.lstRightDisplays.CheckBoxes = true;
            this.lstRightDisplays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstRightDisplays.Location = new System.Drawing.Point(305, 40);
            this.lstRightDisplays.Name = "lstRightDisplays";
            this.lstRightDisplays.Size = new System.Drawing.Size(280, 180);
            this.lstRightDisplays.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Data";
            this.columnHeader1.Width = 250;
            // 
            // chkShowDataDescription
            // 
            this.chkShowDataDescription.AutoSize = true;
            this.chkShowDataDescription.Location = new System.Drawing.Point(10, 230);
            this.chkShowDataDescription.Name = "chkShowDataDescription";
            this.chkShowDataDescription.Text = "Show data description";
            // 
            // btnTestDisplay01
            // 
            this.btnTestDisplay01.Location = new System.Drawing.Point(6, 280);
            this.btnTestDisplay01.Name = "btnTestDisplay01";
            this.btnTestDisplay01.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay01.Text = "Test 1";
            this.btnTestDisplay01.Click += new System.EventHandler(this.btnTestDisplay01_Click);
            // 
            // btnTestDisplay02
            // 
            this.btnTestDisplay02.Location = new System.Drawing.Point(81, 280);
            this.btnTestDisplay02.Name = "btnTestDisplay02";
            this.btnTestDisplay02.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay02.Text = "Test 2";
            this.btnTestDisplay02.Click += new System.EventHandler(this.btnTestDisplay02_Click);
            // 
            // btnTestDisplay03
            // 
            this.btnTestDisplay03.Location = new System.Drawing.Point(156, 280);
            this.btnTestDisplay03.Name = "btnTestDisplay03";
            this.btnTestDisplay03.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay03.Text = "Test 3";
            this.btnTestDisplay03.Click += new System.EventHandler(this.btnTestDisplay03_Click);
            // 
            // btnTestDisplay04
            // 
            this.btnTestDisplay04.Location = new System.Drawing.Point(231, 280);
            this.btnTestDisplay04.Name = "btnTestDisplay04";
            this.btnTestDisplay04.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay04.Text = "Test 4";
            this.btnTestDisplay04.Click += new System.EventHandler(this.btnTestDisplay04_Click);
            // 
            // btnTestDisplay05
            // 
            this.btnTestDisplay05.Location = new System.Drawing.Point(306, 280);
            this.btnTestDisplay05.Name = "btnTestDisplay05";
            this.btnTestDisplay05.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay05.Text = "Test 5";
            this.btnTestDisplay05.Click += new System.EventHandler(this.btnTestDisplay05_Click);
            // 
            // btnTestDisplay06
            // 
            this.btnTestDisplay06.Location = new System.Drawing.Point(381, 280);
            this.btnTestDisplay06.Name = "btnTestDisplay06";
            this.btnTestDisplay06.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay06.Text = "Test 6";
            this.btnTestDisplay06.Click += new System.EventHandler(this.btnTestDisplay06_Click);
            // 
            // btnTestDisplay07
            // 
            this.btnTestDisplay07.Location = new System.Drawing.Point(456, 280);
            this.btnTestDisplay07.Name = "btnTestDisplay07";
            this.btnTestDisplay07.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay07.Text = "Test 7";
            this.btnTestDisplay07.Click += new System.EventHandler(this.btnTestDisplay07_Click);
            // 
            // btnTestDisplay08
            // 
            this.btnTestDisplay08.Location = new System.Drawing.Point(531, 280);
            this.btnTestDisplay08.Name = "btnTestDisplay08";
            this.btnTestDisplay08.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay08.Text = "Test 8";
            this.btnTestDisplay08.Click += new System.EventHandler(this.btnTestDisplay08_Click);
            // 
            // btnTestDisplay09
            // 
            this.btnTestDisplay09.Location = new System.Drawing.Point(6, 310);
            this.btnTestDisplay09.Name = "btnTestDisplay09";
            this.btnTestDisplay09.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay09.Text = "Test 9";
            this.btnTestDisplay09.Click += new System.EventHandler(this.btnTestDisplay09_Click);
            // 
            // btnTestDisplay10
            // 
            this.btnTestDisplay10.Location = new System.Drawing.Point(81, 310);
            this.btnTestDisplay10.Name = "btnTestDisplay10";
            this.btnTestDisplay10.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay10.Text = "Test 10";
            this.btnTestDisplay10.Click += new System.EventHandler(this.btnTestDisplay10_Click);
            // 
            // btnTestDisplay11
            // 
            this.btnTestDisplay11.Location = new System.Drawing.Point(156, 310);
            this.btnTestDisplay11.Name = "btnTestDisplay11";
            this.btnTestDisplay11.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay11.Text = "Test 11";
            this.btnTestDisplay11.Click += new System.EventHandler(this.btnTestDisplay11_Click);
            // 
            // btnTestDisplay12
            // 
            this.btnTestDisplay12.Location = new System.Drawing.Point(231, 310);
            this.btnTestDisplay12.Name = "btnTestDisplay12";
            this.btnTestDisplay12.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay12.Text = "Test 12";
            this.btnTestDisplay12.Click += new System.EventHandler(this.btnTestDisplay12_Click);
            // 
            // btnTestDisplay13
            // 
            this.btnTestDisplay13.Location = new System.Drawing.Point(306, 310);
            this.btnTestDisplay13.Name = "btnTestDisplay13";
            this.btnTestDisplay13.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay13.Text = "Test 13";
            this.btnTestDisplay13.Click += new System.EventHandler(this.btnTestDisplay13_Click);
            // 
            // btnTestDisplay14
            // 
            this.btnTestDisplay14.Location = new System.Drawing.Point(381, 310);
            this.btnTestDisplay14.Name = "btnTestDisplay14";
            this.btnTestDisplay14.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay14.Text = "Test 14";
            this.btnTestDisplay14.Click += new System.EventHandler(this.btnTestDisplay14_Click);
            // 
            // btnTestDisplay15
            // 
            this.btnTestDisplay15.Location = new System.Drawing.Point(456, 310);
            this.btnTestDisplay15.Name = "btnTestDisplay15";
            this.btnTestDisplay15.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay15.Text = "Test 15";
            this.btnTestDisplay15.Click += new System.EventHandler(this.btnTestDisplay15_Click);
            // 
            // btnTestDisplay16
            // 
            this.btnTestDisplay16.Location = new System.Drawing.Point(531, 310);
            this.btnTestDisplay16.Name = "btnTestDisplay16";
            this.btnTestDisplay16.Size = new System.Drawing.Size(70, 23);
            this.btnTestDisplay16.Text = "Test 16";
            this.btnTestDisplay16.Click += new System.EventHandler(this.btnTestDisplay16_Click);
            // 
            // tabShiftLights
            // 
            this.tabShiftLights.Controls.Add(this.label7);
            this.tabShiftLights.Controls.Add(this.panelShiftLight);
            this.tabShiftLights.Controls.Add(this.btnQuickConfig);
            this.tabShiftLights.Controls.Add(this.chkSpeedLimiter);
            this.tabShiftLights.Controls.Add(this.chkIRacingShiftLights);
            this.tabShiftLights.Name = "tabShiftLights";
            this.tabShiftLights.Text = "Shift lights";
            this.tabShiftLights.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 10);
            this.label7.Name = "label7";
            this.label7.Text = "Click a LED to configure it";
            // 
            // panelShiftLight
            // 
            this.panelShiftLight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelShiftLight.Location = new System.Drawing.Point(10, 35);
            this.panelShiftLight.Name = "panelShiftLight";
            this.panelShiftLight.Size = new System.Drawing.Size(226, 30);
            this.panelShiftLight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.shiftLightLeds_MouseClick);
            this.panelShiftLight.MouseLeave += new System.EventHandler(this.shiftLightLeds_MouseLeave);
            this.panelShiftLight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.shiftLightLeds_MouseMove);
            // 
            // btnQuickConfig
            // 
            this.btnQuickConfig.Location = new System.Drawing.Point(10, 80);
            this.btnQuickConfig.Name = "btnQuickConfig";
            this.btnQuickConfig.Size = new System.Drawing.Size(120, 23);
            this.btnQuickConfig.Text = "Quick config";
            this.btnQuickConfig.UseVisualStyleBackColor = true;
            this.btnQuickConfig.Click += new System.EventHandler(this.btnQuickConfig_Click);
            // 
            // chkSpeedLimiter
            // 
            this.chkSpeedLimiter.AutoSize = true;
            this.chkSpeedLimiter.Location = new System.Drawing.Point(10, 115);
            this.chkSpeedLimiter.Name = "chkSpeedLimiter";
            this.chkSpeedLimiter.Text = "Speed limiter";
            // 
            // chkIRacingShiftLights
            // 
            this.chkIRacingShiftLights.AutoSize = true;
            this.chkIRacingShiftLights.Location = new System.Drawing.Point(10, 140);
            this.chkIRacingShiftLights.Name = "chkIRacingShiftLights";
            this.chkIRacingShiftLights.Text = "Use iRacing shift light colors";
            this.chkIRacingShiftLights.CheckedChanged += new System.EventHandler(this.chkIRacingShiftLights_CheckedChanged);
            // 
            // tabOtherLEDs
            // 
            this.tabOtherLEDs.Controls.Add(this.label8);
            this.tabOtherLEDs.Controls.Add(this.panelOtherLeds);
            this.tabOtherLEDs.Name = "tabOtherLEDs";
            this.tabOtherLEDs.Text = "Other LEDs";
            this.tabOtherLEDs.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 10);
            this.label8.Name = "label8";
            this.label8.Text = "Click a LED to configure it";
            // 
            // panelOtherLeds
            // 
            this.panelOtherLeds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOtherLeds.Location = new System.Drawing.Point(10, 35);
            this.panelOtherLeds.Name = "panelOtherLeds";
            this.panelOtherLeds.Size = new System.Drawing.Size(481, 40);
            this.panelOtherLeds.MouseClick += new System.Windows.Forms.MouseEventHandler(this.othertLeds_MouseClick);
            this.panelOtherLeds.MouseLeave += new System.EventHandler(this.otherLeds_MouseLeave);
            this.panelOtherLeds.MouseMove += new System.Windows.Forms.MouseEventHandler(this.otherLeds_MouseMove);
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
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1718);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1920);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 145);
            this.groupBox1.Text = "Rotary encoders";
            // 
            // chkRotaryEncoder0102
            // 
            this.chkRotaryEncoder0102.AutoSize = true;
            this.chkRotaryEncoder0102.Location = new System.Drawing.Point(10, 20);
            this.chkRotaryEncoder0102.Name = "chkRotaryEncoder0102";
            this.chkRotaryEncoder0102.Text = "Buttons 1 / 2";
            this.chkRotaryEncoder0102.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0304
            // 
            this.chkRotaryEncoder0304.AutoSize = true;
            this.chkRotaryEncoder0304.Location = new System.Drawing.Point(10, 45);
            this.chkRotaryEncoder0304.Name = "chkRotaryEncoder0304";
            this.chkRotaryEncoder0304.Text = "Buttons 3 / 4";
            this.chkRotaryEncoder0304.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0506
            // 
            this.chkRotaryEncoder0506.AutoSize = true;
            this.chkRotaryEncoder0506.Location = new System.Drawing.Point(10, 70);
            this.chkRotaryEncoder0506.Name = "chkRotaryEncoder0506";
            this.chkRotaryEncoder0506.Text = "Buttons 5 / 6";
            this.chkRotaryEncoder0506.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0708
            // 
            this.chkRotaryEncoder0708.AutoSize = true;
            this.chkRotaryEncoder0708.Location = new System.Drawing.Point(10, 95);
            this.chkRotaryEncoder0708.Name = "chkRotaryEncoder0708";
            this.chkRotaryEncoder0708.Text = "Buttons 7 / 8";
            this.chkRotaryEncoder0708.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder0910
            // 
            this.chkRotaryEncoder0910.AutoSize = true;
            this.chkRotaryEncoder0910.Location = new System.Drawing.Point(10, 120);
            this.chkRotaryEncoder0910.Name = "chkRotaryEncoder0910";
            this.chkRotaryEncoder0910.Text = "Buttons 9 / 10";
            this.chkRotaryEncoder0910.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1112
            // 
            this.chkRotaryEncoder1112.AutoSize = true;
            this.chkRotaryEncoder1112.Location = new System.Drawing.Point(150, 20);
            this.chkRotaryEncoder1112.Name = "chkRotaryEncoder1112";
            this.chkRotaryEncoder1112.Text = "Buttons 11 / 12";
            this.chkRotaryEncoder1112.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1314
            // 
            this.chkRotaryEncoder1314.AutoSize = true;
            this.chkRotaryEncoder1314.Location = new System.Drawing.Point(150, 45);
            this.chkRotaryEncoder1314.Name = "chkRotaryEncoder1314";
            this.chkRotaryEncoder1314.Text = "Buttons 13 / 14";
            this.chkRotaryEncoder1314.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1516
            // 
            this.chkRotaryEncoder1516.AutoSize = true;
            this.chkRotaryEncoder1516.Location = new System.Drawing.Point(150, 70);
            this.chkRotaryEncoder1516.Name = "chkRotaryEncoder1516";
            this.chkRotaryEncoder1516.Text = "Buttons 15 / 16";
            this.chkRotaryEncoder1516.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1718
            // 
            this.chkRotaryEncoder1718.AutoSize = true;
            this.chkRotaryEncoder1718.Location = new System.Drawing.Point(150, 95);
            this.chkRotaryEncoder1718.Name = "chkRotaryEncoder1718";
            this.chkRotaryEncoder1718.Text = "Buttons 17 / 18";
            this.chkRotaryEncoder1718.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // chkRotaryEncoder1920
            // 
            this.chkRotaryEncoder1920.AutoSize = true;
            this.chkRotaryEncoder1920.Location = new System.Drawing.Point(150, 120);
            this.chkRotaryEncoder1920.Name = "chkRotaryEncoder1920";
            this.chkRotaryEncoder1920.Text = "Buttons 19 / 20";
            this.chkRotaryEncoder1920.CheckedChanged += new System.EventHandler(this.chkRotaryEncoder_CheckedChanged);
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
            this.groupBox4.Controls.Add(this.chkToggle17);
            this.groupBox4.Controls.Add(this.chkToggle18);
            this.groupBox4.Controls.Add(this.chkToggle19);
            this.groupBox4.Controls.Add(this.chkToggle20);
            this.groupBox4.Location = new System.Drawing.Point(312, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(300, 145);
            this.groupBox4.Text = "Toggle switches";
            // 
            // chkToggle01
            // 
            this.chkToggle01.AutoSize = true;
            this.chkToggle01.Location = new System.Drawing.Point(10, 20);
            this.chkToggle01.Name = "chkToggle01";
            this.chkToggle01.Text = "1";
            this.chkToggle01.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle02
            // 
            this.chkToggle02.AutoSize = true;
            this.chkToggle02.Location = new System.Drawing.Point(10, 45);
            this.chkToggle02.Name = "chkToggle02";
            this.chkToggle02.Text = "2";
            this.chkToggle02.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle03
            // 
            this.chkToggle03.AutoSize = true;
            this.chkToggle03.Location = new System.Drawing.Point(10, 70);
            this.chkToggle03.Name = "chkToggle03";
            this.chkToggle03.Text = "3";
            this.chkToggle03.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle04
            // 
            this.chkToggle04.AutoSize = true;
            this.chkToggle04.Location = new System.Drawing.Point(10, 95);
            this.chkToggle04.Name = "chkToggle04";
            this.chkToggle04.Text = "4";
            this.chkToggle04.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle05
            // 
            this.chkToggle05.AutoSize = true;
            this.chkToggle05.Location = new System.Drawing.Point(10, 120);
            this.chkToggle05.Name = "chkToggle05";
            this.chkToggle05.Text = "5";
            this.chkToggle05.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle06
            // 
            this.chkToggle06.AutoSize = true;
            this.chkToggle06.Location = new System.Drawing.Point(80, 20);
            this.chkToggle06.Name = "chkToggle06";
            this.chkToggle06.Text = "6";
            this.chkToggle06.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle07
            // 
            this.chkToggle07.AutoSize = true;
            this.chkToggle07.Location = new System.Drawing.Point(80, 45);
            this.chkToggle07.Name = "chkToggle07";
            this.chkToggle07.Text = "7";
            this.chkToggle07.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle08
            // 
            this.chkToggle08.AutoSize = true;
            this.chkToggle08.Location = new System.Drawing.Point(80, 70);
            this.chkToggle08.Name = "chkToggle08";
            this.chkToggle08.Text = "8";
            this.chkToggle08.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle09
            // 
            this.chkToggle09.AutoSize = true;
            this.chkToggle09.Location = new System.Drawing.Point(80, 95);
            this.chkToggle09.Name = "chkToggle09";
            this.chkToggle09.Text = "9";
            this.chkToggle09.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle10
            // 
            this.chkToggle10.AutoSize = true;
            this.chkToggle10.Location = new System.Drawing.Point(80, 120);
            this.chkToggle10.Name = "chkToggle10";
            this.chkToggle10.Text = "10";
            this.chkToggle10.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle11
            // 
            this.chkToggle11.AutoSize = true;
            this.chkToggle11.Location = new System.Drawing.Point(150, 20);
            this.chkToggle11.Name = "chkToggle11";
            this.chkToggle11.Text = "11";
            this.chkToggle11.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle12
            // 
            this.chkToggle12.AutoSize = true;
            this.chkToggle12.Location = new System.Drawing.Point(150, 45);
            this.chkToggle12.Name = "chkToggle12";
            this.chkToggle12.Text = "12";
            this.chkToggle12.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle13
            // 
            this.chkToggle13.AutoSize = true;
            this.chkToggle13.Location = new System.Drawing.Point(150, 70);
            this.chkToggle13.Name = "chkToggle13";
            this.chkToggle13.Text = "13";
            this.chkToggle13.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle14
            // 
            this.chkToggle14.AutoSize = true;
            this.chkToggle14.Location = new System.Drawing.Point(150, 95);
            this.chkToggle14.Name = "chkToggle14";
            this.chkToggle14.Text = "14";
            this.chkToggle14.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle15
            // 
            this.chkToggle15.AutoSize = true;
            this.chkToggle15.Location = new System.Drawing.Point(150, 120);
            this.chkToggle15.Name = "chkToggle15";
            this.chkToggle15.Text = "15";
            this.chkToggle15.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle16
            // 
            this.chkToggle16.AutoSize = true;
            this.chkToggle16.Location = new System.Drawing.Point(220, 20);
            this.chkToggle16.Name = "chkToggle16";
            this.chkToggle16.Text = "16";
            this.chkToggle16.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle17
            // 
            this.chkToggle17.AutoSize = true;
            this.chkToggle17.Location = new System.Drawing.Point(220, 45);
            this.chkToggle17.Name = "chkToggle17";
            this.chkToggle17.Text = "17";
            this.chkToggle17.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle18
            // 
            this.chkToggle18.AutoSize = true;
            this.chkToggle18.Location = new System.Drawing.Point(220, 70);
            this.chkToggle18.Name = "chkToggle18";
            this.chkToggle18.Text = "18";
            this.chkToggle18.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle19
            // 
            this.chkToggle19.AutoSize = true;
            this.chkToggle19.Location = new System.Drawing.Point(220, 95);
            this.chkToggle19.Name = "chkToggle19";
            this.chkToggle19.Text = "19";
            this.chkToggle19.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // chkToggle20
            // 
            this.chkToggle20.AutoSize = true;
            this.chkToggle20.Location = new System.Drawing.Point(220, 120);
            this.chkToggle20.Name = "chkToggle20";
            this.chkToggle20.Text = "20";
            this.chkToggle20.CheckedChanged += new System.EventHandler(this.chkToggle_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.cmbPollingInverval);
            this.groupBox3.Location = new System.Drawing.Point(6, 157);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 50);
            this.groupBox3.Text = "Polling";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 22);
            this.label13.Name = "label13";
            this.label13.Text = "Button poll interval (ms)";
            // 
            // cmbPollingInverval
            // 
            this.cmbPollingInverval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPollingInverval.Location = new System.Drawing.Point(150, 19);
            this.cmbPollingInverval.Name = "cmbPollingInverval";
            this.cmbPollingInverval.Size = new System.Drawing.Size(100, 21);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.numCtrlUpLeft);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.numButtonUpLeft);
            this.groupBox5.Controls.Add(this.btnUpLeft);
            this.groupBox5.Location = new System.Drawing.Point(6, 213);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(150, 100);
            this.groupBox5.Text = "Up left";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 20);
            this.label9.Name = "label9";
            this.label9.Text = "Controller";
            // 
            // numCtrlUpLeft
            // 
            this.numCtrlUpLeft.Location = new System.Drawing.Point(80, 18);
            this.numCtrlUpLeft.Name = "numCtrlUpLeft";
            this.numCtrlUpLeft.Size = new System.Drawing.Size(60, 20);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 45);
            this.label10.Name = "label10";
            this.label10.Text = "Button";
            // 
            // numButtonUpLeft
            // 
            this.numButtonUpLeft.Location = new System.Drawing.Point(80, 43);
            this.numButtonUpLeft.Name = "numButtonUpLeft";
            this.numButtonUpLeft.Size = new System.Drawing.Size(60, 20);
            // 
            // btnUpLeft
            // 
            this.btnUpLeft.Location = new System.Drawing.Point(6, 70);
            this.btnUpLeft.Name = "btnUpLeft";
            this.btnUpLeft.Size = new System.Drawing.Size(134, 23);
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
            this.groupBox6.Location = new System.Drawing.Point(162, 213);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(150, 100);
            this.groupBox6.Text = "Down left";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 20);
            this.label11.Name = "label11";
            this.label11.Text = "Controller";
            // 
            // numCtrlDownLeft
            // 
            this.numCtrlDownLeft.Location = new System.Drawing.Point(80, 18);
            this.numCtrlDownLeft.Name = "numCtrlDownLeft";
            this.numCtrlDownLeft.Size = new System.Drawing.Size(60, 20);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 45);
            this.label12.Name = "label12";
            this.label12.Text = "Button";
            // 
            // numButtonDownLeft
            // 
            this.numButtonDownLeft.Location = new System.Drawing.Point(80, 43);
            this.numButtonDownLeft.Name = "numButtonDownLeft";
            this.numButtonDownLeft.Size = new System.Drawing.Size(60, 20);
            // 
            // btnDownLeft
            // 
            this.btnDownLeft.Location = new System.Drawing.Point(6, 70);
            this.btnDownLeft.Name = "btnDownLeft";
            this.btnDownLeft.Size = new System.Drawing.Size(134, 23);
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
            this.groupBox8.Location = new System.Drawing.Point(318, 213);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(150, 100);
            this.groupBox8.Text = "Up right";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Text = "Controller";
            // 
            // numCtrlUpRight
            // 
            this.numCtrlUpRight.Location = new System.Drawing.Point(80, 18);
            this.numCtrlUpRight.Name = "numCtrlUpRight";
            this.numCtrlUpRight.Size = new System.Drawing.Size(60, 20);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 45);
            this.label6.Name = "label6";
            this.label6.Text = "Button";
            // 
            // numButtonUpRight
            // 
            this.numButtonUpRight.Location = new System.Drawing.Point(80, 43);
            this.numButtonUpRight.Name = "numButtonUpRight";
            this.numButtonUpRight.Size = new System.Drawing.Size(60, 20);
            // 
            // btnUpRight
            // 
            this.btnUpRight.Location = new System.Drawing.Point(6, 70);
            this.btnUpRight.Name = "btnUpRight";
            this.btnUpRight.Size = new System.Drawing.Size(134, 23);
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
            this.groupBox7.Controls.Add(this.btnDownRight);
            this.groupBox7.Location = new System.Drawing.Point(474, 213);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(150, 100);
            this.groupBox7.Text = "Down right";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 20);
            this.label3.Name = "label3";
            this.label3.Text = "Controller";
            // 
            // numCtrlDownRight
            // 
            this.numCtrlDownRight.Location = new System.Drawing.Point(80, 18);
            this.numCtrlDownRight.Name = "numCtrlDownRight";
            this.numCtrlDownRight.Size = new System.Drawing.Size(60, 20);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 45);
            this.label4.Name = "label4";
            this.label4.Text = "Button";
            // 
            // numButtonDownRight
            // 
            this.numButtonDownRight.Location = new System.Drawing.Point(80, 43);
            this.numButtonDownRight.Name = "numButtonDownRight";
            this.numButtonDownRight.Size = new System.Drawing.Size(60, 20);
            // 
            // btnDownRight
            // 
            this.btnDownRight.Location = new System.Drawing.Point(6, 70);
            this.btnDownRight.Name = "btnDownRight";
            this.btnDownRight.Size = new System.Drawing.Size(134, 23);
            this.btnDownRight.Text = "Learn";
            this.btnDownRight.UseVisualStyleBackColor = true;
            this.btnDownRight.Click += new System.EventHandler(this.btnDownRight_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.txtButtonsLog);
            this.groupBox9.Location = new System.Drawing.Point(6, 319);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(618, 100);
            this.groupBox9.Text = "Button log";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 20);
            this.label14.Name = "label14";
            this.label14.Text = "Pressed buttons";
            // 
            // txtButtonsLog
            // 
            this.txtButtonsLog.Location = new System.Drawing.Point(6, 38);
            this.txtButtonsLog.Multiline = true;
            this.txtButtonsLog.Name = "txtButtonsLog";
            this.txtButtonsLog.ReadOnly = true;
            this.txtButtonsLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtButtonsLog.Size = new System.Drawing.Size(606, 55);
            // 
            // tabImportExport
            // 
            this.tabImportExport.Controls.Add(this.btnInport);
            this.tabImportExport.Controls.Add(this.btnExportSettings);
            this.tabImportExport.Name = "tabImportExport";
            this.tabImportExport.Text = "Import / export";
            this.tabImportExport.UseVisualStyleBackColor = true;
            // 
            // btnInport
            // 
            this.btnInport.Location = new System.Drawing.Point(10, 10);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(150, 23);
            this.btnInport.Text = "Import settings";
            this.btnInport.UseVisualStyleBackColor = true;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnExportSettings
            // 
            this.btnExportSettings.Location = new System.Drawing.Point(10, 40);
            this.btnExportSettings.Name = "btnExportSettings";
            this.btnExportSettings.Size = new System.Drawing.Size(150, 23);
            this.btnExportSettings.Text = "Export settings";
            this.btnExportSettings.UseVisualStyleBackColor = true;
            this.btnExportSettings.Click += new System.EventHandler(this.btnExportSettings_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "XML files (*.xml)|*.xml";
            // 
            // sfd
            // 
            this.sfd.DefaultExt = "xml";
            this.sfd.Filter = "XML files (*.xml)|*.xml";
            // 
            // ProRace3Config
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "ProRace3Config";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }
    }
}
