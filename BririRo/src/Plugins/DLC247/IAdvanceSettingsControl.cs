using System.Windows.Forms;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Implements an interface for advance settings configurator.
    /// </summary>
    internal interface IAdvanceSettingsControl
    {
        AdvanceSettings AdvanceSettings { get; set; }

        AdvanceSettings Save();

        /// <summary>
        /// Reports field problems through the caller's ErrorProvider and returns the overall
        /// result.
        /// </summary>
        bool ValidateForm(ErrorProvider errorProvider);
    }
}
