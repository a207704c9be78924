/*
 * A settings control for one wheel. It draws clickable maps of the LEDs, and a click opens that
 * LED's condition editor. It also previews the single-colour brightness, lights every LED for a
 * test, logs the wheel's button events, and imports or exports the settings as XML. Initialize
 * must run before any handler, because it stores the device identity, the settings and the plugin
 * that all the handlers use, and it subscribes the ButtonPressed event that Unload removes. While
 * a test or a brightness preview drives the LEDs, Plugin.SuspendDataSend is true; the test's
 * finally block or the brightness timer callback sets it back to false.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BririRo.Common.Framework.Keys;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.Rexing;
using BririRo.Plugins.RexingWheels;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Implements IBaseControllerConfig, so the host can treat this control like the other
    /// controller settings screens.
    /// </summary>
    class RexingConfig : UserControl, IBaseControllerConfig
    {
        /// <summary>
        /// The settings object shared with the host, cast from the one given to Initialize. The
        /// editors, the wizard, import and clear-all all change it in place and never replace the
        /// reference, so the host keeps seeing the same instance.
        /// </summary>
        RexingWheelSettings controllerSettings;
        internal RexingPlugin Plugin { get; set; }
        /// <summary>
        /// Kept for LED-group commands, which address the device object itself, while Command
        /// messages address the wheel by ProductId and SerialNumber.
        /// </summary>
        SpecifiedDevice specifiedDevice { get; set; }
        /// <summary>
        /// Only this class can assign SerialNumber and ProductId.
        /// </summary>
        public string SerialNumber { get; private set; }
        /// <summary>
        /// Together with SerialNumber, this identifies the wheel when Command messages are sent and
        /// when ButtonPressed events from other wheels are filtered out.
        /// </summary>
        public int ProductId { get; private set; }
        /// <summary>
        /// WinForms needs a parameterless constructor to build the control, so the device, settings
        /// and plugin arrive later through Initialize.
        /// </summary>
        public RexingConfig()
        {
            InitializeComponent();
            // Created stopped, with both due time and period Infinite. trcBrightness_Scroll arms
            // it for a single shot.
            brightnessTimer = new System.Threading.Timer(brightnessTimer_callback, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// The cast throws InvalidCastException if cs is not a RexingWheelSettings. Each call adds
        /// another ButtonPressed subscription, so every call should be paired with one Unload.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractRexingControllerSettings cs, RexingPlugin plugin)
        {
            specifiedDevice = device;
            SerialNumber = device.SerialNumber;
            ProductId = device.ProductId;
            controllerSettings = (RexingWheelSettings)cs;
            Plugin = plugin;
            // Unload removes this same handler, which drops the plugin's reference to this
            // control.
            Plugin.ButtonPressed += NotificationServer_ButtonPressed;
            LoadSettings(controllerSettings);
        }

        /// <summary>
        /// The LED under the mouse on the shift-light panel and on the single-colour panel (0: none).
        /// </summary>
        private int hoveredLed;
        /// <summary>
        /// MouseMove compares against these fields, so a panel is repainted only when the hovered
        /// LED changes.
        /// </summary>
        private int hoveredSingleColorLed;

        /// <summary>
        /// Being readonly, it can only be assigned in its initializer or in a constructor.
        /// </summary>
        private readonly System.Threading.Timer brightnessTimer;
        /// <summary>
        /// Numbers the lines of the button log. It is only incremented inside the lambda posted
        /// with BeginInvoke, so only on the UI thread.
        /// </summary>
        private int buttonsTestCounter = 0;
        /// <summary>
        /// Get-only, so only a constructor can set it. As a byte it ranges from 0 to 255.
        /// </summary>
        internal byte CurrentBrightnessValue { get; }
        /// <summary>
        /// These default to null, so every reader must handle null until something has been stored.
        /// </summary>
        internal RexingRgbLedConditionSettings CopiedRgbLedCondition { get; set; } = null;
        internal RexingLedConditionSettings CopiedLedCondition { get; set; } = null;
        internal byte[] TempLedData1 { get; set; } = null;
        internal byte[] TempLedData2 { get; set; } = null;
        internal byte[] TempLedData3 { get; set; } = null;

        /// <summary>
        /// This overload and the next one are chosen by the type of the first argument, Command or
        /// LedsGroups.
        /// </summary>
        internal void PluginSendCommand(Command command, byte[] data)
        {
            // ProductId and SerialNumber come from Initialize; before that call they are still 0
            // and null.
            Plugin.ConfigSendCommand(ProductId, SerialNumber, command, data);
        }

        internal void PluginSendCommand(LedsGroups ledsGroup, byte[] data)
        {
            Plugin.ConfigSendLedCommand(specifiedDevice, ledsGroup, data);
        }

        /// <summary>
        /// The length of the wheel's RGB frame: three bytes per function LED and shift light.
        /// </summary>
        internal int RgbFrameLength
        {
            // Example: with 11 shift-light and 3 function-LED settings, as the panel labels show,
            // the length is (11 + 3) * 3 = 42 bytes. It follows the lengths of the settings
            // arrays, not the RexingWheel constants.
            get { return (controllerSettings.ShiftArrayLedSettings.Length + controllerSettings.FunctionLedSettings.Length) * 3; }
        }

        /// <summary>
        /// A System.Threading.Timer callback runs on a thread-pool thread, so any control access
        /// from here must be marshalled to the UI thread with Invoke or BeginInvoke.
        /// </summary>
        private void brightnessTimer_callback(object state)
        {
            // The brightness shown while scrolling is over: the live LEDs come back.
            PluginSendCommand(LedsGroups.Leds_1_to_8, new byte[8]);
            PluginSendCommand(LedsGroups.Leds_9_to_16, new byte[8]);
            // Cleared only after both blank groups have been sent, so the preview pattern is
            // replaced before regular sending resumes.
            Plugin.SuspendDataSend = false;
        }

        /// <summary>
        /// The LED forms and wizards change the settings at once; this writes the single-colour
        /// LEDs' brightness.
        /// </summary>
        public void Save(AbstractRexingControllerSettings abstractControllerSettings)
        {
            ((RexingWheelSettings)abstractControllerSettings).SingleColorLedsBrightness = (byte)trcBrightness.Value;
        }

        /// <summary>
        /// Stopping the pending timer keeps its callback from sending blank groups or clearing
        /// SuspendDataSend after the screen is gone. A callback that is already running is not
        /// waited for.
        /// </summary>
        public void Unload()
        {
            Plugin.ButtonPressed -= NotificationServer_ButtonPressed;
            brightnessTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Lights every LED of the wheel for the time given (ms), then switches them off and lets the
        /// live LEDs back.
        /// </summary>
        private void TestDisplay(object obj)
        {
            // The finally block runs even if a send throws, so SuspendDataSend is cleared and the
            // button comes back in every case.
            try
            {
                PluginSendCommand(Command.SetRgbLeds, Enumerable.Repeat((byte)255, RgbFrameLength).ToArray());
                PluginSendCommand(LedsGroups.Leds_1_to_8, Enumerable.Repeat((byte)255, 8).ToArray());
                PluginSendCommand(LedsGroups.Leds_9_to_16, Enumerable.Repeat((byte)255, 8).ToArray());
                // Blocks this thread-pool thread, not the UI thread, for the time passed in as the
                // work item's state.
                Thread.Sleep((int)obj);
                // All-zero frames of the same lengths switch off everything the three sends above
                // lit.
                PluginSendCommand(Command.SetRgbLeds, new byte[RgbFrameLength]);
                PluginSendCommand(LedsGroups.Leds_1_to_8, new byte[8]);
                PluginSendCommand(LedsGroups.Leds_9_to_16, new byte[8]);
            }
            finally
            {
                Plugin.SuspendDataSend = false;
                // BeginInvoke needs a window handle, so if the handle is gone the button simply
                // stays disabled. The call marshals to the UI thread, because this method runs on
                // a pool thread.
                if (IsHandleCreated)
                {
                    BeginInvoke((Action)(() => btnTest.Enabled = true));
                }
            }
        }
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Disabling the button first prevents a second test from being queued while one is
            // running; TestDisplay enables it again when done.
            btnTest.Enabled = false;
            Plugin.SuspendDataSend = true;
            ThreadPool.QueueUserWorkItem(TestDisplay, RexingPlugin.BRIGHTNESS_PATTERN_TIMEOUT);
        }
        #region Display methods
        /// <summary>
        /// Static hit tests that take panel-relative mouse coordinates and return an int.
        /// </summary>
        private const int LED_RADIUS = 10;
        /// <summary>
        /// With a radius of 10, each circle is 20 pixels wide, so this step leaves a 16-pixel gap
        /// between neighbours. A point can therefore hit at most one LED.
        /// </summary>
        private const int LED_STEP = 36;

        /// <summary>
        /// Single-colour LEDs 1 to 8 in the first row, 9 to 16 in the second; 0 when none is hit.
        /// </summary>
        private static int GetSingleColorLedHit(int x, int y)
        {
            // Checks the LEDs in order and returns the first one hit; SingleColorLedCenter places
            // them eight to a row.
            for (int led = 1; led <= RexingWheel.RgbStripLedCount; led++)
            {
                if (IsHit(SingleColorLedCenter(led), x, y))
                {
                    return led;
                }
            }
            return 0;
        }

        /// <summary>
        /// Shift lights 1 to 11 in the first row, the function LEDs (12 to 14) in the second; 0 when
        /// none is hit.
        /// </summary>
        private static int GetLedHit(int x, int y)
        {
            // The loop bound equals the count that panelShiftLight_Paint draws, so every circle on
            // screen can be clicked.
            for (int led = 1; led <= RexingWheel.ShiftLightCount + RexingWheel.FunctionLedCount; led++)
            {
                if (IsHit(LedCenter(led), x, y))
                {
                    return led;
                }
            }
            return 0;
        }

        private static Point SingleColorLedCenter(int led)
        {
            // Example: LED 10 gives (10 - 1) % 8 = 1 and (10 - 1) / 8 = 1, so its centre is (30 +
            // 36, 30 + 36) = (66, 66).
            return new Point(30 + (led - 1) % 8 * LED_STEP, 30 + (led - 1) / 8 * LED_STEP);
        }

        private static Point LedCenter(int led)
        {
            // Example with ShiftLightCount 11: LED 11 sits at (30 + 10 * 36, 30) = (390, 30). LED
            // 13 gives (13 - 11 - 1) * 36 = 36, so its centre is (66, 66) in the second row.
            return led <= RexingWheel.ShiftLightCount
                ? new Point(30 + (led - 1) * LED_STEP, 30)
                : new Point(30 + (led - RexingWheel.ShiftLightCount - 1) * LED_STEP, 30 + LED_STEP);
        }

        private static bool IsHit(Point center, int x, int y)
        {
            // Comparing the squared distance with the squared radius avoids a square root. A point
            // exactly on the rim counts as a hit: (40, 30) against centre (30, 30) gives 100 <=
            // 100.
            return (x - center.X) * (x - center.X) + (y - center.Y) * (y - center.Y) <= LED_RADIUS * LED_RADIUS;
        }

        /// <summary>
        /// Each LED as a circle with its number; the one under the mouse is filled.
        /// </summary>
        private static void DrawLeds(Graphics g, int count, Func<int, Point> center, int hovered)
        {
            for (int led = 1; led <= count; led++)
            {
                // The circle's bounding square. For LED 1, centred at (30, 30), it spans x and y
                // from 20 to 40.
                Rectangle bounds = new Rectangle(center(led).X - LED_RADIUS, center(led).Y - LED_RADIUS, LED_RADIUS * 2, LED_RADIUS * 2);
                if (led == hovered)
                {
                    // Filled before the outline and the number are drawn, so both stay visible on
                    // top of the fill.
                    g.FillEllipse(Brushes.DimGray, bounds);
                }
                g.DrawEllipse(Pens.Silver, bounds);
                TextRenderer.DrawText(g, led.ToString(), SystemFonts.DefaultFont, bounds, Color.Silver, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void panelShiftLight_Paint(object sender, PaintEventArgs e)
        {
            DrawLeds(e.Graphics, RexingWheel.ShiftLightCount + RexingWheel.FunctionLedCount, LedCenter, hoveredLed);
        }

        private void pnlSingleColorLed_Paint(object sender, PaintEventArgs e)
        {
            DrawLeds(e.Graphics, RexingWheel.RgbStripLedCount, SingleColorLedCenter, hoveredSingleColorLed);
        }

        /// <summary>
        /// Opens the conditions of an LED; they are changed in place.
        /// </summary>
        private void EditLed(RexingAbstractLedSettings ledSettings)
        {
            // Array.Find returns null when no settings entry has the clicked index, so clicking
            // such an LED does nothing.
            if (ledSettings == null)
            {
                return;
            }
            // The dialog receives the settings object itself, so its edits take effect without a
            // save step. The using block disposes the form once ShowDialog returns.
            using (SingleColorLedConfiguration ledConfiguration = new SingleColorLedConfiguration { LedSettings = ledSettings, ConfigScreen = this })
            {
                ledConfiguration.ShowDialog(this);
            }
            // Runs whether the dialog was confirmed or cancelled, because the result of ShowDialog
            // is not checked.
            Plugin.ClearCache();
        }

        #endregion

        #region Display events

        private void panelShiftLight_MouseClick(object sender, MouseEventArgs e)
        {
            int led = GetLedHit(e.X, e.Y);
            if (led == 0)
            {
                return;
            }
            // Numbers above ShiftLightCount belong to function LEDs. Subtracting the count turns
            // panel number 12 into FunctionalLightIndex 1 when ShiftLightCount is 11.
            EditLed(led <= RexingWheel.ShiftLightCount
                ? Array.Find(controllerSettings.ShiftArrayLedSettings, ls => ls.ShiftLightIndex == led)
                : Array.Find(controllerSettings.FunctionLedSettings, ls => ls.FunctionalLightIndex == led - RexingWheel.ShiftLightCount));
        }


        private void panelShiftLight_MouseLeave(object sender, EventArgs e)
        {
            // Zero means no LED, so the next paint fills no circle.
            hoveredLed = 0;
            panelShiftLight.Cursor = Cursors.Default;
            panelShiftLight.Invalidate();
        }

        private void panelShiftLight_MouseMove(object sender, MouseEventArgs e)
        {
            int led = GetLedHit(e.X, e.Y);
            if (led != hoveredLed)
            {
                hoveredLed = led;
                panelShiftLight.Cursor = led == 0 ? Cursors.Default : Cursors.Hand;
                panelShiftLight.Invalidate();
            }
        }

        #endregion

        #region Configuration events

        /// <summary>
        /// Takes the LEDs, patterns, wizard choices and brightness of an exported file; the wheel's
        /// serial number and product id stay.
        /// </summary>
        private void btnInport_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the settings untouched.
            if (ofd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            RexingWheelSettings imported;
            // Deserialize throws on malformed XML, and nothing here catches it. Because every
            // assignment comes after the read, a failed import leaves the current settings
            // unchanged.
            using (Stream stream = File.OpenRead(ofd.FileName))
            {
                imported = (RexingWheelSettings)new XmlSerializer(typeof(RexingWheelSettings)).Deserialize(stream);
            }
            // Copies section by section into the existing object instead of replacing the
            // reference; any field not listed here keeps its current value.
            controllerSettings.SingleColorLedSettings = imported.SingleColorLedSettings;
            controllerSettings.ShiftArrayLedSettings = imported.ShiftArrayLedSettings;
            controllerSettings.FunctionLedSettings = imported.FunctionLedSettings;
            controllerSettings.SpeedLimiterAlternatePatternSettings = imported.SpeedLimiterAlternatePatternSettings;
            controllerSettings.WizardSettings = imported.WizardSettings;
            controllerSettings.SingleColorLedsBrightness = imported.SingleColorLedsBrightness;
            LoadSettings(controllerSettings);
            Plugin.ClearCache();
        }

        private void LoadSettings(RexingWheelSettings settings)
        {
            // Clamps the stored value to the track bar's range, because assigning Value outside
            // Minimum..Maximum throws ArgumentOutOfRangeException. With Maximum 100, a stored 150
            // shows as 100.
            trcBrightness.Value = Math.Max(trcBrightness.Minimum, Math.Min(trcBrightness.Maximum, (int)settings.SingleColorLedsBrightness));
            UpdateLabelBrightness();
            panelShiftLight.Invalidate();
            pnlSingleColorLed.Invalidate();
        }

        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            if (sfd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // File.Create truncates an existing file, and the using block closes the stream even
            // if Serialize throws.
            using (Stream stream = File.Create(sfd.FileName))
            {
                new XmlSerializer(typeof(RexingWheelSettings)).Serialize(stream, controllerSettings);
            }
        }

        private void btnClearAllLedsSettings_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Delete the conditions of every LED?", "Rexing", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // Cast lifts the single-colour array to the base type so that Concat can join all
            // three arrays into one sequence. Only the conditions are cleared; the LED entries
            // themselves remain.
            foreach (RexingAbstractLedSettings ledSettings in controllerSettings.SingleColorLedSettings.Cast<RexingAbstractLedSettings>()
                .Concat(controllerSettings.ShiftArrayLedSettings).Concat(controllerSettings.FunctionLedSettings))
            {
                ledSettings.Conditions.Clear();
            }
            LoadSettings(controllerSettings);
            Plugin.ClearCache();
        }
        private void btnLedsQuickConfig_Click(object sender, EventArgs e)
        {
            using (ShiftLightWizard wizard = new ShiftLightWizard { ConfigurationScreen = this, Settings = controllerSettings })
            {
                wizard.ShowDialog(this);
            }
            // The wizard edits controllerSettings directly, so the view is reloaded after it
            // closes.
            LoadSettings(controllerSettings);
            Plugin.ClearCache();
        }

        private void btnSpeedLimiterAlternatePattern_Click(object sender, EventArgs e)
        {
            // Unlike the other editors, this dialog is followed by no reload and no cache clear.
            using (SpeedLimiterAlternatePattern speedLimiter = new SpeedLimiterAlternatePattern { Config = this, Settings = controllerSettings })
            {
                speedLimiter.ShowDialog(this);
            }
        }

        /// <summary>
        /// Logs the wheel's buttons (raised on the USB thread).
        /// </summary>
        private void NotificationServer_ButtonPressed(object sender, ButtonData buttonData)
        {
            // Events from other wheels are skipped by serial number and product id. BeginInvoke
            // would throw without a window handle, so events that arrive before the control is
            // shown or after it is destroyed are dropped.
            if (buttonData.SerialNumber != SerialNumber || buttonData.ProductId != ProductId || !IsHandleCreated)
            {
                return;
            }
            // On the UI thread the counter is incremented before the text is built, so the first
            // line reads, for example, "1: button 5 pressed".
            BeginInvoke((Action)(() => txtButtonsLog.AppendText(++buttonsTestCounter + ": button " + buttonData.ButtonNumber + (buttonData.Status ? " pressed" : " released") + Environment.NewLine)));
        }

        #endregion

        #region SingleColorLED events

        private void pnlSingleColorLed_MouseClick(object sender, MouseEventArgs e)
        {
            int led = GetSingleColorLedHit(e.X, e.Y);
            if (led != 0)
            {
                // LedIndex is matched against the 1-based panel number, and a missing entry gives
                // null, which EditLed ignores.
                EditLed(Array.Find(controllerSettings.SingleColorLedSettings, ls => ls.LedIndex == led));
            }
        }

        private void pnlSingleColorLed_MouseLeave(object sender, EventArgs e)
        {
            hoveredSingleColorLed = 0;
            pnlSingleColorLed.Cursor = Cursors.Default;
            pnlSingleColorLed.Invalidate();
        }

        private void pnlSingleColorLed_MouseMove(object sender, MouseEventArgs e)
        {
            int led = GetSingleColorLedHit(e.X, e.Y);
            if (led != hoveredSingleColorLed)
            {
                hoveredSingleColorLed = led;
                pnlSingleColorLed.Cursor = led == 0 ? Cursors.Default : Cursors.Hand;
                pnlSingleColorLed.Invalidate();
            }
        }

        #endregion

        #region Brightness events

        /// <summary>
        /// TrackBar.Scroll fires for mouse and keyboard moves but not when Value is set in code.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            // Shows the brightness on the single-colour LEDs until the timer lets the live LEDs back.
            UpdateLabelBrightness();
            // Set first so that regular sends do not overwrite the preview while it is showing.
            Plugin.SuspendDataSend = true;
            // Each of the eight bytes is 255 scaled by the slider's percentage through
            // AdjustBrightness, and the same array is sent to both groups.
            byte[] leds = Enumerable.Repeat(RexingWheelEvaluator.AdjustBrightness(255, (byte)trcBrightness.Value), 8).ToArray();
            PluginSendCommand(LedsGroups.Leds_1_to_8, leds);
            PluginSendCommand(LedsGroups.Leds_9_to_16, leds);
            // Re-arming on every scroll step pushes the one-shot restore back, so the live LEDs
            // return only once the slider has been still for the whole timeout.
            brightnessTimer.Change(RexingPlugin.BRIGHTNESS_PATTERN_TIMEOUT, Timeout.Infinite);
        }

        private void UpdateLabelBrightness()
        {
            lblBrightness.Text = trcBrightness.Value + " %";
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The timer is not a designer component, so it is disposed here next to
                // components. Disposing does not wait for a callback that is already running.
                brightnessTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires each panel's Paint, MouseClick, MouseLeave and MouseMove, each button's Click and
        /// the track bar's Scroll to the handlers above. It also sets trcBrightness.Maximum to 100,
        /// the upper bound that LoadSettings clamps to.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneralSettings = new System.Windows.Forms.TabPage();
            this.btnTest = new System.Windows.Forms.Button();
            this.tabLights = new System.Windows.Forms.TabPage();
            this.panelShiftLight = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.btnInport = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.btnExportSettings = new System.Windows.Forms.Button();
            this.btnClearAllLedsSettings = new System.Windows.Forms.Button();
            this.btnLedsQuickConfig = new System.Windows.Forms.Button();
            this.btnSpeedLimiterAlternatePattern = new System.Windows.Forms.Button();
            this.tabButtons = new System.Windows.Forms.TabPage();
            this.txtButtonsLog = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabSingleColorLed = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSingleColorLed = new System.Windows.Forms.Panel();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.trcBrightness = new System.Windows.Forms.TrackBar();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabGeneralSettings.SuspendLayout();
            this.tabLights.SuspendLayout();
            this.tabButtons.SuspendLayout();
            this.tabSingleColorLed.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeneralSettings);
            this.tabControl.Controls.Add(this.tabLights);
            this.tabControl.Controls.Add(this.tabSingleColorLed);
            this.tabControl.Controls.Add(this.tabButtons);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 0;
            // 
            // tabGeneralSettings
            // 
            this.tabGeneralSettings.Controls.Add(this.btnTest);
            this.tabGeneralSettings.Name = "tabGeneralSettings";
            this.tabGeneralSettings.Text = "General";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(8, 8);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(120, 26);
            this.btnTest.Text = "Test all LEDs";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // tabLights
            // 
            this.tabLights.Controls.Add(this.label7);
            this.tabLights.Controls.Add(this.panelShiftLight);
            this.tabLights.Controls.Add(this.btnInport);
            this.tabLights.Controls.Add(this.btnExportSettings);
            this.tabLights.Controls.Add(this.btnClearAllLedsSettings);
            this.tabLights.Controls.Add(this.btnLedsQuickConfig);
            this.tabLights.Controls.Add(this.btnSpeedLimiterAlternatePattern);
            this.tabLights.Name = "tabLights";
            this.tabLights.Text = "RGB LEDs";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Text = "Shift lights (1-11) and function LEDs (12-14): click one to edit its conditions.";
            // 
            // panelShiftLight
            // 
            this.panelShiftLight.Location = new System.Drawing.Point(8, 28);
            this.panelShiftLight.Name = "panelShiftLight";
            this.panelShiftLight.Size = new System.Drawing.Size(420, 90);
            this.panelShiftLight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelShiftLight_Paint);
            this.panelShiftLight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseClick);
            this.panelShiftLight.MouseLeave += new System.EventHandler(this.panelShiftLight_MouseLeave);
            this.panelShiftLight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseMove);
            // 
            // btnInport
            // 
            this.btnInport.Location = new System.Drawing.Point(8, 130);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(100, 26);
            this.btnInport.Text = "Import";
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // ofd
            // 
            this.ofd.Filter = "Rexing settings (*.xml)|*.xml";
            // 
            // sfd
            // 
            this.sfd.Filter = "Rexing settings (*.xml)|*.xml";
            // 
            // btnExportSettings
            // 
            this.btnExportSettings.Location = new System.Drawing.Point(114, 130);
            this.btnExportSettings.Name = "btnExportSettings";
            this.btnExportSettings.Size = new System.Drawing.Size(100, 26);
            this.btnExportSettings.Text = "Export";
            this.btnExportSettings.Click += new System.EventHandler(this.btnExportSettings_Click);
            // 
            // btnClearAllLedsSettings
            // 
            this.btnClearAllLedsSettings.Location = new System.Drawing.Point(220, 130);
            this.btnClearAllLedsSettings.Name = "btnClearAllLedsSettings";
            this.btnClearAllLedsSettings.Size = new System.Drawing.Size(100, 26);
            this.btnClearAllLedsSettings.Text = "Clear all";
            this.btnClearAllLedsSettings.Click += new System.EventHandler(this.btnClearAllLedsSettings_Click);
            // 
            // btnLedsQuickConfig
            // 
            this.btnLedsQuickConfig.Location = new System.Drawing.Point(8, 162);
            this.btnLedsQuickConfig.Name = "btnLedsQuickConfig";
            this.btnLedsQuickConfig.Size = new System.Drawing.Size(150, 26);
            this.btnLedsQuickConfig.Text = "Quick config (shift lights)";
            this.btnLedsQuickConfig.Click += new System.EventHandler(this.btnLedsQuickConfig_Click);
            // 
            // btnSpeedLimiterAlternatePattern
            // 
            this.btnSpeedLimiterAlternatePattern.Location = new System.Drawing.Point(164, 162);
            this.btnSpeedLimiterAlternatePattern.Name = "btnSpeedLimiterAlternatePattern";
            this.btnSpeedLimiterAlternatePattern.Size = new System.Drawing.Size(156, 26);
            this.btnSpeedLimiterAlternatePattern.Text = "Speed limiter pattern";
            this.btnSpeedLimiterAlternatePattern.Click += new System.EventHandler(this.btnSpeedLimiterAlternatePattern_Click);
            // 
            // tabSingleColorLed
            // 
            this.tabSingleColorLed.Controls.Add(this.label2);
            this.tabSingleColorLed.Controls.Add(this.pnlSingleColorLed);
            this.tabSingleColorLed.Controls.Add(this.grpBrightness);
            this.tabSingleColorLed.Name = "tabSingleColorLed";
            this.tabSingleColorLed.Text = "Single colour LEDs";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Text = "Single colour LEDs (1-16): click one to edit its conditions.";
            // 
            // pnlSingleColorLed
            // 
            this.pnlSingleColorLed.Location = new System.Drawing.Point(8, 28);
            this.pnlSingleColorLed.Name = "pnlSingleColorLed";
            this.pnlSingleColorLed.Size = new System.Drawing.Size(300, 90);
            this.pnlSingleColorLed.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSingleColorLed_Paint);
            this.pnlSingleColorLed.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlSingleColorLed_MouseClick);
            this.pnlSingleColorLed.MouseLeave += new System.EventHandler(this.pnlSingleColorLed_MouseLeave);
            this.pnlSingleColorLed.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlSingleColorLed_MouseMove);
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.trcBrightness);
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.Location = new System.Drawing.Point(8, 124);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(300, 70);
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // trcBrightness
            // 
            this.trcBrightness.Location = new System.Drawing.Point(6, 18);
            this.trcBrightness.Maximum = 100;
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Size = new System.Drawing.Size(220, 45);
            this.trcBrightness.TickFrequency = 10;
            this.trcBrightness.Scroll += new System.EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(232, 24);
            this.lblBrightness.Name = "lblBrightness";
            // 
            // tabButtons
            // 
            this.tabButtons.Controls.Add(this.label1);
            this.tabButtons.Controls.Add(this.txtButtonsLog);
            this.tabButtons.Name = "tabButtons";
            this.tabButtons.Text = "Buttons";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Text = "Press the wheel's buttons to test them.";
            // 
            // txtButtonsLog
            // 
            this.txtButtonsLog.Location = new System.Drawing.Point(8, 28);
            this.txtButtonsLog.Multiline = true;
            this.txtButtonsLog.Name = "txtButtonsLog";
            this.txtButtonsLog.ReadOnly = true;
            this.txtButtonsLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtButtonsLog.Size = new System.Drawing.Size(420, 160);
            // 
            // RexingConfig
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "RexingConfig";
            this.Size = new System.Drawing.Size(560, 260);
            this.tabControl.ResumeLayout(false);
            this.tabGeneralSettings.ResumeLayout(false);
            this.tabLights.ResumeLayout(false);
            this.tabLights.PerformLayout();
            this.tabButtons.ResumeLayout(false);
            this.tabButtons.PerformLayout();
            this.tabSingleColorLed.ResumeLayout(false);
            this.tabSingleColorLed.PerformLayout();
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcBrightness)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds designer-created components so they can be released when the control is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabGeneralSettings;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TabPage tabLights;
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnInport;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnExportSettings;
        private System.Windows.Forms.Button btnClearAllLedsSettings;
        private System.Windows.Forms.Button btnLedsQuickConfig;
        private System.Windows.Forms.Button btnSpeedLimiterAlternatePattern;
        private System.Windows.Forms.TabPage tabButtons;
        private System.Windows.Forms.TextBox txtButtonsLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabSingleColorLed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlSingleColorLed;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.Label lblBrightness;

        #endregion
    }
}
