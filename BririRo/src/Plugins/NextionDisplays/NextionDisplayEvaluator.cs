using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NextionDisplays;



namespace BririRo.Plugins.NextionDisplays
{
    abstract class AbstractNextionDisplayEvaluator
    {
        /// <summary>
        /// Turns one snapshot of sim data into display command strings, returned through commands.
        /// </summary>
        public abstract void Evaluate(IBririRoData data, out string[] commands);
    }
    /// <summary>
    /// Sets the display's components named after the telemetry values (IBririRoData's names, e.g.
    /// RPM, Gear, Speed): a number or flag as "Name.val=n" (rounded; a flag is 0 or 1), a text as
    /// Name.txt="text". Only the values that changed since the last evaluation give a command, so
    /// the first evaluation sets them all.
    /// </summary>
    class NextionDisplayEvaluator : AbstractNextionDisplayEvaluator
    {
        private static readonly PropertyInfo[] properties = typeof(IBririRoData).GetProperties()
            .Where(p => p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)).ToArray();

        NextionDisplaySettings settings;
        private readonly Dictionary<string, string> lastCommands = new Dictionary<string, string>();

        public NextionDisplayEvaluator(AbstractNextionDisplaySettings settings)
        {
            this.settings = settings as NextionDisplaySettings;
        }

        public override void Evaluate(IBririRoData data, out string[] commands)
        {
            List<string> changed = new List<string>();
            foreach (PropertyInfo property in properties)
            {
                object value;
                try
                {
                    value = property.GetValue(data);
                }
                catch (TargetInvocationException)
                {
                    continue;
                }
                string command = Instruction(property.Name, value);
                if (!lastCommands.TryGetValue(property.Name, out string last) || last != command)
                {
                    lastCommands[property.Name] = command;
                    changed.Add(command);
                }
            }
            // An empty array, never null.
            commands = changed.ToArray();
        }

        internal static string Instruction(string name, object value)
        {
            switch (value)
            {
                case null:
                case string _:
                    return name + ".txt=\"" + ((string)value ?? string.Empty).Replace("\"", "'") + "\"";
                case bool flag:
                    return name + ".val=" + (flag ? 1 : 0);
                default:
                    return name + ".val=" + Math.Round(Convert.ToDouble(value, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
