/*
 * Builds one tab per DDU the plugin lists, but only for devices with a stored settings entry that
 * matches on both ProductId and SerialNumber. Each tab holds a DDUConfig page bound to that entry.
 * Saving asks every page to write into its own settings, then has the plugin reload them. Closing
 * the form unloads every page.
 */
using BririRo.Common;
using BririRo.ConfigurationSettings.DDU;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.DDU
{
    /// <summary>
    /// Configuration window of the DDU plugin: one DDUConfig tab per connected device, or "No
    /// devices found.". OK saves each page into its device's settings.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        private readonly DduPlugin plugin;
        private TabControl tabControl;
        private Label lblNoDevices;

        public ConfigForm(DduPlugin plugin) : base(plugin)
        {
            this.plugin = plugin;
            InitializeComponent();
            // Each page subscribed to the plugin's BrightnessChanged in Initialize, and Unload
            // removes that handler so the plugin keeps no closed page.
            FormClosed += (sender, e) => Pages.ToList().ForEach(page => page.Unload());
        }

        /// <summary>
        /// Relies on each tab holding its DDUConfig as the first control, as ReadConfiguration
        /// builds it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<DDUConfig> Pages => tabControl.TabPages.Cast<TabPage>().Select(tab => (DDUConfig)tab.Controls[0]);

        protected override void ReadConfiguration()
        {
            var controllers = SimHubInformation.Instance.Settings.DduSettings.Controllers;
            foreach (var device in plugin.SpecifiedDevices)
            {
                var settings = controllers.FirstOrDefault(c => c.ProductId == device.ProductId && c.SerialNumber == device.SerialNumber);
                // A device without a settings entry gets no tab and is skipped silently.
                if (settings == null)
                {
                    continue;
                }
                var page = new DDUConfig { Dock = DockStyle.Fill };
                page.Initialize(device, settings, plugin);
                var tab = new TabPage(device.SerialNumber);
                tab.Controls.Add(page);
                tabControl.TabPages.Add(tab);
            }
            // Shown only when no device got a tab.
            lblNoDevices.Visible = tabControl.TabPages.Count == 0;
        }

        protected override bool SaveConfiguration()
        {
            foreach (var page in Pages)
            {
                page.Save(page.DduConfiguration);
            }
            plugin.ReloadSettings();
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
            tabControl.Size = new Size(440, 190);

            lblNoDevices.AutoSize = true;
            lblNoDevices.Location = new Point(16, 40);
            lblNoDevices.Name = "lblNoDevices";
            lblNoDevices.Text = "No devices found.";
            lblNoDevices.Visible = false;

            ClientSize = new Size(456, 240);
            Controls.Add(lblNoDevices);
            Controls.Add(tabControl);
            Name = "ConfigForm";
            Text = "DDU";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
