using System;
using System.Collections.Generic;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable]
    public class LedsAdvanceSettingsNordaNor : AdvanceSettingsNordaNor
    {
        /// <summary>
        /// Not initialised here, so LedSettings stays null until it is assigned or filled by
        /// XmlSerializer on load.
        /// </summary>
        private List<LedSettingsNordaNor> ledSettings;

        internal void LoadDefaultLedSettings()
        {
            return;
        }

        public List<LedSettingsNordaNor> LedSettings
        {
            get => ledSettings;
            set => ledSettings = value;
        }
        public LedsAdvanceSettingsNordaNor() : base() { }

        protected override void SetEvaluator()
        {
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 0;
        }
    }
}
