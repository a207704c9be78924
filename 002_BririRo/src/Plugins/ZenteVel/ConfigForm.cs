using BririRo.Common;
using System.Windows.Forms;

namespace BririRo.Plugins.ZenteVel
{
    internal partial class ConfigForm : BaseConfigForm
    {
        public ConfigForm() {
            InitializeComponent();
        }

        public ConfigForm(PrecisionSimEngineeringPlugin plugin) : this() {
        }

        protected override void ReadConfiguration() {
        }

        /// <summary>
        /// Nothing is read or stored, so saving always reports success to the caller.
        /// </summary>
        protected override bool SaveConfiguration() {
            return true;
        }
    }
}
