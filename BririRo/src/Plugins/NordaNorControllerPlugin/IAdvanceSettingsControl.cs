using System.Windows.Forms;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Implements an interface for advance settings configurator.
    /// </summary>
    internal interface IAdvanceSettingsControl
    {
        AdvanceSettingsNordaNor AdvanceSettings { get; set; }

        AdvanceSettingsNordaNor Save();

        /// <summary>
        /// Same contract as the DLC247 control, typed to AdvanceSettingsNordaNor instead of
        /// AdvanceSettings.
        /// </summary>
        bool ValidateForm(ErrorProvider errorProvider);
    }
}
