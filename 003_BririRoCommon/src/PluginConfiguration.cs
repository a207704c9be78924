using System;
using System.Collections.Generic;
using System.Globalization;

namespace BririRo.Common
{
    /// <summary>
    /// A plugin's key/value settings, written by its configuration form and read by the plugin.
    /// </summary>
    internal class PluginConfiguration
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public bool HasValue(string key) => values.ContainsKey(key);

        public object GetValue(string key, object defaultValue) => values.TryGetValue(key, out string value) ? value : defaultValue;

        public void SetValue(string key, string value) => values[key] = value;

        public int GetIntValue(string key, int defaultValue) => Convert.ToInt32(GetValue(key, defaultValue), CultureInfo.InvariantCulture);

        public double GetDoubleValue(string key, double defaultValue) => Convert.ToDouble(GetValue(key, defaultValue), CultureInfo.InvariantCulture);
    }
}
