using BririRo.Plugins.NordaNorControllerPlugin;
using System;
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
            return null;
        }

        #endregion Non-Serialized values so that they can be easily accessed from anywhere

        internal byte GetBrightness(Bank bank)
        {
            return 0;
        }
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type when
        /// loading.
        /// </summary>
        public NordaNorNoButtonsControllerSettings() : base() { }
    }
}
