/*
 * Core service contract with a Run method and a Stop method.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface ICoreService
    {
        void Run();
        void Stop();
    }
}
