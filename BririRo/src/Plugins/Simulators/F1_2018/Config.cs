using File = System.IO.File;
using Path = System.IO.Path;

namespace BririRo.Plugins.Simulators.F1_2018
{
    using System;
    using System.IO;

	using System.Windows.Forms;
    using BririRo.Common;

    partial class Config : BaseConfigForm
    {
        /// <summary>
        /// string.Format replaces {0} with the port. Any literal brace added to this text must be
        /// doubled.
        /// </summary>
        const string INSTRUCTIONS = @"Edit file:

Documents\My Games\F1 2018\hardwaresettings\hardware_settings_config.xml

and change this line:

<udp enabled=""false"" broadcast=""false"" ip=""127.0.0.1"" port=""20777"" sendRate=""20"" format=""2018""/>

to:

<udp enabled=""true"" broadcast=""true"" ip=""127.0.0.1"" port=""{0}"" sendRate=""20"" format=""2018""/>";


        

        /// <summary>
        /// The port setting being edited: the "Port" value of the configured plugin's store (20777
        /// when none is stored). IsDirty marks a change made through this form.
        /// </summary>
        private class PortConfiguration
        {
            private readonly PluginConfiguration store;

            public PortConfiguration(PluginConfiguration store)
            {
                this.store = store;
            }

            public int Port
            {
                get { return store.GetIntValue("Port", 20777); }
                set { store.SetValue("Port", value.ToString()); }
            }

            public bool IsDirty { get; set; }
        }

        private PortConfiguration config;

        public Config()
		{
            InitializeComponent();
		}

		/// <summary>
		/// The base form reads the configuration on Load before this handler runs, so it reads
		/// again once config is set.
		/// </summary>
		private void Config_Load(object sender, EventArgs e)
		{
			config = new PortConfiguration(Configuration);
			ReadConfiguration();
		}

		/// <summary>
		/// Setting Value raises ValueChanged only when the value changes. The explicit call fills
		/// the text when it does not. With no config, the text stays empty.
		/// </summary>
		protected override void ReadConfiguration()
		{
			if (config != null)
            {
                txtPort.Value = config.Port;
				UpdateInstructions();
			}
		}

		/// <summary>
		/// Returns true even when there is no config and nothing was stored. IsDirty marks the
		/// change for saving.
		/// </summary>
		protected override bool SaveConfiguration()
		{
            if (config != null)
            {
                // The control allows 0 to 49151, so the decimal always fits in an int.
                config.Port = (int) txtPort.Value;
                config.IsDirty = true;
            }
            return true;
		}

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            UpdateInstructions();
        }

        private void UpdateInstructions()
        {
            txtText.Text = string.Format(INSTRUCTIONS, txtPort.Value);
        }
    }

    
}
