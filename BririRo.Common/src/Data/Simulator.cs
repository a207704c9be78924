/*
 * Names the data source; Unspecified is value 0, the default.
 */
namespace BririRo.Common.Data
{
	internal enum Simulator
	{
		Unspecified,
		EmptySimulator
	}
}
