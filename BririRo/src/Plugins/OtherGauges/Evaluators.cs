using BririRo.Common.Data;
using BririRo.ConfigurationSettings.OtherGauges;
using System;
using System.Collections.Generic;
using System.Linq;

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

    /// <summary>
    /// Turns the data into the packet of a rev counter, speedometer and six small gauges controller (layout
    /// chosen here): [0..3] the rev counter, [4..7] the speedometer, then four bytes per small gauge; each part
    /// starts with its command, 0 (DoNothing) for a gauge that is off.
    /// </summary>
    internal class OtherGaugesEvaluator : AbstractEvaluator
    {
        internal const int PACKET_LENGTH = 32;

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
            RpmCache.Clear();
        }

        public override void Evaluate(IBririRoData data, bool usesPpm, out byte[] buffer)
        {
            // The cached rev counter values are pulse rates or timer values, as the firmware takes them.
            if (cacheUsesPpm != usesPpm)
            {
                ClearCache();
            }
            cacheUsesPpm = usesPpm;
            EvaluateInternal(data, usesPpm, out buffer);
        }

        private void EvaluateInternal(IBririRoData data, bool usesPpm, out byte[] buffer)
        {
            buffer = new byte[PACKET_LENGTH];

            ProcessRevCounter(data, usesPpm, buffer);
            ProcessSpeedometer(data, usesPpm, buffer);

            SmallGaugeSettings[] smallGauges = { ogcs.SettingsGauge1, ogcs.SettingsGauge2, ogcs.SettingsGauge3, ogcs.SettingsGauge4, ogcs.SettingsGauge5, ogcs.SettingsGauge6 };
            for (byte channel = 1; channel <= smallGauges.Length; channel++)
            {
                ProcessSmallGauge(data, buffer, (byte)(4 + 4 * channel), smallGauges[channel - 1], channel);
            }
        }

        /// <summary>
        /// The speed's share of the dial's maximum (in km/h or mph) gives the pulse rate from the
        /// calibration; the PPM firmware takes the rate, the others its timer value and fraction.
        /// </summary>
        private void ProcessSpeedometer(IBririRoData data, bool usesPpm, byte[] buffer)
        {
            SpeedSettings speedSettings = ogcs.SettingsSpeed;
            if (speedSettings == null || !speedSettings.Enabled || speedSettings.MaxSpeed == 0)
            {
                return;
            }

            double speed = speedSettings.UnitKmh ? data.Speed : UnitConverter.Convert(data.Speed, "Km/h", "Mph");
            int ppm = InterpolateSpeed((ushort)Math.Max(0, Math.Min(1000, speed * 1000 / speedSettings.MaxSpeed)));

            if (usesPpm)
            {
                buffer[4] = (byte)Command.SetSpeedPpm;
                ProGaugePlugin.WriteSpeedPpm(buffer, 5, ppm);
            }
            else
            {
                Tuple<ushort, byte> timerValue = ProGaugePlugin.GetTimerValueSpeedStatic(ppm);
                buffer[4] = (byte)Command.SetSpeed;
                buffer[5] = (byte)(timerValue.Item1 >> 8);
                buffer[6] = (byte)timerValue.Item1;
                buffer[7] = timerValue.Item2;
            }
        }

        /// <summary>
        /// The RPM's share of the dial's maximum gives the pulse rate (PPM firmware) or the timer
        /// value from the rev counter's calibration.
        /// </summary>
        private void ProcessRevCounter(IBririRoData data, bool usesPpm, byte[] buffer)
        {
            RevCounterSettings revCounter = ogcs.SettingsRpm;
            if (revCounter == null || !revCounter.Enabled || revCounter.MaxRpm == 0 || revCounter.TimerValues == null || revCounter.TimerValues.Length == 0)
            {
                return;
            }

            var millesimi = (ushort)Math.Max(0, Math.Min(1000, data.RPM * 1000L / revCounter.MaxRpm));
            ushort value = usesPpm ? InterpolateRpm(millesimi, v => v.Ppm) : InterpolateRpm(millesimi, v => v.TimerValue);

            buffer[0] = (byte)(usesPpm ? Command.SetRpmPpm : Command.SetRpm);
            buffer[1] = (byte)(value >> 8);
            buffer[2] = (byte)value;
        }

        /// <summary>
        /// Being static, this depends only on its arguments, never on this evaluator's settings or
        /// cache. The item's value between the native minimum and maximum is placed on the gauge's
        /// five DAC calibration values (0, 25, 50, 75 and 100 %).
        /// </summary>
        private static void ProcessSmallGauge(IBririRoData data, byte[] buffer, byte startIndex, SmallGaugeSettings sgs, byte channel)
        {
            if (sgs == null || !sgs.Enabled)
            {
                return;
            }

            double range = sgs.MaxValueNativeValue - sgs.MinValueNativeValue;
            double percentage = range == 0 ? 0 : Math.Max(0, Math.Min(1, (GetValue(data, sgs.Data) - sgs.MinValueNativeValue) / range));

            ushort[] dacValues = { sgs.Perc0Value, sgs.Perc25Value, sgs.Perc50Value, sgs.Perc75Value, sgs.Perc100Value };
            int quarter = Math.Min(3, (int)(percentage * 4));
            ushort dacValue = InterpolateDacValue(dacValues[quarter], dacValues[quarter + 1], percentage * 4 - quarter, dacValues[quarter] > dacValues[quarter + 1]);

            buffer[startIndex] = (byte)Command.SetSmallGauge;
            buffer[startIndex + 1] = channel;
            buffer[startIndex + 2] = (byte)(dacValue >> 8);
            buffer[startIndex + 3] = (byte)dacValue;
        }

        /// <summary>
        /// The value at percentage (0 to 1) of the way from the low to the high DAC value; an
        /// inverted gauge's values fall.
        /// </summary>
        private static ushort InterpolateDacValue(ushort dacValueLow, ushort dacValueHigh, double percentage, bool inverted) =>
            inverted
                ? (ushort)Math.Round(dacValueLow - (dacValueLow - dacValueHigh) * percentage)
                : (ushort)Math.Round(dacValueLow + (dacValueHigh - dacValueLow) * percentage);

        /// <summary>
        /// The pulse rate at a speed in thousandths of the dial, from 0 at 0 % through the speed
        /// calibration.
        /// </summary>
        private int InterpolateSpeed(ushort speedInMillesimi)
        {
            var points = new[] { new SpeedSettingsValue(0, 0) }.Concat(ogcs.SettingsSpeed.Values ?? new SpeedSettingsValue[0]).OrderBy(v => v.Percentage).ToList();
            return (int)Math.Round(Interpolate(points, speedInMillesimi / 10.0, v => v.Percentage, v => v.PPM));
        }

        /// <summary>
        /// The selected value (timer value or pulse rate) at an RPM in thousandths of the dial,
        /// through the rev counter calibration; kept per thousandth.
        /// </summary>
        private ushort InterpolateRpm(ushort millesimi, Func<RevCounterSettingsValue, ushort> selector)
        {
            if (!RpmCache.TryGetValue(millesimi, out ushort value))
            {
                var points = ogcs.SettingsRpm.TimerValues.OrderBy(v => v.Percentage).ToList();
                RpmCache[millesimi] = value = (ushort)Math.Round(Interpolate(points, millesimi / 10.0, v => v.Percentage, v => selector(v)));
            }
            return value;
        }

        /// <summary>
        /// Straight between the two calibration points around the percentage, held at the first and
        /// the last.
        /// </summary>
        private static double Interpolate<T>(IList<T> points, double percentage, Func<T, byte> percentageOf, Func<T, double> valueOf)
        {
            if (percentage <= percentageOf(points[0]))
            {
                return valueOf(points[0]);
            }
            for (int i = 1; i < points.Count; i++)
            {
                if (percentage <= percentageOf(points[i]))
                {
                    T low = points[i - 1], high = points[i];
                    return valueOf(low) + (valueOf(high) - valueOf(low)) * (percentage - percentageOf(low)) / (percentageOf(high) - percentageOf(low));
                }
            }
            return valueOf(points[points.Count - 1]);
        }

        /// <summary>
        /// The item's value in the simulator data, in its native unit (UnitConverter.NativeUnit).
        /// </summary>
        private static double GetValue(IBririRoData data, DataItem item)
        {
            switch (item)
            {
                case DataItem.FuelLevel: return data.Fuel;
                case DataItem.FuelLevelPerc: return data.FuelPerc;
                case DataItem.WaterTemp: return data.WaterTemp;
                case DataItem.OilTemp: return data.OilTemp;
                case DataItem.OilPressure: return data.OilPressBar;
                case DataItem.FuelPressure: return data.FuelPressure;
                case DataItem.TurboPressure: return data.TurboPressure;
                case DataItem.BrakesAirPressure: return data.BrakeAirPressurePsi;
                case DataItem.Adblue: return data.AdBlueLiters;
                case DataItem.Throttle: return data.Throttle;
                case DataItem.Brake: return data.Brake;
                default: return data.Clutch;
            }
        }
    }
}
