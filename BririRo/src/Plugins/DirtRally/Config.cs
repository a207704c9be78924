/*
 * Settings dialog for the UDP telemetry port. ReadConfiguration loads the stored "Port" into the
 * box, using 20777 when it is absent. SaveConfiguration writes the port back as text. Every change
 * to the box rewrites the read-only instructions, so the settings line they show carries the
 * chosen port.
 */
using System;
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.DirtRally
{
    internal partial class Config : BaseConfigForm
    {
        /// <summary>
        /// The single {0} takes the port, and the text holds no other braces, so string.Format does
        /// not throw on it.
        /// </summary>
        private const string INSTRUCTIONS = "Edit file:\r\n\r\nDocuments\\My Games\\DirtRally\\hardwaresettings\\hardware_settings_config.xml\r\n\r\nand change this line:\r\n\r\n<udp enabled=\"false\" ip=\"127.0.0.1\" port=\"20777\" delay=\"1\" extradata=\"0\" />\r\n\r\nto:\r\n\r\n<udp enabled=\"true\" ip=\"127.0.0.1\" port=\"{0}\" delay=\"1\" extradata=\"1\" />";


        public Config()
        {
            InitializeComponent();
        }

        protected override void ReadConfiguration()
        {
            // A stored value that is not numeric makes Convert throw, and a value above 65535 is
            // rejected by the box's Maximum.
            txtPort.Value = base.Configuration.HasValue("Port") ?
                Convert.ToInt32(base.Configuration.GetValue("Port", 20777)) :
                20777;
            // An explicit call covers the case where the assigned value equals the current one and
            // so raises no ValueChanged.
            this.UpdateInstructions();
        }

        protected override bool SaveConfiguration()
        {
            base.Configuration.SetValue("Port", txtPort.Value.ToString());
            return true;
        }

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateInstructions();
        }

        private void UpdateInstructions()
        {
            // The cast drops the decimal part, so the line reads port="20777" rather than a
            // decimal form.
            txtText.Text = string.Format(INSTRUCTIONS, (int)txtPort.Value);
        }
    }
}
