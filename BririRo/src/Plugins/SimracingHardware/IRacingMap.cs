namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// How the Wheel Display page shows iRacing's shift lights.
    /// </summary>
    internal class IRacingMap
    {
        /// <summary>
        /// Shows iRacing's own shift lights on the Wheel Display's five shift-light bytes.
        /// </summary>
        internal bool ShowHonda { get; set; }
    }
}
