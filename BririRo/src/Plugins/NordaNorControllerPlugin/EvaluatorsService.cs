/*
 * Keeps one shared evaluator per advance-settings type, built once in the static constructor, and
 * hands it out by the generic type argument.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using BririRo.Common.Framework.Keys;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal static class EvaluatorsService
    {
        private static readonly Dictionary<Type, AdvanceSettingsEvaluator> dict;

        static EvaluatorsService()
        {
            // Instances are shared by every caller, so the single LapTimeEvaluator's freeze flag
            // and timer serve all lap-time groups.
            dict = new Dictionary<Type, AdvanceSettingsEvaluator>
            {
                {typeof(GeneralValuesSettingsNordaNor), new GeneralEvaluator()},
                {typeof(GearValueSettingsNordaNor), new GearEvaluator()},
                {typeof(LedsAdvanceSettingsNordaNor), new LedEvaluator()},
                {typeof(GapTimeSettingsNordaNor), new GapTimeEvaluator()},
                {typeof(LapTimeSettingsNordaNor), new LapTimeEvaluator()},
                {typeof(DeltaTimeSettingsNordaNor), new DeltaTimeEvaluator()},

            };
            

        }

        public static AdvanceSettingsEvaluator GetEvaluator<T>() where T : AdvanceSettingsNordaNor
        {
            // Null for unmapped types, including subclasses of mapped ones, because the key is T
            // itself, not the settings' runtime type.
            return dict.TryGetValue(typeof(T), out AdvanceSettingsEvaluator evaluator) ? evaluator : null;
        }
    }
}
