/*
 * Settings for a group of NordaNor LEDs, each rule a LedSettingsNordaNor, with its evaluator
 * fetched by type from EvaluatorsService.
 */
using System;
using System.Collections.Generic;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable]
    public class LedsAdvanceSettingsNordaNor : AdvanceSettingsNordaNor
    {
        private List<LedSettingsNordaNor> ledSettings;

        /// <summary>
        /// A new LED group starts with no LED rules.
        /// </summary>
        internal void LoadDefaultLedSettings()
        {
            // Replaces any existing list with an empty one.
            ledSettings = new List<LedSettingsNordaNor>();
        }

        public List<LedSettingsNordaNor> LedSettings
        {
            get => ledSettings;
            set => ledSettings = value;
        }
        public LedsAdvanceSettingsNordaNor() : base() { }

        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<LedsAdvanceSettingsNordaNor>();
        }

        internal override byte GetTotalNumberOfDigits()
        {
            // An LED group takes no display digits, unlike the lap time settings, which return 3
            // to 6.
            return 0;
        }
    }
}
