using BririRo.ConfigurationSettings;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.XSim;

/// <summary>
/// Holds no fields, so callers must pass the reader and item settings on every call. Each value is
/// the item's slot, divided or multiplied by MultiplyFactor, plus AddFactor; an item that is
/// missing, not in use or names no slot of the block gives 0.
/// </summary>
internal static class Evaluator
{
	public static int EvaluateGearPosition(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings)
	{
		if (!TryReadSlot(xSimData, dataItemSettings, out int slot))
			return 0;
		// The neutral and reverse codes are compared with the slot as X-Sim writes it.
		GearPositionExtraSettings gear = dataItemSettings.ExtraSettings as GearPositionExtraSettings ?? new GearPositionExtraSettings();
		if (slot == gear.NeutralValue)
			return 0;
		if (slot == gear.ReverseValue)
			return -1;
		return (int)System.Math.Round(Scale(slot, dataItemSettings));
	}

	public static double EvaluateGenericDoubleValue(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings)
	{
		return TryReadSlot(xSimData, dataItemSettings, out int slot) ? Scale(slot, dataItemSettings) : 0.0;
	}

	public static int EvaluateGenericIntValue(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings)
	{
		return (int)System.Math.Round(EvaluateGenericDoubleValue(xSimData, dataItemSettings));
	}

	private static bool TryReadSlot(SharedMemoryReader<XSimData> xSimData, XSimDataItemSettings dataItemSettings, out int slot)
	{
		slot = 0;
		if (xSimData == null || dataItemSettings == null || !dataItemSettings.InUse)
			return false;
		int[] slots = xSimData.Data.SlotData;
		if (slots == null || dataItemSettings.SlotNumber >= slots.Length)
			return false;
		slot = slots[dataItemSettings.SlotNumber];
		return true;
	}

	/// <summary>
	/// DivideOrMultiply true divides, false multiplies; a factor of 0 (not set) leaves the value as it is.
	/// </summary>
	private static double Scale(int slot, XSimDataItemSettings dataItemSettings)
	{
		double factor = dataItemSettings.MultiplyFactor;
		double value = factor == 0 ? slot : dataItemSettings.DivideOrMultiply ? slot / factor : slot * factor;
		return value + dataItemSettings.AddFactor;
	}
}
