using System.Drawing;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// The colours of the configuration panels.
    /// </summary>
    internal static class BririRoApplicationConstants
    {
        public static Color ColorUserControlsBackground => SystemColors.Control;

        public static Color ColorUserControlsForeground => SystemColors.ControlText;
    }
}
