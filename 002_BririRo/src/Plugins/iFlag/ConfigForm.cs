using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using BririRo.ConfigurationSettings;
using BririRo.Common.Framework.USB;

namespace BririRo.Plugins.iFlag
{
    internal class ConfigForm : BririRo.Common.BaseConfigForm
    {
        private iFlagPlugin plugin;
        private iFlagPluginSettings settings;

        /// <summary>
        /// Fully qualified because System.Threading and System.Windows.Forms both define Timer. Its
        /// callback runs on a thread-pool thread, so any control it touches has to be reached
        /// through Invoke or BeginInvoke.
        /// </summary>
        private System.Threading.Timer brightnessPatternTimer;

        /// <summary>
        /// Holds the components the form creates and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbAccidentStyle;
        private System.Windows.Forms.Label lblAccidentStyle;
        private System.Windows.Forms.GroupBox grpAccidents;
        private System.Windows.Forms.CheckBox chkAccidentsOverlay;
        private System.Windows.Forms.GroupBox grpSpeedLimiter;
        private System.Windows.Forms.CheckBox chkPitSpeedLimiter;
        private System.Windows.Forms.Label lblSpeedLimitMap;
        private System.Windows.Forms.ComboBox cmbSpeedLimitRange;
        private System.Windows.Forms.TabPage tabGearIndicator;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDontBlinkGear;
        private System.Windows.Forms.CheckBox chkDonBlinkGear;
        private System.Windows.Forms.NumericUpDown txtDontBlinkGear;
        private System.Windows.Forms.Label lblPerc2;
        private System.Windows.Forms.CheckBox chkRpmPerc;
        private System.Windows.Forms.NumericUpDown rpmPerc;
        private System.Windows.Forms.CheckBox chkGearBelow;
        private System.Windows.Forms.CheckBox chkInGameShiftLight;
        private System.Windows.Forms.CheckBox chkGearAbove;
        private System.Windows.Forms.NumericUpDown rpmBelow;
        private System.Windows.Forms.NumericUpDown rpmAbove;
        private System.Windows.Forms.CheckBox chkDisplayGearIndicator;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Button btnGearIndicatorColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.CheckBox chkPitStopBlue;
        private System.Windows.Forms.GroupBox grpStartLights;
        private System.Windows.Forms.CheckBox chkShowStartLights;
        private System.Windows.Forms.GroupBox grpRepairs;
        private System.Windows.Forms.CheckBox chkRepairs;
        private System.Windows.Forms.GroupBox grpOverlay;
        private System.Windows.Forms.CheckBox chkClosedPitOverlay;
        private System.Windows.Forms.CheckBox chkSpotterOverlay;

        /// <summary>
        /// The Windows Forms designer needs a parameterless constructor to create the form.
        /// </summary>
        public ConfigForm()
        {
        }

        public ConfigForm(iFlagPlugin plugin, iFlagPluginSettings settings)
        {
        }

        private void brightnessPatternTimer_callback(object state)
        {
        }

        private void UpdateLabelBrightness()
        {
        }

        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes a byte, so the pattern value is limited to 0 to 255.
        /// </summary>
        private void ShowLedsPattern(byte ledsvalue)
        {
        }

        private void UpdateGearIndicatorOptions()
        {
        }

        private void UpdateOptions()
        {
        }

        protected override void ReadConfiguration()
        {
        }

        protected override bool SaveConfiguration()
        {
            return true;
        }

        private void chkAccidentsOverlay_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkPitSpeedLimiter_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
        }

        private void BrightnessButtonChanged(object sender, BrightnessChangedEventArgs e)
        {
        }

        /// <summary>
        /// Fires before the form is disposed, and closing can still be cancelled through e.Cancel.
        /// </summary>
        private void ConfigForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        private void chkGearBelow_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkGearAbove_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkRpmPerc_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkDonBlinkGear_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkInGameShiftLight_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkDisplayGearIndicator_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void EnableControls()
        {
        }

        private void btnGearIndicatorColor_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call. From a finalizer, other
            // managed objects may already be gone, so they are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called on both paths so the base form always releases its own resources.
            base.Dispose(disposing);
        }
    }
}
