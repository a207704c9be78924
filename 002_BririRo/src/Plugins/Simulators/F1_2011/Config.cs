using System;
using BririRo.Common;
using System.Windows.Forms;
using System.ComponentModel;


namespace BririRo.Plugins.Simulators.F1_2011
{
    internal class Config : BaseConfigForm
    {
        /// <summary>
        /// Composite format string with {0} as its only placeholder, which takes the port. Any
        /// literal brace added to the text must be doubled, or string.Format throws
        /// FormatException. Lines end in \r\n because a multiline Windows Forms TextBox breaks
        /// lines only on that pair.
        /// </summary>
        private const string INSTRUCTIONS = "Edit file:\r\n\r\nDocuments\\F1-2011\\hardwaresettings\\hardware_settings_config.xml\r\nand change this line:\r\n<motion enabled=\"false\" ip=\"dbox\" port=\"20777\" delay=\"1\" extradata=\"0\" />\r\nto:\r\n<motion enabled=\"true\" ip=\"dbox\" port=\"{0}\" delay=\"1\" extradata=\"1\" />";
        private IContainer components;
        private Label label1;
        private Label lblWarning;
        /// <summary>
        /// NumericUpDown.Value is a decimal, so convert it before using it as a port number.
        /// </summary>
        private NumericUpDown txtPort;
        private TextBox txtText;
        public Config()
        {
        }

        protected override void ReadConfiguration()
        {
        }

        protected override bool SaveConfiguration()
        {
            return true;
        }

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
