using System.IO;
using System.Linq;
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
    }

    public class SettingsItemProto
    {
        public byte Value { get; set; }
        public ushort TimerValue { get; set; }
    }
}
