using BririRo.Dll;
using System;

namespace BririRo
{
    /// <summary>
    /// The start: runs the main window.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The plugins the main window's scan found; set while the window loads.
        /// </summary>
        internal static ActivePlugins _plugins;

        /// <summary>
        /// The window is the main window's XAML page, QuaviZa.MainWindow.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new System.Windows.Application { StartupUri = new Uri("src/QuaviZa/MainWindow.xaml", UriKind.Relative) }.Run();
        }
    }
}
