using System;
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.DirtRally
{
    internal partial class Config : BaseConfigForm
    {
        /// <summary>
        /// {0} is a format placeholder for the port. If this text goes through string.Format, any
        /// other literal brace added to it must be doubled.
        /// </summary>
        private const string INSTRUCTIONS = "Edit file:\r\n\r\nDocuments\\My Games\\DirtRally\\hardwaresettings\\hardware_settings_config.xml\r\n\r\nand change this line:\r\n\r\n<udp enabled=\"false\" ip=\"127.0.0.1\" port=\"20777\" delay=\"1\" extradata=\"0\" />\r\n\r\nto:\r\n\r\n<udp enabled=\"true\" ip=\"127.0.0.1\" port=\"{0}\" delay=\"1\" extradata=\"1\" />";


        public Config()
        {
            InitializeComponent();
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

        private void UpdateInstructions()
        {
        }
    }
}
