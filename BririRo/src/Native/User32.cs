using System;
using System.Runtime.InteropServices;

namespace BririRo.Native
{
    /// <summary>
    /// ShowWindow commands.
    /// </summary>
    internal enum SW
    {
        SHOWNORMAL = 1,
        SHOW = 5,
        RESTORE = 9
    }

    /// <summary>
    /// The user32 calls the main window makes on its own handle.
    /// </summary>
    internal static class User32
    {
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MINIMIZE = 0xF020;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, SW nCmdShow);
    }
}
