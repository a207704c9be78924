using BririRo.Common.Data;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering.Gpx
{
    internal class GpxEvaluator : AbstractEvaluator
    {
        /// <summary>
        /// Holds the settings by reference, so changes made after construction are seen.
        /// </summary>
        private readonly GpxSettings settings;

        /// <summary>
        /// Pattern periods in milliseconds; the slow one lasts three times the fast one (750 / 250
        /// = 3).
        /// </summary>
        private const int slowPatternMs = 750;
        private const int mediumPatterMs = 500;
        private const int fastPatternMs = 250;
        private double tsInMs;

        public GpxEvaluator(GpxSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// ledsData is an out parameter, so every return path must assign it.
        /// </summary>
        public override void Evaluate(AbstractPseControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
        {
            ledsData = null;
        }

        private void ProcessFunctionLeds(int functionLedIndex, IBririRoData data, byte[] ledsData)
        {
        }

        private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, byte[] ledsData)
        {
        }

        private static bool CheckCondition(IBririRoData data, ConditionPSE condition)
        {
            return true;
        }

        private static bool CheckCondition(IBririRoData data, DataItemPSE dataItem, CriteriaPSE criteria, double criteriaValue)
        {
            return true;
        }

        private static bool EvaluateFlagValue(bool value)
        {
            return true;
        }

        private static bool EvaluateNumericValue(double value, CriteriaPSE criteria, double criteriaValue)
        {
            return true;
        }

    }
}
