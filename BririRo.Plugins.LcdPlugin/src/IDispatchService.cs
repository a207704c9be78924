/*
 * Takes Dispatch objects through a single Add method, with no removal or query members.
 */
namespace BririRo.Plugins.LcdPlugin;

internal interface IDispatchService
{
	void Add(Dispatch dispatch);
}
