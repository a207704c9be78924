using System;
using System.Xml.Serialization;


namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// XmlSerializer only knows the derived types listed here. A new settings subclass must be
    /// added, or saving and loading it through this base type throws.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ProRace5Settings))]
    [XmlInclude(typeof(ProRaceMicroSettings))]
    [XmlInclude(typeof(ProRaceSettings))]
    [XmlInclude(typeof(ProRace2Settings))]
    [XmlInclude(typeof(ProRace4Settings))]
    [XmlInclude(typeof(ProRace3Settings))]
    public abstract class AbstractControllerSettings
    {
        private int _ProductId;
        private string _SerialNumber;

        public int ProductId
        {
            get => this._ProductId;
            set => this._ProductId = value;
        }

        public string SerialNumber
        {
            get => this._SerialNumber;
            set => this._SerialNumber = value;
        }

        /// <summary>
        /// The unit's name as the configuration form saved it, and its place in the saved list.
        /// </summary>
        public string Name { get; set; }

        public int IndexSettings { get; set; }

        /// <summary>
        /// The name the user gave the unit, or its serial number.
        /// </summary>
        public string SerialNumberFriendlyName { get; set; }

        public ProRaceDeviceType_ ProRaceDeviceType { get; set; }

        /// <summary>
        /// Each device type supplies its own storage for the shift-light array. ProRaceSettings
        /// seals its override.
        /// </summary>
        public abstract LedSettingsSRH[] ShiftLightSettings
        { get; set; }


        /// <summary>
        /// Maps a product id (SimRacingHardwarePlugin's *_PRODUCT_ID) to its settings subclass. Any
        /// id without a case returns null, so callers must check the result before use.
        /// </summary>
        public static AbstractControllerSettings CreateInstance(int productId)
        {
            AbstractControllerSettings instance;
            switch (productId)
            {
                case 51806:
                    instance = new ProRace2Settings();
                    break;
                case 32970:
                    instance = new ProRace4Settings();
                    break;
                case 61917:
                    instance = new ProRaceMicroSettings();
                    break;
                case 62043:
                    instance = new ProRace3Settings();
                    break;
                case 57333:
                case 36413:
                    instance = new ProRaceSettings();
                    break;
                case 52000:
                    instance = new ProRace5Settings();
                    break;
                default:
                    instance = null;
                    break;
            }
            return instance;
        }

        /// <summary>
        /// Because this member is internal abstract, only types in this assembly can derive from
        /// the public base.
        /// </summary>
        internal abstract BririRo.Plugins.SimracingHardware.AbstractEvaluator GetEvaluator();
    }

    /// <summary>
    /// The kind of unit a settings entry belongs to: Obj1 to Obj5 are ProRace 1 to 5.
    /// </summary>
    public enum ProRaceDeviceType_
    {
        Micro,
        Obj1,
        Obj2,
        Obj3,
        Obj4,
        Obj5
    }
}
