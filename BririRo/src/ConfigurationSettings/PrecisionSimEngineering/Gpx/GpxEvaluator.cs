using BririRo.Common.Data;
using BririRo.Plugins.ZenteVel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering.Gpx
{
    /// <summary>
    /// Evaluates the LED conditions of a PSE unit into its LED frame. Every unit family's settings
    /// build one (the DDU, DDU MAX and DDU R evaluators beside this one need a framework the program
    /// does not have). The frame holds, for each LED (the shift-light array first, then the
    /// function LEDs), its red, green and blue byte after the global brightness, followed by the
    /// blink modes, two bits per LED (the BlinkingPSE value), four LEDs to a byte, the first LED
    /// in the lowest bits. The unit blinks a LED itself; this evaluator only alternates the speed
    /// limiter pattern's two colours.
    /// </summary>
    internal class GpxEvaluator : AbstractEvaluator
    {
        /// <summary>
        /// Holds the settings by reference, so changes made after construction are seen.
        /// </summary>
        private readonly AbstractPseControllerSettings settings;

        /// <summary>
        /// Pattern periods in milliseconds; the slow one lasts three times the fast one (750 / 250
        /// = 3).
        /// </summary>
        private const int slowPatternMs = 750;
        private const int mediumPatterMs = 500;
        private const int fastPatternMs = 250;
        private double tsInMs;

        /// <summary>
        /// The telemetry member each data item reads, where its name differs from the item's.
        /// </summary>
        private static readonly Dictionary<DataItemPSE, string> otherNames = new Dictionary<DataItemPSE, string>
        {
            { DataItemPSE.Rpm, nameof(IBririRoData.RPM) },
            { DataItemPSE.OilPressure, nameof(IBririRoData.OilPressBar) },
            { DataItemPSE.Abs, nameof(IBririRoData.ABS) },
            { DataItemPSE.SpeedLimiterAlternatePattern, nameof(IBririRoData.SpeedLimiter) },
            { DataItemPSE.AirTemp, nameof(IBririRoData.AirTempCelsius) },
            { DataItemPSE.RoadTemp, nameof(IBririRoData.RoadTempCelsius) },
            { DataItemPSE.Brakes, nameof(IBririRoData.Brake) },
            { DataItemPSE.FullBeam, nameof(IBririRoData.LightsFullBeam) },
            { DataItemPSE.TurnLeft, nameof(IBririRoData.TurnLightLeft) },
            { DataItemPSE.TurnRight, nameof(IBririRoData.TurnLightRight) },
            { DataItemPSE.TurnAny, nameof(IBririRoData.TurnLightAny) },
            { DataItemPSE.DrsActivationsLeft, nameof(IBririRoData.DrsActivationsAvailable) },
            { DataItemPSE.DrsNumberActivationsLeft, nameof(IBririRoData.DrsNumberOfActivationsAvailable) },
            { DataItemPSE.CruiseControlSpeed, nameof(IBririRoData.CruiseControlSpeedMs) },
            { DataItemPSE.AdBlue, nameof(IBririRoData.AdBlueLiters) },
            { DataItemPSE.Odometer, nameof(IBririRoData.OdometerKm) },
        };

        public GpxEvaluator(AbstractPseControllerSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// ledsData is an out parameter, so every return path must assign it.
        /// </summary>
        public override void Evaluate(AbstractPseControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
        {
            tsInMs = DateTime.Now.TimeOfDay.TotalMilliseconds;

            int shiftLeds = settings.DduShiftArrayLedSettings?.Length ?? 0;
            int functionLeds = settings.DduFunctionLedSettings?.Length ?? 0;
            int leds = shiftLeds + functionLeds;
            ledsData = new byte[leds * 3 + (leds + 3) / 4];

            for (int shiftLightIndex = 0; shiftLightIndex < shiftLeds; shiftLightIndex++)
            {
                ProcessShiftLightLed(shiftLightIndex, data, ledsData);
            }
            for (int functionLedIndex = 0; functionLedIndex < functionLeds; functionLedIndex++)
            {
                ProcessFunctionLeds(functionLedIndex, data, ledsData);
            }
        }

        private void ProcessFunctionLeds(int functionLedIndex, IBririRoData data, byte[] ledsData)
        {
            ProcessLed(settings.DduFunctionLedSettings[functionLedIndex], settings.DduShiftArrayLedSettings.Length + functionLedIndex, data, ledsData);
        }

        private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, byte[] ledsData)
        {
            ProcessLed(settings.DduShiftArrayLedSettings[shiftLightIndex], shiftLightIndex, data, ledsData);
        }

        /// <summary>
        /// The conditions are tried in ascending Order and the first that holds lights the LED; with
        /// none, the LED stays dark.
        /// </summary>
        private void ProcessLed(DduLedSettings led, int position, IBririRoData data, byte[] ledsData)
        {
            DduLedConditionSettings condition = led?.Conditions?.OrderBy(c => c.Order).FirstOrDefault(c => CheckCondition(data, c.Condition));
            if (condition == null)
            {
                return;
            }

            byte red = condition.Red;
            byte green = condition.Green;
            byte blue = condition.Blue;
            SpeedLimiterAlternatePatternSettings pattern = settings.SpeedLimiterAlternatePatternSettings;
            if (condition.Condition?.DataItem == DataItemPSE.SpeedLimiterAlternatePattern && pattern != null)
            {
                // The pattern's first colour for the first half of its period, then its second.
                int periodMs = pattern.AlternatingSpeed == BlinkingPSE.Slow ? slowPatternMs : pattern.AlternatingSpeed == BlinkingPSE.Fast ? fastPatternMs : mediumPatterMs;
                bool first = pattern.AlternatingSpeed == BlinkingPSE.None || tsInMs % periodMs < periodMs / 2;
                red = first ? pattern.Red1 : pattern.Red2;
                green = first ? pattern.Green1 : pattern.Green2;
                blue = first ? pattern.Blue1 : pattern.Blue2;
            }

            ledsData[position * 3] = AdjustBrightness(red, settings.GlobalBrightness);
            ledsData[position * 3 + 1] = AdjustBrightness(green, settings.GlobalBrightness);
            ledsData[position * 3 + 2] = AdjustBrightness(blue, settings.GlobalBrightness);

            int blinkModes = (settings.DduShiftArrayLedSettings.Length + (settings.DduFunctionLedSettings?.Length ?? 0)) * 3;
            ledsData[blinkModes + position / 4] |= (byte)((int)condition.Blinking << (position % 4 * 2));
        }

        /// <summary>
        /// A null condition always holds. The second comparison counts only with And or Or.
        /// </summary>
        private static bool CheckCondition(IBririRoData data, ConditionPSE condition)
        {
            if (condition == null)
            {
                return true;
            }

            bool criteria1 = CheckCondition(data, condition.DataItem, condition.Criteria1, UnitConverter.ConvertToNativeUnit(condition.DataItem, condition.CriteriaValue1, condition.Unit));
            switch (condition.LogicOperator)
            {
                case LogicOperatorPSE.And:
                    return criteria1 && CheckCondition(data, condition.DataItem2, condition.Criteria2, UnitConverter.ConvertToNativeUnit(condition.DataItem2, condition.CriteriaValue2, condition.Unit2));
                case LogicOperatorPSE.Or:
                    return criteria1 || CheckCondition(data, condition.DataItem2, condition.Criteria2, UnitConverter.ConvertToNativeUnit(condition.DataItem2, condition.CriteriaValue2, condition.Unit2));
            }
            return criteria1;
        }

        /// <summary>
        /// An on/off item holds when it is on, whatever the criteria; None ("Never") never holds.
        /// </summary>
        private static bool CheckCondition(IBririRoData data, DataItemPSE dataItem, CriteriaPSE criteria, double criteriaValue)
        {
            object value = ReadValue(data, dataItem);
            if (value == null)
            {
                return false;
            }
            if (value is bool flag)
            {
                return EvaluateFlagValue(flag);
            }
            return EvaluateNumericValue(Convert.ToDouble(value), criteria, criteriaValue);
        }

        /// <summary>
        /// The item's value in the telemetry, in its native unit; null for None.
        /// </summary>
        internal static object ReadValue(IBririRoData data, DataItemPSE dataItem)
        {
            switch (dataItem)
            {
                case DataItemPSE.None:
                    return null;
                case DataItemPSE.TurnBoth:
                    return data.TurnLightLeft && data.TurnLightRight;
            }

            string name;
            if (!otherNames.TryGetValue(dataItem, out name))
            {
                // WheelFL_Pressure reads WheelFrontLeftPressure, WheelRR_BrakeTemp reads WheelRearRightTempBrake.
                name = dataItem.ToString().Replace("WheelFL_", "WheelFrontLeft").Replace("WheelFR_", "WheelFrontRight")
                    .Replace("WheelRL_", "WheelRearLeft").Replace("WheelRR_", "WheelRearRight").Replace("BrakeTemp", "TempBrake");
            }
            PropertyInfo property = typeof(IBririRoData).GetProperty(name);
            return property?.GetValue(data);
        }

        private static bool EvaluateFlagValue(bool value)
        {
            return value;
        }

        private static bool EvaluateNumericValue(double value, CriteriaPSE criteria, double criteriaValue)
        {
            switch (criteria)
            {
                case CriteriaPSE.Equals:
                    return value == criteriaValue;
                case CriteriaPSE.SmallerThan:
                    return value < criteriaValue;
                case CriteriaPSE.SmallerThanEqual:
                    return value <= criteriaValue;
                case CriteriaPSE.GreaterThanEqual:
                    return value >= criteriaValue;
                case CriteriaPSE.GreaterThan:
                    return value > criteriaValue;
            }
            return false;
        }

    }
}
