/*
 * Dialog that edits one RelaySetting's Blinking value with three radio buttons. On Load it checks
 * the button that matches the current value, and OK writes the checked button's value back into
 * the same object.
 */
using BririRo.ConfigurationSettings;
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.RelayController
{
    internal partial class BlinkingRelay : Form
    {
        /// <summary>
        /// Must be assigned through RelaySetting before the form loads, because LoadSettings and
        /// btnOK_Click dereference it. Edits go straight into this object.
        /// </summary>
        RelaySetting relaySetting;

        public BlinkingRelay()
        {
            InitializeComponent();
        }

        public RelaySetting RelaySetting
        {
            get
            {
                return relaySetting;
            }
            set
            {
                relaySetting = value;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If no button is checked, Blinking keeps its old value.
            if (rdNever.Checked)
            {
                relaySetting.Blinking = BlinkingEnum.NeverBlink;
            }
            else if (rdNorm.Checked)
            {
                relaySetting.Blinking = BlinkingEnum.BlinkAtNormFrequency;
            }
            else if (rdSlow.Checked)
            {
                relaySetting.Blinking = BlinkingEnum.BlinkAtLowFrequency;
            }
        }

        private void BlinkingLed_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void LoadSettings()
        {
            // A Blinking value other than these three leaves every button unchecked.
            rdNever.Checked = relaySetting.Blinking == BlinkingEnum.NeverBlink;
            rdNorm.Checked = relaySetting.Blinking == BlinkingEnum.BlinkAtNormFrequency;
            rdSlow.Checked = relaySetting.Blinking == BlinkingEnum.BlinkAtLowFrequency;
        }
    }
}
