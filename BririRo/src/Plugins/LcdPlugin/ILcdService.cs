/*
 * Service contract with Initialize, Unload and a Description string.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface ILcdService
    {
        void Initialize();
        void Unload();

        string Description { get; }
    }
}
