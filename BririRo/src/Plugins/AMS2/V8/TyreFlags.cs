using System;

namespace BririRo.Plugins.AMS2.V8
{
    /// <summary>
    /// Tyre flags.
    /// </summary>
    [Flags]
    internal enum TyreFlags
    {
        /// <summary>
        /// Tyre is attached to the car.
        /// </summary>
        TYRE_ATTACHED = 1,

        /// <summary>
        /// Tyre is inflated.
        /// </summary>
        TYRE_INFLATED = 2,

        /// <summary>
        /// Tyre is in contact with the ground.
        /// </summary>
        TYRE_IS_ON_GROUND = 4
    };
}
