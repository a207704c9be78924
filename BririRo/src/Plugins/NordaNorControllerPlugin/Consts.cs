namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// The board's frame: four banks (Bank1..Bank4) of eight bytes, one byte per digit or per
    /// eight LEDs.
    /// </summary>
    internal static class Consts
    {
        internal const int NumberOfBanks = 4;
        internal const int BytesPerBank = 8;
        internal const int NumberOfLeds = NumberOfBanks * BytesPerBank;

        /// <summary>
        /// Two values closer than this count as equal.
        /// </summary>
        internal const double Tolerance = 0.0001;
    }
}
