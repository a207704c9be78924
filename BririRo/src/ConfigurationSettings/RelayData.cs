using System;
using System.Collections.Generic;
using System.Reflection;

using BririRo.Common.Data;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// The kind of value a relay data item carries, which decides how RelaySetting evaluates it.
    /// </summary>
    public static class DbcMetrics
    {
        public enum DbcMetricKind
        {
            None,
            Byte,
            Flag,
            Int,
            Real
        }
    }

    /// <summary>
    /// How a relay or blink rule is decided: never true, by its criteria, or always true.
    /// </summary>
    public enum RelayControllerModeListType
    {
        Never,
        And,
        Always
    }

    /// <summary>
    /// A relay's blinking as the blink dialogs offer it (RelaySetting.Blinking).
    /// </summary>
    public enum BlinkingEnum
    {
        NeverBlink,
        BlinkAtNormFrequency,
        BlinkAtLowFrequency,
        BlinkDependingOnCriteria
    }

    /// <summary>
    /// Reads the value of a relay data item from the data: each item is the IBririRoData property of the same
    /// name, or of the name listed here. Items with no such property have kind None.
    /// </summary>
    internal static class RelayData
    {
        private static readonly Dictionary<DataItemsRelayController, string> PropertyNames = new Dictionary<DataItemsRelayController, string>
        {
            { DataItemsRelayController.Abs, "ABS" },
            { DataItemsRelayController.FullBeam, "LightsFullBeam" },
            { DataItemsRelayController.Rpm, "RPM" },
            { DataItemsRelayController.RpmPercentage, "RpmPerc" },
            { DataItemsRelayController.OilPress, "OilPressBar" },
            { DataItemsRelayController.Turbo, "TurboPressure" },
            { DataItemsRelayController.DrsActivationsLeft, "DrsActivationsAvailable" },
            { DataItemsRelayController.DrsNumberOfActivationsLeft, "DrsNumberOfActivationsAvailable" },
        };

        private static PropertyInfo GetProperty(DataItemsRelayController item)
        {
            string name;
            if (!PropertyNames.TryGetValue(item, out name))
            {
                name = item.ToString()
                    .Replace("WheelFL_", "WheelFrontLeft").Replace("WheelFR_", "WheelFrontRight")
                    .Replace("WheelRL_", "WheelRearLeft").Replace("WheelRR_", "WheelRearRight")
                    .Replace("BrakeTemp", "TempBrake").Replace("Temp_L", "TempLeft").Replace("Temp_C", "TempCenter").Replace("Temp_R", "TempRight")
                    .Replace("Left_", "Left").Replace("Right_", "Right");
            }
            return typeof(IBririRoData).GetProperty(name);
        }

        private static double GetValue(IBririRoData data, DataItemsRelayController item)
        {
            PropertyInfo property = GetProperty(item);
            object value = property?.GetValue(data);
            return value is bool flag ? (flag ? 1 : 0) : Convert.ToDouble(value ?? 0);
        }

        extension(DataItemsRelayController item)
        {
            public DbcMetrics.DbcMetricKind DbcType
            {
                get
                {
                    Type type = GetProperty(item)?.PropertyType;
                    if (type == typeof(bool)) return DbcMetrics.DbcMetricKind.Flag;
                    if (type == typeof(byte)) return DbcMetrics.DbcMetricKind.Byte;
                    if (type == typeof(int) || type == typeof(short) || type == typeof(uint)) return DbcMetrics.DbcMetricKind.Int;
                    if (type == typeof(double) || type == typeof(float)) return DbcMetrics.DbcMetricKind.Real;
                    return DbcMetrics.DbcMetricKind.None;
                }
            }
        }

        internal static byte GetRelayDataByteValue(this IBririRoData data, DataItemsRelayController item) => (byte)GetValue(data, item);

        internal static bool GetRelayDataFlagValue(this IBririRoData data, DataItemsRelayController item) => GetValue(data, item) != 0;

        internal static short GetRelayDataIntValue(this IBririRoData data, DataItemsRelayController item) => (short)GetValue(data, item);

        internal static double GetRelayDataRealValue(this IBririRoData data, DataItemsRelayController item) => GetValue(data, item);

        internal static bool EvaluateExpression(this CriteriaRelayController criteria, double value, double criteriaValue)
        {
            switch (criteria)
            {
                case CriteriaRelayController.Equals: return value == criteriaValue;
                case CriteriaRelayController.GreaterThan: return value > criteriaValue;
                case CriteriaRelayController.SmallerThan: return value < criteriaValue;
                case CriteriaRelayController.GreaterThanEqual: return value >= criteriaValue;
                case CriteriaRelayController.SmallerThanEqual: return value <= criteriaValue;
                case CriteriaRelayController.NotEqual: return value != criteriaValue;
            }
            return false;
        }

        internal static byte SetBit(this byte value, byte bit) => (byte)(value | (1 << bit));

        internal static byte ClearBit(this byte value, byte bit) => (byte)(value & ~(1 << bit));

        /// <summary>Normal blink: the bit is on for a quarter second, then off for a quarter second.</summary>
        internal static byte ToggleBit(this byte value, byte bit) => BlinkPhase(250) ? value.SetBit(bit) : value.ClearBit(bit);

        /// <summary>Slow blink: the bit is on for half a second, then off for half a second.</summary>
        internal static byte ToggleBitEveryHalfSecond(this byte value, byte bit) => BlinkPhase(500) ? value.SetBit(bit) : value.ClearBit(bit);

        private static bool BlinkPhase(int periodMs) => (Environment.TickCount & int.MaxValue) / periodMs % 2 == 0;
    }

    /// <summary>
    /// Reads an IBririRoData property by name (case ignored), as the SPID settings do with their data item names;
    /// a name the data does not have gives the type's default.
    /// </summary>
    internal static class DataValues
    {
        internal static T GetValue<T>(this IBririRoData data, string name)
        {
            PropertyInfo property = typeof(IBririRoData).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object value = property?.GetValue(data);
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        extension(CriteriaSpid)
        {
            /// <summary>255 when the value meets the criteria against the threshold, else 0.</summary>
            public static int Evaluate(CriteriaSpid criteria, double value, double threshold)
            {
                bool met = criteria switch
                {
                    CriteriaSpid.Equals => value == threshold,
                    CriteriaSpid.GreaterThan => value > threshold,
                    CriteriaSpid.SmallerThan => value < threshold,
                    CriteriaSpid.GreaterOrEqualThan => value >= threshold,
                    _ => false
                };
                return met ? 255 : 0;
            }
        }
    }
}
