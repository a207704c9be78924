using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;
using BririRo.Plugins.DLC247.Values;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class DeltaTimeSettings : AdvanceSettings
    {
        /// <summary>
        /// Delta times have no options. The evaluator and the transformer share the ten-digit
        /// width.
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = new DigitsEvaluator(GetTotalNumberOfDigits(), new DeltaTimeDigitsTransformer(GetTotalNumberOfDigits()));
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 10;
        }

    }
}
