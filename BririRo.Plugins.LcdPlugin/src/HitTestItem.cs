/*
 * Result of a hit test: no hit, a plain hit, or one of eight edge and corner positions, with no
 * middle-center entry; NoHit is zero.
 */
namespace BririRo.Plugins.LcdPlugin;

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
