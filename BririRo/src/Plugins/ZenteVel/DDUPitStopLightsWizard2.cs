/*
 * Edits the pit stop LEDs of one display through a configuration screen object (dlf), which
 * supplies the LED list, hit-tests the pointer, uploads hovered LEDs and receives colour changes.
 * On Load the list is fetched into shiftLightLedsData; the colour chooser then changes colours in
 * that list by X, and each change is pushed straight back to the screen. OK turns the radio choice
 * into either per-LED conditions, a config number and blink timings, or four disabled LEDs, and
 * writes them into the selected port's DduSettings. The uploadLed flag links MouseMove and
 * MouseLeave so that hovering uploads at most one LED per pass.
 */
namespace BririRo.Plugins.ZenteVel
{
    using LicenseHelper.ProductRegistration;
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using BririRo.Plugins.ZenteVel.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that edits the pit stop lights of the display selected on DduConfigurationScreen and
    /// writes them into that display's DduSettings on OK. Set both DduConfigurationScreen and
    /// Settings before showing it: Load reads the LEDs through the screen, and OK casts Settings to
    /// DdsSettings.
    /// </summary>
    internal class DDUPitStopLightsWizard2 : Form
    {
        private static int SHIFT_LIGHT_RADIUS = 9;
        private DDUConfig dlf;
        private AbstractPseControllerSettings dlg;
        /// <summary>
        /// Starts false, so moving over the panel uploads nothing until the pointer has left it
        /// once and MouseLeave has armed the flag.
        /// </summary>
        private bool uploadLed;
        /// <summary>
        /// Null until Load fills it. UpdateShiftLight changes colours in place, and
        /// SaveWizardSettings reads the entries whose X is 0, 2, 4 or 6.
        /// </summary>
        private List<LedData> shiftLightLedsData;
        private IContainer components;
        private GroupBox grpPitStopLights;
        private Panel pnlPitStopLights;
        private GroupBox grpPitStopLightsAlternate;
        private RadioButton rdPitStopLightsAlternate;
        private GroupBox groupBox1;
        private RadioButton rdConfigurePitStopLightsIndividually;
        private RadioButton rdDisablePitStopLights;
        private Panel pnlColor1;
        private Label lblColor1;
        private Label lblColor2;
        private Label lblSpeed;
        private Panel pnlColor2;
        private ComboBox cmbSpeed;
        private Button btnCancel;
        private Button btnOk;
        private Label lblInstructions;

        public DDUPitStopLightsWizard2()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hover upload, hit-testing, colour pushes, Load, and OK's port lookup and repopulation
        /// all go through this object.
        /// </summary>
        internal DDUConfig DduConfigurationScreen
        {
            set { this.dlf = value; }
            get { return this.dlf; }
        }

        internal AbstractPseControllerSettings Settings
        {
            set { this.dlg = value; }
            get { return this.dlg; }
        }

        private void PreLoadShiftLightLedIcons()
        {
        }

        /// <summary>
        /// Re-arms the hover upload so the next move over the panel can send an LED again.
        /// </summary>
        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e)
        {
            this.uploadLed = true;
        }

        /// <summary>
        /// At most one LED is uploaded per arming. The flag is cleared before the call and set
        /// again only by the call's result or by leaving the panel, so a burst of moves does not
        /// send a burst of uploads. The panel still repaints on every move.
        /// </summary>
        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.Location.X;
            int y = e.Location.Y;

            if (this.uploadLed)
            {
                this.uploadLed = false;

                int index = this.GetShiftLightsIndex(x, y);
                // A false result keeps hover uploads off until the pointer leaves the panel.
                this.uploadLed = this.dlf.UploadShiftLightLED(index);
            }

