using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.Rexing;

namespace BririRo.Plugins.Rexing
{
    internal class ShiftLightWizard : Form
    {
        private static int SHIFT_LIGHT_WIDTH = 20;
        private static int SHIFT_LIGHT_HEIGHT = 15;
        private static int NUMBER_SHIFT_LIGHTS = 11;
        /// <summary>
        /// Starts as true.
        /// </summary>
        private bool uploadLed = true;
        /// <summary>
        /// Remains null until it is assigned.
        /// </summary>
        private List<LedData> shiftLightLedsData;

        public ShiftLightWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigned from outside the form. Both properties stay null until a caller sets them.
        /// </summary>
        internal RexingConfig ConfigurationScreen { get; set; }
        internal AbstractRexingControllerSettings Settings { get; set; }

        private void PreLoadShiftLightButtons()
        {
        }

        #region Events

        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// e.Graphics is only valid during this event, so DrawShiftLights must not keep the
        /// reference.
        /// </summary>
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
            return 0;
        }

        private void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Receives the chosen colour through ColorChangedEventArgs.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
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

        private void SaveWizardSettings(RexingWheelSettings settings)
        {
        }

        /// <summary>
        /// Returns a bool for the caller to check.
        /// </summary>
        private bool DataIsValid()
        {
            return true;
        }
        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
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
