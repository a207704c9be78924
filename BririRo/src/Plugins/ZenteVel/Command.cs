namespace BririRo.Plugins.ZenteVel
{
    internal enum Command : byte
    {
        SetSerialNumber = 0x00,
        VersionNumber = 0x01,
        SetLeds1 = 0x02,
        SetLeds2 = 0x03,
        SetColorSteps = 0x04,
        SetPollingInterval = 0x05,
        ButtonPressed = 0x06,
        SetLeds3 = 0x07,
        SetLeds4 = 0x08,
        SetBlinking = 0x09,
        /// <summary>
        /// SetLicenseCode jumps to 0x63, leaving 0x0A to 0x62 unassigned.
        /// </summary>
        SetLicenseCode = 0x63,
        /// <summary>
        /// The values from here on are stated nowhere else, so they were chosen once here: they
        /// take the free codes after SetBlinking. Command_ConfigureDdu carries a LedsGroups byte
        /// and its data, Command_SetAllLeds the whole LED frame of the unit's evaluator.
        /// </summary>
        Command_ConfigureDdu = 0x0A,
        Command_Display_Recovery = 0x0B,
        Command_Display_SetBrightness = 0x0C,
        Command_SetAllLeds = 0x0D,
        Command_DDU_SpeedPSE = 0x0E,
        Command_DDU_SpeedPSE_LongWord = 0x0F,
        Command_ResetFamilyCode = 0x10,
        Command_ResetFamilyCodeMax = 0x11,
        Command_ResetFamilyCodeR = 0x12,
        Command_ResetFamilyCodeGpx = 0x13
    }
}
