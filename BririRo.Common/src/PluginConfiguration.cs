using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace BririRo.Common
{
    /// <summary>
    /// A plugin's key/value settings, written by its configuration form and read by the plugin.
    /// </summary>
    internal class PluginConfiguration
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly object owner;

        public PluginConfiguration()
        {
        }

        public PluginConfiguration(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Finds the settings object that keeps a plugin's values (set by the program's settings holder). A key that
        /// names one of its properties is read from and written to that property, so the value is kept with the
        /// program's settings.
        /// </summary>
        internal static Func<object, object> SettingsOf { get; set; }

        private PropertyInfo Kept(string key, out object settings)
        {
            settings = owner == null ? null : SettingsOf?.Invoke(owner);
            PropertyInfo property = settings?.GetType().GetProperty(key);
            return property != null && property.CanRead && property.CanWrite ? property : null;
        }

        /// <summary>
        /// A kept property that still holds its type's default (a port of zero) has had no value stored.
        /// </summary>
        private object Stored(string key)
        {
            PropertyInfo property = Kept(key, out object settings);
            object value = property?.GetValue(settings);
            return Equals(value, property != null && property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null) ? null : value;
        }

        public bool HasValue(string key) => Stored(key) != null || values.ContainsKey(key);

        public object GetValue(string key, object defaultValue)
        {
            object stored = Stored(key);
            if (stored != null)
                return stored;
            return values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public void SetValue(string key, string value)
        {
            PropertyInfo property = Kept(key, out object settings);
            if (property != null)
                property.SetValue(settings, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            else
                values[key] = value;
        }

        public int GetIntValue(string key, int defaultValue) => Convert.ToInt32(GetValue(key, defaultValue), CultureInfo.InvariantCulture);

        public double GetDoubleValue(string key, double defaultValue) => Convert.ToDouble(GetValue(key, defaultValue), CultureInfo.InvariantCulture);
    }
}
