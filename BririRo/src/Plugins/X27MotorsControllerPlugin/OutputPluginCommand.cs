namespace BririRo.Plugins.X27MotorsControllerPlugin
{
    /// <summary>
    /// The first byte of every report to and from the X27 controller (values chosen here).
    /// </summary>
    internal enum OutputPluginCommand : byte
    {
        /// <summary>
        /// [AccelerationTable, entries, (steps low byte, steps high byte, delay) per entry].
        /// </summary>
        AccelerationTable = 0x01,

        /// <summary>
        /// [GaugeValue, channel, steps high byte, steps low byte].
        /// </summary>
        GaugeValue = 0x02,

        GetArduinoId = 0x03,

        /// <summary>
        /// The controller answers [GetFirmwareVersion, payload length, firmware].
        /// </summary>
        GetFirmwareVersion = 0x04
    }

    internal static class Const
    {
        /// <summary>
        /// An answer starts with the command and the length of what follows.
        /// </summary>
        internal const int X27_HEADER_LENGTH = 2;

        /// <summary>
        /// The length of an acceleration table report: 2 + 24 entries of 3 bytes.
        /// </summary>
        internal const int DATA_LENGTH = 74;
    }

    /// <summary>
    /// The positions an acceleration table is loaded for.
    /// </summary>
    internal enum HardwarePosition : byte
    {
        MinimumValue = 0,
        MaximumValue = 255
    }

    internal static class Strings
    {
        internal const string X27MotorsController = "X27 Motors Controller";
        internal const string FoundDevice = "Found X27 controller {0}";
    }
}
