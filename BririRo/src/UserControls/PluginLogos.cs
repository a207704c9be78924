using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BririRo.Brand
{
    /// <summary>
    /// The logos of the simulators, embedded in the program under Logos/ by plugin code. No logo
    /// is embedded yet, so a simulator shows none.
    /// </summary>
    internal static class PluginLogos
    {
        /// <summary>
        /// For example "opencars" gives "Logos/opencars.png".
        /// </summary>
        public static string CodeToResourceName(string code)
        {
            return "Logos/" + code + ".png";
        }

        /// <summary>
        /// The logo of the plugin code, or null when the program holds none.
        /// </summary>
        public static ImageSource CreateImageSource(string code)
        {
            try
            {
                return new BitmapImage(new Uri("pack://application:,,,/" + typeof(PluginLogos).Assembly.GetName().Name + ";component/" + CodeToResourceName(code), UriKind.Absolute));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
