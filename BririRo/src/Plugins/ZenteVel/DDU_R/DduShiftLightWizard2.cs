/*
 * Lets the user set up the unit's shift-light array: which colour each light shows, the RPM range
 * over which the lights come on, and a blinking shift point. Load copies the stored wizard
 * settings into a WizardSettingsDduR by reflection and fills the controls. shiftLightLedsData
 * holds the working colours and positions, and Tag holds the light last clicked; the click, dialog
 * and paint handlers share both. While uploadLed is true, each edit is also sent to
 * dduConfigurationScreen as a preview. On Next, SaveWizardSettings writes the controls back into
 * the settings and rebuilds each shift light's condition list, after which the pit-stop wizard
 * opens on the same objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Shift-light wizard for the unit's shift-light array. It previews the lights, applies their
    /// colours and the shift point's blinking, validates, and saves the wizard settings and the
    /// shift lights' conditions made from them; Next then opens the pit-stop lights wizard.
    /// </summary>
    internal class DduShiftLightWizard2 : Form
    {
        /// <summary>
        /// Serves both for drawing and for hit-testing: each light is a 12-pixel circle, and lights
        /// are 16 pixels apart (12 plus a 4-pixel gap).
        /// </summary>
        private static int SHIFT_LIGHT_RADIUS = 6;

        /// <summary>
        /// The units the RPM can be given in: Rpm, or % of the maximum.
        /// </summary>
        private static readonly string[] RPM_UNITS = { UnitConverter.UnitsPSE.Rpm, UnitConverter.UnitsPSE.Perc };

        /// <summary>
        /// The blink speeds cmbBlinking offers, in its order.
        /// </summary>
        private static readonly BlinkingPSE[] BLINKING = { BlinkingPSE.Fast, BlinkingPSE.Normal, BlinkingPSE.Slow };

        /// <summary>
        /// Starts true, so edits are previewed on the display at once until Next or Cancel sets it
        /// to false.
        /// </summary>
        private bool uploadLed = true;
        /// <summary>
        /// Has one entry per entry of settings.DduShiftArrayLedSettings, at the same index; X and Y
        /// are pixel positions inside pnlShiftLights.
        /// </summary>
        private List<LedData> shiftLightLedsData = new List<LedData>();
        private DDUConfig dduConfigurationScreen;
        private AbstractPseControllerSettings settings;
        /// <summary>
        /// Working copy read in Load; SaveWizardSettings fills it from the controls and writes it
        /// back into settings.
        /// </summary>
        private WizardSettingsDduR wizardSettings;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DduShiftLightWizard2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before any preview is sent; UpdateLedShiftLight calls it without a null
        /// check.
        /// </summary>
        internal DDUConfig DduConfigurationScreen
        {
            get { return dduConfigurationScreen; }
            set { dduConfigurationScreen = value; }
        }

        /// <summary>
        /// Must be set before the form loads, because Load reads its wizard settings and its
        /// shift-array length.
        /// </summary>
        internal AbstractPseControllerSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// One light per shift light of the unit, in a row, in the wizard settings' colours (green
        /// where none is set).
        /// </summary>
        private void PreLoadShiftLightButtons()
        {
            // Clearing first makes a repeated call rebuild the list instead of appending a second
            // row.
            shiftLightLedsData.Clear();
            for (int index = 0; index < settings.DduShiftArrayLedSettings.Length; index++)
            {
                // A saved colour is used only when the saved array is long enough for this index,
                // so a unit with more lights than were saved gets green for the extra ones.
                LedColor color = wizardSettings.ShiftLightsColor != null && index < wizardSettings.ShiftLightsColor.Length ? wizardSettings.ShiftLightsColor[index] : null;
                // For example, index 3 sits at X = 4 + 3 * 16 = 52.
                shiftLightLedsData.Add(new LedData { X = 4 + index * (SHIFT_LIGHT_RADIUS * 2 + 4), Y = 4, Color = color == null ? Color.Lime : Color.FromArgb(color.Red, color.Green, color.Blue) });
            }
        }

        /// <summary>
        /// wizardSettings must be loaded before PreLoadShiftLightButtons reads it. The combo items
        /// must also be added before any SelectedIndex is set, or setting the index throws.
        /// </summary>
        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
            errorProvider.Icon = SystemIcons.Error;
            wizardSettings = WizardSettingsOf(settings);
            PreLoadShiftLightButtons();
            cmbUnits.Items.AddRange(RPM_UNITS);
            cmbUnits2.Items.AddRange(RPM_UNITS);
            // The names are added in BLINKING order, so a combo index maps straight back through
            // BLINKING[index] when saving.
            cmbBlinking.Items.AddRange(BLINKING.Select(b => (object)b.ToString()).ToArray());
            chkShiftLights.Checked = wizardSettings.ShiftLightsON;
            chkSymmetric.Checked = wizardSettings.ShiftLightsSymmetric;
            // NumericUpDown throws if Value falls outside Minimum..Maximum (0..100000 here), so
            // stored values are clamped first; for example, -50 becomes 0.
            txtFrom.Value = Math.Min(txtFrom.Maximum, Math.Max(0, wizardSettings.ShiftLightsRpmFrom));
            txtTo.Value = Math.Min(txtTo.Maximum, Math.Max(0, wizardSettings.ShiftLightsRpmTo));
            // IndexOf returns -1 for an unknown or null unit, and Math.Max turns that into index 0
            // (Rpm).
            cmbUnits.SelectedIndex = Math.Max(0, Array.IndexOf(RPM_UNITS, wizardSettings.ShiftLightsRpmUnit));
            chkShiftPoint.Checked = wizardSettings.ShiftPointON;
            txtBlinkValue.Value = Math.Min(txtBlinkValue.Maximum, Math.Max(0, wizardSettings.ShiftPointRPM));
            cmbUnits2.SelectedIndex = Math.Max(0, Array.IndexOf(RPM_UNITS, wizardSettings.ShiftPointRpmUnit));
            // With no saved shift-point colour, the default is red with fast blinking.
            LedColor shiftPoint = wizardSettings.ShiftPointLedsColor ?? new LedColor { Red = 255, Blinking = BlinkingPSE.Fast };
            pnlColorBlinking.BackColor = Color.FromArgb(shiftPoint.Red, shiftPoint.Green, shiftPoint.Blue);
            // Changing the index from -1 raises SelectedIndexChanged, and because uploadLed is
            // still true, the shift-point colour is previewed on the display already at load.
            cmbBlinking.SelectedIndex = Math.Max(0, Array.IndexOf(BLINKING, shiftPoint.Blinking));
            // CheckedChanged fires only when the value changes, so a stored false would leave the
            // panels' Enabled state unset without these two lines.
            pnlShiftLights.Enabled = chkShiftLights.Checked;
            pnlColorBlinking.Enabled = chkShiftPoint.Checked;
        }

        #region Shift Lights

        private void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
            DrawShiftLights(e.Graphics);
        }

        private void DrawShiftLights(Graphics g)
        {
            // Clearing to black first erases the previous frame, so a light turned off shows as
            // black on black.
            g.Clear(Color.Black);
            foreach (LedData data in shiftLightLedsData)
            {
                using (SolidBrush brush = new SolidBrush(data.Color))
                {
                    g.FillEllipse(brush, new RectangleF(data.X, data.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2));
                }
            }
        }

        private void pnlShiftLights_MouseMove(object sender, MouseEventArgs e)
        {
            int slIndex = GetShiftLightsIndex(e.X, e.Y);
            if (slIndex > -1)
            {
                // Only the Hand cursor is reset on the way out, so another cursor set on the form
                // elsewhere is left alone.
                Cursor = Cursors.Hand;
            }            
            else if (Cursor == Cursors.Hand)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The light drawn at x, y, or -1.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            // Hit-testing uses the light's square bounding box, so a click in a corner just
            // outside the circle still counts.
            return shiftLightLedsData.FindIndex(l => new Rectangle(l.X, l.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2).Contains(x, y));
        }

        private void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
            pnlShiftLights.Refresh();
        }

        /// <summary>
        /// A left click chooses the colour of the light (and of its mirror when symmetric, and of
        /// any other light checked in the dialog); any other click turns the light off.
        /// </summary>
        private void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
            int index = GetShiftLightsIndex(e.X, e.Y);
            if (index == -1)
            {
                return;
            }
            // Tag is set before either branch, because chooseColorDialog_ColorChanged falls back
            // to it when the event names no lights.
            Tag = shiftLightLedsData[index];
            if (e.Button != MouseButtons.Left)
            {
                chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(false));
                return;
            }
            using (ColorChooseDialog chooseColorDialog = new ColorChooseDialog())
            {
                chooseColorDialog.NumberLeds = shiftLightLedsData.Count;
                chooseColorDialog.SelectedColor = shiftLightLedsData[index].Color;
                // The selection is the light and its mirror, taking only the first one when not
                // symmetric; with 10 lights, a click on index 2 gives {2, 7}.
                chooseColorDialog.SelectedLeds = new[] { index, shiftLightLedsData.Count - 1 - index }.Take(chkSymmetric.Checked ? 2 : 1);
                // Subscribing means every colour change in the open dialog updates the list and
                // the preview at once, not only when the dialog closes.
                chooseColorDialog.ColorChanged += chooseColorDialog_ColorChanged;
                chooseColorDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Colours the lights the event names, or the one clicked when it names none; symmetric
        /// lights get their mirror's colour too.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            // The X of each entry the event carries is used as a light index into
            // shiftLightLedsData.
            List<int> leds = e.LedsData.Select(l => l.X).ToList();
            if (leds.Count == 0 && Tag is LedData)
            {
                leds.Add(shiftLightLedsData.IndexOf((LedData)Tag));
            }
            foreach (int led in leds)
            {
                shiftLightLedsData[led].Color = e.SelectedColor;
                if (chkSymmetric.Checked)
                {
                    // The mirror of index i is Count - 1 - i. With 9 lights, index 4 is its own
                    // mirror.
                    shiftLightLedsData[shiftLightLedsData.Count - 1 - led].Color = e.SelectedColor;
                }
            }
            // The whole list is sent, in index order, before the panel repaints.
            UpdateLedShiftLight(shiftLightLedsData);
            pnlShiftLights.Refresh();
        }

        private void UpdateLedShiftLight(List<LedData> ledsData)
        {
            if (uploadLed)
            {
                dduConfigurationScreen.ShowShiftLights(ledsData.Select(l => l.Color).ToList());
            }
        }

        private void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
            pnlShiftLights.Enabled = chkShiftLights.Checked;
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            pnlColorBlinking.Enabled = chkShiftPoint.Checked;
        }

        #endregion

        #region Shift Lights

        /// <summary>
        /// A left click chooses the shift point's colour; any other click turns it off (black).
        /// </summary>
        private void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                pnlColorBlinking.BackColor = Color.Black;
            }
            else
            {
                using (ColorDialog colorDialog = new ColorDialog { Color = pnlColorBlinking.BackColor })
                {
                    // Cancelling the colour dialog keeps the old colour, but it is still previewed
                    // again below.
                    if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        pnlColorBlinking.BackColor = colorDialog.Color;
                    }
                }
            }
            UpdateLedBlinking();
        }

        private void pnlColorBlinking_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pnlColorBlinking_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void UpdateLedBlinking()
        {
            if (uploadLed && dduConfigurationScreen != null)
            {
                // Previews the shift point's colour on every shift light.
                dduConfigurationScreen.ShowShiftLights(pnlColorBlinking.BackColor);
            }
        }

        #endregion

        /// <summary>
        /// Saves, then opens the pit-stop lights wizard on the same settings.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Nothing is saved or closed until validation passes.
            if (!DataIsValid())
            {
                return;
            }

            // Saving here fills settings before the next wizard receives the same object, so the
            // pit-stop wizard starts from the rebuilt shift-light conditions.
            SaveWizardSettings(settings);

            // Cleared after saving so no further edits reach the display.
            uploadLed = false;
            using (DDUPitStopLightsWizard2 pitStopLights = new DDUPitStopLightsWizard2 { DduConfigurationScreen = dduConfigurationScreen, Settings = settings })
            {
                pitStopLights.ShowDialog(this);
            }
            // Setting DialogResult closes this modal form, and this happens once the pit-stop
            // wizard has closed, whatever that wizard returned.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stores the wizard settings and makes the shift lights' conditions from them.
        /// </summary>
        private void SaveWizardSettings(AbstractPseControllerSettings dduSettings)
        {
            wizardSettings.ShiftLightsON = chkShiftLights.Checked;
            wizardSettings.ShiftLightsSymmetric = chkSymmetric.Checked;
            wizardSettings.ShiftLightsRpmFrom = (int)txtFrom.Value;
            wizardSettings.ShiftLightsRpmTo = (int)txtTo.Value;
            // The combo items are the strings from RPM_UNITS, so the cast holds; an empty
            // selection stores null, which RpmCondition treats as Rpm.
            wizardSettings.ShiftLightsRpmUnit = (string)cmbUnits.SelectedItem;
            // One colour is stored per light, in index order, and the alpha is dropped;
            // ApplyShiftLights later reads this array by light index.
            wizardSettings.ShiftLightsColor = shiftLightLedsData.Select(l => new LedColor { Red = l.Color.R, Green = l.Color.G, Blue = l.Color.B }).ToArray();
            wizardSettings.ShiftPointON = chkShiftPoint.Checked;
            wizardSettings.ShiftPointRPM = (int)txtBlinkValue.Value;
            wizardSettings.ShiftPointRpmUnit = (string)cmbUnits2.SelectedItem;
            // Math.Max guards against an empty selection (-1) by falling back to BLINKING[0],
            // Fast.
            wizardSettings.ShiftPointLedsColor = new LedColor { Red = pnlColorBlinking.BackColor.R, Green = pnlColorBlinking.BackColor.G, Blue = pnlColorBlinking.BackColor.B, Blinking = BLINKING[Math.Max(0, cmbBlinking.SelectedIndex)] };
            StoreWizardSettings(dduSettings, wizardSettings);
            ApplyShiftLights(dduSettings, wizardSettings);
        }

        /// <summary>
        /// Shift lights from must lie below to.
        /// </summary>
        private bool DataIsValid()
        {
            // The check applies only when shift lights are on. Equal bounds, such as 5000 to 5000,
            // fail as well, since the range must rise.
            if (chkShiftLights.Checked && txtFrom.Value >= txtTo.Value)
            {
                errorProvider.SetError(txtTo, "The shift lights must end above where they start.");
                return false;
            }
            else
            {
                // Clears any error set by an earlier failed Next.
                errorProvider.Clear();
            }

            return true;
        }

        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLedBlinking();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            uploadLed = false;
            // Nothing has been written to settings at this point, so the stored configuration
            // stays as it was.
            DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// The unit's wizard settings as a WizardSettingsDduR: every unit family's wizard settings
        /// class has the same members.
        /// </summary>
        internal static WizardSettingsDduR WizardSettingsOf(AbstractPseControllerSettings settings)
        {
            // If the settings type has no WizardSettings property, or its value is null, the
            // null-conditional yields null and defaults are returned.
            object stored = settings.GetType().GetProperty("WizardSettings")?.GetValue(settings);
            WizardSettingsDduR wizardSettings = new WizardSettingsDduR();
            if (stored != null)
            {
                foreach (PropertyInfo property in typeof(WizardSettingsDduR).GetProperties())
                {
                    // Each property is copied by name from the stored object, which must have
                    // every public property of WizardSettingsDduR. Arrays and other reference
                    // values are assigned as references, not cloned.
                    property.SetValue(wizardSettings, stored.GetType().GetProperty(property.Name).GetValue(stored));
                }
            }
            return wizardSettings;
        }

        internal static void StoreWizardSettings(AbstractPseControllerSettings settings, WizardSettingsDduR wizardSettings)
        {
            PropertyInfo stored = settings.GetType().GetProperty("WizardSettings");
            // A fresh object of the property's declared type is built and filled; that type needs
            // a public parameterless constructor and every member name of WizardSettingsDduR.
            object copy = Activator.CreateInstance(stored.PropertyType);
            foreach (PropertyInfo property in typeof(WizardSettingsDduR).GetProperties())
            {
                copy.GetType().GetProperty(property.Name).SetValue(copy, property.GetValue(wizardSettings));
            }
            stored.SetValue(settings, copy);
        }

        /// <summary>
        /// Gives each shift light, after its speed limiter and pit lane conditions, the shift
        /// point's condition (all lights blink in its colour from its RPM) and its own: light i of
        /// n lights from From + (To - From) * i / (n - 1), or counted from both ends when symmetric.
        /// </summary>
        internal static void ApplyShiftLights(AbstractPseControllerSettings settings, WizardSettingsDduR wizardSettings)
        {
            DduLedSettings[] shiftLights = settings.DduShiftArrayLedSettings;
            // When symmetric, lights are paired from both ends, so there are half as many distinct
            // thresholds, rounded up: 10 lights give 5 steps, and 9 lights also give 5.
            int steps = wizardSettings.ShiftLightsSymmetric ? (shiftLights.Length + 1) / 2 : shiftLights.Length;
            for (int index = 0; index < shiftLights.Length; index++)
            {
                // Only the speed-limiter and pit-lane conditions survive, in their existing order,
                // and they stay ahead of everything added below. Any other earlier condition is
                // dropped, so running the method again does not pile up RPM conditions.
                List<DduLedConditionSettings> conditions = shiftLights[index].Conditions.Where(c => c.Condition?.DataItem == DataItemPSE.SpeedLimiterAlternatePattern || c.Condition?.DataItem == DataItemPSE.IsInPitLane).ToList();
                if (wizardSettings.ShiftPointON)
                {
                    LedColor color = wizardSettings.ShiftPointLedsColor;
                    // The shift-point condition is added before the light's own condition, so it
                    // takes the lower Order.
                    conditions.Add(new DduLedConditionSettings { Condition = RpmCondition(wizardSettings.ShiftPointRpmUnit, wizardSettings.ShiftPointRPM), Red = color.Red, Green = color.Green, Blue = color.Blue, Blinking = color.Blinking });
                }
                if (wizardSettings.ShiftLightsON)
                {
                    // When symmetric with 10 lights, indexes 0 and 9 get step 0, and indexes 4 and
                    // 5 both get step 4.
                    int step = wizardSettings.ShiftLightsSymmetric ? Math.Min(index, shiftLights.Length - 1 - index) : index;
                    // Needs ShiftLightsColor to have at least as many entries as there are lights;
                    // SaveWizardSettings stores exactly one per light.
                    LedColor color = wizardSettings.ShiftLightsColor[index];
                    // For example, From 5000 and To 7000 with 5 plain lights gives step 2 at 5000
                    // + 2000 * 2 / 4 = 6000. When steps is 1 (one light, or two when symmetric),
                    // Math.Max avoids dividing by zero and every light starts at From.
                    double from = wizardSettings.ShiftLightsRpmFrom + (wizardSettings.ShiftLightsRpmTo - wizardSettings.ShiftLightsRpmFrom) * step / (double)Math.Max(1, steps - 1);
                    conditions.Add(new DduLedConditionSettings { Condition = RpmCondition(wizardSettings.ShiftLightsRpmUnit, from), Red = color.Red, Green = color.Green, Blue = color.Blue });
                }
                // Order is renumbered from 0 in list order, so kept and new conditions end up in
                // one sequence without gaps.
                for (int order = 0; order < conditions.Count; order++)
                {
                    conditions[order].Order = order;
                }
                shiftLights[index].Conditions = conditions;
            }
        }

        private static ConditionPSE RpmCondition(string unit, double value)
        {
            // Only the exact Perc string selects the percentage item; any other unit, including
            // null, becomes an absolute Rpm condition.
            bool percent = unit == UnitConverter.UnitsPSE.Perc;
            // The condition holds when the value is at or above the threshold.
            return new ConditionPSE { DataItem = percent ? DataItemPSE.RpmPerc : DataItemPSE.Rpm, Criteria1 = CriteriaPSE.GreaterThanEqual, CriteriaValue1 = value, Unit = percent ? UnitConverter.UnitsPSE.Perc : UnitConverter.UnitsPSE.Rpm };
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the errorProvider, so disposing it releases that as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires the handlers above to their controls and caps the three numeric boxes at 100000,
        /// which is the Maximum that Load clamps against. Enter runs btnNext_Click and Escape runs
        /// btnCancel_Click through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlShiftLights = new System.Windows.Forms.Panel();
            this.grpShiftLights = new System.Windows.Forms.GroupBox();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            this.pnlColorBlinking = new System.Windows.Forms.Panel();
            this.lblBlinkingColor = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.lblBlinkingSpeed = new System.Windows.Forms.Label();
            this.txtBlinkValue = new System.Windows.Forms.NumericUpDown();
            this.chkShiftPoint = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpShiftLights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpShiftLights
            // 
            this.grpShiftLights.Controls.Add(this.pnlShiftLights);
            this.grpShiftLights.Controls.Add(this.chkSymmetric);
            this.grpShiftLights.Controls.Add(this.chkShiftLights);
            this.grpShiftLights.Controls.Add(this.cmbUnits);
            this.grpShiftLights.Controls.Add(this.txtFrom);
            this.grpShiftLights.Controls.Add(this.lblTo);
            this.grpShiftLights.Controls.Add(this.txtTo);
            this.grpShiftLights.Location = new System.Drawing.Point(12, 40);
            this.grpShiftLights.Name = "grpShiftLights";
            this.grpShiftLights.Size = new System.Drawing.Size(330, 100);
            this.grpShiftLights.TabIndex = 0;
            this.grpShiftLights.TabStop = false;
            this.grpShiftLights.Text = "Shift Lights";
            // 
            // pnlShiftLights
            // 
            this.pnlShiftLights.BackColor = System.Drawing.Color.Black;
            this.pnlShiftLights.Location = new System.Drawing.Point(9, 19);
            this.pnlShiftLights.Name = "pnlShiftLights";
            this.pnlShiftLights.Size = new System.Drawing.Size(310, 16);
            this.pnlShiftLights.TabIndex = 0;
            this.pnlShiftLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShiftLights_Paint);
            this.pnlShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseClick);
            this.pnlShiftLights.MouseLeave += new System.EventHandler(this.pnlShiftLights_MouseLeave);
            this.pnlShiftLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseMove);
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.AutoSize = true;
            this.chkShiftLights.Location = new System.Drawing.Point(9, 43);
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.Size = new System.Drawing.Size(120, 17);
            this.chkShiftLights.TabIndex = 1;
            this.chkShiftLights.Text = "Enable shift lights";
            this.chkShiftLights.UseVisualStyleBackColor = true;
            this.chkShiftLights.CheckedChanged += new System.EventHandler(this.chkShiftLights_CheckedChanged);
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.AutoSize = true;
            this.chkSymmetric.Location = new System.Drawing.Point(160, 43);
            this.chkSymmetric.Name = "chkSymmetric";
            this.chkSymmetric.Size = new System.Drawing.Size(75, 17);
            this.chkSymmetric.TabIndex = 2;
            this.chkSymmetric.Text = "Symmetric";
            this.chkSymmetric.UseVisualStyleBackColor = true;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(9, 68);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(120, 21);
            this.cmbUnits.TabIndex = 3;
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(140, 69);
            this.txtFrom.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(70, 20);
            this.txtFrom.TabIndex = 4;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(218, 72);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "to";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(240, 69);
            this.txtTo.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(70, 20);
            this.txtTo.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkShiftPoint);
            this.groupBox2.Controls.Add(this.txtBlinkValue);
            this.groupBox2.Controls.Add(this.cmbUnits2);
            this.groupBox2.Controls.Add(this.lblBlinkingColor);
            this.groupBox2.Controls.Add(this.pnlColorBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingSpeed);
            this.groupBox2.Controls.Add(this.cmbBlinking);
            this.groupBox2.Location = new System.Drawing.Point(12, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 105);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Blinking";
            // 
            // chkShiftPoint
            // 
            this.chkShiftPoint.AutoSize = true;
            this.chkShiftPoint.Location = new System.Drawing.Point(9, 20);
            this.chkShiftPoint.Name = "chkShiftPoint";
            this.chkShiftPoint.Size = new System.Drawing.Size(120, 17);
            this.chkShiftPoint.TabIndex = 0;
            this.chkShiftPoint.Text = "Blink at shift point";
            this.chkShiftPoint.UseVisualStyleBackColor = true;
            this.chkShiftPoint.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.Location = new System.Drawing.Point(140, 19);
            this.txtBlinkValue.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtBlinkValue.Name = "txtBlinkValue";
            this.txtBlinkValue.Size = new System.Drawing.Size(70, 20);
            this.txtBlinkValue.TabIndex = 1;
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Location = new System.Drawing.Point(218, 19);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(100, 21);
            this.cmbUnits2.TabIndex = 2;
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.AutoSize = true;
            this.lblBlinkingColor.Location = new System.Drawing.Point(6, 50);
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            this.lblBlinkingColor.Size = new System.Drawing.Size(72, 13);
            this.lblBlinkingColor.TabIndex = 3;
            this.lblBlinkingColor.Text = "Blinking color";
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.BackColor = System.Drawing.Color.Black;
            this.pnlColorBlinking.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColorBlinking.Location = new System.Drawing.Point(140, 47);
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.Size = new System.Drawing.Size(178, 20);
            this.pnlColorBlinking.TabIndex = 4;
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColorBlinking_MouseEnter);
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColorBlinking_MouseLeave);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.AutoSize = true;
            this.lblBlinkingSpeed.Location = new System.Drawing.Point(6, 78);
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            this.lblBlinkingSpeed.Size = new System.Drawing.Size(78, 13);
            this.lblBlinkingSpeed.TabIndex = 5;
            this.lblBlinkingSpeed.Text = "Blinking speed";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Location = new System.Drawing.Point(140, 75);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(178, 21);
            this.cmbBlinking.TabIndex = 6;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 257);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(267, 257);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(330, 28);
            this.lblInstructions.TabIndex = 4;
            this.lblInstructions.Text = "Click the shift lights to configure them.";
            // 
            // DduShiftLightWizard2
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 292);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.grpShiftLights);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DduShiftLightWizard2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shift Lights Wizard";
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

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlShiftLights;
        private System.Windows.Forms.GroupBox grpShiftLights;
        private System.Windows.Forms.CheckBox chkSymmetric;
        private System.Windows.Forms.CheckBox chkShiftLights;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbUnits2;
        private System.Windows.Forms.Panel pnlColorBlinking;
        private System.Windows.Forms.Label lblBlinkingColor;
        private System.Windows.Forms.ComboBox cmbBlinking;
        private System.Windows.Forms.Label lblBlinkingSpeed;
        private System.Windows.Forms.NumericUpDown txtBlinkValue;
        private System.Windows.Forms.CheckBox chkShiftPoint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        /// <summary>
        /// Shows DataIsValid's message beside txtTo until the next successful validation clears it.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblInstructions;
    }
}
