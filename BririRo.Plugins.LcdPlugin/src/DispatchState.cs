/*
 * Three dispatch states in declared order Waiting, Executing, Finished; Waiting is zero and the
 * default.
 */
namespace BririRo.Plugins.LcdPlugin;

internal enum DispatchState
{
	Waiting,
	Executing,
	Finished
}
