/*
 * Session types: AC_UNKNOWN is -1, then AC_TIME_ATTACK is 0 through AC_CRUISE as 3.
 */
namespace BririRo.Plugins.AssettoCorsaEvo
{
    /// <summary>
    /// Session type.
    /// </summary>
    public enum ACEVO_SESSION_TYPE
    {
        AC_UNKNOWN = -1,
        AC_TIME_ATTACK = 0,
        AC_RACE,
        AC_HOT_STINT,
        AC_CRUISE,
    };
}
