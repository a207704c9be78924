/*
 * Edits the flag panel's settings in a dialog of three tabs (brightness, flags and overlays, gear
 * indicator) that are built in code rather than by the designer. ReadConfiguration copies
 * iFlagPluginSettings into the controls, clamping each value to its control's range.
 * SaveConfiguration copies the controls back and asks the plugin to reload. Moving the slider
 * sends an all-white page at the chosen value through the plugin and sets the plugin's
 * displayingBrightnessPattern flag; a one-shot timer, or closing the form, clears that flag and
 * calls the plugin's ClearCache. The form follows the panel's brightness buttons through
 * plugin.BrightnessChanged, subscribing on Load and unsubscribing on FormClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using BririRo.ConfigurationSettings;
using BririRo.Common.Framework.USB;

namespace BririRo.Plugins.iFlag
{
    internal class ConfigForm : BririRo.Common.BaseConfigForm
    {
        /// <summary>
        /// Both fields stay null when the parameterless constructor is used, so each method that
        /// uses them checks for null first.
        /// </summary>
        private iFlagPlugin plugin;
        private iFlagPluginSettings settings;

        /// <summary>
        /// Fully qualified because System.Threading and System.Windows.Forms both define Timer. Its
        /// callback runs on a thread-pool thread, so any control it touches has to be reached
        /// through Invoke or BeginInvoke.
        /// </summary>
        private System.Threading.Timer brightnessPatternTimer;

        /// <summary>
        /// Holds the components the form creates and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbAccidentStyle;
        private System.Windows.Forms.Label lblAccidentStyle;
        private System.Windows.Forms.GroupBox grpAccidents;
        private System.Windows.Forms.CheckBox chkAccidentsOverlay;
        private System.Windows.Forms.GroupBox grpSpeedLimiter;
        private System.Windows.Forms.CheckBox chkPitSpeedLimiter;
        private System.Windows.Forms.Label lblSpeedLimitMap;
        private System.Windows.Forms.ComboBox cmbSpeedLimitRange;
        private System.Windows.Forms.TabPage tabGearIndicator;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDontBlinkGear;
        private System.Windows.Forms.CheckBox chkDonBlinkGear;
        private System.Windows.Forms.NumericUpDown txtDontBlinkGear;
        private System.Windows.Forms.Label lblPerc2;
        private System.Windows.Forms.CheckBox chkRpmPerc;
        private System.Windows.Forms.NumericUpDown rpmPerc;
        private System.Windows.Forms.CheckBox chkGearBelow;
        private System.Windows.Forms.CheckBox chkInGameShiftLight;
        private System.Windows.Forms.CheckBox chkGearAbove;
        private System.Windows.Forms.NumericUpDown rpmBelow;
        private System.Windows.Forms.NumericUpDown rpmAbove;
        private System.Windows.Forms.CheckBox chkDisplayGearIndicator;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Button btnGearIndicatorColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.CheckBox chkPitStopBlue;
        private System.Windows.Forms.GroupBox grpStartLights;
        private System.Windows.Forms.CheckBox chkShowStartLights;
        private System.Windows.Forms.GroupBox grpRepairs;
        private System.Windows.Forms.CheckBox chkRepairs;
        private System.Windows.Forms.GroupBox grpOverlay;
        private System.Windows.Forms.CheckBox chkClosedPitOverlay;
        private System.Windows.Forms.CheckBox chkSpotterOverlay;

        /// <summary>
        /// The Windows Forms designer needs a parameterless constructor to create the form.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so every control exists before the plugin and settings are stored.
        /// </summary>
        public ConfigForm(iFlagPlugin plugin, iFlagPluginSettings settings) : this()
        {
            this.plugin = plugin;
            this.settings = settings;
            Plugin = plugin;
        }

        /// <summary>
        /// The handlers are attached last, so the initial property values set here raise no events.
        /// Both combo boxes hold boxed enum values, so SelectedItem must be set to a value of the
        /// same enum type to select anything.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tabControl = new TabControl { Name = "tabControl", Location = new Point(8, 8), Size = new Size(424, 300) };
            tabPage1 = new TabPage { Name = "tabPage1", Text = "Brightness" };
            lblBrightness = new Label { Name = "lblBrightness", Location = new Point(16, 70), AutoSize = true };
            trcBrightness = new TrackBar { Name = "trcBrightness", Location = new Point(16, 20), Size = new Size(380, 45), Minimum = 0, Maximum = iFlagPlugin.MAX_BRIGHTNESS, TickFrequency = iFlagPlugin.BRIGHTNESS_STEP };
            tabPage1.Controls.AddRange(new Control[] { trcBrightness, lblBrightness });

            tabPage2 = new TabPage { Name = "tabPage2", Text = "Flags" };
            grpAccidents = new GroupBox { Name = "grpAccidents", Text = "Accidents", Location = new Point(8, 8), Size = new Size(196, 76) };
            chkAccidentsOverlay = new CheckBox { Name = "chkAccidentsOverlay", Text = "Incident overlay", Location = new Point(8, 18), AutoSize = true };
            lblAccidentStyle = new Label { Name = "lblAccidentStyle", Text = "Style", Location = new Point(8, 48), AutoSize = true };
            cmbAccidentStyle = new ComboBox { Name = "cmbAccidentStyle", Location = new Point(60, 44), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbAccidentStyle.Items.AddRange(Enum.GetValues(typeof(iFlagIncidentStyleMap)).Cast<object>().ToArray());
            grpAccidents.Controls.AddRange(new Control[] { chkAccidentsOverlay, lblAccidentStyle, cmbAccidentStyle });
            grpSpeedLimiter = new GroupBox { Name = "grpSpeedLimiter", Text = "Pit speed limiter", Location = new Point(212, 8), Size = new Size(196, 76) };
            chkPitSpeedLimiter = new CheckBox { Name = "chkPitSpeedLimiter", Text = "Pit speed flags", Location = new Point(8, 18), AutoSize = true };
            lblSpeedLimitMap = new Label { Name = "lblSpeedLimitMap", Text = "Range", Location = new Point(8, 48), AutoSize = true };
            cmbSpeedLimitRange = new ComboBox { Name = "cmbSpeedLimitRange", Location = new Point(60, 44), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbSpeedLimitRange.Items.AddRange(Enum.GetValues(typeof(iFlagPitSpeedMap)).Cast<object>().ToArray());
            grpSpeedLimiter.Controls.AddRange(new Control[] { chkPitSpeedLimiter, lblSpeedLimitMap, cmbSpeedLimitRange });
            grpStartLights = new GroupBox { Name = "grpStartLights", Text = "Start", Location = new Point(8, 92), Size = new Size(196, 48) };
            chkShowStartLights = new CheckBox { Name = "chkShowStartLights", Text = "Start lights", Location = new Point(8, 18), AutoSize = true };
            grpStartLights.Controls.Add(chkShowStartLights);
            grpRepairs = new GroupBox { Name = "grpRepairs", Text = "Repairs", Location = new Point(212, 92), Size = new Size(196, 48) };
            chkRepairs = new CheckBox { Name = "chkRepairs", Text = "Repair flags", Location = new Point(8, 18), AutoSize = true };
            grpRepairs.Controls.Add(chkRepairs);
            grpOverlay = new GroupBox { Name = "grpOverlay", Text = "Overlays", Location = new Point(8, 148), Size = new Size(400, 96) };
            chkSpotterOverlay = new CheckBox { Name = "chkSpotterOverlay", Text = "Spotter (cars left / right)", Location = new Point(8, 18), AutoSize = true };
            chkClosedPitOverlay = new CheckBox { Name = "chkClosedPitOverlay", Text = "Pits closed", Location = new Point(8, 42), AutoSize = true };
            chkPitStopBlue = new CheckBox { Name = "chkPitStopBlue", Text = "Blue at the pit exit", Location = new Point(8, 66), AutoSize = true };
            grpOverlay.Controls.AddRange(new Control[] { chkSpotterOverlay, chkClosedPitOverlay, chkPitStopBlue });
            tabPage2.Controls.AddRange(new Control[] { grpAccidents, grpSpeedLimiter, grpStartLights, grpRepairs, grpOverlay });

            tabGearIndicator = new TabPage { Name = "tabGearIndicator", Text = "Gear indicator" };
            chkDisplayGearIndicator = new CheckBox { Name = "chkDisplayGearIndicator", Text = "Show the gear", Location = new Point(8, 8), AutoSize = true };
            lblColor = new Label { Name = "lblColor", Text = "Colour", Location = new Point(200, 10), AutoSize = true };
            btnGearIndicatorColor = new Button { Name = "btnGearIndicatorColor", Location = new Point(250, 5), Size = new Size(40, 22) };
            groupBox1 = new GroupBox { Name = "groupBox1", Text = "Blink the gear", Location = new Point(8, 36), Size = new Size(400, 200) };
            chkInGameShiftLight = new CheckBox { Name = "chkInGameShiftLight", Text = "With the game's shift light", Location = new Point(8, 20), AutoSize = true };
            chkGearAbove = new CheckBox { Name = "chkGearAbove", Text = "At or above rpm", Location = new Point(8, 50), AutoSize = true };
            rpmAbove = new NumericUpDown { Name = "rpmAbove", Location = new Point(200, 48), Maximum = 30000 };
            chkGearBelow = new CheckBox { Name = "chkGearBelow", Text = "Below rpm", Location = new Point(8, 80), AutoSize = true };
            rpmBelow = new NumericUpDown { Name = "rpmBelow", Location = new Point(200, 78), Maximum = 30000 };
            chkRpmPerc = new CheckBox { Name = "chkRpmPerc", Text = "At or above rpm", Location = new Point(8, 110), AutoSize = true };
            rpmPerc = new NumericUpDown { Name = "rpmPerc", Location = new Point(200, 108), Maximum = 100 };
            lblPerc2 = new Label { Name = "lblPerc2", Text = "%", Location = new Point(330, 110), AutoSize = true };
            chkDonBlinkGear = new CheckBox { Name = "chkDonBlinkGear", Text = "Never in gear", Location = new Point(8, 140), AutoSize = true };
            txtDontBlinkGear = new NumericUpDown { Name = "txtDontBlinkGear", Location = new Point(200, 138), Minimum = 1, Maximum = 9 };
            lblDontBlinkGear = new Label { Name = "lblDontBlinkGear", Text = "(e.g. the top gear)", Location = new Point(8, 170), AutoSize = true };
            groupBox1.Controls.AddRange(new Control[] { chkInGameShiftLight, chkGearAbove, rpmAbove, chkGearBelow, rpmBelow, chkRpmPerc, rpmPerc, lblPerc2, chkDonBlinkGear, txtDontBlinkGear, lblDontBlinkGear });
            tabGearIndicator.Controls.AddRange(new Control[] { chkDisplayGearIndicator, lblColor, btnGearIndicatorColor, groupBox1 });
            colorDialog1 = new ColorDialog();

            tabControl.TabPages.AddRange(new[] { tabPage1, tabPage2, tabGearIndicator });
            Controls.Add(tabControl);
            ClientSize = new Size(440, 350);
            btnOK.Location = new Point(ClientSize.Width - 170, ClientSize.Height - 35);
            btnCancel.Location = new Point(ClientSize.Width - 85, ClientSize.Height - 35);
            Name = "ConfigForm";
            Text = "iFlag";

            trcBrightness.Scroll += trcBrightness_Scroll;
            chkAccidentsOverlay.CheckedChanged += chkAccidentsOverlay_CheckedChanged;
            chkPitSpeedLimiter.CheckedChanged += chkPitSpeedLimiter_CheckedChanged;
            chkGearBelow.CheckedChanged += chkGearBelow_CheckedChanged;
            chkGearAbove.CheckedChanged += chkGearAbove_CheckedChanged;
            chkRpmPerc.CheckedChanged += chkRpmPerc_CheckedChanged;
            chkDonBlinkGear.CheckedChanged += chkDonBlinkGear_CheckedChanged;
            chkInGameShiftLight.CheckedChanged += chkInGameShiftLight_CheckedChanged;
            chkDisplayGearIndicator.CheckedChanged += chkDisplayGearIndicator_CheckedChanged;
            btnGearIndicatorColor.Click += btnGearIndicatorColor_Click;
            Load += ConfigForm_Load;
            FormClosing += ConfigForm_FormClosing;
        }

        /// <summary>
        /// The brightness has been shown long enough: the panel shows the flag again.
        /// </summary>
        private void brightnessPatternTimer_callback(object state)
        {
            // The callback runs on a thread-pool thread, but it touches only the plugin and never
            // a control, so it needs no Invoke.
            if (plugin != null)
            {
                plugin.displayingBrightnessPattern = false;
                plugin.ClearCache();
            }
        }

        private void UpdateLabelBrightness()
        {
            // With the slider at 40, for example, the text reads "Brightness: 40 of" followed by
            // the slider's maximum.
            lblBrightness.Text = $"Brightness: {trcBrightness.Value} of {trcBrightness.Maximum}";
        }

        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            UpdateLabelBrightness();
            ShowLedsPattern((byte)trcBrightness.Value);
        }

        /// <summary>
        /// Takes a byte, so the pattern value is limited to 0 to 255.
        /// Every LED of the panel white at that value, for a while.
        /// </summary>
        private void ShowLedsPattern(byte ledsvalue)
        {
            if (plugin == null)
            {
                return;
            }
            // The page is 1 + 8 × 8 × 3 = 193 bytes, all set to the value; only byte 0 is then
            // overwritten with the command. A value of 100 gives 0x01 followed by 192 bytes of
            // 100, which lights every LED an equal grey.
            byte[] page = Enumerable.Repeat(ledsvalue, 1 + IFlagEvaluator.ROWS * IFlagEvaluator.COLUMNS * 3).ToArray();
            page[0] = (byte)Command.SetLeds;
            // The flag is raised before the page goes out, and it stays raised until the timer
            // callback clears it.
            plugin.displayingBrightnessPattern = true;
            plugin.ConfigSendPage(page);
            // Replacing the timer restarts the countdown, so while the user keeps dragging, the
            // pattern lasts until one interval after the last move.
            brightnessPatternTimer?.Dispose();
            // A period of Timeout.Infinite makes the timer fire only once.
            brightnessPatternTimer = new System.Threading.Timer(brightnessPatternTimer_callback, null, iFlagPlugin.BRIGHTNESS_PATTERN_INTERVAL, Timeout.Infinite);
        }

        /// <summary>
        /// The blink options are open while the gear is shown, each number while its box is ticked.
        /// </summary>
        private void UpdateGearIndicatorOptions()
        {
            // A disabled group box also disables its children, so the numeric fields stay off
            // while the gear is hidden, whatever their own Enabled value.
            bool shown = chkDisplayGearIndicator.Checked;
            btnGearIndicatorColor.Enabled = shown;
            groupBox1.Enabled = shown;
            rpmAbove.Enabled = chkGearAbove.Checked;
            rpmBelow.Enabled = chkGearBelow.Checked;
            rpmPerc.Enabled = chkRpmPerc.Checked;
            txtDontBlinkGear.Enabled = chkDonBlinkGear.Checked;
        }

        private void UpdateOptions()
        {
            cmbAccidentStyle.Enabled = chkAccidentsOverlay.Checked;
            cmbSpeedLimitRange.Enabled = chkPitSpeedLimiter.Checked;
        }

        protected override void ReadConfiguration()
        {
            // Without settings there is nothing to show, and the controls keep their defaults.
            if (settings == null)
            {
                return;
            }
            // TrackBar.Value throws when set outside Minimum..Maximum, so the stored value is
            // clamped first; for example, -5 becomes 0.
            trcBrightness.Value = Math.Max(trcBrightness.Minimum, Math.Min(trcBrightness.Maximum, settings.Brightness));
            chkAccidentsOverlay.Checked = settings.IncidentOverlay;
            cmbAccidentStyle.SelectedItem = settings.IncidentStyle;
            chkPitSpeedLimiter.Checked = settings.PitSpeedLimit;
            cmbSpeedLimitRange.SelectedItem = settings.PitSpeedMap;
            chkShowStartLights.Checked = settings.ShowStartLights;
            chkRepairs.Checked = settings.RepairsOverlay;
            chkSpotterOverlay.Checked = settings.SpotterOverlay;
            chkClosedPitOverlay.Checked = settings.ClosedPitsOverlay;
            chkPitStopBlue.Checked = settings.ShowPitExitBlue;
            chkDisplayGearIndicator.Checked = settings.GearIndicatorEnabled;
            btnGearIndicatorColor.BackColor = Color.FromArgb(settings.GearIndicatorColorRed, settings.GearIndicatorColorGreen, settings.GearIndicatorColorBlue);
            chkInGameShiftLight.Checked = settings.ShiftLightInGame;
            chkGearAbove.Checked = settings.BlinkGearIndicator;
            // NumericUpDown.Value also throws outside its range, so a stored 35000 is shown as
            // 30000 and -1 as 0.
            rpmAbove.Value = Math.Min(rpmAbove.Maximum, Math.Max(0, settings.Rpm));
            chkGearBelow.Checked = settings.BlinkBelow;
            rpmBelow.Value = Math.Min(rpmBelow.Maximum, Math.Max(0, settings.RpmBelow));
            chkRpmPerc.Checked = settings.ShiftLightRpmPerc;
            // RpmPerc is a byte, so it cannot be negative and only the upper bound of 100 needs
            // clamping.
            rpmPerc.Value = Math.Min(rpmPerc.Maximum, settings.RpmPerc);
            // A stored 0 means "no gear". The box is then unticked and the spinner shows its
            // minimum of 1; a stored 12 ticks the box and shows 9.
            chkDonBlinkGear.Checked = settings.DontBlinkGear != 0;
            txtDontBlinkGear.Value = Math.Max(txtDontBlinkGear.Minimum, Math.Min(txtDontBlinkGear.Maximum, settings.DontBlinkGear));
            UpdateLabelBrightness();
            // CheckedChanged fires only when a value actually changes, so the enabled states are
            // set here explicitly, in case none of the check boxes changed.
            EnableControls();
        }

        /// <summary>
        /// Writes the controls into the settings (the program's, which are written once the form
        /// has saved); the plugin sends the flag again with them.
        /// </summary>
        protected override bool SaveConfiguration()
        {
            if (settings == null)
            {
                return true;
            }
            settings.Brightness = trcBrightness.Value;
            settings.IncidentOverlay = chkAccidentsOverlay.Checked;
            settings.IncidentStyle = (iFlagIncidentStyleMap)cmbAccidentStyle.SelectedItem;
            settings.PitSpeedLimit = chkPitSpeedLimiter.Checked;
            settings.PitSpeedMap = (iFlagPitSpeedMap)cmbSpeedLimitRange.SelectedItem;
            settings.ShowStartLights = chkShowStartLights.Checked;
            settings.RepairsOverlay = chkRepairs.Checked;
            settings.SpotterOverlay = chkSpotterOverlay.Checked;
            settings.ClosedPitsOverlay = chkClosedPitOverlay.Checked;
            settings.ShowPitExitBlue = chkPitStopBlue.Checked;
            settings.GearIndicatorEnabled = chkDisplayGearIndicator.Checked;
            settings.GearIndicatorColorRed = btnGearIndicatorColor.BackColor.R;
            settings.GearIndicatorColorGreen = btnGearIndicatorColor.BackColor.G;
            settings.GearIndicatorColorBlue = btnGearIndicatorColor.BackColor.B;
            settings.ShiftLightInGame = chkInGameShiftLight.Checked;
            settings.BlinkGearIndicator = chkGearAbove.Checked;
            // NumericUpDown values are decimal, and the casts are safe because each control's
            // Maximum fits its target type.
            settings.Rpm = (int)rpmAbove.Value;
            settings.BlinkBelow = chkGearBelow.Checked;
            settings.RpmBelow = (int)rpmBelow.Value;
            settings.ShiftLightRpmPerc = chkRpmPerc.Checked;
            settings.RpmPerc = (byte)rpmPerc.Value;
            // An unticked box stores 0, which ShouldBlink reads as no gear excluded from blinking.
            settings.DontBlinkGear = chkDonBlinkGear.Checked ? (byte)txtDontBlinkGear.Value : (byte)0;
            // Called only after every field has been written, so the reload sees the complete set
            // of new values; the method always reports success.
            plugin?.ReloadSettings();
            return true;
        }

        private void chkAccidentsOverlay_CheckedChanged(object sender, EventArgs e)
        {
            UpdateOptions();
        }

        private void chkPitSpeedLimiter_CheckedChanged(object sender, EventArgs e)
        {
            UpdateOptions();
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            if (plugin != null)
            {
                // Paired with the unsubscription in ConfigForm_FormClosing, so the plugin holds no
                // reference to a closed form.
                plugin.BrightnessChanged += BrightnessButtonChanged;
            }
        }

        /// <summary>
        /// The panel's buttons changed the brightness: the slider follows (on the form's thread).
        /// </summary>
        private void BrightnessButtonChanged(object sender, BrightnessChangedEventArgs e)
        {
            // The event may be raised off the form's thread. BeginInvoke reposts the call to the
            // form's thread without blocking the caller, and the second pass skips this branch.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => BrightnessButtonChanged(sender, e)));
                return;
            }
            // Setting Value in code does not raise Scroll, which fires only on user input, so no
            // brightness pattern is sent back to the panel from here.
            trcBrightness.Value = Math.Max(trcBrightness.Minimum, Math.Min(trcBrightness.Maximum, e.Brightness));
            UpdateLabelBrightness();
        }

        /// <summary>
        /// Fires before the form is disposed, and closing can still be cancelled through e.Cancel.
        /// </summary>
        private void ConfigForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The timer is disposed first, so it does not fire later; the callback is then run
            // directly to end any pattern at once.
            brightnessPatternTimer?.Dispose();
            if (plugin != null)
            {
                plugin.BrightnessChanged -= BrightnessButtonChanged;
                brightnessPatternTimer_callback(null);
            }
        }

        private void chkGearBelow_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGearIndicatorOptions();
        }

        private void chkGearAbove_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGearIndicatorOptions();
        }

        private void chkRpmPerc_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGearIndicatorOptions();
        }

        private void chkDonBlinkGear_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGearIndicatorOptions();
        }

        /// <summary>
        /// chkInGameShiftLight has no numeric field of its own, but it shares the common refresh
        /// with the other check boxes.
        /// </summary>
        private void chkInGameShiftLight_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGearIndicatorOptions();
        }

        private void chkDisplayGearIndicator_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGearIndicatorOptions();
        }

        private void EnableControls()
        {
            UpdateOptions();
            UpdateGearIndicatorOptions();
        }

        private void btnGearIndicatorColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour. Cancelling leaves the button unchanged, and
            // the colour reaches the settings only in SaveConfiguration.
            colorDialog1.Color = btnGearIndicatorColor.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                btnGearIndicatorColor.BackColor = colorDialog1.Color;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call. From a finalizer, other
            // managed objects may already be gone, so they are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called on both paths so the base form always releases its own resources.
            base.Dispose(disposing);
        }
    }
}
