namespace BririRo.Plugins.TrackManiaTurbo;

/// <summary>
/// The game's state code at the head of SGameState (a 4-byte integer); nothing here names its values.
/// </summary>
internal enum EGameState
{
}
