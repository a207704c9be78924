/*
 * Plugin configuration form that only carries fixed setup instructions; it loads no settings, and
 * its save step always reports success.
 */
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.GTR2;

internal class Config : BaseConfigForm
{
    #region Private fields

    /// <summary>
    /// Tells the user to enable shared memory in the profile's .plr file by changing Write Shared
    /// Memory from "0" to "1"; CRLF pairs separate its lines.
    /// </summary>
    private const string INSTRUCTIONS =
        "Edit file:\r\n\r\nGameInstallationFolder\\UserData\\PlayerName\\PlayerName.plr\r\n\r\nwhere GameInstallationFolder is the folder where the game is installed and PlayerName is the name of your profile in the game.\r\n\r\nChange this line:\r\n\r\nWrite Shared Memory=\"0\"\r\n\r\nto:\r\n\r\nWrite Shared Memory=\"1\"";

    private System.ComponentModel.IContainer? components;

    private TextBox? txtText;
    #endregion
    #region Constructors

    public Config()
    {
    }

    #endregion

    #region Overrides of BaseConfigForm

    protected override void ReadConfiguration()
    {
    }

    protected override bool SaveConfiguration()
    {
        // Nothing is stored, so saving cannot fail.
        return true;
    }

    #endregion

    #region Overrides of Form

    protected override void Dispose(bool disposing)
    {
    }

    #endregion

    #region Private methods

    private void InitializeComponent()
    {
    }
    #endregion
}
