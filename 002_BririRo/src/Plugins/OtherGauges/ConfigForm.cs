using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.OtherGauges;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BririRo.Plugins.OtherGauges
{
    internal class ConfigForm : BaseConfigForm
    {
        private IContainer components;
        private TabControl tabControl;
        private Label lblNoDevices;

        /// <summary>
        /// The Windows Forms designer needs a parameterless constructor to create the form.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        public ConfigForm(ProGaugePlugin plugin)
        {
            InitializeComponent();
        }

        internal static ushort GetTimerValueRpm(ushort ppm)
        {
            return 0;
        }

        internal static ushort GetPulsePerMinuteRpm(ushort timer1)
        {
            return 0;
        }

        protected override void ReadConfiguration()
        {
        }

        protected override bool SaveConfiguration()
        {
            return true;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Windows Forms controls belong to the thread that created them, so any control changes
        /// made from this handler must run on that thread.
        /// </summary>
        private void plugin_DeviceChanged(object sender, EventArgs e)
        {
        }

        private void LoadConfigurationControls(IList<SpecifiedDevice> devices)
        {
        }

        private void AddConfigurationControl(SpecifiedDevice device)
        {
        }

        private TabPage FindTabpage(SpecifiedDevice device)
        {
            return null;
        }

        private ProGaugePlugin OtherGaugesPlugin
        {
            get { return null; }
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false from the finalizer, and managed
        /// members may be touched only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        }

        #endregion

        private bool NotConnected(SpecifiedDevice d) => true;
    }
}
