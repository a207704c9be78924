namespace BririRo.Plugins.KartKraft
{
    /// <summary>
    /// Current racing state of the vehicle.
    /// </summary>
    internal enum VehicleState : byte
    {
        /// <summary>
        /// Byte values follow declaration order, so Finished is 9.
        /// </summary>
        Idle = 0,
        Pits,
        PitGrid,
        Outlap,
        RollingStart,
        FlyingStart,
        StartGrid,
        Racing,
        Retired,
        Finished
    }
}
