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
        SetLicenseCode = 0x63
    }
}
