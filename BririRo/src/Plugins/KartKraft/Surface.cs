namespace BririRo.Plugins.KartKraft
{
    /// <summary>
    /// Surface type the vehicle's tyre is over.
    /// </summary>
    internal enum Surface : byte
    {
        /// <summary>
        /// None is 0, so a zeroed byte reads as no surface.
        /// </summary>
        None = 0,
        Asphalt,
        Grass,
        Gravel,
        Kerb,
        Sand,
        Tyre
    }
}
