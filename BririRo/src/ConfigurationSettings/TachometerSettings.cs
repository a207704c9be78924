/*
 * Stores a table that maps byte values to a timer value and a Ppm value, together with a maximum
 * display value, and persists it as XML. Save writes the object with XmlSerializer under the root
 * element TachometerSettings, with each array entry written as SettingsItem. Reload reads that
 * same layout back, so any change to the public properties changes the XML format on both sides.
 * The byte indexer searches SettingValues in order.
 */
using System.Xml.Serialization;
using System.IO;
using System.Linq;

namespace BririRo.ConfigurationSettings
{
    [XmlRoot("TachometerSettings")]
    public class TachometerSettings
    {
        SettingsItem[] setting_values;
        ushort max_display_value;

        [XmlArrayItem("SettingsItem")]
        public SettingsItem[] SettingValues 
        {
            get
            {
                return setting_values;
            }
            set
            {
                setting_values = value;
            }
        }
        /// <summary>
        /// FirstOrDefault returns the first entry whose Value matches, so with duplicates the later
        /// ones are never reached, and it returns null when none match; if SettingValues is null,
        /// LINQ throws.
        /// </summary>
        public SettingsItem this[byte value] => setting_values.FirstOrDefault(item => item.Value == value);

        public ushort MaxDisplayValue
        {
            get
            {
                return max_display_value;
            }
            set
            {
                max_display_value = value;
            }
        }

        public void Save(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(TachometerSettings));
            serializer.Serialize(stream, this);
        }

        public static TachometerSettings Reload(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(TachometerSettings));
            // Reading starts at the stream's current position, and malformed XML makes Deserialize
            // throw InvalidOperationException.
            return (TachometerSettings)serializer.Deserialize(stream);
        }
    }

    /// <summary>
    /// XmlSerializer writes only the public read/write properties, not the private fields behind
    /// them.
    /// </summary>
    public class SettingsItem
    {
        byte value;
        ushort display_value;
        ushort ppm_value;

        public byte Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// The XML element is named TimerValue after the property, even though the backing field is
        /// display_value.
        /// </summary>
        public ushort TimerValue
        {
            get
            {
                return display_value;
            }
            set
            {
                display_value = value;
            }
        }

        public ushort Ppm
        {
            get
            {
                return ppm_value;
            }
            set
            {
                ppm_value = value;
            }
        }
    }
}
