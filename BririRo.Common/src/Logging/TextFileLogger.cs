/*
 * Writes log lines to a per-user file, one append per message, creating the folder first.
 */
using System;
using System.IO;

namespace BririRo.Common.Logging
{
    /// <summary>
    /// Appends timestamped lines to BririRo.log in the user's application data folder.
    /// </summary>
    internal static class TextFileLogger
    {
        private static readonly object sync = new object();

        private static readonly string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BririRo", "BririRo.log");

        public static void LogMessage(string message)
        {
            // The lock keeps appends from threads of this process from interleaving.
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                // Each line is the local time to the millisecond, a space, then the message.
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }
    }
}
