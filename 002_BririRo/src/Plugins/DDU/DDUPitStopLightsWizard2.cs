using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using BririRo.ConfigurationSettings.DDU;
using LicenseHelper;
using System.Resources;

namespace BririRo.Plugins.DDU
{
    internal partial class DDUPitStopLightsWizard2 : Form
    {
        /// <summary>
        /// Used only as a static field; nothing in this file reads it.
        /// </summary>
        private static int SHIFT_LIGHT_RADIUS = 9;

        private DDUConfig dduConfigurationScreen;
        private AbstractDduControllerSettings settings;
        private bool uploadLed = false;
        /// <summary>
        /// Each entry is one light. A null Blinking marks a steady light, and any other value marks
        /// a blinking one.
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
        /// Copies the saved lights into the two swatches. A blinking light sets the blinking colour
        /// and the speed, and a steady light sets the static colour. With several lights of one
        /// kind the last one in the list wins. shiftLightLedsData must be set before this runs.
        /// </summary>
        private void PreLoadShiftLightLedIcons() {
            for (int i = 0; i < shiftLightLedsData.Count; i++)
            {
                if (shiftLightLedsData[i].Blinking != null)
                {
                    pnlColor1.BackColor = shiftLightLedsData[i].Color;
                    // The colour is kept in Tag as well as in BackColor.
                    pnlColor1.Tag = shiftLightLedsData[i].Color;
                    // The speed value is used directly as the list index, so it must be 0, 1 or 2
                    // to match Fast, Medium and Slow. Any other value makes SelectedIndex throw.
                    cmbSpeed.SelectedIndex = (int)shiftLightLedsData[i].Blinking;
                }
                else
                {
                    pnlColor2.BackColor = shiftLightLedsData[i].Color;
                    pnlColor2.Tag = shiftLightLedsData[i].Color;
                }
            }

        }
        /// <summary>
        /// Drops the hand cursor once the pointer leaves the lights panel.
        /// </summary>
        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e) {
            pnlPitStopLights.Cursor = Cursors.Default;
        }

        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e) {
        }
        private int GetShiftLightsIndex(int x, int y) {
            return -1;
        }

        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e) {
        }

        private void DrawLights(Graphics g) {
        }

        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// The cast assumes the event comes from a Panel. In the designer only pnlColor1 is wired
        /// here.
        /// </summary>
        private void pnlColor_MouseEnter(object sender, EventArgs e) {
            Panel pnlParent = (Panel)sender;
            pnlParent.Cursor = Cursors.Hand;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e) {
            Panel pnlParent = (Panel)sender;
            pnlParent.Cursor = Cursors.Default;
        }

        private void pnlColor_MouseClick(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Repaints the lights panel so the colour being picked shows at once.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e) {
            pnlPitStopLights.Invalidate();
        }

        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e) {
        }

        private void UpdateShiftLight(List<LedData> ledsData) {
        }

        private void DDUPitStopLightsWizard2_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// The caller of ShowDialog gets Cancel, and nothing is written to the settings here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SaveLedSettings(LedData ledData, CalriDorDduLedSettings ledSettings) {
        }

        private void SaveWizardSettings(CalriDorDduSettings dduSettings) {
        }

        private void btnOk_Click(object sender, EventArgs e) {
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e) {
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e) {
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e) {
        }

        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e) {
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e) {
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e) {
        }
    }
}
