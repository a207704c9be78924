namespace BririRo.Plugins.AMS2.V8
{
    /// <summary>
    /// Tyre order in arrays.
    /// </summary>
    internal enum Tyres
    {
        /// <summary>
        /// Members are 0 to 3 and are used directly as per-wheel array indices.
        /// </summary>
        TyreFrontLeft,
        TyreFrontRight,
        TyreRearLeft,
        TyreRearRight
    }
}
