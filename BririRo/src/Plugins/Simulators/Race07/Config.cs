/*
 * Builds the Race '07 form, which shows read-only setup instructions and stores nothing.
 */
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.Simulators.Race07
{
    internal partial class Config : BaseConfigForm
    {
        public Config()
        {
            InitializeComponent();
        }
    }
}
