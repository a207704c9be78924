/*
 * AC_NO_FLAG is 0 and AC_RED_YELLOW_STRIPES_FLAG is 10. Blue is 4 here but 1 in the other Assetto
 * Corsa flag enums.
 */
namespace BririRo.Plugins.AssettoCorsaEvo
{
    public enum ACEVO_FLAG_TYPE
    {
        AC_NO_FLAG = 0,
        AC_WHITE_FLAG,
        AC_GREEN_FLAG,
        AC_RED_FLAG,
        AC_BLUE_FLAG,
        AC_YELLOW_FLAG,
        AC_BLACK_FLAG,
        AC_BLACK_WHITE_FLAG,
        AC_CHECKERED_FLAG,
        AC_ORANGE_CIRCLE_FLAG,
        AC_RED_YELLOW_STRIPES_FLAG,
    }
}
