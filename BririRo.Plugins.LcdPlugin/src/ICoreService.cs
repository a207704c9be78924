/*
 * Minimal lifecycle contract with only a Run and a Stop operation.
 */
namespace BririRo.Plugins.LcdPlugin;

internal interface ICoreService
{
	void Run();

	void Stop();
}
