using BririRo.ConfigurationSettings;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.XSim;

/// <summary>
/// Holds no fields, so callers must pass the reader and item settings on every call.
/// </summary>
internal static class Evaluator
{
	public static int EvaluateGearPosition(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings)
	{
		return 0;
	}

	public static double EvaluateGenericDoubleValue(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings)
	{
		return 0.0;
	}

	public static int EvaluateGenericIntValue(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings)
	{
		return 0;
	}
}
