/*
 * Hit test results: NoHit is 0 and Hit is 1, followed by eight edge and corner positions with no
 * middle-center one.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum HitTestItem
    {
        NoHit,
        Hit,
        Hit_Up_Left,
        Hit_Up_Center,
        Hit_Up_Right,
        Hit_Middle_Left,
        Hit_Middle_Right,
        Hit_Bottom_Left,
        Hit_Bottom_Center,
        Hit_Bottom_Right
    }
}
