/*
 * Dispatch service contract whose only member adds one Dispatch.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface IDispatchService
    {
        void Add(Dispatch dispatch);
    }
}
