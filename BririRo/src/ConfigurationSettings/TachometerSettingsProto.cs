using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings
{
    [XmlRoot("TachometerSettings")]
    public class TachometerSettingsProto
    {
        /// <summary>
        /// Each entry is written and read as a SettingsItem element, so renaming it breaks existing
        /// files.
        /// </summary>
        [XmlArrayItem("SettingsItem")]
        public SettingsItemProto[] SettingValues { get; set; }
        public ushort MaxDisplayValue { get; set; }

        public SettingsItemProto this[byte value]
        {
            get 
            { 
                // Returns null when no item has this value; the first match wins on duplicates,
                // and a null SettingValues throws.
                return SettingValues.FirstOrDefault(item => item.Value == value); 
            }
        }

        public void Save(Stream stream)
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            ser.Serialize(stream, this);
        }

        public static TachometerSettingsProto Reload(Stream stream)
        {
            XmlSerializer ser = new XmlSerializer(typeof(TachometerSettingsProto));
            return (TachometerSettingsProto)ser.Deserialize(stream);
        }

        /// <summary>
        /// Top of the rpm range: the needle is at the table's 100% there.
        /// </summary>
        public ushort MaxRpm { get; set; }

        /// <summary>
        /// The table's percentages, in ascending order, one per timer value.
        /// </summary>
        public ushort[] PercentValues { get; set; } = new ushort[0];

        public ushort[] TimerValues { get; set; } = new ushort[0];

        /// <summary>
        /// The largest timer value of the table (0 for an empty one).
        /// </summary>
        public ushort MaxValue => TimerValues.Length == 0 ? (ushort)0 : TimerValues.Max();

        /// <summary>
        /// The table kept in the program's settings (RevBurnerProtoSettings): one timer value per
        /// step of RevBurnerSettings.Percentages, and the max rpm.
        /// </summary>
        public static TachometerSettingsProto Load()
        {
            RevBurnerProtoSettings stored = Configuration.Instance.ConfigurationSettings.RevBurnerProtoSettings;
            return new TachometerSettingsProto
            {
                MaxRpm = stored.MaxRpm,
                PercentValues = RevBurnerSettings.Percentages.Select(percent => (ushort)percent).ToArray(),
                TimerValues = RevBurnerSettings.Percentages.Select(percent => (ushort)TimerValueProperty(percent).GetValue(stored)).ToArray()
            };
        }

        /// <summary>
        /// Puts the table into the program's settings: each step gets the timer value of the row with
        /// its percentage (a step with no such row keeps its value). The settings file is written
        /// when the configuration form has saved.
        /// </summary>
        public void Save()
        {
            RevBurnerProtoSettings stored = Configuration.Instance.ConfigurationSettings.RevBurnerProtoSettings;
            stored.MaxRpm = MaxRpm;
            for (int i = 0; i < PercentValues.Length && i < TimerValues.Length; i++)
            {
                TimerValueProperty(PercentValues[i])?.SetValue(stored, TimerValues[i]);
            }
        }

        /// <summary>
        /// RevBurnerProtoSettings' TimerValueNN of a percentage (null if it has none).
        /// </summary>
        private static PropertyInfo TimerValueProperty(ushort percent)
        {
            return typeof(RevBurnerProtoSettings).GetProperty("TimerValue" + percent.ToString("00"));
        }
    }

    public class SettingsItemProto
    {
        public byte Value { get; set; }
        public ushort TimerValue { get; set; }
    }
}