            // Refresh repaints at once, which runs DrawLights through the Paint handler.
            this.pnlPitStopLights.Refresh();
        }

        /// <summary>
        /// Returns the hit LED's X, which is its id, not its list position. A miss (-1) gives 0,
        /// the same as the first LED.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            // The screen does the hit test. For example, a hit on list position 2 whose entry has
            // X 4 returns 4, which is the id that UploadShiftLightLED receives.
            int index = this.dlf.GetPitStopLightsIndex(x, y);
            if (index != -1 && index >= 0 && index <= this.shiftLightLedsData.Count)
            {
                return this.shiftLightLedsData[index].X;
            }
            else
            {
                return 0;
            }
        }

        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e)
        {
            // Each Refresh in this class ends here, and the panel's own Graphics is used.
            this.DrawLights(e.Graphics);
        }

        private void DrawLights(Graphics g)
        {
            // draw original image first
            g.DrawImage(Images.PitRoad, 0, 0);
        }

        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            Panel pnl = sender as Panel;
            // Stretch scales the Led10x10 icon set on Load to fill the 22x22 swatch while the
            // pointer is over it; None on leave shows it unscaled again.
            pnl.BackgroundImageLayout = ImageLayout.Stretch;
            pnl.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            Panel pnl = sender as Panel;
            pnl.BackgroundImageLayout = ImageLayout.None;
            pnl.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Four LEDs, matching the four ids (0, 2, 4, 6) written by SaveWizardSettings. Both colour
        /// swatches and the lights panel share this handler.
        /// </summary>
        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
            int numLeds = 4;

            // A new dialog is built for each click, so its ColorChanged subscription lasts only
            // for that dialog.
            ColorChooseDialog chooseColorDialog = new ColorChooseDialog();
            chooseColorDialog.NumberLeds = numLeds;
            chooseColorDialog.ColorChanged += this.chooseColorDialog_ColorChanged;
            chooseColorDialog.ShowDialog();

            // Repaints once more after the chooser closes, whatever colours were applied.
            this.pnlPitStopLights.Refresh();
        }

        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            this.UpdateShiftLight(e.LedsData);
        }

        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the lights panel opens the same chooser as the swatches. pnlColor1 is also
            // wired to this handler in the designer.
            pnlColor_MouseClick(sender, e);
        }

        /// <summary>
        /// Incoming LEDs are matched by X, not by list position, and the whole list is then handed
        /// back to the configuration screen.
        /// </summary>
        private void UpdateShiftLight(List<LedData> ledsData)
        {
            foreach (LedData item in ledsData)
            {
                // Each incoming X must be in the list: FindIndex gives -1 otherwise, and the
                // indexer then throws.
                int index = this.shiftLightLedsData.FindIndex(l => l.X == item.X);

                this.shiftLightLedsData[index].Color = item.Color;
            }

            // The whole list is sent, including LEDs whose colour did not change.
            this.dlf.SetPitStopLedColors(this.shiftLightLedsData);

            this.pnlPitStopLights.Refresh();
        }

        /// <summary>
        /// The LED list must be loaded before anything reads shiftLightLedsData. "Slow" must match
        /// a combo item exactly, or nothing is selected.
        /// </summary>
        private void DDUPitStopLightsWizard2_Load(object sender, EventArgs e)
        {
            // Every later handler reads this list, so it must be set before anything is shown or
            // clicked.
            this.shiftLightLedsData = this.dlf.GetDDUPitStopLightsData();

            this.PreLoadShiftLightLedIcons();

            // Both swatches get the same LED icon, which pnlColor_MouseEnter stretches on hover.
            this.pnlColor1.BackgroundImage = Images.Led10x10;
            this.pnlColor2.BackgroundImage = Images.Led10x10;

            // Picks the default blink speed, which SaveWizardSettings turns into 750 ms.
            this.cmbSpeed.SelectedItem = "Slow";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to the settings. Because this is also the CancelButton, Esc comes
            // here too.
            this.Close();
        }

        /// <summary>
        /// Every LED gets two conditions, ids 0 and 1, coloured from pnlColor1 and pnlColor2. Both
        /// use RedShiftLightFraction and 0.15. A null Blinking leaves the existing BlinkingSetting
        /// untouched.
        /// </summary>
        private void SaveLedSettings(LedData ledData, DduLedSettings ledSettings)
        {
            // The LED's own colour is kept separately from the two condition colours, which come
            // from the swatches.
            ledSettings.ColorLed = ledData.Color;

            // With the designer colours, condition 0 is Yellow and condition 1 is DarkRed unless
            // the swatches' BackColor has been changed.
            var condition1 = new DduLedConditionSettings(0, pnlColor1.BackColor, InfoProviderPSE.RedShiftLightFraction, 0.15);
            ledSettings.AddCondition(condition1);

            var condition2 = new DduLedConditionSettings(1, pnlColor2.BackColor, InfoProviderPSE.RedShiftLightFraction, 0.15);
            ledSettings.AddCondition(condition2);

            if (ledData.Blinking != null)
            {
                ledSettings.BlinkingSetting = new DduBlinkingSettings(
                        ((BlinkingPSE)ledData.Blinking).Color,
                        ((BlinkingPSE)ledData.Blinking).Condition,
                        ((BlinkingPSE)ledData.Blinking).Value
                   );
            }
        }

        /// <summary>
        /// Configuring pit stop lights individually always switches the shift lights off. Only LEDs
        /// with X 0, 2, 4 and 6 are written. An id missing from the list keeps its earlier
        /// settings.
        /// </summary>
        private void SaveWizardSettings(DduSettings dduSettings)
        {
            dduSettings.ShiftLightSettings.Enabled = false;

            // Config 3 is used for the alternate and individual modes. The disable path in btnOk_Click uses 1.
            if (this.rdPitStopLightsAlternate.Checked || this.rdConfigurePitStopLightsIndividually.Checked)
            {
                dduSettings.PitStopLightsSettings.SetConfigPit(3);
            }

            // With a null or empty list no LED is touched, but the blink timings below are still
            // written.
            if (this.shiftLightLedsData != null && this.shiftLightLedsData.Count > 0)
            {
                // If more than one entry has the same X, FirstOrDefault takes the first in list
                // order.
                var ledZero = this.shiftLightLedsData.Where(l => l.X == 0).FirstOrDefault();
                if (ledZero != null)
                {
                    // Enabled is set before the conditions are added. Condition ids 0 and 1 are
                    // the same for every LED.
                    dduSettings.PitStopLightsSettings.Led0Settings.Enabled = true;
                    this.SaveLedSettings(ledZero, dduSettings.PitStopLightsSettings.Led0Settings);
                }

                var ledTwo = this.shiftLightLedsData.Where(l => l.X == 2).FirstOrDefault();
                if (ledTwo != null)
                {
                    dduSettings.PitStopLightsSettings.Led2Settings.Enabled = true;
                    this.SaveLedSettings(ledTwo, dduSettings.PitStopLightsSettings.Led2Settings);
                }

                var ledFour = this.shiftLightLedsData.Where(l => l.X == 4).FirstOrDefault();
                if (ledFour != null)
                {
                    dduSettings.PitStopLightsSettings.Led4Settings.Enabled = true;
                    this.SaveLedSettings(ledFour, dduSettings.PitStopLightsSettings.Led4Settings);
                }

                var ledSix = this.shiftLightLedsData.Where(l => l.X == 6).FirstOrDefault();
                if (ledSix != null)
                {
                    dduSettings.PitStopLightsSettings.Led6Settings.Enabled = true;
                    this.SaveLedSettings(ledSix, dduSettings.PitStopLightsSettings.Led6Settings);
                }
            }

            // Defaults to 1000 ms when nothing is selected or the text is unknown. The match
            // ignores case: Slow is 750 ms, Medium 375 ms and Fast 50 ms.
            var speed = 1000;
            if (this.cmbSpeed.SelectedItem != null)
            {
                switch (this.cmbSpeed.SelectedItem.ToString().ToLower())
                {
                    case "slow":
                        speed = 750;
                        break;
                    case "medium":
                        speed = 375;
                        break;
                    case "fast":
                        speed = 50;
                        break;
                }
            }

            // One speed drives all four blink timings.
            dduSettings.PitStopLightsSettings.PitLimiterBlinkVelocityMillis = speed;
            dduSettings.PitStopLightsSettings.PitSpeedLimitingBlinkVelocityMillis = speed;
            dduSettings.PitStopLightsSettings.TearOffAvailableBlinkVelocityMillis = speed;
            dduSettings.PitStopLightsSettings.FuelAvailableBlinkVelocityMillis = speed;

        }
        /// <summary>
        /// Any choice other than "configure individually" is treated as disable: the radio buttons
        /// are reset, the four LEDs are disabled and config 1 is set. PopulateExtraSettings runs
        /// after either branch so the screen shows what was saved.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The selected entry in the screen's wheel list chooses which port's DduSettings this
            // dialog changes.
            var settings = this.Settings as DdsSettings;

            DduSettings ddusettings = settings.DDUPortsSettings[this.DduConfigurationScreen.ListBoxWheelSelected].DduSettings;

            if (this.rdConfigurePitStopLightsIndividually.Checked)
            {
                // Only this path writes colours, conditions and blink speed.
                this.SaveWizardSettings(ddusettings);
            }
            else
            {
                this.rdDisablePitStopLights.Checked = true;
                // The "individually" handler checks this radio whenever "individually" becomes
                // unchecked, so it is cleared here directly.
                this.rdPitStopLightsAlternate.Checked = false;
                this.rdConfigurePitStopLightsIndividually.Checked = false;

                // Only Enabled is cleared; the conditions and colours already stored for these
                // LEDs are left as they are.
                ddusettings.PitStopLightsSettings.Led0Settings.Enabled = false;
                ddusettings.PitStopLightsSettings.Led2Settings.Enabled = false;
                ddusettings.PitStopLightsSettings.Led4Settings.Enabled = false;
                ddusettings.PitStopLightsSettings.Led6Settings.Enabled = false;
                ddusettings.PitStopLightsSettings.SetConfigPit(1);
            }

            this.DduConfigurationScreen.PopulateExtraSettings();

            this.Close();
        }

        /// <summary>
        /// The pnlColor2 handlers only forward to the shared swatch handlers.
        /// </summary>
        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            this.pnlColor_MouseClick(sender, e);
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e)
        {
            this.pnlColor_MouseEnter(sender, e);
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e)
        {
            this.pnlColor_MouseLeave(sender, e);
        }

        /// <summary>
        /// The alternate radio is disabled in the designer, so it changes only here and in
        /// btnOk_Click. It is checked whenever "individually" is unchecked. OK stays enabled only
        /// while one of the two user choices is checked.
        /// </summary>
        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e)
        {
            // The colour swatches and the speed combo sit in grpPitStopLights, so they can be
            // edited only in individual mode.
            this.grpPitStopLights.Enabled = this.rdConfigurePitStopLightsIndividually.Checked;
            this.btnOk.Enabled = (this.rdConfigurePitStopLightsIndividually.Checked || this.rdDisablePitStopLights.Checked);
            this.rdPitStopLightsAlternate.Checked = !this.rdConfigurePitStopLightsIndividually.Checked;
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e)
        {
            // Recomputed from both radios because unchecking one radio in the group also raises
            // this event.
            this.btnOk.Enabled = (this.rdConfigurePitStopLightsIndividually.Checked || this.rdDisablePitStopLights.Checked);
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the designer's component container before the base form disposes its
                // controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Neither radio in groupBox1 starts checked and btnOk starts enabled, so OK or Enter (it
        /// is the AcceptButton) without a choice takes the disable path in btnOk_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DDUPitStopLightsWizard2));
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdConfigurePitStopLightsIndividually = new System.Windows.Forms.RadioButton();
            this.rdDisablePitStopLights = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpPitStopLights.SuspendLayout();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLights
            // 
            this.grpPitStopLights.Controls.Add(this.lblColor2);
            this.grpPitStopLights.Controls.Add(this.cmbSpeed);
            this.grpPitStopLights.Controls.Add(this.lblSpeed);
            this.grpPitStopLights.Controls.Add(this.lblColor1);
            this.grpPitStopLights.Controls.Add(this.pnlColor2);
            this.grpPitStopLights.Controls.Add(this.pnlColor1);
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(12, 127);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(561, 124);
            this.grpPitStopLights.TabIndex = 0;
            this.grpPitStopLights.TabStop = false;
            this.grpPitStopLights.Text = "Pit Stop Lights";
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(185, 101);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(31, 13);
            this.lblColor2.TabIndex = 18;
            this.lblColor2.Text = "Color";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "Slow",
            "Medium",
            "Fast"});
            this.cmbSpeed.Location = new System.Drawing.Point(387, 71);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(121, 21);
            this.cmbSpeed.TabIndex = 16;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(347, 71);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 15;
            this.lblSpeed.Text = "Speed";
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(185, 20);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(31, 13);
            this.lblColor1.TabIndex = 14;
            this.lblColor1.Text = "Color";
            // 
            // pnlColor2
            // 
            this.pnlColor2.BackColor = System.Drawing.Color.DarkRed;
            this.pnlColor2.Location = new System.Drawing.Point(226, 95);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(22, 22);
            this.pnlColor2.TabIndex = 20;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // pnlColor1
            // 
            this.pnlColor1.BackColor = System.Drawing.Color.Yellow;
            this.pnlColor1.Location = new System.Drawing.Point(226, 17);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(22, 22);
            this.pnlColor1.TabIndex = 19;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlPitStopLights.BackgroundImage = global::BririRo.Properties.Resources.Pit_Road;
            this.pnlPitStopLights.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlPitStopLights.Location = new System.Drawing.Point(7, 12);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(178, 100);
            this.pnlPitStopLights.TabIndex = 13;
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            this.pnlPitStopLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.rdPitStopLightsAlternate);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(12, 108);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(561, 52);
            this.grpPitStopLightsAlternate.TabIndex = 1;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Pit Lights and Fuel Level Lights only";
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.Enabled = false;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(6, 19);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(129, 17);
            this.rdPitStopLightsAlternate.TabIndex = 0;
            this.rdPitStopLightsAlternate.TabStop = true;
            this.rdPitStopLightsAlternate.Text = "Pit Stop Lights Alternate";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = true;
            this.rdPitStopLightsAlternate.CheckedChanged += new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Location = new System.Drawing.Point(12, 257);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(561, 52);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(6, 19);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(239, 17);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 0;
            this.rdConfigurePitStopLightsIndividually.TabStop = true;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure the pit stop lights individually (advanced)";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = true;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged += new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(263, 19);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(145, 17);
            this.rdDisablePitStopLights.TabIndex = 1;
            this.rdDisablePitStopLights.TabStop = true;
            this.rdDisablePitStopLights.Text = "Disable the pit stop lights";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = true;
            this.rdDisablePitStopLights.CheckedChanged += new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(11, 338);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(498, 338);
            this.btnOk.Name = "btnOk";
            this.btnOk.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(561, 96);
            this.lblInstructions.TabIndex = 40;
            this.lblInstructions.Text = resources.GetString("lblInstructions.Text");
            // 
            // DDUPitStopLightsWizard2
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(588, 375);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpPitStopLights);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDUPitStopLightsWizard2";
            this.Text = "Pit Stop Lights wizard";
            this.Load += new System.EventHandler(this.DDUPitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLights.PerformLayout();
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
