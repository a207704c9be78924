using System.Windows.Forms;

namespace BririRo.Plugins.SPI_D.Properties
{
    /// <summary>
    /// The texts of the SPI-D settings panel. No translations exist, so each text is shown as written.
    /// </summary>
    internal static class Resources
    {
        internal static string ReloadDevicesQuestion => "Reload the SPI-D and take the id of its settings?";

        internal static string ReloadDevicesCaption => "Reload devices";

        internal static string Internationalize(this string text)
        {
            return text;
        }

        internal static DialogResult InternationalizeMessageBox(this string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text.Internationalize(), caption, buttons, icon);
        }
    }
}
