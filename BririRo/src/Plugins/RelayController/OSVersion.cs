/*
 * Tells whether the process runs on Windows NT with major version 10 or higher, and pumps pending
 * window messages.
 */
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.RelayController
{
    internal static class OSVersion
    {
        public static bool IsWindows10_or_Greater
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 10; }
        }

        public static void DoEvents()
        {
            Application.DoEvents();
        }
    }
}
