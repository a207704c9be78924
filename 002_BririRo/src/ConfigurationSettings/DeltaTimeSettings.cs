using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class DeltaTimeSettings : AdvanceSettings
    {
        /// <summary>
        /// The evaluator for this type is the DLC247 plugin's (EvaluatorsService), not built yet.
        /// </summary>
        protected override void SetEvaluator()
        {
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 10;
        }

    }
}
