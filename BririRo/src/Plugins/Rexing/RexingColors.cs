using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Colours as the Rexing forms keep them: HTML colours ("#RRGGBB").
    /// </summary>
    internal static class RexingColors
    {
        /// <summary>
        /// Lets the user choose a colour, starting from the one given; cancelling keeps it.
        /// </summary>
        internal static string BlindColorChooser(string rgb)
        {
            using (ColorDialog colorDialog = new ColorDialog { Color = rgb.ColorFromRGBString() })
            {
                return colorDialog.ShowDialog() == DialogResult.OK ? ColorTranslator.ToHtml(Color.FromArgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B)) : rgb;
            }
        }

        internal static Color ColorFromRGBString(this string rgb)
        {
            return ColorTranslator.FromHtml(rgb);
        }
    }
}
