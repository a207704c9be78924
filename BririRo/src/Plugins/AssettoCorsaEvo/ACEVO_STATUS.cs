/*
 * Simulator status codes, from AC_OFF as 0 to AC_PAUSE as 3.
 */
namespace BririRo.Plugins.AssettoCorsaEvo
{
    /// <summary>
    /// Simulator status.
    /// </summary>
    public enum ACEVO_STATUS
    {
        AC_OFF = 0,
        AC_REPLAY,
        AC_LIVE,
        AC_PAUSE
    };
}
