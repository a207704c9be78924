/*
 * Edits the shift light and shift point parts of a DDU wizard's settings in a modal dialog.
 * Settings must be assigned before the form loads, because Load reads the saved values from it
 * into the controls. Load also builds a list of ten coloured lights, which the panel paints as
 * circles and which mouse clicks recolour through a colour dialog. The shift point colour is kept
 * in another panel's BackColor, and its blink speed in a combo box. Next validates the range and
 * writes everything back into that same settings object; while shift lights are on, it then opens
 * the pit stop page before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using BririRo.ConfigurationSettings.DDU;

namespace BririRo.Plugins.DDU
{
    internal partial class DduShiftLightWizard2 : Form
    {
        private static int SHIFT_LIGHT_RADIUS = 9;
        /// <summary>
        /// Must stay above 1, since GetShiftLightCenter divides by NUMBER_SHIFT_LIGHTS - 1.
        /// </summary>
        private static int NUMBER_SHIFT_LIGHTS = 10;
        private bool uploadLed = false;
        /// <summary>
        /// Each entry is one light, with a null Blinking for a steady light.
        /// </summary>
        private List<LedData> shiftLightLedsData;
        private DDUConfig dduConfigurationScreen;
        private AbstractDduControllerSettings settings;

        public DduShiftLightWizard2()
        {
            InitializeComponent();
        }
        
        internal DDUConfig DduConfigurationScreen
        {
            get { return dduConfigurationScreen; }
            set { dduConfigurationScreen = value; }
        }
        
        internal AbstractDduControllerSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Throws InvalidCastException unless Settings holds a CalriDorDduSettings.
        /// </summary>
        private CalriDorDduSettings DduSettings => (CalriDorDduSettings)settings;

        /// <summary>
        /// One light per saved colour; a light without a saved colour is black (off).
        /// </summary>
        private void PreLoadShiftLightButtons()
        {
            var colors = DduSettings.WizardSettings.ShiftLightsColor;
            shiftLightLedsData = new List<LedData>();
            for (int index = 0; index < NUMBER_SHIFT_LIGHTS; index++)
            {
                // A missing or short saved array leaves the rest black; with six saved colours,
                // lights 6 to 9 start black.
                var color = colors != null && index < colors.Length ? colors[index] : null;
                shiftLightLedsData.Add(new LedData { X = index, Color = color == null ? Color.Black : Color.FromArgb(color.Red, color.Green, color.Blue) });
            }
        }

        /// <summary>
        /// PreLoadShiftLightButtons runs here, so the list that painting and clicks use exists
        /// before the form is first shown.
        /// </summary>
        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
            var wizardSettings = DduSettings.WizardSettings;
            cmbUnits.Items.AddRange(new object[] { UnitConverter.UnitsDDU.Rpm, UnitConverter.UnitsDDU.Perc });
            cmbUnits2.Items.AddRange(new object[] { UnitConverter.UnitsDDU.Rpm, UnitConverter.UnitsDDU.Perc });
            cmbBlinking.Items.AddRange(new object[] { BlinkingDDU.Fast, BlinkingDDU.Normal, BlinkingDDU.Slow });
            // Maximum is raised before any Value is set, because NumericUpDown throws when Value
            // lies outside its range; with the default maximum of 100, a saved 7000 would throw.
            txtFrom.Maximum = txtTo.Maximum = txtBlinkValue.Maximum = 100000;

            chkShiftLights.Checked = wizardSettings.ShiftLightsON;
            chkSymmetric.Checked = wizardSettings.ShiftLightsSymmetric;
            // Negative saved values are raised to 0.
            txtFrom.Value = Math.Max(0, wizardSettings.ShiftLightsRpmFrom);
            txtTo.Value = Math.Max(0, wizardSettings.ShiftLightsRpmTo);
            cmbUnits.SelectedItem = wizardSettings.ShiftLightsRpmUnit ?? UnitConverter.UnitsDDU.Rpm;
            chkShiftPoint.Checked = wizardSettings.ShiftPointON;
            txtBlinkValue.Value = Math.Max(txtBlinkValue.Minimum, wizardSettings.ShiftPointRPM);
            cmbUnits2.SelectedItem = wizardSettings.ShiftPointRpmUnit ?? UnitConverter.UnitsDDU.Rpm;
            var shiftPointColor = wizardSettings.ShiftPointLedsColor;
            if (shiftPointColor != null)
            {
                pnlColorBlinking.BackColor = Color.FromArgb(shiftPointColor.Red, shiftPointColor.Green, shiftPointColor.Blue);
                cmbBlinking.SelectedItem = shiftPointColor.Blinking;
            }
            // Set directly because CheckedChanged only fires on a change, so a saved false on an
            // unchecked box would otherwise leave the groups as designed.
            grpShiftLights.Enabled = chkShiftLights.Checked;
            groupBox2.Enabled = chkShiftPoint.Checked;

            PreLoadShiftLightButtons();
        }

        private void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
            DrawShiftLights(e.Graphics);
        }

        /// <summary>
        /// The lights in a row across the panel, each a circle of its colour.
        /// </summary>
        private void DrawShiftLights(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var led in shiftLightLedsData)
            {
                var center = GetShiftLightCenter(led.X);
                var bounds = new Rectangle(center.X - SHIFT_LIGHT_RADIUS, center.Y - SHIFT_LIGHT_RADIUS, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                using (var brush = new SolidBrush(led.Color))
                {
                    g.FillEllipse(brush, bounds);
                }
                g.DrawEllipse(Pens.DimGray, bounds);
            }
        }

        private Point GetShiftLightCenter(int index)
        {
            // Leaves two radii of margin at each end and splits the rest into nine gaps. With
            // width 380 and radius 9, step is (380 - 36) / 9 = 38, so centres run from x = 18 to
            // 360; integer division leaves any remainder at the right edge.
            int step = (pnlShiftLights.Width - SHIFT_LIGHT_RADIUS * 4) / (NUMBER_SHIFT_LIGHTS - 1);
            return new Point(SHIFT_LIGHT_RADIUS * 2 + index * step, pnlShiftLights.Height / 2);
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
            for (int index = 0; index < NUMBER_SHIFT_LIGHTS; index++)
            {
                var center = GetShiftLightCenter(index);
                // Squared distances avoid a square root; a point on the rim counts. Centre (18,
                // 21) and click (24, 27) give 36 + 36 = 72 <= 81, a hit. Circles cannot overlap
                // while step is at least 18, so the first match is the only one.
                if ((x - center.X) * (x - center.X) + (y - center.Y) * (y - center.Y) <= SHIFT_LIGHT_RADIUS * SHIFT_LIGHT_RADIUS)
                {
                    return index;
                }
            }
            return -1;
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
            using (var colorDialog = new ColorDialog { Color = shiftLightLedsData[index].Color })
            {
                if (colorDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                var changed = new List<LedData> { new LedData { X = index, Color = colorDialog.Color } };
                if (chkSymmetric.Checked)
                {
                    // The mirror of light i is 9 - i, so light 2 pairs with 7; with an even count,
                    // no light mirrors itself.
                    changed.Add(new LedData { X = NUMBER_SHIFT_LIGHTS - 1 - index, Color = colorDialog.Color });
                }
                UpdateLedShiftLight(changed);
            }
        }

        /// <summary>
        /// Repaints the shift lights so the colour being picked shows at once.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            pnlShiftLights.Invalidate();
        }

        /// <summary>
        /// Lights are matched by X.
        /// </summary>
        private void UpdateLedShiftLight(List<LedData> ledsData)
        {
            foreach (LedData item in ledsData)
            {
                // Every X from 0 to 9 exists from PreLoadShiftLightButtons, so Find returns an
                // entry, which is changed in place.
                shiftLightLedsData.Find(l => l.X == item.X).Color = item.Color;
            }
            // Invalidate only queues a repaint; DrawShiftLights runs on the next Paint.
            pnlShiftLights.Invalidate();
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
            using (var colorDialog = new ColorDialog { Color = pnlColorBlinking.BackColor })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    pnlColorBlinking.BackColor = colorDialog.Color;
                    UpdateLedBlinking();
                }
            }
        }

        private void UpdateLedBlinking()
        {
            // Refresh repaints at once, unlike Invalidate.
            pnlColorBlinking.Refresh();
        }

        /// <summary>
        /// Saves this page, then goes on to the pit stop lights while the shift lights are on.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!DataIsValid())
            {
                return;
            }
            // Saved before the pit stop page opens, so that page gets the values from this one
            // through the shared Settings object.
            SaveDduSettings();
            if (chkShiftLights.Checked)
            {
                using (var wizard = new DDUPitStopLightsWizard2 { DduConfigurationScreen = DduConfigurationScreen, Settings = Settings })
                {
                    // Whatever the pit stop page returns, this page still closes with OK.
                    wizard.ShowDialog(this);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveDduSettings()
        {
            SaveWizardSettings(DduSettings);
        }

        private void SaveWizardSettings(CalriDorDduSettings dduSettings)
        {
            var wizardSettings = dduSettings.WizardSettings;
            wizardSettings.ShiftLightsON = chkShiftLights.Checked;
            wizardSettings.ShiftLightsSymmetric = chkSymmetric.Checked;
            // NumericUpDown holds a decimal; the cast drops any fraction.
            wizardSettings.ShiftLightsRpmFrom = (int)txtFrom.Value;
            wizardSettings.ShiftLightsRpmTo = (int)txtTo.Value;
            wizardSettings.ShiftLightsRpmUnit = cmbUnits.SelectedItem as string;
            // Only red, green and blue are stored, and always one entry per light, so ten colours
            // are written even if fewer were loaded.
            wizardSettings.ShiftLightsColor = shiftLightLedsData.Select(l => new CalriDorLedColor { Red = l.Color.R, Green = l.Color.G, Blue = l.Color.B }).ToArray();
            wizardSettings.ShiftPointON = chkShiftPoint.Checked;
            wizardSettings.ShiftPointRPM = (int)txtBlinkValue.Value;
            wizardSettings.ShiftPointRpmUnit = cmbUnits2.SelectedItem as string;
            wizardSettings.ShiftPointLedsColor = new CalriDorLedColor
            {
                Red = pnlColorBlinking.BackColor.R,
                Green = pnlColorBlinking.BackColor.G,
                Blue = pnlColorBlinking.BackColor.B,
                Blinking = cmbBlinking.SelectedItem is BlinkingDDU blinking ? blinking : BlinkingDDU.None
            };
        }

        /// <summary>
        /// The shift lights must end above where they start.
        /// </summary>
        private bool DataIsValid()
        {
            // Only checked while shift lights are on, and equal values fail: from 5000 to 5000 is
            // rejected.
            bool dataIsValid = !chkShiftLights.Checked || txtTo.Value > txtFrom.Value;
            // An empty string clears an earlier error icon on txtTo.
            errorProvider.SetError(txtTo, dataIsValid ? "" : "Must be above the start");
            return dataIsValid;
        }

        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLedBlinking();
        }

        /// <summary>
        /// The caller of ShowDialog gets Cancel, and no settings are saved on this path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
