using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.ProShift
{
    /// <summary>
    /// The units a LED row offers for fuel and speed items.
    /// </summary>
    internal static class UnitSets
    {
        internal static readonly string[] Fuel = { Units.Litres, Units.Gallons };

        internal static readonly string[] Speed = { Units.Kmh, Units.Mph };
    }
}
