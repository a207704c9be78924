using BririRo.Common.Data;
using BririRo.ConfigurationSettings.OtherGauges;
using System;
using System.Collections.Generic;

namespace BririRo.Plugins.OtherGauges
{
    abstract class AbstractEvaluator
    {
        /// <summary>
        /// The default does nothing, so evaluators without a cache need not override it.
        /// </summary>
        public virtual void ClearCache()
        {
        }

        /// <summary>
        /// Because buffer is an out parameter, every implementation must assign it on every return
        /// path.
        /// </summary>
        public abstract void Evaluate(IBririRoData data, bool usesPpm, out byte[] buffer);
    }

    internal class OtherGaugesEvaluator : AbstractEvaluator
    {
        readonly IDictionary<int, ushort> RpmCache = new Dictionary<int, ushort>();
        readonly OtherGaugesControllerSettings ogcs;
        /// <summary>
        /// This stays null until the first Evaluate call, and afterwards holds the usesPpm value of
        /// the latest call.
        /// </summary>
        private bool? cacheUsesPpm;

        public OtherGaugesEvaluator(OtherGaugesControllerSettings settings)
        {
            ogcs = settings;
        }

        public override void ClearCache()
        {
        }

        public override void Evaluate(IBririRoData data, bool usesPpm, out byte[] buffer)
        {
            cacheUsesPpm = usesPpm;
            EvaluateInternal(data, usesPpm, out buffer);
        }

        private void EvaluateInternal(IBririRoData data, bool usesPpm, out byte[] buffer)
        {
            buffer = null;
        }

        private void ProcessSpeedometer(IBririRoData data, bool usesPpm, byte[] buffer)
        {
        }

        private void ProcessRevCounter(IBririRoData data, bool usesPpm, byte[] buffer)
        {
        }

        /// <summary>
        /// Being static, this depends only on its arguments, never on this evaluator's settings or
        /// cache.
        /// </summary>
        private static void ProcessSmallGauge(IBririRoData data, byte[] buffer, byte startIndex, SmallGaugeSettings sgs, byte channel)
        {
        }

        private static ushort InterpolateDacValue(ushort dacValueLow, ushort dacValueHigh, double percentage, bool inverted) => ushort.MinValue;

        private int InterpolateSpeed(ushort speedInMillesimi) => 0;

        private ushort InterpolateRpm(ushort millesimi, Func<RevCounterSettingsValue, ushort> selector) => 0;
    }
}
