using System.Diagnostics;
using BririRo.Common.Logging;

namespace BririRo.Plugins.Simulators.Furidashi
{
    internal enum LogLevel
    {
        Trace,
        Warn
    }

    /// <summary>
    /// Warnings go to the program's log file; trace lines, written for every datagram, go to the
    /// trace listeners only.
    /// </summary>
    internal static class BaseLogger
    {
        public static void LogMessage(LogLevel level, string message)
        {
            if (level == LogLevel.Trace)
                Trace.WriteLine(message);
            else
                TextFileLogger.LogMessage(level + ": " + message);
        }
    }
}
