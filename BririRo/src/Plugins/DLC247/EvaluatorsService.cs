/*
 * Maps each kind of display-group settings to the evaluator that turns it into segment bytes. Each
 * evaluator is created once, together with this class, and shared by every caller, so any state an
 * evaluator keeps is shared as well, such as the lap-time freeze in LapTimeEvaluator.
 */
using System.Collections.Generic;
using BririRo.ConfigurationSettings;
using System;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Keeps the evaluation class for each setting.
    /// </summary>
    internal static class EvaluatorsService
    {
        /// <summary>
        /// The evaluators are stored here.
        /// </summary>
        private static readonly Dictionary<Type, Evaluator> dict = new Dictionary<Type, Evaluator>
                                                                   {
                                                                       { typeof(GeneralValuesSettings), new GeneralEvaluator() },
                                                                       { typeof(GearValueSettings), new GearEvaluator() },
                                                                       { typeof(LedsAdvanceSettings), new LedEvaluator() },
                                                                       { typeof(GapTimeSettings), new GapTimeEvaluator() },
                                                                       { typeof(LapTimeSettings), new LapTimeEvaluator() },
                                                                       { typeof(DeltaTimeSettings), new DeltaTimeEvaluator() }
                                                                   };

        public static Evaluator GetEvaluator<T>()
            where T : AdvanceSettings
        {
            // The lookup uses the type argument, not the runtime type of an object, so T must be
            // exactly one of the six registered classes; any other type, including AdvanceSettings
            // itself, makes the indexer throw KeyNotFoundException.
            return dict[typeof(T)];
        }
    }
}
