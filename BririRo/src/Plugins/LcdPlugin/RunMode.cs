/*
 * Run modes in order: Design is 0, Playlist 1, Standalone 2 and Normal 3.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum RunMode
    {
        Design, Playlist, Standalone, Normal
    }
}
