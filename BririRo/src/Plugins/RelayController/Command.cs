namespace BririRo.Plugins.RelayController
{
    /// <summary>
    /// The first byte of each report to the relay board; three value bytes follow it.
    /// </summary>
    internal enum Command : byte
    {
        /// <summary>
        /// The three value bytes are the relay bytes: bit n of byte m drives the relay whose
        /// ByteIndex is m and BitIndex n.
        /// </summary>
        SetRelays = 0x00,
        /// <summary>
        /// The board answers with its identification report (SH_ID_BT).
        /// </summary>
        ReadVersion = 0x01,
        /// <summary>
        /// Value bytes: the relay's number (Order), its adjust option, the test value.
        /// </summary>
        SetAdjust = 0x02,
        /// <summary>
        /// Value bytes: the relay's number (Order), its tune option, its second adjust option.
        /// </summary>
        SetTuneAndAdjust2 = 0x03,
    }

    /// <summary>
    /// The identification report of the relay board: its first four bytes read as ID_BT (little
    /// endian, the ASCII letters "IDBT"), then the board's name in ASCII, ended by a zero byte.
    /// </summary>
    internal static class SH_ID_BT
    {
        internal const int ID_BT = 0x54424449;
    }
}
