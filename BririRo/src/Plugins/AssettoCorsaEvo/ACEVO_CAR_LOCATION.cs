namespace BririRo.Plugins.AssettoCorsaEvo
{
    /// <summary>
    /// Car's location status (pits, track, etc...).
    /// </summary>
    public enum ACEVO_CAR_LOCATION
    {
        /// <summary>
        /// Only the first value is explicit; ACEVO_TRACK counts up to 4.
        /// </summary>
        ACEVO_UNASSIGNED = 0,
        ACEVO_PITLANE,
        ACEVO_PITENTRY,
        ACEVO_PITEXIT,
        ACEVO_TRACK,
    }
}
