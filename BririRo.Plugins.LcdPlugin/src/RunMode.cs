/*
 * Design or Playlist run mode; Design is zero and the default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum RunMode
{
    Design,
    Playlist
}
