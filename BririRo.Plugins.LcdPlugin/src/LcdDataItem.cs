using System;
using System.Globalization;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// One live value of the data service. Key is what widgets bind to; Handle is the item's path
    /// in the data source tree.
    /// </summary>
    internal class LcdDataItem
    {
        public LcdDataItem(string key, string treeNode)
        {
            Key = key;
            Handle = treeNode;
        }

        public LcdDataItem(string key, string treeNode, Type preferredRenderer) : this(key, treeNode)
        {
            PreferredRenderer = preferredRenderer;
        }

        public LcdDataItem(string key, string treeNode, double min, double max) : this(key, treeNode)
        {
            Min = min;
            Max = max;
        }

        public string Key { get; }

        public string Handle { get; }

        public Type PreferredRenderer { get; }

        public double Min { get; }

        public double Max { get; }

        public object Value { get; set; }

        /// <summary>
        /// The value as a number (true is 1, no value is 0); a value that is not numeric throws.
        /// </summary>
        public double ValueNum
        {
            get { return Convert.ToDouble(Value, CultureInfo.InvariantCulture); }
        }

        public override string ToString()
        {
            return Handle ?? Key;
        }

        /// <summary>
        /// The stored reference of a widget to its data item: the item's key.
        /// </summary>
        internal class Path
        {
            public Path(string key)
            {
                Key = key;
            }

            public string Key { get; }

            public override string ToString()
            {
                return Key;
            }
        }
    }

    /// <summary>
    /// The data service as the property panels reach it: items by the path a widget stores.
    /// </summary>
    internal static class ServiceProviderHolder
    {
        public static LcdDataService LcdDataService { get; } = new LcdDataService();
    }

    internal class LcdDataService
    {
        public LcdDataItem GetItem(LcdDataItem.Path path)
        {
            IDataService dataService = ServiceStore.Instance.GetService<IDataService>();
            if (dataService == null || path == null || string.IsNullOrEmpty(path.Key))
            {
                return null;
            }
            return dataService.GetValue(path.Key);
        }

        public LcdDataItem.Path GetPath(LcdDataItem item)
        {
            return item == null ? null : new LcdDataItem.Path(item.Key);
        }
    }
}
