namespace BririRo.Plugins.RelayController
{
    /// <summary>
    /// The texts of the relay rows.
    /// </summary>
    internal static class Strings
    {
        internal const string RelayBtnBlink = "Blink";
        internal const string RelayBtnBlinkO = "Blink O";
        internal const string RelayBtnBlinkY = "Blink Y";
        internal const string RelayLblLine = "Shift light line";
        internal const string RelayChkSwitchOn = "Switch with BririRo";
    }

    /// <summary>
    /// The units a relay row offers; RelaySettingControl.ConvertCriteriaValue converts by their names.
    /// </summary>
    internal enum UnitsRelayController
    {
        None,
        Percent,
        M_Per_S,
        KPH,
        MPS,
        G,
        Bit,
        BitTest,
        RPM
    }
}
