/*
 * A base IPlugin with no-op Initialize and Unload, a null ConfigPanel and Serializable set to
 * true. Subclasses override only what they need. pluginController returns the shared ServiceStore
 * singleton.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Permissions;


namespace BririRo.Plugins.LcdPlugin {
    abstract class AbstractPlugin : IPlugin{

        #region IPlugin Member
        [SecurityPermission(SecurityAction.Demand)]
		public virtual void Initialize() {			
		}

		public virtual void Unload() {			
		}
#endregion

        /// <summary>
        /// Where the plugin registers the services it provides.
        /// </summary>
        protected ServiceStore pluginController {
            get { return ServiceStore.Instance; }
        }


		public virtual System.Windows.Forms.Control ConfigPanel {
			get { return null; }
		}

        public virtual bool Serializable {
            get { return true; }
        }
    }
}
