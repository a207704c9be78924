namespace BririRo.Plugins.OtherGauges
{
    /// <summary>
    /// The texts the gauge plugin shows.
    /// </summary>
    internal static class Languages
    {
        internal const string ProGauge = "ProGauge";
        internal const string NoDevice = "No gauge controller connected";
    }
}
