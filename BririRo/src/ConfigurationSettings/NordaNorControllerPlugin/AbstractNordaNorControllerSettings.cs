/*
 * Holds the settings of one controller: its product id and serial number, four brightness bytes,
 * its display groups and the per-digit display settings that point at those groups. CreateInstance
 * picks the concrete settings class from the product id and starts both lists empty. Each concrete
 * class supplies its own evaluator through GetEvaluator. Write and Read move the whole object to
 * and from a JSON file.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BririRo.Plugins.NordaNorControllerPlugin;
using System;
using System.Xml.Serialization;

using System.Windows.Forms;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable()]
    [XmlInclude(typeof(NordaNorControllerSettings))]
    [XmlInclude(typeof(NordaNorNoButtonsControllerSettings))]
    public abstract class AbstractNordaNorControllerSettings
    {
        #region Properties
        public int ProductId { get; set; }
        public string SerialNumber { get; set; }
        public byte Brightness { get; set; }
        public byte BrightnessBank2 { get; set; }
        public byte BrightnessBank3 { get; set; }
        public byte BrightnessBank4 { get; set; }
        public List<DisplayGroupSettingsNordaNor> DisplayGroups { get; set; }
        public List<DisplaySettingsNordaNor> DisplaySettings { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// NordaNorControllerPlugin.PRODUCT_ID (35545) has buttons, PRODUCT_ID_NO_BUTTONS (42844) has none; any other
        /// id gives null.
        /// </summary>
        public static AbstractNordaNorControllerSettings CreateInstance(int productId, string serialNumber)
        {
            AbstractNordaNorControllerSettings settings;
            switch (productId)
            {
                case 35545:
                    settings = new NordaNorControllerSettings();
                    break;
                case 42844:
                    settings = new NordaNorNoButtonsControllerSettings();
                    break;
                default:
                    return null;
            }
            settings.ProductId = productId;
            settings.SerialNumber = serialNumber;
            // Both lists start empty rather than null, so callers can add groups and digits
            // straight after creation.
            settings.DisplayGroups = new List<DisplayGroupSettingsNordaNor>();
            settings.DisplaySettings = new List<DisplaySettingsNordaNor>();
            return settings;
        }

        protected AbstractNordaNorControllerSettings(){ }
        #endregion

        /// <summary>
        /// Each concrete settings class returns the evaluator that matches its controller type.
        /// </summary>
        internal abstract AbstractNordaNorControllerEvaluator GetEvaluator();

        /// <summary>
        /// TypeNameHandling.Auto writes a type name wherever the runtime type differs from the
        /// declared one, so subclasses such as the AdvanceSettings of a group come back as the same
        /// class. Replace makes Read put in new lists instead of appending to the ones already
        /// held.
        /// </summary>
        private static readonly JsonSerializerSettings FileSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        /// <summary>
        /// Export: writes these settings to the file.
        /// </summary>
        internal void Write(string fileName)
        {
            File.WriteAllText(fileName, JsonConvert.SerializeObject(this, FileSettings));
        }

        /// <summary>
        /// Import: takes over the settings the file holds.
        /// </summary>
        internal void Read(string fileName)
        {
            // Fills this instance in place. Properties the file lacks keep their current values,
            // and file or JSON errors are passed up to the caller.
            JsonConvert.PopulateObject(File.ReadAllText(fileName), this, FileSettings);
        }
    }
}
