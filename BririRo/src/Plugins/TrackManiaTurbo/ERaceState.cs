namespace BririRo.Plugins.TrackManiaTurbo;

/// <summary>
/// The race's state code at the head of SRaceState (a 4-byte integer); nothing here names its values.
/// </summary>
internal enum ERaceState
{
}
