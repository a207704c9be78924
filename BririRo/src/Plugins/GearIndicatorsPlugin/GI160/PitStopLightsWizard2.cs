using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicatorsPlugin.GI160
{
    /// <summary>
    /// Sets the GI160's pit stop lights: the colour each shift light shows while the car is in the
    /// pit lane, steady (Color 1) or blinking (Color 2). Clicking a colour box chooses that colour
    /// and paints with it; clicking or dragging over the lights paints them. OK keeps the lights in
    /// the wizard settings and gives each shift light its pit-lane condition.
    /// </summary>
    internal partial class PitStopLightsWizard2 : Form
    {
        /// <summary>
        /// Radius of each light drawn on the panel.
        /// </summary>
        private const int SHIFT_LIGHT_RADIUS = 12;

        /// <summary>
        /// One pit light per shift light of the GI160.
        /// </summary>
        private const int NUMBER_PIT_STOP_LIGHTS = 6;

        /// <summary>
        /// The lights as they are being edited.
        /// </summary>
        private PitStopLightsColors[] pitStopLights;

        /// <summary>
        /// Painting with Color 2 (blinking) rather than Color 1 (steady).
        /// </summary>
        private bool paintBlinking;

        public PitStopLightsWizard2()
        {
            InitializeComponent();
        }

        internal GI160Settings Settings { get; set; }

        private static Color ToColor(LedColorGI color) => color == null ? Color.Black : Color.FromArgb(color.Red, color.Green, color.Blue);

        private static LedColorGI ToLedColor(Color color) => new LedColorGI { Red = color.R, Green = color.G, Blue = color.B };

        private void PitStopLightsWizard2_Load(object sender, EventArgs e)
        {
            var wizardSettings = Settings.WizardSettings ?? (Settings.WizardSettings = new WizardSettingsGI160());
            var saved = wizardSettings.PitStopLightsStates ?? new PitStopLightsColors[0];
            var lights = Enumerable.Range(0, NUMBER_PIT_STOP_LIGHTS)
                .Select(index => index < saved.Length && saved[index] != null
                    ? new PitStopLightsColors { Color = saved[index].Color ?? LedColorGI.OFF, Blinking = saved[index].Blinking }
                    : new PitStopLightsColors { Color = LedColorGI.OFF })
                .ToArray();

            // The boxes and the speed are set before the lights, so their handlers leave the lights as saved.
            pnlColor1.BackColor = ToColor(lights.FirstOrDefault(l => !l.Blinking && l.Color != LedColorGI.OFF)?.Color ?? LedColorGI.GREEN);
            pnlColor2.BackColor = ToColor(lights.FirstOrDefault(l => l.Blinking)?.Color ?? LedColorGI.BLUE);
            cmbSpeed.SelectedIndex = lights.Any(l => l.Blinking) || wizardSettings.AlternatedPitStopLights ? 1 : 0;
            pitStopLights = lights;

            rdDisablePitStopLights.Checked = wizardSettings.DisablePitStopLights;
            rdConfigurePitStopLightsIndividually.Checked = wizardSettings.ConfigurePitStopLightsIndividually || !(wizardSettings.DisablePitStopLights || wizardSettings.AlternatedPitStopLights);
            rdPitStopLightsAlternate.Checked = wizardSettings.AlternatedPitStopLights;
            EnableGroups();
        }

        private void EnableGroups()
        {
            grpPitStopLights.Enabled = rdConfigurePitStopLightsIndividually.Checked;
            grpPitStopLightsAlternate.Enabled = !rdDisablePitStopLights.Checked;
        }

        /// <summary>
        /// The light under the point, or -1.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            for (int index = 0; index < NUMBER_PIT_STOP_LIGHTS; index++)
            {
                var center = GetLightCenter(index);
                if ((x - center.X) * (x - center.X) + (y - center.Y) * (y - center.Y) <= SHIFT_LIGHT_RADIUS * SHIFT_LIGHT_RADIUS)
                    return index;
            }
            return -1;
        }

        private Point GetLightCenter(int index)
        {
            return new Point((index * 2 + 1) * pnlPitStopLights.Width / (NUMBER_PIT_STOP_LIGHTS * 2), pnlPitStopLights.Height / 2);
        }

        /// <summary>
        /// The lights in a row, each a circle of its colour; a blinking one has a thick rim.
        /// </summary>
        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e)
        {
            if (pitStopLights == null)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int index = 0; index < NUMBER_PIT_STOP_LIGHTS; index++)
            {
                var center = GetLightCenter(index);
                var bounds = new Rectangle(center.X - SHIFT_LIGHT_RADIUS, center.Y - SHIFT_LIGHT_RADIUS, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                using (var brush = new SolidBrush(ToColor(pitStopLights[index].Color)))
                using (var pen = new Pen(Color.DimGray, pitStopLights[index].Blinking ? 3 : 1))
                {
                    e.Graphics.FillEllipse(brush, bounds);
                    e.Graphics.DrawEllipse(pen, bounds);
                }
            }
        }

        /// <summary>
        /// Paints the light under the point with the colour chosen last.
        /// </summary>
        private void PaintLight(int x, int y)
        {
            int index = GetShiftLightsIndex(x, y);
            if (index == -1)
                return;
            pitStopLights[index] = new PitStopLightsColors
            {
                Color = ToLedColor(paintBlinking ? pnlColor2.BackColor : pnlColor1.BackColor),
                Blinking = paintBlinking && cmbSpeed.SelectedIndex == 1
            };
            pnlPitStopLights.Invalidate();
        }

        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e)
        {
            PaintLight(e.X, e.Y);
        }

        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e)
        {
            pnlPitStopLights.Cursor = GetShiftLightsIndex(e.X, e.Y) != -1 ? Cursors.Hand : Cursors.Default;
            if (e.Button == MouseButtons.Left)
                PaintLight(e.X, e.Y);
        }

        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e)
        {
            pnlPitStopLights.Cursor = Cursors.Default;
        }

        private bool ChooseColor(Panel panel)
        {
            using (var colorDialog = new ColorDialog { Color = panel.BackColor })
            {
                if (colorDialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                panel.BackColor = colorDialog.Color;
                return true;
            }
        }

        /// <summary>
        /// Color 1: the steady colour.
        /// </summary>
        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
            paintBlinking = false;
            if (ChooseColor(pnlColor1))
                ApplyAlternate();
        }

        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            ((Panel)sender).Cursor = Cursors.Hand;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            ((Panel)sender).Cursor = Cursors.Default;
        }

        /// <summary>
        /// Color 2: the blinking colour.
        /// </summary>
        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            paintBlinking = true;
            if (ChooseColor(pnlColor2))
                ApplyAlternate();
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e)
        {
            pnlColor2.Cursor = Cursors.Hand;
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e)
        {
            pnlColor2.Cursor = Cursors.Default;
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pitStopLights == null)
                return;
            foreach (var light in pitStopLights.Where(l => l.Color == ToLedColor(pnlColor2.BackColor)))
                light.Blinking = cmbSpeed.SelectedIndex == 1;
            ApplyAlternate();
        }

        /// <summary>
        /// "The same LEDs at the same time": every light shows Color 2, blinking at the speed chosen.
        /// </summary>
        private void ApplyAlternate()
        {
            if (rdPitStopLightsAlternate.Checked && pitStopLights != null)
            {
                for (int index = 0; index < NUMBER_PIT_STOP_LIGHTS; index++)
                    pitStopLights[index] = new PitStopLightsColors { Color = ToLedColor(pnlColor2.BackColor), Blinking = cmbSpeed.SelectedIndex == 1 };
            }
            pnlPitStopLights.Invalidate();
        }

        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e)
        {
            EnableGroups();
            ApplyAlternate();
        }

        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e)
        {
            EnableGroups();
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e)
        {
            EnableGroups();
        }

        /// <summary>
        /// A shift light's pit light is its first condition (Order 0): its colour, blinking or
        /// steady, while the car is in the pit lane. It replaces the light's earlier pit light; an
        /// unlit light or disabled pit lights leave none.
        /// </summary>
        private void SaveLedSettings(PitStopLightsColors pitStopLight, GILedSettings ledSettings)
        {
            ledSettings.Conditions.RemoveAll(c => c.Order == 0 && c.Condition?.DataItem == DataItemGI.IsInPitLane);
            if (rdDisablePitStopLights.Checked || pitStopLight.Color == LedColorGI.OFF)
                return;
            ledSettings.Conditions.Insert(0, new GILedConditionSettings
            {
                Order = 0,
                Condition = new ConditionGI { DataItem = DataItemGI.IsInPitLane, Criteria1 = CriteriaGI.Equals },
                Red = pitStopLight.Color.Red,
                Green = pitStopLight.Color.Green,
                Blue = pitStopLight.Color.Blue,
                Blinking = pitStopLight.Blinking
            });
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var wizardSettings = Settings.WizardSettings;
            wizardSettings.DisablePitStopLights = rdDisablePitStopLights.Checked;
            wizardSettings.ConfigurePitStopLightsIndividually = rdConfigurePitStopLightsIndividually.Checked;
            wizardSettings.AlternatedPitStopLights = rdPitStopLightsAlternate.Checked;
            wizardSettings.PitStopLightsStates = pitStopLights;
            foreach (var ledSettings in Settings.ShiftArrayLedSettings.Where(l => l != null && l.IsShiftLight && l.ShiftLightIndex < NUMBER_PIT_STOP_LIGHTS))
            {
                if (ledSettings.Conditions == null)
                    ledSettings.Conditions = new System.Collections.Generic.List<GILedConditionSettings>();
                SaveLedSettings(pitStopLights[ledSettings.ShiftLightIndex], ledSettings);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
