namespace BririRo.UserControls
{
    // The plugin code of each device card of the main window: the PLUGIN_CODE of the plugin that
    // drives that family of devices, so SetHardwareStatus finds the card by the plugin's code.

    /// <summary>DduPlugin.</summary>
    internal static class DeviceDisplayUnitControl
    {
        internal const string PluginCode = "DDU";
    }

    /// <summary>TachometerPluginProto.</summary>
    internal static class RevBurnerControl
    {
        internal const string PluginCode = "RevBurner";
    }

    /// <summary>RevBurner2Plugin.</summary>
    internal static class RevBurnerControl2
    {
        internal const string PluginCode = "RevBurner2";
    }

    /// <summary>GIMaxPlugin.</summary>
    internal static class GIMaxControl
    {
        internal const string PluginCode = "GIMAX";
    }

    /// <summary>SPIDPlugin.</summary>
    internal static class SpidControl
    {
        internal const string PluginCode = "SPID";
    }

    /// <summary>SimRacingHardwarePlugin.</summary>
    internal static class WheelDisplayControl
    {
        internal const string PluginCode = "PRORACE";
    }

    /// <summary>ProGaugePlugin.</summary>
    internal static class OtherGaugesControl
    {
        internal const string PluginCode = "PROGAUGE";
    }

    /// <summary>RelayControllerPlugin.</summary>
    internal static class RelayControlControl
    {
        internal const string PluginCode = "RELAYCONTROLLER";
    }

    /// <summary>the fan controller plugin.</summary>
    internal static class FanControlControl
    {
        internal const string PluginCode = "FANCONTROLLER";
    }

    /// <summary>NordaNorControllerPlugin.</summary>
    internal static class NordaNorDisplayControl
    {
        internal const string PluginCode = "JCLEDCONTROLLER";
    }

    /// <summary>PrecisionSimEngineeringPlugin.</summary>
    internal static class PseControl
    {
        internal const string PluginCode = "PSE";
    }

    /// <summary>X27MotorsPlugin.</summary>
    internal static class X27Control
    {
        internal const string PluginCode = "X27";
    }

    /// <summary>RexingPlugin.</summary>
    internal static class RexingControl
    {
        internal const string PluginCode = "REXING";
    }

    /// <summary>iFlagPlugin.</summary>
    internal static class iFlagControl
    {
        internal const string PluginCode = "iFlag";
    }

    /// <summary>GearIndicatorsPlugin.</summary>
    internal static class gearIndicatorsControl
    {
        internal const string PluginCode = "GEARINDICATORS";
    }
}
