/*
 * Holds one plugin entry with its ID, description, dependencies and flags, and loads it on demand.
 * Connect asks the registered IPluginService to load the type named by ID, then records the result
 * in PluginRef and Loaded. ToString formats the fields as newline-separated lines.
 */
using System.Text;
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin
{	
	internal class PluginItem {

        public string[] Depends = null;
        public string Description = null;
        public string ID = null;
        public bool IntializeOnStartup = false;
        public bool Loaded = false;
        public IPlugin PluginRef = null;
        public bool Visible = false;

        /// <summary>
        /// Loads the plugin through the plugin service; the ID is the plugin's type name.
        /// </summary>
        public void Connect()
        {
            // After a successful load, later calls return here, so the plugin service is asked
            // only once.
            if (this.Loaded)
            {
                return;
            }
            IPluginService pluginService = ServiceStore.Instance.GetService<IPluginService>();
            // GetType is called with throwOnError true, so an ID that names no type in this
            // assembly throws instead of returning null.
            this.PluginRef = pluginService.Load(typeof(PluginItem).Assembly.GetType(this.ID, true), this.ID);
            this.Loaded = this.PluginRef != null;
        }

        public override string ToString()
        {
            StringBuilder pluginItem = new StringBuilder();
            pluginItem.AppendFormat("ID: {0}\n", this.ID);
            pluginItem.AppendFormat("Description: {0}\n", this.Description);
            pluginItem.AppendFormat("Dependencies: {0}\n", this.Depends == null ? 0 : this.Depends.Length);
            pluginItem.AppendFormat("Loaded: {0}\n", this.Loaded);
            pluginItem.AppendFormat("Visible: {0}\n", this.Visible);
            return pluginItem.ToString();
        }
    }
}
