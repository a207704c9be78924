/*
 * Dispatch states in order: Waiting is 0, Executing is 1 and Finished is 2.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal enum DispatchState
    {
        Waiting, Executing, Finished
    }
}
