using System.Drawing;

namespace BririRo.Plugins
{
    /// <summary>
    /// Game logos of the input plugins. No image files exist in the project, so each is a blank
    /// placeholder of the logo's kind.
    /// </summary>
    internal static partial class Images
    {
        public static Image Dirt2 => new Bitmap(32, 32);

        public static Image Dirt3 => new Bitmap(32, 32);

        public static Image Dirt4 => new Bitmap(32, 32);
    }
}
