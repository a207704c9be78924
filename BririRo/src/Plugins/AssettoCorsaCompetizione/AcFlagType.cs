/*
 * Flag types are numbered in declaration order, with AC_NO_FLAG as 0 and AC_PENALTY_FLAG as 6.
 */
namespace BririRo.Plugins.AssettoCorsaCompetizione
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
