namespace BririRo.Plugins.ZenteVel
{
    /// <summary>
    /// The firmware revision a unit reports: major, minor and patch packed one byte each, major in
    /// the highest of the three (1.4.0 is 0x010400).
    /// </summary>
    internal static class FirmwareVersion
    {
        internal static int FromBytes(byte major, byte minor, byte patch)
        {
            return (major << 16) | (minor << 8) | patch;
        }

        internal static string ToFirmwareString(int firmwarerev)
        {
            return ((firmwarerev >> 16) & 0xFF) + "." + ((firmwarerev >> 8) & 0xFF) + "." + (firmwarerev & 0xFF);
        }

        /// <summary>
        /// A missing or unreadable part gives 0.
        /// </summary>
        internal static void ParseFirmwareString(string firmwareString, out int major, out int minor, out int patch)
        {
            string[] parts = (firmwareString ?? "").Split('.');
            major = parts.Length > 0 && int.TryParse(parts[0], out int value) ? value : 0;
            minor = parts.Length > 1 && int.TryParse(parts[1], out value) ? value : 0;
            patch = parts.Length > 2 && int.TryParse(parts[2], out value) ? value : 0;
        }
    }

    /// <summary>
    /// The payload of Command_DDU_SpeedPSE: a 16-bit speed word, low byte first.
    /// </summary>
    internal static class SpeedPSEDataTypeHelper
    {
        internal static byte[] EmptyData()
        {
            return new byte[] { 0, 0 };
        }
    }
}
