/*
 * Flag types in declaration order, from AC_NO_FLAG as 0 to AC_PENALTY_FLAG as 6.
 */
namespace BririRo.Plugins.AssettoCorsaRally
{
    internal enum AcFlagType
    {
        AC_NO_FLAG,
        AC_BLUE_FLAG,
        AC_YELLOW_FLAG,
        AC_BLACK_FLAG,
        AC_WHITE_FLAG,
        AC_CHECKERED_FLAG,
        AC_PENALTY_FLAG,
    }
}
