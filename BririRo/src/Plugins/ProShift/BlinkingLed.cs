/*
 * A modal dialog for choosing one LED's blink rate. On Load, LoadSettings turns
 * LedSetting.BlinkRateMs into a checked radio button (250 is Fast, 500 Normal, 1000 Slow, any
 * other value Never). On OK, btnOK_Click writes the matching rate back, with 0 for Never.
 */
using System;
using System.Windows.Forms;
using BririRo.ConfigurationSettings;
using BririRo.Common;

namespace BririRo.Plugins.ProShift
{
    internal partial class BlinkingLed : Form
    {
        private LedSetting LedSetting;

        public BlinkingLed()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setting must be assigned before the dialog is shown, because Load reads it.
        /// </summary>
        public LedSetting LedSettings
        {
            get { return LedSetting; }

            set { LedSetting = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.rdFast.Checked)
            {
                this.LedSetting.BlinkRateMs = 250;
            }
            else if (this.rdNorm.Checked)
            {
                this.LedSetting.BlinkRateMs = 500;
            }
            else if (this.rdSlow.Checked)
            {
                this.LedSetting.BlinkRateMs = 1000;
            }
            else
            {
                //turn off blinking for this LED
                this.LedSetting.BlinkRateMs = 0;
            }

            // btnOK has no DialogResult of its own, so this assignment is what closes the dialog
            // with OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BlinkingLed_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            //set some object to default values
            if (this.LedSetting.BlinkRateMs == 250)
            {
                this.rdFast.Checked = true;
            }
            else if (this.LedSetting.BlinkRateMs == 500)
            {
                this.rdNorm.Checked = true;
            }
            else if (this.LedSetting.BlinkRateMs == 1000)
            {
                this.rdSlow.Checked = true;
            }
            else
            {
                // Any other stored rate, such as -1, shows as Never, so pressing OK then saves 0.
                this.rdNever.Checked = true;
            }
        }
    }
}
