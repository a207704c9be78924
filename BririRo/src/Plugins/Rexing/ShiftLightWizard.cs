/*
 * A dialog that edits the shift lights of one wheel's settings and turns them into LED conditions.
 * Load fills the controls from WheelSettings.WizardSettings and builds shiftLightLedsData, one
 * LedData per light with X from 0 to 10. It also sets the plugin's SuspendDataSend until the form
 * closes. Clicking a light picks its colour, and UpdateLedShiftLight repaints the row and sends it
 * to the wheel as an RGB frame. Save validates the range, copies the controls into WizardSettings
 * and rebuilds each shift light's conditions from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.Rexing;

namespace BririRo.Plugins.Rexing
{
    internal class ShiftLightWizard : Form
    {
        /// <summary>
        /// Each light is a 20 by 15 rectangle with a 4-pixel margin and gap, so light i starts at x
        /// = 4 + 24i; drawing, hit-testing and the panel's size all use these.
        /// </summary>
        private static int SHIFT_LIGHT_WIDTH = 20;
        private static int SHIFT_LIGHT_HEIGHT = 15;
        /// <summary>
        /// Drives the default colour split, the mirror index 10 - i and the panel width.
        /// SaveDduSettings counts ShiftArrayLedSettings instead, and a light whose ShiftLightIndex
        /// is above 11 gets no shift-light condition.
        /// </summary>
        private static int NUMBER_SHIFT_LIGHTS = 11;
        /// <summary>
        /// Starts as true.
        /// </summary>
        private bool uploadLed = true;
        /// <summary>
        /// Remains null until it is assigned.
        /// </summary>
        private List<LedData> shiftLightLedsData;

        /// <summary>
        /// Builds the controls only; Settings must hold a RexingWheelSettings before the form is
        /// shown, because Load reads it through WheelSettings, whose cast throws otherwise.
        /// </summary>
        public ShiftLightWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigned from outside the form. Both properties stay null until a caller sets them.
        /// </summary>
        internal RexingConfig ConfigurationScreen { get; set; }
        internal AbstractRexingControllerSettings Settings { get; set; }

        private RexingWheelSettings WheelSettings => (RexingWheelSettings)Settings;

        /// <summary>
        /// One light per saved colour; without saved colours the first third is green, the
        /// second yellow and the rest red.
        /// </summary>
        private void PreLoadShiftLightButtons()
        {
            LedColorRexing[] colors = WheelSettings.WizardSettings?.ShiftLightsColor;
            shiftLightLedsData = new List<LedData>();
            for (int index = 0; index < NUMBER_SHIFT_LIGHTS; index++)
            {
                // With 11 lights, 11 / 3 = 3 and 22 / 3 = 7, so lights 0-2 default to lime, 3-6 to
                // yellow and 7-10 to red.
                Color color = index < NUMBER_SHIFT_LIGHTS / 3 ? Color.Lime : index < NUMBER_SHIFT_LIGHTS * 2 / 3 ? Color.Yellow : Color.Red;
                // A saved array shorter than 11, or a null entry, keeps the default for that
                // light; saved blinking is not shown here.
                if (colors != null && index < colors.Length && colors[index] != null)
                {
                    color = Color.FromArgb(colors[index].Red, colors[index].Green, colors[index].Blue);
                }
                shiftLightLedsData.Add(new LedData { X = index, Color = color });
            }
        }

        #region Events

        /// <summary>
        /// Shows the saved choices; while the wizard is open the wheel shows the lights chosen
        /// instead of the live ones.
        /// </summary>
        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
            // The fallback object is only read; nothing is stored in the settings until
            // SaveWizardSettings.
            WizardSettingsRexing wizardSettings = WheelSettings.WizardSettings ?? new WizardSettingsRexing();
            cmbUnits.Items.AddRange(new object[] { UnitConverter.UnitsRexing.Rpm, UnitConverter.UnitsRexing.Perc });
            cmbUnits2.Items.AddRange(new object[] { UnitConverter.UnitsRexing.Rpm, UnitConverter.UnitsRexing.Perc });
            cmbBlinking.Items.AddRange(new object[] { BlinkingRexing.None, BlinkingRexing.Fast, BlinkingRexing.Normal, BlinkingRexing.Slow });
            // Maximum is raised before any Value is assigned, because NumericUpDown's default
            // Maximum is 100 and higher saved values would not fit.
            txtFrom.Maximum = txtTo.Maximum = txtBlinkValue.Maximum = 100000;

            chkShiftLights.Checked = wizardSettings.ShiftLightsON;
            chkSymmetric.Checked = wizardSettings.ShiftLightsSymmetric;
            txtFrom.Value = Math.Max(0, wizardSettings.ShiftLightsRpmFrom);
            txtTo.Value = Math.Max(0, wizardSettings.ShiftLightsRpmTo);
            cmbUnits.SelectedItem = wizardSettings.ShiftLightsRpmUnit ?? UnitConverter.UnitsRexing.Rpm;
            chkShiftPoint.Checked = wizardSettings.ShiftPointON;
            txtBlinkValue.Value = Math.Max(0, wizardSettings.ShiftPointRPM);
            cmbUnits2.SelectedItem = wizardSettings.ShiftPointRpmUnit ?? UnitConverter.UnitsRexing.Rpm;
            LedColorRexing shiftPointColor = wizardSettings.ShiftPointLedsColor ?? new LedColorRexing { Red = 255 };
            pnlColorBlinking.BackColor = Color.FromArgb(shiftPointColor.Red, shiftPointColor.Green, shiftPointColor.Blue);
            // Selects the item equal to the boxed enum; the change raises SelectedIndexChanged,
            // which repaints the colour panel.
            cmbBlinking.SelectedItem = shiftPointColor.Blinking;
            // Set here too because CheckedChanged fires only on a change; a saved false leaves
            // Checked at its default and the group would stay enabled.
            grpShiftLights.Enabled = chkShiftLights.Checked;
            groupBox2.Enabled = chkShiftPoint.Checked;

            // Must run before UpdateLedShiftLight below, which looks up and reads
            // shiftLightLedsData.
            PreLoadShiftLightButtons();
            if (ConfigurationScreen != null)
            {
                // FormClosed fires however the form closes, by Save, Cancel or the close box, so
                // the flag is always cleared.
                ConfigurationScreen.Plugin.SuspendDataSend = true;
                FormClosed += (closed, args) => ConfigurationScreen.Plugin.SuspendDataSend = false;
            }
            // An empty list changes no colour but still repaints and sends the whole loaded row to
            // the wheel.
            UpdateLedShiftLight(new List<LedData>());
        }

        /// <summary>
        /// e.Graphics is only valid during this event, so DrawShiftLights must not keep the
        /// reference.
        /// </summary>
        private void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
            DrawShiftLights(e.Graphics);
        }

        /// <summary>
        /// The lights in a row, each a rectangle of its colour.
        /// </summary>
        private void DrawShiftLights(Graphics g)
        {
            foreach (LedData led in shiftLightLedsData ?? new List<LedData>())
            {
                // Example: light 3 spans x 76 to 95 and y 4 to 18.
                Rectangle bounds = new Rectangle(4 + led.X * (SHIFT_LIGHT_WIDTH + 4), 4, SHIFT_LIGHT_WIDTH, SHIFT_LIGHT_HEIGHT);
                using (SolidBrush brush = new SolidBrush(led.Color))
                {
                    g.FillRectangle(brush, bounds);
                }
                g.DrawRectangle(Pens.DimGray, bounds);
            }
        }

        private void pnlShiftLights_MouseMove(object sender, MouseEventArgs e)
        {
            pnlShiftLights.Cursor = GetShiftLightsIndex(e.X, e.Y) != -1 ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// The light under the point, or -1.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            // Example: x = 30 gives 26 / 24 = 1 with remainder 2 < 20, so light 1; x = 26 leaves
            // remainder 22, a gap.
            int index = (x - 4) / (SHIFT_LIGHT_WIDTH + 4);
            // x >= 4 is needed because integer division truncates toward zero: x = 2 would give
            // index 0.
            bool hit = x >= 4 && (x - 4) % (SHIFT_LIGHT_WIDTH + 4) < SHIFT_LIGHT_WIDTH && y >= 4 && y < 4 + SHIFT_LIGHT_HEIGHT;
            // The bound rejects points right of light 10, which would give index 11 or more.
            return hit && index < NUMBER_SHIFT_LIGHTS ? index : -1;
        }

        private void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
            pnlShiftLights.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Chooses the colour of the light clicked, and with Symmetric checked of its mirror light
        /// too.
        /// </summary>
        private void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
            int index = GetShiftLightsIndex(e.X, e.Y);
            if (index == -1)
            {
                return;
            }
            // The dialog opens on the light's current colour; cancelling it leaves everything as
            // it was.
            using (ColorDialog colorDialog = new ColorDialog { Color = shiftLightLedsData[index].Color })
            {
                if (colorDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                List<LedData> changed = new List<LedData> { new LedData { X = index, Color = colorDialog.Color } };
                if (chkSymmetric.Checked)
                {
                    // Mirror across the row: light 2 pairs with 8; the middle light 5 mirrors onto
                    // itself and just gets the same colour twice.
                    changed.Add(new LedData { X = NUMBER_SHIFT_LIGHTS - 1 - index, Color = colorDialog.Color });
                }
                UpdateLedShiftLight(changed);
            }
        }

        /// <summary>
        /// Receives the chosen colour through ColorChangedEventArgs.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            pnlShiftLights.Invalidate();
        }

        /// <summary>
        /// Lights are matched by X. With uploadLed set, the wheel's shift lights show the colours at
        /// once.
        /// </summary>
        private void UpdateLedShiftLight(List<LedData> ledsData)
        {
            foreach (LedData item in ledsData)
            {
                // Each X given must already be in the list (0 to 10), since Find returns null for
                // an unknown X.
                shiftLightLedsData.Find(l => l.X == item.X).Color = item.Color;
            }
            pnlShiftLights.Invalidate();
            if (uploadLed && ConfigurationScreen != null)
            {
                // Bytes 0-8, where the function LEDs' red, green and blue go, stay zero, so this
                // preview sends them as 0, 0, 0; the shift lights follow from byte 9, and light 2
                // fills bytes 15, 16 and 17.
                byte[] frame = new byte[ConfigurationScreen.RgbFrameLength];
                // Drops any light whose three bytes would run past the frame, so a shorter
                // RgbFrameLength sends only the lights that fit.
                foreach (LedData led in shiftLightLedsData.Where(l => 9 + l.X * 3 + 2 < frame.Length))
                {
                    frame[9 + led.X * 3] = led.Color.R;
                    frame[9 + led.X * 3 + 1] = led.Color.G;
                    frame[9 + led.X * 3 + 2] = led.Color.B;
                }
                ConfigurationScreen.PluginSendCommand(Command.SetRgbLeds, frame);
            }
        }

        private void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
            grpShiftLights.Enabled = chkShiftLights.Checked;
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Enabled = chkShiftPoint.Checked;
        }

        private void pnlColorBlinking_MouseLeave(object sender, EventArgs e)
        {
            pnlColorBlinking.BorderStyle = BorderStyle.None;
        }

        private void pnlColorBlinking_MouseEnter(object sender, EventArgs e)
        {
            pnlColorBlinking.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
            using (ColorDialog colorDialog = new ColorDialog { Color = pnlColorBlinking.BackColor })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The panel's BackColor holds the shift point colour until SaveWizardSettings
                    // reads it; it is not sent to the wheel.
                    pnlColorBlinking.BackColor = colorDialog.Color;
                    UpdateLedBlinking();
                }
            }
        }

        private void UpdateLedBlinking()
        {
            pnlColorBlinking.Refresh();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // On invalid input the form stays open with the error icon on txtTo.
            if (!DataIsValid())
            {
                return;
            }
            SaveDduSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Keeps the choices and turns them into the shift lights' conditions: each light comes on
        /// from its share of the range (with Symmetric, from both ends towards the middle) in its
        /// colour, and from the shift point every light takes the shift point's colour and
        /// blinking. The shift lights' earlier conditions are replaced.
        /// </summary>
        private void SaveDduSettings()
        {
            // SaveWizardSettings runs first: it creates WizardSettings if missing and fills
            // ShiftLightsColor with 11 entries, which the loop below reads.
            RexingWheelSettings settings = WheelSettings;
            SaveWizardSettings(settings);
            WizardSettingsRexing wizard = settings.WizardSettings;
            int count = settings.ShiftArrayLedSettings.Length;
            // Symmetric lighting needs only half as many steps, rounded up: 11 lights give 6.
            int steps = wizard.ShiftLightsSymmetric ? (count + 1) / 2 : count;
            foreach (RexingRgbLedSettings led in settings.ShiftArrayLedSettings)
            {
                int index = led.ShiftLightIndex - 1;
                // With both options off, each shift light ends with no conditions.
                led.Conditions = new List<RexingLedConditionSettings>();
                if (wizard.ShiftLightsON && index < wizard.ShiftLightsColor.Length)
                {
                    // Symmetric: the distance to the nearer end, so lights 0 and 10 share step 0
                    // and light 5 gets step 5.
                    int step = wizard.ShiftLightsSymmetric ? Math.Min(index, count - 1 - index) : index;
                    // Example: 5000 to 7500 symmetric gives 5000 + 2500 * step / 5, so step 1
                    // starts at 5500. Fewer than 2 steps would divide by zero, so then every light
                    // starts at From.
                    double from = wizard.ShiftLightsRpmFrom + (steps < 2 ? 0 : (wizard.ShiftLightsRpmTo - wizard.ShiftLightsRpmFrom) * step / (double)(steps - 1));
                    led.Conditions.Add(RpmCondition(0, from, wizard.ShiftLightsRpmUnit, wizard.ShiftLightsColor[index]));
                }
                if (wizard.ShiftPointON)
                {
                    // Added to every shift light, whatever its index and whether shift lights are
                    // on.
                    led.Conditions.Add(RpmCondition(1, wizard.ShiftPointRPM, wizard.ShiftPointRpmUnit, wizard.ShiftPointLedsColor));
                }
            }
        }

        /// <summary>
        /// The colour holds from the value on, in rpm or in percent of the maximum.
        /// </summary>
        private static RexingRgbLedConditionSettings RpmCondition(int order, double from, string unit, LedColorRexing color)
        {
            // Example: percent unit with from 80 gives RpmPerc >= 80; any other unit, null
            // included, uses Rpm.
            return new RexingRgbLedConditionSettings
            {
                Order = order,
                Condition = new ConditionRexing
                {
                    DataItem = unit == UnitConverter.UnitsRexing.Perc ? DataItemRexing.RpmPerc : DataItemRexing.Rpm,
                    Criteria1 = CriteriaRexing.GreaterThanEqual,
                    CriteriaValue1 = from,
                    Unit = unit
                },
                Red = color.Red,
                Green = color.Green,
                Blue = color.Blue,
                Blinking = color.Blinking
            };
        }

        private void SaveWizardSettings(RexingWheelSettings settings)
        {
            // Creates and stores WizardSettings when missing, so later reads of
            // settings.WizardSettings see it.
            WizardSettingsRexing wizardSettings = settings.WizardSettings ?? (settings.WizardSettings = new WizardSettingsRexing());
            wizardSettings.ShiftLightsON = chkShiftLights.Checked;
            wizardSettings.ShiftLightsSymmetric = chkSymmetric.Checked;
            wizardSettings.ShiftLightsRpmFrom = (int)txtFrom.Value;
            wizardSettings.ShiftLightsRpmTo = (int)txtTo.Value;
            // Read back with as string, so a non-string or empty selection saves null, which Load
            // shows again as rpm.
            wizardSettings.ShiftLightsRpmUnit = cmbUnits.SelectedItem as string;
            wizardSettings.ShiftLightsColor = shiftLightLedsData.Select(l => new LedColorRexing { Red = l.Color.R, Green = l.Color.G, Blue = l.Color.B }).ToArray();
            wizardSettings.ShiftPointON = chkShiftPoint.Checked;
            wizardSettings.ShiftPointRPM = (int)txtBlinkValue.Value;
            wizardSettings.ShiftPointRpmUnit = cmbUnits2.SelectedItem as string;
            // Only R, G and B are kept; no selected blinking saves None.
            wizardSettings.ShiftPointLedsColor = new LedColorRexing
            {
                Red = pnlColorBlinking.BackColor.R,
                Green = pnlColorBlinking.BackColor.G,
                Blue = pnlColorBlinking.BackColor.B,
                Blinking = cmbBlinking.SelectedItem is BlinkingRexing blinking ? blinking : BlinkingRexing.None
            };
        }

        /// <summary>
        /// The shift lights must end above where they start.
        /// </summary>
        private bool DataIsValid()
        {
            // Only checked shift lights are validated; e.g. 5000 to 5000 fails, since To must be
            // strictly above From.
            bool dataIsValid = !chkShiftLights.Checked || txtTo.Value > txtFrom.Value;
            errorProvider.SetError(txtTo, dataIsValid ? "" : "Must be above the start");
            return dataIsValid;
        }
        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLedBlinking();
        }

        /// <summary>
        /// No settings are saved on this path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is sent to the wheel here; only the FormClosed handler from Load runs.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// components holds errorProvider, created with it in InitializeComponent, so disposing it
        /// frees the provider; base.Dispose disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Handlers are wired here, before Load sets Checked and SelectedItem, so those assignments
        /// reach them. pnlShiftLights is sized to 268 by 23 pixels, enough for 11 lights. Enter
        /// clicks Save and Esc clicks Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.grpShiftLights = new System.Windows.Forms.GroupBox();
            this.pnlShiftLights = new System.Windows.Forms.Panel();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.chkShiftPoint = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtBlinkValue = new System.Windows.Forms.NumericUpDown();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            this.lblBlinkingColor = new System.Windows.Forms.Label();
            this.pnlColorBlinking = new System.Windows.Forms.Panel();
            this.lblBlinkingSpeed = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpShiftLights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(8, 8);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(330, 30);
            this.lblInstructions.Text = "Click a shift light to choose its colour. The lights come on one after the other between the two values.";
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.AutoSize = true;
            this.chkShiftLights.Location = new System.Drawing.Point(8, 44);
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.Text = "Shift lights";
            this.chkShiftLights.CheckedChanged += new System.EventHandler(this.chkShiftLights_CheckedChanged);
            // 
            // grpShiftLights
            // 
            this.grpShiftLights.Controls.Add(this.pnlShiftLights);
            this.grpShiftLights.Controls.Add(this.chkSymmetric);
            this.grpShiftLights.Controls.Add(this.txtFrom);
            this.grpShiftLights.Controls.Add(this.lblTo);
            this.grpShiftLights.Controls.Add(this.txtTo);
            this.grpShiftLights.Controls.Add(this.cmbUnits);
            this.grpShiftLights.Location = new System.Drawing.Point(8, 66);
            this.grpShiftLights.Name = "grpShiftLights";
            this.grpShiftLights.Size = new System.Drawing.Size(330, 90);
            this.grpShiftLights.TabStop = false;
            // 
            // pnlShiftLights
            // 
            this.pnlShiftLights.Location = new System.Drawing.Point(6, 14);
            this.pnlShiftLights.Name = "pnlShiftLights";
            this.pnlShiftLights.Size = new System.Drawing.Size(4 + NUMBER_SHIFT_LIGHTS * (SHIFT_LIGHT_WIDTH + 4), SHIFT_LIGHT_HEIGHT + 8);
            this.pnlShiftLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShiftLights_Paint);
            this.pnlShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseClick);
            this.pnlShiftLights.MouseLeave += new System.EventHandler(this.pnlShiftLights_MouseLeave);
            this.pnlShiftLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseMove);
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.AutoSize = true;
            this.chkSymmetric.Location = new System.Drawing.Point(6, 62);
            this.chkSymmetric.Name = "chkSymmetric";
            this.chkSymmetric.Text = "Symmetric";
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(6, 40);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(70, 20);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(82, 42);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "to";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(104, 40);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(70, 20);
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.Location = new System.Drawing.Point(180, 40);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(60, 21);
            // 
            // chkShiftPoint
            // 
            this.chkShiftPoint.AutoSize = true;
            this.chkShiftPoint.Location = new System.Drawing.Point(8, 164);
            this.chkShiftPoint.Name = "chkShiftPoint";
            this.chkShiftPoint.Text = "Shift point";
            this.chkShiftPoint.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtBlinkValue);
            this.groupBox2.Controls.Add(this.cmbUnits2);
            this.groupBox2.Controls.Add(this.lblBlinkingColor);
            this.groupBox2.Controls.Add(this.pnlColorBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingSpeed);
            this.groupBox2.Controls.Add(this.cmbBlinking);
            this.groupBox2.Location = new System.Drawing.Point(8, 186);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 76);
            this.groupBox2.TabStop = false;
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.Location = new System.Drawing.Point(6, 16);
            this.txtBlinkValue.Name = "txtBlinkValue";
            this.txtBlinkValue.Size = new System.Drawing.Size(70, 20);
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.Location = new System.Drawing.Point(82, 16);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(60, 21);
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.AutoSize = true;
            this.lblBlinkingColor.Location = new System.Drawing.Point(6, 48);
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            this.lblBlinkingColor.Text = "Colour";
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColorBlinking.Location = new System.Drawing.Point(56, 46);
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.Size = new System.Drawing.Size(23, 15);
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColorBlinking_MouseEnter);
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColorBlinking_MouseLeave);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.AutoSize = true;
            this.lblBlinkingSpeed.Location = new System.Drawing.Point(100, 48);
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            this.lblBlinkingSpeed.Text = "Blinking";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.Location = new System.Drawing.Point(160, 45);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(80, 21);
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(176, 272);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(78, 26);
            this.btnNext.Text = "Save";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(260, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShiftLightWizard
            // 
            this.AcceptButton = this.btnNext;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(346, 306);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.chkShiftLights);
            this.Controls.Add(this.grpShiftLights);
            this.Controls.Add(this.chkShiftPoint);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShiftLightWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shift lights wizard";
            this.Load += new System.EventHandler(this.DduShiftLightWizard2_Load);
            this.grpShiftLights.ResumeLayout(false);
            this.grpShiftLights.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// It has no child controls: the lights exist only in shiftLightLedsData and are drawn and
        /// hit-tested by hand.
        /// </summary>
        private System.Windows.Forms.Panel pnlShiftLights;
        private System.Windows.Forms.GroupBox grpShiftLights;
        private System.Windows.Forms.CheckBox chkSymmetric;
        private System.Windows.Forms.CheckBox chkShiftLights;
        private System.Windows.Forms.ComboBox cmbUnits;
        /// <summary>
        /// NumericUpDown.Value is a decimal limited by Minimum and Maximum. Setting it outside that
        /// range throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.Label lblTo;
        /// <summary>
        /// Same range rule as txtTo. Setting either value from saved settings can throw if it falls
        /// outside the control's range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbUnits2;
        private System.Windows.Forms.Panel pnlColorBlinking;
        private System.Windows.Forms.Label lblBlinkingColor;
        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so cmbBlinking_SelectedIndexChanged must
        /// allow for that.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbBlinking;
        private System.Windows.Forms.Label lblBlinkingSpeed;
        private System.Windows.Forms.NumericUpDown txtBlinkValue;
        private System.Windows.Forms.CheckBox chkShiftPoint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        /// <summary>
        /// Shows an icon and message next to a control, and clears when its error is set to an
        /// empty string.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblInstructions;

        #endregion

    }
}
