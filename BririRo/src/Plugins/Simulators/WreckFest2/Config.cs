/*
 * Provides the port settings form. It reads the stored port, falling back to the default, and
 * rebuilds the instruction text with that port whenever the port is read or changed. On save it
 * stores the port and saves the plugin settings.
 */
using BririRo.Common;
using System;

namespace BririRo.Plugins.Simulators.WreckFest2
{
    internal partial class Config : BaseConfigForm
    {
        /// <summary>
        /// A string.Format template: "{{" and "}}" produce literal braces and "{0}" becomes the
        /// port. For example, 20777 gives "port": "20777".
        /// </summary>
        private const string INSTRUCTIONS = "Edit file config.json, located in the folder or subfolder below:\r\n\r\nDocuments\\My Games\\Wreckfest 2\\telemetry\r\n\r\nand change these lines:\r\n\r\n\"udp\": [\r\n        {{\r\n            \"enabled\": 1,\r\n            \"ip\": \"127.0.0.1\",\r\n            \"port\": \"{0}\"\r\n        }}\r\n    ]";

        public Config()
        {
            InitializeComponent();
        }

        protected override void ReadConfiguration()
        {
            txtPort.Value = GameSetting.UdpPort <= 0 ? (decimal)Setting.DefaultUdpPort : GameSetting.UdpPort;
            // Called here directly because assigning a value equal to the current one raises no
            // ValueChanged.
            UpdateInstructions();
        }

        protected override bool SaveConfiguration()
        {
            GameSetting.UdpPort = (int)txtPort.Value;
            PluginSettings.Save();
            return true;
        }

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            UpdateInstructions();
        }

        private void UpdateInstructions()
        {
            string instructions = string.Format(INSTRUCTIONS, txtPort.Value);
            txtText.Text = instructions;
        }
    }
}
