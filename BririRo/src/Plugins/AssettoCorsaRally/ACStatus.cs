/*
 * Session types run from Unknown as -1 to Drag as 6, and simulator status values from Off as 0 to
 * Pause as 3.
 */
namespace BririRo.Plugins.AssettoCorsaRally
{
    internal enum AcSessionType
    {
        Unknown = -1,
        Practice = 0,
        Qualify = 1,
        Race = 2,
        Hotlap = 3,
        TimeAttack = 4,
        Drift = 5,
        Drag = 6
    }

    internal enum AcStatus
    {
        Off = 0,
        Replay = 1,
        Live = 2,
        Pause = 3
    }
}
