namespace BririRo.Plugins.SPI_D
{
    /// <summary>
    /// The command byte of a report to the unit (byte 2 of the report). The unit answers READ_ID with
    /// [READ_ID, id, firmware version]. The code names no values; these are chosen here.
    /// </summary>
    internal enum Command : byte
    {
        READ_ID = 1,
        WRITE_ID,
        SET_BRIGHTNESS,
        SET_DISPLAY,
        SET_IN_GAME_STATE_BLINK,
        SET_SHIFT_LIGHT,
        SET_SHIFT_LIGHT_2
    }

    /// <summary>
    /// Whether a unit has matching settings and firmware.
    /// </summary>
    internal enum HardwareStatus
    {
        OK,
        ERROR
    }
}
