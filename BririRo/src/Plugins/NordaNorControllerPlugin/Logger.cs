using System.Diagnostics;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// The plugin's debug log: its messages go to the debug listeners.
    /// </summary>
    internal class Logger
    {
        public static Logger SingleInstance { get; } = new Logger();

        public void Debug(string message)
        {
            System.Diagnostics.Debug.WriteLine(message, "NordaNor");
        }
    }
}
