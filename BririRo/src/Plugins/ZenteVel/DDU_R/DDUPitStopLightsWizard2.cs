/*
 * Edits the pit-stop lights of a display unit's function LEDs in a modal dialog. The caller sets
 * Settings and DduConfigurationScreen before the form loads. Load reads the wizard settings and
 * the alternate pattern from Settings, builds one clickable preview circle per function LED, and
 * sets up the radios and the speed list. Clicking a light selects it (the form's Tag holds it),
 * and colour changes to that light are sent straight to the unit until OK or Cancel. OK writes the
 * radios, colours and pattern back into the same Settings object and rebuilds each function LED's
 * conditions through the static ApplyPitStopLights, which needs no form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Pit-stop light wizard for the unit's function LEDs: off, each light in its own colour in
    /// the pit lane, or two colours alternating (the speed limiter's pattern) at a speed. OK saves
    /// the wizard settings and the lights' conditions made from them.
    /// </summary>
    internal class DDUPitStopLightsWizard2 : Form
    {
        /// <summary>
        /// Preview LED radius, giving a 12 px circle. The hit-test uses the same value, so drawing
        /// and clicking stay aligned.
        /// </summary>
        private static int SHIFT_LIGHT_RADIUS = 6;

        /// <summary>
        /// The speeds cmbSpeed offers, in its order.
        /// </summary>
        private static readonly BlinkingPSE[] SPEEDS = { BlinkingPSE.Fast, BlinkingPSE.Normal, BlinkingPSE.Slow };

        /// <summary>
        /// When true, each edit is pushed to the display LEDs as it happens. OK and Cancel set it
        /// to false.
        /// </summary>
        private bool uploadLed = true;
        /// <summary>
        /// List order is the light's position among the function LEDs.
        /// </summary>
        private List<LedData> shiftLightLedsData = new List<LedData>();
        /// <summary>
        /// The screen that receives live LED previews; only UpdateShiftLight reads it, so it must
        /// be set before a light is clicked while previews are on.
        /// </summary>
        private DDUConfig dduConfigurationScreen;
        /// <summary>
        /// Edited in place: Load reads it, and OK writes the wizard settings, the pattern and the
        /// LED conditions back into this same object, so it must be set before the form loads.
        /// </summary>
        private AbstractPseControllerSettings settings;
        /// <summary>
        /// Read from settings on Load; on OK the radios and colours are copied into it before it is
        /// stored back.
        /// </summary>
        private WizardSettingsDduR wizardSettings;
        /// <summary>
        /// Constructor.
        /// </summary>
        public DDUPitStopLightsWizard2()
        {
            // Only builds the controls and wires the handlers, so Settings may still be assigned
            // after construction as long as it is before Load.
            InitializeComponent();
        }
        internal DDUConfig DduConfigurationScreen
        {
            get { return dduConfigurationScreen; }
            set { dduConfigurationScreen = value; }
        }
        internal AbstractPseControllerSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }
        /// <summary>
        /// One light per function LED, in a row, in the wizard settings' colours (white where none
        /// is set).
        /// </summary>
        private void PreLoadShiftLightLedIcons()
        {
            shiftLightLedsData.Clear();
            for (int index = 0; index < settings.DduFunctionLedSettings.Length; index++)
            {
                // A null colour array, or one shorter than the LED count, gives null here, and
                // null falls back to white below, so a first run with no saved colours still shows
                // every light.
                LedColor color = wizardSettings.PitStopLightsColors != null && index < wizardSettings.PitStopLightsColors.Length ? wizardSettings.PitStopLightsColors[index] : null;
                // Lights sit 20 px apart (a 12 px circle plus an 8 px gap), starting 4 px in:
                // light 0 at x 4, light 2 at x 44 and light 4 at x 84, all on the row at y 4.
                shiftLightLedsData.Add(new LedData { X = 4 + index * (SHIFT_LIGHT_RADIUS * 2 + 8), Y = 4, Color = color == null ? Color.White : Color.FromArgb(color.Red, color.Green, color.Blue) });
            }
        }
        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e)
        {
            pnlPitStopLights.Refresh();
        }
        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e)
        {
            int slIndex = GetShiftLightsIndex(e.X, e.Y);
            if (slIndex > -1)
            {
                Cursor = Cursors.Hand;
            }
            else if(Cursor == Cursors.Hand)
            {
                // Only a hand cursor is reset, so moving off a light leaves any other cursor on
                // the form alone.
                Cursor = Cursors.Default;                
            }
        }
        /// <summary>
        /// The light drawn at x, y, or -1.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            // Rectangle.Contains includes the left and top edges but not the right and bottom, so
            // light 0 answers for x and y from 4 to 15; points in the 8 px gaps give -1.
            return shiftLightLedsData.FindIndex(l => new Rectangle(l.X, l.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2).Contains(x, y));
        }
        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e)
        {
            DrawLights(e.Graphics);
        }
        /// <summary>
        /// The selected light is ringed.
        /// </summary>
        private void DrawLights(Graphics g)
        {
            // Clearing the whole panel first removes the ring from a light that is no longer
            // selected.
            g.Clear(Color.Black);
            foreach (LedData data in shiftLightLedsData)
            {
                RectangleF rect = new RectangleF(data.X, data.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                using (SolidBrush brush = new SolidBrush(data.Color))
                {
                    g.FillEllipse(brush, rect);
                }
                // Tag is typed object, so this compares it with the LedData chosen in
                // pnlPitStopLights_MouseClick.
                if (Tag == data)
                {
                    g.DrawEllipse(Pens.White, rect);
                }
            }
        }
        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e)
        {
            pnlPitStopLights.Refresh();
        }
        /// <summary>
        /// Mouse cursor enters in color panel area. Change the cursor to indicate that this panel is a button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            // Change cursor
            Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Mouse cursor left color panel area. Change the cursor to its default operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            // Change cursor
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Open color selection dialog: the colour of the selected light and the pattern's first
        /// colour. Any other button than the left turns them off (black).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The dialog opens on pattern colour 1, which holds the last clicked light's
                // colour once a light has been clicked.
                using (ColorDialog colorDialog = new ColorDialog { Color = pnlColor1.BackColor })
                {
                    if (colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Only a confirmed dialog gets here, so a cancelled dialog changes neither
                        // the pattern colour nor the selected light.
                        chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(colorDialog.Color));
                    }
                }
            }
            else
            {
                chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(false));
            }
        }
        /// <summary>
        /// The colour goes to the first pattern colour and to the light a panel click selected.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            pnlColor1.BackColor = e.SelectedColor;
            // With no light selected only pattern colour 1 changes; with one, that light also
            // takes the colour, is sent to the unit and is repainted.
            if (Tag is LedData)
            {
                LedData ledData = (LedData)Tag;
                ledData.Color = e.SelectedColor;
                UpdateShiftLight(shiftLightLedsData);
                pnlPitStopLights.Refresh();
            }
        }
        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e)
        {
            int index = GetShiftLightsIndex(e.X, e.Y);
            if (index != -1)
            {
                LedData ledData = shiftLightLedsData[index];
                // The selection stays until another light is clicked; a click on empty panel space
                // keeps the old one.
                Tag = ledData;
                // A right or middle click on a light clears it to black.
                if (e.Button != MouseButtons.Left)
                {
                    ledData.Color = Color.Black;
                }
                // Pattern colour 1 follows the clicked light, so selecting a light also replaces
                // the first alternating colour.
                pnlColor1.BackColor = ledData.Color;
                UpdateShiftLight(shiftLightLedsData);
                pnlPitStopLights.Refresh();
            }
        }
        /// <summary>
        /// Previews the light selected in its colour on the unit.
        /// </summary>
        private void UpdateShiftLight(List<LedData> ledsData)
        {
            // OK and Cancel clear uploadLed, so events raised while the form closes send nothing
            // to the unit.
            if (uploadLed && Tag is LedData)
            {
                // The index sent is the shift-array LED count plus the light's position: with 10
                // shift-array LEDs, light 2 is sent as 12.
                dduConfigurationScreen.SetShiftLightLed(settings.DduShiftArrayLedSettings.Length + ledsData.IndexOf((LedData)Tag), ((LedData)Tag).Color, null);
            }
        }
        private void DDUPitStopLightsWizard2_Load(object sender, EventArgs e)
        {
            // Must run before PreLoadShiftLightLedIcons, which reads the saved colours from
            // wizardSettings.
            wizardSettings = DduShiftLightWizard2.WizardSettingsOf(settings);
            PreLoadShiftLightLedIcons();
            // A pattern made here with Normal speed is only shown; it reaches settings only if OK
            // saves an alternated setup.
            SpeedLimiterAlternatePatternSettings pattern = settings.SpeedLimiterAlternatePatternSettings ?? new SpeedLimiterAlternatePatternSettings { AlternatingSpeed = BlinkingPSE.Normal };
            pnlColor1.BackColor = Color.FromArgb(pattern.Red1, pattern.Green1, pattern.Blue1);
            pnlColor2.BackColor = Color.FromArgb(pattern.Red2, pattern.Green2, pattern.Blue2);
            // The items are the SPEEDS names in SPEEDS order, so a combo index maps straight back
            // to SPEEDS when saving.
            cmbSpeed.Items.AddRange(SPEEDS.Select(s => (object)s.ToString()).ToArray());
            // A stored speed missing from SPEEDS gives IndexOf -1, which is clamped to 0, so the
            // list shows Fast.
            cmbSpeed.SelectedIndex = Math.Max(0, Array.IndexOf(SPEEDS, pattern.AlternatingSpeed));
            // Setting Checked raises the CheckedChanged handlers, which enable or hide the groups
            // to match.
            rdPitStopLightsAlternate.Checked = wizardSettings.AlternatedPitStopLights;
            rdDisablePitStopLights.Checked = wizardSettings.DisablePitStopLights;
            // The two radios in groupBox1 are set as opposites, so exactly one of them is checked
            // after loading.
            rdConfigurePitStopLightsIndividually.Checked = !wizardSettings.DisablePitStopLights;
            // The alternate radio stands alone in its group, so taking the focus first would
            // check it.
            ActiveControl = btnOk;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to settings. Abort is returned rather than Cancel, and Escape
            // also lands here because this button is the form's CancelButton.
            uploadLed = false;
            DialogResult = DialogResult.Abort;
        }
        /// <summary>
        /// Stores the wizard settings, the pattern and the function LEDs' conditions made from them.
        /// </summary>
        private void SaveWizardSettings(AbstractPseControllerSettings dduSettings)
        {
            wizardSettings.DisablePitStopLights = rdDisablePitStopLights.Checked;
            // The two flags exclude each other and are both false when lights are disabled:
            // Configure plus the Alternate radio gives Alternated true and
            // ConfigurePitStopLightsIndividually false.
            wizardSettings.ConfigurePitStopLightsIndividually = rdConfigurePitStopLightsIndividually.Checked && !rdPitStopLightsAlternate.Checked;
            wizardSettings.AlternatedPitStopLights = rdConfigurePitStopLightsIndividually.Checked && rdPitStopLightsAlternate.Checked;
            // Colours are saved for every light in every mode, in list order, so entry i matches
            // function LED i in ApplyPitStopLights.
            wizardSettings.PitStopLightsColors = shiftLightLedsData.Select(l => new LedColor { Red = l.Color.R, Green = l.Color.G, Blue = l.Color.B }).ToArray();
            DduShiftLightWizard2.StoreWizardSettings(dduSettings, wizardSettings);
            // Outside alternated mode the pattern already in dduSettings is left as it was.
            if (wizardSettings.AlternatedPitStopLights)
            {
                dduSettings.SpeedLimiterAlternatePatternSettings = new SpeedLimiterAlternatePatternSettings
                {
                    Red1 = pnlColor1.BackColor.R,
                    Green1 = pnlColor1.BackColor.G,
                    Blue1 = pnlColor1.BackColor.B,
                    Red2 = pnlColor2.BackColor.R,
                    Green2 = pnlColor2.BackColor.G,
                    Blue2 = pnlColor2.BackColor.B,
                    AlternatingSpeed = SPEEDS[Math.Max(0, cmbSpeed.SelectedIndex)]
                };
            }
            // Rebuilds the LED conditions from the same wizardSettings just stored.
            ApplyPitStopLights(dduSettings, wizardSettings);
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Previews stop before the settings are written; setting DialogResult then closes the
            // modal dialog with OK.
            uploadLed = false;
            SaveWizardSettings(settings);
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Right click turns the pattern's second colour off (black).
        /// </summary>
        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            // Unlike pattern colour 1, colour 2 is tied to no light, so both branches change only
            // this panel.
            if (e.Button != MouseButtons.Left)
            {
                pnlColor2.BackColor = Color.Black;
                return;
            }
            using (ColorDialog colorDialog = new ColorDialog { Color = pnlColor2.BackColor })
            {
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    pnlColor2.BackColor = colorDialog.Color;
                }
            }
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The light panel is shown only while individual configuration is checked.
        /// </summary>
        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e)
        {
            // Both groups follow this radio, and the lights group is also hidden while it is
            // unchecked.
            grpPitStopLights.Enabled = rdConfigurePitStopLightsIndividually.Checked;
            grpPitStopLightsAlternate.Enabled = rdConfigurePitStopLightsIndividually.Checked;
            grpPitStopLights.Visible = rdConfigurePitStopLightsIndividually.Checked;
            pnlPitStopLights.Refresh();
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e)
        {
            // Leaves the lights group visible but disabled, so the lights are shown but a disabled
            // panel takes no clicks.
            grpPitStopLights.Enabled = false;
            grpPitStopLightsAlternate.Enabled = false;
            grpPitStopLights.Visible = true;
            pnlPitStopLights.Refresh();
        }

        /// <summary>
        /// The chosen speed is read only in SaveWizardSettings.
        /// </summary>
        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts first on each function LED its pit lane condition (its own colour), or the speed
        /// limiter's alternate pattern; disabled pit-stop lights get neither.
        /// </summary>
        internal static void ApplyPitStopLights(AbstractPseControllerSettings settings, WizardSettingsDduR wizardSettings)
        {
            DduLedSettings[] lights = settings.DduFunctionLedSettings;
            for (int index = 0; index < lights.Length; index++)
            {
                // Removing both kinds first keeps repeated runs from stacking conditions and
                // leaves none when lights are disabled. Entries with a null Condition are kept.
                lights[index].Conditions.RemoveAll(c => c.Condition?.DataItem == DataItemPSE.IsInPitLane || c.Condition?.DataItem == DataItemPSE.SpeedLimiterAlternatePattern);
                if (wizardSettings.AlternatedPitStopLights)
                {
                    // The pattern condition carries no colour of its own.
                    lights[index].Conditions.Insert(0, new DduLedConditionSettings { Condition = new ConditionPSE { DataItem = DataItemPSE.SpeedLimiterAlternatePattern } });
                }
                else if (wizardSettings.ConfigurePitStopLightsIndividually)
                {
                    // PitStopLightsColors needs an entry for each function LED; SaveWizardSettings
                    // builds it with one entry per light.
                    LedColor color = wizardSettings.PitStopLightsColors[index];
                    lights[index].Conditions.Insert(0, new DduLedConditionSettings { Condition = new ConditionPSE { DataItem = DataItemPSE.IsInPitLane }, Red = color.Red, Green = color.Green, Blue = color.Blue });
                }
                // Order is renumbered from list position: a light with conditions A and B that
                // gains a pit-lane condition ends with pit lane 0, A 1 and B 2.
                for (int order = 0; order < lights[index].Conditions.Count; order++)
                {
                    lights[index].Conditions[order].Order = order;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent leaves components null, so only the base disposal runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The Alternate radio sits alone in its own group, apart from the Configure and Disable
        /// pair in groupBox1, so it is checked independently of them. OK and Cancel are the form's
        /// Accept and Cancel buttons, bound to Enter and Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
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
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(12, 40);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(120, 100);
            this.grpPitStopLights.TabIndex = 0;
            this.grpPitStopLights.TabStop = false;
            this.grpPitStopLights.Text = "Pit Stop Lights";
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.BackColor = System.Drawing.Color.Black;
            this.pnlPitStopLights.Location = new System.Drawing.Point(6, 19);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(108, 75);
            this.pnlPitStopLights.TabIndex = 0;
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            this.pnlPitStopLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.rdPitStopLightsAlternate);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(138, 40);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(220, 100);
            this.grpPitStopLightsAlternate.TabIndex = 1;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Alternate";
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(6, 19);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(110, 17);
            this.rdPitStopLightsAlternate.TabIndex = 0;
            this.rdPitStopLightsAlternate.TabStop = true;
            this.rdPitStopLightsAlternate.Text = "Alternate colors";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = true;
            this.rdPitStopLightsAlternate.CheckedChanged += new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(6, 44);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(40, 13);
            this.lblColor1.TabIndex = 1;
            this.lblColor1.Text = "Color 1";
            // 
            // pnlColor1
            // 
            this.pnlColor1.BackColor = System.Drawing.Color.Black;
            this.pnlColor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor1.Location = new System.Drawing.Point(60, 41);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(50, 20);
            this.pnlColor1.TabIndex = 2;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(116, 44);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(40, 13);
            this.lblColor2.TabIndex = 3;
            this.lblColor2.Text = "Color 2";
            // 
            // pnlColor2
            // 
            this.pnlColor2.BackColor = System.Drawing.Color.Black;
            this.pnlColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor2.Location = new System.Drawing.Point(162, 41);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(50, 20);
            this.pnlColor2.TabIndex = 4;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(6, 72);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 5;
            this.lblSpeed.Text = "Speed";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Location = new System.Drawing.Point(60, 69);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(152, 21);
            this.cmbSpeed.TabIndex = 6;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Location = new System.Drawing.Point(12, 146);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 45);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(6, 19);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(130, 17);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 0;
            this.rdConfigurePitStopLightsIndividually.TabStop = true;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure individually";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = true;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged += new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(180, 19);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(130, 17);
            this.rdDisablePitStopLights.TabIndex = 1;
            this.rdDisablePitStopLights.TabStop = true;
            this.rdDisablePitStopLights.Text = "Disable pit stop lights";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = true;
            this.rdDisablePitStopLights.CheckedChanged += new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(283, 197);
            this.btnOk.Name = "btnOk";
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
            this.lblInstructions.Size = new System.Drawing.Size(346, 28);
            this.lblInstructions.TabIndex = 5;
            this.lblInstructions.Text = "Click a light to select it. Left click a color to choose it, right click to remove it.";
            // 
            // DDUPitStopLightsWizard2
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 232);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.grpPitStopLights);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDUPitStopLightsWizard2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pit Stop Lights Wizard";
            this.Load += new System.EventHandler(this.DDUPitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpPitStopLights;
        private System.Windows.Forms.Panel pnlPitStopLights;
        private System.Windows.Forms.GroupBox grpPitStopLightsAlternate;
        private System.Windows.Forms.RadioButton rdPitStopLightsAlternate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdConfigurePitStopLightsIndividually;
        private System.Windows.Forms.RadioButton rdDisablePitStopLights;
        private System.Windows.Forms.Panel pnlColor1;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Panel pnlColor2;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblInstructions;
    }
}
