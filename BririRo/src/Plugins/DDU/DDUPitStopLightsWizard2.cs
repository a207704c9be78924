/*
 * Lets the user set the colour and blink speed of four pit lights, held in shiftLightLedsData as
 * LedData entries whose X is the light's index. Load builds the entries from the wizard settings
 * and fills the two colour panels and the speed list from them. Clicks on the row of circles, on
 * the two colour panels or on the speed list then change entries and repaint. Done writes the
 * entries back as wizard colours and, for each LED setting whose LedIndex matches an entry's X, as
 * an in-pit-lane condition at the head of its list. Settings must hold a CalriDorDduSettings
 * before the form loads, since Load and Done cast it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BririRo.ConfigurationSettings.DDU;
using System.Resources;

namespace BririRo.Plugins.DDU
{
    internal partial class DDUPitStopLightsWizard2 : Form
    {
        /// <summary>
        /// Radius of each light drawn on the panel.
        /// </summary>
        private static int SHIFT_LIGHT_RADIUS = 9;

        /// <summary>
        /// One pit light per LED the DDU frame carries colours for.
        /// </summary>
        private static int NUMBER_PIT_STOP_LIGHTS = 4;

        private DDUConfig dduConfigurationScreen;
        private AbstractDduControllerSettings settings;
        private bool uploadLed = false;
        /// <summary>
        /// Null until Load fills it with one entry per light, X running 0 to 3; drawing and hit
        /// tests read it by position, while UpdateShiftLight and SaveWizardSettings look entries up
        /// by X.
        /// </summary>
        private List<LedData> shiftLightLedsData;

        public DDUPitStopLightsWizard2()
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
        /// Casts on every access, so Settings holding any other subclass throws
        /// InvalidCastException here.
        /// </summary>
        private CalriDorDduSettings DduSettings => (CalriDorDduSettings)settings;

        /// <summary>
        /// Every entry is visited and later ones overwrite earlier ones, so the panels end up
        /// showing the last blinking light's colour and the last steady light's colour; if no light
        /// blinks, the speed list keeps index -1 and Load falls back to Slow.
        /// </summary>
        private void PreLoadShiftLightLedIcons() {
            for (int i = 0; i < shiftLightLedsData.Count; i++)
            {
                if (shiftLightLedsData[i].Blinking != null)
                {
                    pnlColor1.BackColor = shiftLightLedsData[i].Color;
                    pnlColor1.Tag = shiftLightLedsData[i].Color;
                    // Fast, Normal and Slow are 1 to 3 and the list holds Fast, Medium and Slow.
                    cmbSpeed.SelectedIndex = (int)shiftLightLedsData[i].Blinking - 1;
                }
                else
                {
                    pnlColor2.BackColor = shiftLightLedsData[i].Color;
                    pnlColor2.Tag = shiftLightLedsData[i].Color;
                }
            }

        }
        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e) {
            pnlPitStopLights.Cursor = Cursors.Default;
        }

        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e) {
            // The hand cursor shows only while the pointer is over a circle.
            pnlPitStopLights.Cursor = GetShiftLightsIndex(e.X, e.Y) != -1 ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// The light under the point, or -1.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y) {
            for (int index = 0; index < shiftLightLedsData.Count; index++)
            {
                var center = GetLightCenter(index);
                // Squared distance against squared radius avoids a square root; with the designer
                // width of 320 and height of 83, light 0 is centred at (40, 41), so (48, 41) gives
                // 64 ≤ 81 and hits, while (50, 41) gives 100 and misses.
                if ((x - center.X) * (x - center.X) + (y - center.Y) * (y - center.Y) <= SHIFT_LIGHT_RADIUS * SHIFT_LIGHT_RADIUS)
                {
                    return index;
                }
            }
            return -1;
        }

        private Point GetLightCenter(int index) {
            // Lights sit at the odd eighths of the width in integer pixels, so a width of 320
            // gives x = 40, 120, 200 and 280, all on the vertical middle.
            return new Point((index * 2 + 1) * pnlPitStopLights.Width / (NUMBER_PIT_STOP_LIGHTS * 2), pnlPitStopLights.Height / 2);
        }

        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e) {
            DrawLights(e.Graphics);
        }

        /// <summary>
        /// The lights in a row, each a circle of its colour; a blinking one has a thick rim.
        /// </summary>
        private void DrawLights(Graphics g) {
            // Anti-aliasing smooths the circle edges.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int index = 0; index < shiftLightLedsData.Count; index++)
            {
                var center = GetLightCenter(index);
                var bounds = new Rectangle(center.X - SHIFT_LIGHT_RADIUS, center.Y - SHIFT_LIGHT_RADIUS, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                // The brush and the pen are created and disposed on each paint; the rim is 3
                // pixels wide for a blinking light and 1 for a steady one.
                using (var brush = new SolidBrush(shiftLightLedsData[index].Color))
                using (var pen = new Pen(Color.DimGray, shiftLightLedsData[index].Blinking == null ? 1 : 3))
                {
                    g.FillEllipse(brush, bounds);
                    g.DrawEllipse(pen, bounds);
                }
            }
        }

        /// <summary>
        /// Blinking lights take the blinking colour and speed, steady ones the static colour.
        /// </summary>
        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e) {
            // Runs on both checking and clearing, and overwrites any colours set one light at a
            // time: when checked, every light blinks at the chosen speed in the blinking colour;
            // when cleared, every light is steady in the static colour.
            foreach (var led in shiftLightLedsData)
            {
                led.Blinking = rdPitStopLightsAlternate.Checked ? SelectedSpeed : (BlinkingDDU?)null;
                led.Color = rdPitStopLightsAlternate.Checked ? pnlColor1.BackColor : pnlColor2.BackColor;
            }
            pnlPitStopLights.Invalidate();
        }

        /// <summary>
        /// Maps list index 0 to 2 onto the enum values 1 to 3, so "Slow" at index 2 gives 3; with
        /// nothing selected, -1 is clamped to 0 and gives 1.
        /// </summary>
        private BlinkingDDU SelectedSpeed => (BlinkingDDU)(Math.Max(0, cmbSpeed.SelectedIndex) + 1);

        private void pnlColor_MouseEnter(object sender, EventArgs e) {
            // The sender is cast to Panel, so this handler only suits panels.
            Panel pnlParent = (Panel)sender;
            pnlParent.Cursor = Cursors.Hand;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e) {
            Panel pnlParent = (Panel)sender;
            pnlParent.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Chooses the blinking colour, which the blinking lights take.
        /// </summary>
        private void pnlColor_MouseClick(object sender, MouseEventArgs e) {
            if (ChooseColor(pnlColor1))
            {
                // Only blinking lights take the new colour; steady lights keep theirs.
                shiftLightLedsData.FindAll(l => l.Blinking != null).ForEach(l => l.Color = pnlColor1.BackColor);
                pnlPitStopLights.Invalidate();
            }
        }

        /// <summary>
        /// Returns false on Cancel and leaves the panel as it was; on OK it sets both BackColor and
        /// Tag and returns true. The dialog is disposed either way.
        /// </summary>
        private bool ChooseColor(Panel panel) {
            using (var colorDialog = new ColorDialog { Color = panel.BackColor })
            {
                if (colorDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                panel.BackColor = colorDialog.Color;
                panel.Tag = colorDialog.Color;
                return true;
            }
        }

        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e) {
            pnlPitStopLights.Invalidate();
        }

        /// <summary>
        /// Chooses the colour of the light clicked.
        /// </summary>
        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e) {
            // Clicks that fall outside every circle are ignored.
            int index = GetShiftLightsIndex(e.X, e.Y);
            if (index == -1)
            {
                return;
            }
            using (var colorDialog = new ColorDialog { Color = shiftLightLedsData[index].Color })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The light keeps its blinking state; only its colour changes.
                    UpdateShiftLight(new List<LedData> { new LedData { X = index, Color = colorDialog.Color, Blinking = shiftLightLedsData[index].Blinking } });
                }
            }
        }

        /// <summary>
        /// Lights are matched by X.
        /// </summary>
        private void UpdateShiftLight(List<LedData> ledsData) {
            foreach (LedData item in ledsData)
            {
                // Each X passed in must match an entry, because Find returns null for an unknown X
                // and the next line would then throw.
                var led = shiftLightLedsData.Find(l => l.X == item.X);
                led.Color = item.Color;
                led.Blinking = item.Blinking;
            }
            pnlPitStopLights.Invalidate();
        }

        /// <summary>
        /// One light per LED of the device, from the saved colours (black and steady when none).
        /// </summary>
        private void DDUPitStopLightsWizard2_Load(object sender, EventArgs e) {
            // A null or short colour array leaves the missing lights black and steady, and entries
            // past the fourth are ignored; a saved blink of None becomes null, which means steady.
            var wizardSettings = DduSettings.WizardSettings;
            shiftLightLedsData = new List<LedData>();
            for (int index = 0; index < NUMBER_PIT_STOP_LIGHTS; index++)
            {
                var color = wizardSettings.PitStopLightsColors != null && index < wizardSettings.PitStopLightsColors.Length ? wizardSettings.PitStopLightsColors[index] : null;
                shiftLightLedsData.Add(new LedData
                {
                    X = index,
                    Color = color == null ? Color.Black : Color.FromArgb(color.Red, color.Green, color.Blue),
                    Blinking = color == null || color.Blinking == BlinkingDDU.None ? (BlinkingDDU?)null : color.Blinking
                });
            }
            // Must run after the list is built and before the default speed, so "Slow" is only
            // picked when no light blinks.
            PreLoadShiftLightLedIcons();
            if (cmbSpeed.SelectedIndex == -1)
            {
                cmbSpeed.SelectedItem = "Slow";
            }

            // Setting a radio to a new value fires its handler; when AlternatedPitStopLights is
            // true, rdPitStopLightsAlternate_CheckedChanged sets every light to the blinking
            // colour and speed from the panels.
            rdDisablePitStopLights.Checked = wizardSettings.DisablePitStopLights;
            rdConfigurePitStopLightsIndividually.Checked = wizardSettings.ConfigurePitStopLightsIndividually;
            rdPitStopLightsAlternate.Checked = wizardSettings.AlternatedPitStopLights;
            grpPitStopLights.Enabled = grpPitStopLightsAlternate.Enabled = !rdDisablePitStopLights.Checked;
        }

        /// <summary>
        /// Nothing is written back, since settings change only in SaveWizardSettings.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The LED's pit light is its first condition (Order 0): lit in its colour, blinking or
        /// steady, while the car is in the pit lane. It replaces the LED's earlier pit light, and a
        /// black light or disabled pit lights leave none.
        /// </summary>
        private void SaveLedSettings(LedData ledData, CalriDorDduLedSettings ledSettings) {
            // Removal runs before the early return, so disabling the lights or choosing black
            // deletes an existing pit light; other conditions are kept.
            ledSettings.Conditions.RemoveAll(c => c.Order == 0 && c.Condition?.DataItem == ConfigurationSettings.DDU.DataItemDDU.IsInPitLane);
            // ToArgb is compared because Color equality also weighs whether a colour is named, and
            // a colour from FromArgb(0, 0, 0) would not equal Color.Black.
            if (rdDisablePitStopLights.Checked || ledData.Color.ToArgb() == Color.Black.ToArgb())
            {
                return;
            }
            // A steady light is stored as BlinkingDDU.None.
            var pitLight = new CalriDorDduLedConditionSettings(0)
            {
                LedColor = (ledData.Color.R, ledData.Color.G, ledData.Color.B),
                Blinking = ledData.Blinking ?? BlinkingDDU.None
            };
            pitLight.Condition.DataItem = ConfigurationSettings.DDU.DataItemDDU.IsInPitLane;
            pitLight.Condition.Criteria1 = CriteriaDDU.Equals;
            // Inserted at the front so the pit light comes first in the LED's list.
            ledSettings.Conditions.Insert(0, pitLight);
        }

        private void SaveWizardSettings(CalriDorDduSettings dduSettings) {
            var wizardSettings = dduSettings.WizardSettings;
            wizardSettings.DisablePitStopLights = rdDisablePitStopLights.Checked;
            wizardSettings.ConfigurePitStopLightsIndividually = rdConfigurePitStopLightsIndividually.Checked;
            wizardSettings.AlternatedPitStopLights = rdPitStopLightsAlternate.Checked;
            // The four colours are saved in X order, the same order Load reads them back.
            wizardSettings.PitStopLightsColors = shiftLightLedsData.Select(l => new CalriDorLedColor { Red = l.Color.R, Green = l.Color.G, Blue = l.Color.B, Blinking = l.Blinking ?? BlinkingDDU.None }).ToArray();
            // LED settings whose LedIndex is outside 0 to 3 have no entry and stay unchanged.
            foreach (var ledSettings in dduSettings.LedSettings)
            {
                var ledData = shiftLightLedsData.Find(l => l.X == ledSettings.LedIndex);
                if (ledData != null)
                {
                    SaveLedSettings(ledData, ledSettings);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // Writes straight into the shared settings object before the dialog closes.
            SaveWizardSettings(DduSettings);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Chooses the static colour, which the steady lights take.
        /// </summary>
        private void pnlColor2_MouseClick(object sender, MouseEventArgs e) {
            if (ChooseColor(pnlColor2))
            {
                // Only steady lights take the new colour; blinking lights keep theirs.
                shiftLightLedsData.FindAll(l => l.Blinking == null).ForEach(l => l.Color = pnlColor2.BackColor);
                pnlPitStopLights.Invalidate();
            }
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e) {
            pnlColor2.Cursor = Cursors.Hand;
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e) {
            pnlColor2.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checking one radio in the group clears the other, so both handlers fire and apply the
        /// same rule.
        /// </summary>
        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e) {
            grpPitStopLights.Enabled = grpPitStopLightsAlternate.Enabled = !rdDisablePitStopLights.Checked;
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e) {
            grpPitStopLights.Enabled = grpPitStopLightsAlternate.Enabled = !rdDisablePitStopLights.Checked;
        }

        /// <summary>
        /// The blinking lights take the speed chosen.
        /// </summary>
        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e) {
            // The ?. skips the update while the list is unbuilt; steady lights stay steady.
            shiftLightLedsData?.FindAll(l => l.Blinking != null).ForEach(l => l.Blinking = SelectedSpeed);
        }
    }
}
