/*
 * Lets other code set the active input plugin, a plugin's hardware status colour and the default
 * cursor.
 */
using BririRo.Common;
using BririRo.UserControls;

namespace BririRo
{
    internal interface IMainForm
    {
        void SetActiveInputPlugin(IDataInputPlugin plugin);
        void SetHardwareStatus(string pluginCode, LedColor ledColor, bool enabled);

        void SetDefaultCursor();
    }
}
