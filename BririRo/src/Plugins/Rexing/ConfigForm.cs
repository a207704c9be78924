/*
 * Builds one tab for each connected wheel that has stored settings, and each tab holds a
 * RexingConfig page set up from the device, its settings and the plugin. Saving looks up each
 * page's settings again by product id and serial number and lets the page write into them. It then
 * reloads the plugin's settings once. Closing the form unloads every page.
 */
using BririRo.Common;
using BririRo.ConfigurationSettings.Rexing;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Configuration window of the Rexing plugin: one RexingConfig tab per connected wheel, or "No
    /// devices found.". OK saves each page into its wheel's settings.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        private readonly RexingPlugin plugin;
        private TabControl tabControl;
        private Label lblNoDevices;

        public ConfigForm(RexingPlugin plugin) : base(plugin)
        {
            this.plugin = plugin;
            InitializeComponent();
            FormClosed += (sender, e) => Pages.ToList().ForEach(page => page.Unload());
        }

        /// <summary>
        /// Assumes each tab holds its RexingConfig as Controls[0]; ReadConfiguration adds nothing
        /// else to a tab.
        /// </summary>
        private IEnumerable<RexingConfig> Pages => tabControl.TabPages.Cast<TabPage>().Select(tab => (RexingConfig)tab.Controls[0]);

        protected override void ReadConfiguration()
        {
            foreach (var device in plugin.SpecifiedDevices)
            {
                RexingWheelSettings settings = RexingPlugin.FindSettings(device.ProductId, device.SerialNumber);
                // A device without stored settings gets no tab.
                if (settings == null)
                {
                    continue;
                }
                var page = new RexingConfig { Dock = DockStyle.Fill };
                page.Initialize(device, settings, plugin);
                var tab = new TabPage(device.SerialNumber);
                tab.Controls.Add(page);
                tabControl.TabPages.Add(tab);
            }
            lblNoDevices.Visible = tabControl.TabPages.Count == 0;
        }

        protected override bool SaveConfiguration()
        {
            foreach (var page in Pages)
            {
                page.Save(RexingPlugin.FindSettings(page.ProductId, page.SerialNumber));
            }
            plugin.ReloadSettings();
            return true;
        }

        /// <summary>
        /// lblNoDevices is added before tabControl, so it sits above it in the z-order and shows
        /// over the empty tab control.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl();
            lblNoDevices = new Label();
            SuspendLayout();

            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Location = new Point(8, 8);
            tabControl.Name = "tabControl";
            tabControl.Size = new Size(584, 400);

            lblNoDevices.AutoSize = true;
            lblNoDevices.Location = new Point(16, 40);
            lblNoDevices.Name = "lblNoDevices";
            lblNoDevices.Text = "No devices found.";
            lblNoDevices.Visible = false;

            ClientSize = new Size(600, 450);
            Controls.Add(lblNoDevices);
            Controls.Add(tabControl);
            Name = "ConfigForm";
            Text = "Rexing";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
