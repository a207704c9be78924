using System.Drawing;

namespace BririRo.Plugins.Simulators.WreckFest2.Properties
{
    /// <summary>
    /// The plugin's images. No image files exist in the project, so the logo is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap GameLogo => new Bitmap(32, 32);
    }
}
