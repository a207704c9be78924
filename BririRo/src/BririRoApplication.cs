using System.Windows.Forms;

namespace BririRo
{
    /// <summary>
    /// The running program, as the WinForms dialogs of the plugins see it.
    /// </summary>
    internal class BririRoApplication
    {
        public static BririRoApplication Current { get; } = new BririRoApplication();

        /// <summary>
        /// The form that owns the plugins' dialogs. The main window is WPF, not a form, so this
        /// stays null and the dialogs open unowned.
        /// </summary>
        public Form MainForm { get; }
    }
}
