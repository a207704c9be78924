using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using LicenseHelper;
using BririRo.ConfigurationSettings.DDU;

namespace BririRo.Plugins.DDU
{
    internal partial class DduShiftLightWizard2 : Form
    {
        private static int SHIFT_LIGHT_RADIUS = 9;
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

        private void PreLoadShiftLightButtons()
        {
        }

        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
        }

        private void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
        }

        private void DrawShiftLights(Graphics g)
        {
        }

        private void pnlShiftLights_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private int GetShiftLightsIndex(int x, int y)
        {
            return -1;
        }

        private void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Repaints the shift lights so the colour being picked shows at once.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            pnlShiftLights.Invalidate();
        }

        private void UpdateLedShiftLight(List<LedData> ledsData)
        {
        }

        private void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void pnlColorBlinking_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pnlColorBlinking_MouseEnter(object sender, EventArgs e)
        {
        }

        private void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void UpdateLedBlinking()
        {
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
        }

        private void SaveDduSettings()
        {
        }

        private void SaveWizardSettings(CalriDorDduSettings dduSettings)
        {
        }

        private bool DataIsValid()
        {
            return true;
        }

        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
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
