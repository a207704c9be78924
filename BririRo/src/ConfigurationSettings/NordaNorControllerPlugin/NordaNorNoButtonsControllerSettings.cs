using BririRo.Plugins.NordaNorControllerPlugin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    /// <summary>
    /// Declares no saved fields beyond those of the base class. The evaluator field below is
    /// excluded from serialization.
    /// </summary>
    [Serializable]
    public class NordaNorNoButtonsControllerSettings : AbstractNordaNorControllerSettings
    {
        //Non-serializable so they get recreated and not inherited from the original config settings (for example when changing NordaNorControlleStrip nubmer of leds)
        [NonSerialized]
        private readonly AbstractNordaNorControllerEvaluator evaluator;

        #region Non-Serialized values so that they can be easily accessed from anywhere
        internal override AbstractNordaNorControllerEvaluator GetEvaluator()
        {
            return evaluator;
        }

        #endregion Non-Serialized values so that they can be easily accessed from anywhere

        /// <summary>
        /// The brightness entries an exported file carries, one per board.
        /// </summary>
        public List<ledNoButtonsBrightness> NoButtonsBrightnessSettings { get; set; } = new List<ledNoButtonsBrightness>();

        internal byte GetBrightness(Bank bank)
        {
            switch (bank)
            {
                case Bank.Bank2:
                    return BrightnessBank2;
                case Bank.Bank3:
                    return BrightnessBank3;
                case Bank.Bank4:
                    return BrightnessBank4;
                default:
                    return Brightness;
            }
        }
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type when
        /// loading.
        /// </summary>
        public NordaNorNoButtonsControllerSettings() : base()
        {
            evaluator = new NordaNorNoButtonsControllerEvaluator();
        }
    }

    /// <summary>
    /// The four bank brightnesses (1..8) of a board without buttons in an exported file.
    /// </summary>
    [Serializable]
    public class ledNoButtonsBrightness
    {
        public string SerialNumber { get; set; }
        public int ProductID { get; set; }
        public byte Brightness1 { get; set; }
        public byte Brightness2 { get; set; }
        public byte Brightness3 { get; set; }
        public byte Brightness4 { get; set; }
    }
}
