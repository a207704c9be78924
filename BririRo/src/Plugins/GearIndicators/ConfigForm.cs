/*
 * Builds the gear indicators configuration window. ReadConfiguration adds one tab per connected
 * device that has controller settings, and each tab holds a GI160Config page set up with that
 * device, its settings and the plugin. SaveConfiguration writes every page back and clears the
 * plugin's cache. Closing the window unloads every page.
 */
using BririRo.Common;
using BririRo.Plugins.GearIndicators.GI160;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.GearIndicators
{
    /// <summary>
    /// Configuration window of the gear indicators plugin: one GI160Config tab per connected
    /// device, or "No devices found.". OK saves each page into its device's settings.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        private readonly GearIndicatorsPlugin plugin;
        private TabControl tabControl;
        private Label lblNoDevices;

        public ConfigForm(GearIndicatorsPlugin plugin) : base(plugin)
        {
            this.plugin = plugin;
            InitializeComponent();
            // Unload runs on every close, whether or not the window was saved.
            FormClosed += (sender, e) => Pages.ToList().ForEach(page => page.Unload());
        }

        /// <summary>
        /// ReadConfiguration gives each tab its page as its only control, so Controls[0] is always
        /// a GI160Config.
        /// </summary>
        private IEnumerable<GI160Config> Pages => tabControl.TabPages.Cast<TabPage>().Select(tab => (GI160Config)tab.Controls[0]);

        protected override void ReadConfiguration()
        {
            var gearIndicatorsSettings = BririRo.Configuration.Instance.ConfigurationSettings.GearIndicatorsSettings;
            foreach (var device in plugin.SpecifiedDevices)
            {
                var settings = gearIndicatorsSettings.FindControllerSettings(device.SerialNumber);
                // A device without settings gets no tab, so it is neither shown nor saved.
                if (settings == null)
                {
                    continue;
                }
                var page = new GI160Config { Dock = DockStyle.Fill };
                page.Initialize(device, settings, plugin);
                var tab = new TabPage(device.SerialNumber);
                tab.Controls.Add(page);
                tabControl.TabPages.Add(tab);
            }
            // Shown only when no device had settings, including when none is connected.
            lblNoDevices.Visible = tabControl.TabPages.Count == 0;
        }

        protected override bool SaveConfiguration()
        {
            foreach (var page in Pages)
            {
                page.Save(page.ControllerSettings);
            }
            // The next update sends every device its changed lights.
            plugin.ClearCache();
            return true;
        }

        private void InitializeComponent()
        {
            tabControl = new TabControl();
            lblNoDevices = new Label();
            SuspendLayout();

            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Location = new Point(8, 8);
            tabControl.Name = "tabControl";
            tabControl.Size = new Size(460, 320);

            lblNoDevices.AutoSize = true;
            lblNoDevices.Location = new Point(16, 40);
            lblNoDevices.Name = "lblNoDevices";
            lblNoDevices.Text = "No devices found.";
            lblNoDevices.Visible = false;

            ClientSize = new Size(476, 370);
            Controls.Add(lblNoDevices);
            Controls.Add(tabControl);
            Name = "ConfigForm";
            Text = "Gear Indicators";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
