/*
 * Builds one DDUConfig page for each connected unit that has controller settings in the plugin,
 * and keeps each page paired with its unit in pages. ReadConfiguration unloads any earlier pages
 * before it builds new ones, so reading twice leaves no duplicate tabs. SaveConfiguration looks up
 * each unit's settings again, writes the page into them, and then clears the plugin's cache.
 * Closing the form unloads every page.
 */
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Plugins.ZenteVel
{
    /// <summary>
    /// One tab per connected unit with its page; "No devices found" without one. The pages edit
    /// copies of the units' settings, which Save copies back into the program's settings.
    /// </summary>
    internal partial class ConfigForm : BaseConfigForm
    {
        private readonly PrecisionSimEngineeringPlugin plugin;

        private readonly List<KeyValuePair<SpecifiedDevice, IBaseControllerConfig>> pages = new List<KeyValuePair<SpecifiedDevice, IBaseControllerConfig>>();

        public ConfigForm() {
            InitializeComponent();
            ClientSize = new Size(740, 720);
            Text = "Precision Sim Engineering";
        }

        public ConfigForm(PrecisionSimEngineeringPlugin plugin) : this() {
            this.plugin = plugin;
            Plugin = plugin;
        }

        /// <summary>
        /// The pages, one per tab, with their units.
        /// </summary>
        internal IEnumerable<KeyValuePair<SpecifiedDevice, IBaseControllerConfig>> Pages => pages;

        protected override void ReadConfiguration() {
            UnloadPages();
            foreach (SpecifiedDevice device in plugin.SpecifiedDevices) {
                AbstractPseControllerSettings settings = plugin.FindControllerSettings(device);
                // A unit without controller settings gets no tab, so "No devices found" can show
                // even while units are connected.
                if (settings == null) {
                    continue;
                }
                DDUConfig page = new DDUConfig { Dock = DockStyle.Fill };
                // The page works on a clone, so its edits reach the unit's settings only when
                // SaveConfiguration writes them.
                page.Initialize(device, settings.Clone(), plugin);
                // The tab title is the unit name followed by the serial number, such as "DDU R"
                // and then the serial.
                TabPage tab = new TabPage(UnitName(device.ProductId) + " " + device.SerialNumber);
                tab.Controls.Add(page);
                tabControl.TabPages.Add(tab);
                pages.Add(new KeyValuePair<SpecifiedDevice, IBaseControllerConfig>(device, page));
            }
            lblNoDevices.Visible = pages.Count == 0;
            tabControl.Visible = pages.Count > 0;
        }

        /// <summary>
        /// Each page's settings go into its unit's settings; the base then has the program save them.
        /// </summary>
        protected override bool SaveConfiguration() {
            foreach (KeyValuePair<SpecifiedDevice, IBaseControllerConfig> page in pages) {
                // The settings are looked up again by unit, and a unit whose settings can no
                // longer be found is skipped.
                AbstractPseControllerSettings settings = plugin.FindControllerSettings(page.Key);
                if (settings != null) {
                    page.Value.Save(settings);
                }
            }
            plugin.ClearCache();
            return true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            // Pages are unloaded on close whether or not the form saved.
            UnloadPages();
            base.OnFormClosed(e);
        }

        private void UnloadPages() {
            foreach (KeyValuePair<SpecifiedDevice, IBaseControllerConfig> page in pages) {
                page.Value.Unload();
            }
            pages.Clear();
            // The tabs are cleared along with the pages, so the next read starts from an empty tab
            // control.
            tabControl.TabPages.Clear();
        }

        private static string UnitName(int productId) {
            // Both LMX product ids share one name, and any product id not listed here falls back
            // to "DDU".
            switch (productId) {
                case PrecisionSimEngineeringPlugin.DDU_MAX_PRODUCT_ID_NO_BUTTONS:
                    return "DDU MAX";
                case PrecisionSimEngineeringPlugin.DDU_R_PRODUCT_ID_NO_BUTTONS:
                    return "DDU R";
                case PrecisionSimEngineeringPlugin.DDU_GPX_PRODUCT_ID:
                    return "GPX";
                case PrecisionSimEngineeringPlugin.DDU_LMX_PRODUCT_ID:
                case PrecisionSimEngineeringPlugin.DDU_LMX_PRODUCT_ID_LICENSED:
                    return "DDU LMX";
            }
            return "DDU";
        }
    }
}
