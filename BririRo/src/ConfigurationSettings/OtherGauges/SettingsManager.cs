using System.Threading;

namespace BririRo.ConfigurationSettings.OtherGauges
{
    /// <summary>
    /// Guards the control settings (the gauge devices handed to the plugin) while a loop reads them.
    /// </summary>
    internal static class SettingsManager
    {
        private static readonly ReaderWriterLock controlSettingsLock = new ReaderWriterLock();

        public static void AcquireControlSettingsReaderLock(int millisecondsTimeout)
        {
            controlSettingsLock.AcquireReaderLock(millisecondsTimeout);
        }

        public static void ReleaseControlSettingsReaderLock()
        {
            controlSettingsLock.ReleaseReaderLock();
        }
    }
}
