/*
 * Shows and edits one DDU's settings on a tab of the configuration window. Initialize must come
 * first: it binds the device, its settings and the plugin, subscribes to the brightness event and
 * builds the LED buttons, and Unload is its counterpart. The trackbar holds brightness in
 * quarters, 1 to 4, which Save turns back into 25 to 100. The LED dialog and the wizards get this
 * page so they can evaluate conditions and share a clipboard.
 */
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.DDU;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.DDU
{
    /// <summary>
    /// Settings page of one DDU: the brightness, a button per LED that opens its conditions, the
    /// shift-light wizard and the speed-limiter pattern. The LED forms and wizards change the
    /// device's settings at once; Save writes the brightness.
    /// </summary>
    internal class DDUConfig : UserControl, IBaseControllerConfig
    {
        private DduPlugin plugin;
        private SpecifiedDevice device;
        private CalriDorDduSettings controllerSettings;

        private Label lblBrightness;
        private TrackBar trcBrightness;
        private FlowLayoutPanel pnlLeds;
        private Button btnShiftLightWizard;
        private Button btnSpeedLimiter;

        public DDUConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before Initialize there is no device, so this is null and ProductId is 0.
        /// </summary>
        public string SerialNumber => device?.SerialNumber;

        public int ProductId => device?.ProductId ?? 0;

        internal DduPlugin Plugin => plugin;

        /// <summary>
        /// The condition copied from one LED's list, to paste into another's.
        /// </summary>
        internal DduClipBoard DduLedClipBoard { get; set; }

        /// <summary>
        /// The settings of the device this page shows.
        /// </summary>
        internal CalriDorDduSettings DduConfiguration => controllerSettings;

        public void Initialize(SpecifiedDevice device, AbstractDduControllerSettings controllerSetting, DduPlugin plugin)
        {
            this.device = device;
            // Any other settings type makes this cast throw InvalidCastException.
            this.controllerSettings = (CalriDorDduSettings)controllerSetting;
            this.plugin = plugin;
            // Each call adds another handler, so Initialize is meant to run once per page.
            plugin.BrightnessChanged += plugin_BrightnessChanged;
            LoadSettings();
        }

        /// <summary>
        /// Brightness 25, 50, 75 or 100 is trackbar 1 to 4; 0 (never set) counts as 100.
        /// </summary>
        private void LoadSettings()
        {
            // Brightness 60 gives 60 / 25 = 2, brightness 10 gives 0 and is clamped to 1, and 255
            // gives 10 and is clamped to 4.
            trcBrightness.Value = controllerSettings.Brightness == 0 ? 4 : Math.Max(1, Math.Min(4, controllerSettings.Brightness / 25));
            // Cleared first so that loading again does not duplicate the buttons.
            pnlLeds.Controls.Clear();
            foreach (var ledSettings in controllerSettings.LedSettings)
            {
                // Tag carries the LED's settings object, and btnLed_Click reads it back.
                var button = new Button { Text = "LED " + ledSettings.Id, Tag = ledSettings, AutoSize = true };
                button.Click += btnLed_Click;
                pnlLeds.Controls.Add(button);
            }
        }

        /// <summary>
        /// Writes into the object passed in, not necessarily the one bound by Initialize. Trackbar
        /// 3 stores 75.
        /// </summary>
        public void Save(AbstractDduControllerSettings abstractControllerSettings)
        {
            ((CalriDorDduSettings)abstractControllerSettings).Brightness = (byte)(trcBrightness.Value * 25);
        }

        public void Unload()
        {
            plugin.BrightnessChanged -= plugin_BrightnessChanged;
        }

        /// <summary>
        /// The colour the condition gives the LED with the last data the plugin got (black when it
        /// does not hold), and 1 when it then blinks.
        /// </summary>
        internal (Color, byte) CheckLedCondition(CalriDorDduLedConditionSettings ledCondition)
        {
            // With no data received yet, the condition is checked against an empty BririRoData.
            if (!DduEvaluator.CheckCondition(plugin.Data ?? new BririRoData(), ledCondition.Condition))
            {
                return (Color.Black, 0);
            }
            var color = ledCondition.LedColor;
            // Every Blinking value other than None gives 1.
            return (Color.FromArgb(color.r, color.g, color.b), (byte)(ledCondition.Blinking == BlinkingDDU.None ? 0 : 1));
        }

        /// <summary>
        /// CheckLedCondition for each of the LED's conditions, in list order.
        /// </summary>
        internal (Color, byte)[] GetLedsCondition(CalriDorDduLedSettings ledSettings)
        {
            // One entry per condition, in the same order, so callers can match entries by list
            // position.
            return ledSettings.LedConditions.Select(CheckLedCondition).ToArray();
        }

        private void btnLed_Click(object sender, EventArgs e)
        {
            // The dialog edits the LED settings directly, so nothing is read back once it closes.
            using (var ledConfiguration = new DDULedConfiguration { LedSettings = (CalriDorDduLedSettings)((Button)sender).Tag, DduConfigScreen = this })
            {
                ledConfiguration.ShowDialog(this);
            }
        }

        private void btnShiftLightWizard_Click(object sender, EventArgs e)
        {
            using (var wizard = new DduShiftLightWizard2 { DduConfigurationScreen = this, Settings = controllerSettings })
            {
                wizard.ShowDialog(this);
            }
        }

        private void btnSpeedLimiter_Click(object sender, EventArgs e)
        {
            using (var speedLimiter = new SpeedLimiterAlternatePattern { Config = this, DduSettings = controllerSettings })
            {
                speedLimiter.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the chosen brightness on the device for a moment.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            // Sends the same value that Save would store, for this page's device only.
            plugin.DisplayBrightnessChangedPattern((byte)(trcBrightness.Value * 25), device.SerialNumber, device.ProductId, true);
            plugin.StartBrightnessPatternTimer();
        }

        /// <summary>
        /// The device's buttons changed its brightness (raised on the USB thread).
        /// </summary>
        private void plugin_BrightnessChanged(object sender, BrightnessChangedEventArgs e)
        {
            // The event fires for every device, so only this page's device is handled. BeginInvoke
            // needs a window handle, which is why the handle check comes first.
            if (e.SerialNumber == device.SerialNumber && e.ProductId == device.ProductId && IsHandleCreated)
            {
                // BeginInvoke moves the update to the UI thread. Unlike LoadSettings, 0 here is
                // clamped to 1.
                BeginInvoke((Action)(() => trcBrightness.Value = Math.Max(1, Math.Min(4, e.Brightness / 25))));
            }
        }

        private void InitializeComponent()
        {
            lblBrightness = new Label();
            trcBrightness = new TrackBar();
            pnlLeds = new FlowLayoutPanel();
            btnShiftLightWizard = new Button();
            btnSpeedLimiter = new Button();
            ((System.ComponentModel.ISupportInitialize)trcBrightness).BeginInit();
            SuspendLayout();

            lblBrightness.AutoSize = true;
            lblBrightness.Location = new Point(8, 12);
            lblBrightness.Name = "lblBrightness";
            lblBrightness.Text = "Brightness";

            trcBrightness.Location = new Point(80, 8);
            trcBrightness.Minimum = 1;
            trcBrightness.Maximum = 4;
            trcBrightness.Value = 4;
            trcBrightness.Name = "trcBrightness";
            trcBrightness.Size = new Size(200, 45);
            trcBrightness.Scroll += new EventHandler(trcBrightness_Scroll);

            pnlLeds.Location = new Point(8, 60);
            pnlLeds.Name = "pnlLeds";
            pnlLeds.Size = new Size(400, 35);

            btnShiftLightWizard.AutoSize = true;
            btnShiftLightWizard.Location = new Point(8, 104);
            btnShiftLightWizard.Name = "btnShiftLightWizard";
            btnShiftLightWizard.Text = "Shift lights wizard";
            btnShiftLightWizard.Click += new EventHandler(btnShiftLightWizard_Click);

            btnSpeedLimiter.AutoSize = true;
            btnSpeedLimiter.Location = new Point(160, 104);
            btnSpeedLimiter.Name = "btnSpeedLimiter";
            btnSpeedLimiter.Text = "Speed limiter pattern";
            btnSpeedLimiter.Click += new EventHandler(btnSpeedLimiter_Click);

            Controls.Add(lblBrightness);
            Controls.Add(trcBrightness);
            Controls.Add(pnlLeds);
            Controls.Add(btnShiftLightWizard);
            Controls.Add(btnSpeedLimiter);
            Name = "DDUConfig";
            Size = new Size(420, 140);
            ((System.ComponentModel.ISupportInitialize)trcBrightness).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// A copied LED condition.
    /// </summary>
    internal class DduClipBoard
    {
        /// <summary>
        /// The paste in DDULedConfiguration replaces this with a copy before each use.
        /// </summary>
        public CalriDorDduLedConditionSettings Condition { get; set; }
    }
}
