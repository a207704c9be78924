using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class DeltaTimeSettings : AdvanceSettings
    {
        /// <summary>
        /// The evaluator for this type is the DLC247 plugin's (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<DeltaTimeSettings>();
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 10;
        }

    }
}
