using BririRo.Exceptions;

namespace BririRo.Plugins.X27MotorsControllerPlugin
{
    /// <summary>
    /// A controller answered with a firmware version the plugin does not drive.
    /// </summary>
    internal class UsbbErrorFirmwareVersionException : BririRoException
    {
        internal UsbbErrorFirmwareVersionException(int expectedVersion, int version)
            : base(string.Format("Firmware version {0} found, version {1} expected", version, expectedVersion))
        {
        }
    }
}
