using System.Collections.Generic;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.RelayController
{
    internal enum BlinkCriteriaItemType
    {
        None,
        Flag,
        Int,
        Double
    }

    /// <summary>
    /// A data item a blink criterion can test, with the range and decimals its value box gets.
    /// </summary>
    internal class BlinkCriteriaItem
    {
        public BlinkCriteriaItemType Type { get; set; }

        public decimal Min { get; set; }

        public decimal Max { get; set; }

        public int DecimalPositions { get; set; }
    }

    internal static class BlinkCriteriaItems
    {
        /// <summary>
        /// The first entry of a criterion list: the criterion is not used.
        /// </summary>
        internal const string ItemNone = "None";

        extension(DataItemsRelayController item)
        {
            /// <summary>
            /// What a relay's blink criteria can test, by name: nothing (ItemNone), or the relay's
            /// own data item (its criteria compare that item's value).
            /// </summary>
            public Dictionary<string, BlinkCriteriaItem> DataItems
            {
                get
                {
                    var kind = item.DbcType;
                    var items = new Dictionary<string, BlinkCriteriaItem>();
                    items[item.ToString()] = new BlinkCriteriaItem
                    {
                        Type = kind == DbcMetrics.DbcMetricKind.Real ? BlinkCriteriaItemType.Double
                            : kind == DbcMetrics.DbcMetricKind.Flag ? BlinkCriteriaItemType.Flag
                            : kind == DbcMetrics.DbcMetricKind.None ? BlinkCriteriaItemType.None : BlinkCriteriaItemType.Int,
                        Min = -1000000,
                        Max = 1000000,
                        DecimalPositions = kind == DbcMetrics.DbcMetricKind.Real ? 2 : 0
                    };
                    items[ItemNone] = new BlinkCriteriaItem { Type = BlinkCriteriaItemType.None, Max = 1000000 };
                    return items;
                }
            }
        }
    }
}
