/*
 * Stores a tachometer speed table as an array of percentage/pulse pairs, plus a unit and a maximum
 * display value, and writes or reads it as XML with XmlSerializer. Save serializes the current
 * instance to a caller-owned stream, and Reload builds a new instance from one. The indexer finds
 * a pair by its percentage. The element names set by the XML attributes, together with the public
 * property names, define the file format.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings
{
    [XmlRoot("TachometerSettings")]
    public class TachometerSpeedSettings
    {
        private SettingsSpeedItem[] settingValues;

        private SpeedUnit setSpeedUnit;

        private ushort maxDisplayValue;

        /// <summary>
        /// Returns the first item whose Percentage equals value, or null when none matches. With
        /// duplicate percentages the earlier array entry wins, and a null SettingValues makes
        /// FirstOrDefault throw ArgumentNullException.
        /// </summary>
        public SettingsSpeedItem this[byte value]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.SettingValues.FirstOrDefault((SettingsSpeedItem item) =>
            {
                return item.Percentage == value;
            });
        }


        /// <summary>
        /// Each array entry is written as a SettingsItem element and the root as
        /// TachometerSettings, so renaming either breaks reading previously saved files.
        /// </summary>
        [XmlArrayItem("SettingsItem")]
        public SettingsSpeedItem[] SettingValues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.settingValues;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.settingValues = value;
        }

        public SpeedUnit Unit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.setSpeedUnit;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.setSpeedUnit = value;
        }

        public ushort MaxDisplayValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.maxDisplayValue;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.maxDisplayValue = value;
        }

        /// <summary>
        /// XmlSerializer writes enum members by name, so renaming Kmh or Mph stops stored files
        /// from loading.
        /// </summary>
        public enum SpeedUnit
        {
            Kmh,
            Mph
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Save(Stream stream)
        {
            // Serializes through the public read/write properties, then flushes so buffered bytes
            // reach the stream. The stream is left open for the caller to close.
            var xmlSerializer = new XmlSerializer(typeof(TachometerSpeedSettings));
            xmlSerializer.Serialize(stream, this);
            stream.Flush();

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TachometerSpeedSettings Reload(Stream stream)
        {
            var xmlSerializer = new XmlSerializer(typeof(TachometerSpeedSettings));
            // Deserialize throws InvalidOperationException for malformed XML or a different root
            // element before the cast runs, so no partial instance is returned.
            var result = (TachometerSpeedSettings)xmlSerializer.Deserialize(stream);
            stream.Flush();
            return result;
        }
    }

    /// <summary>
    /// No explicit constructor is needed here: the implicit public parameterless one lets
    /// XmlSerializer create each entry before filling Percentage and PulsePerMinute.
    /// </summary>
    public class SettingsSpeedItem
    {
        private byte percentage;
        private int ppm;

        public byte Percentage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.percentage;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.percentage = value;
        }

        public int PulsePerMinute
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => this.ppm;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => this.ppm = value;
        }
    }
}
