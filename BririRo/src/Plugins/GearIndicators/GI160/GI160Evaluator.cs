using BririRo.Common.Data;
using BririRo.ConfigurationSettings.GearIndicators;
using System;
using System.Linq;

namespace BririRo.Plugins.GearIndicators.GI160
{
    /// <summary>
    /// Builds a GI160EvaluatorResult from telemetry using the user conditions for the gear
    /// indicator and six shift lights.
    /// </summary>
    internal class GI160Evaluator : AbstractEvaluator
    {
        private readonly GI160Settings settings;
        private GI160DataSerializer serializer;
        private const int slowPatternMs = 750;
        private const int mediumPatterMs = 500;
        private const int fastPatternMs = 250;
        private double tsInMs;

        public GI160Evaluator(GI160Settings settings)
        {
            this.settings = settings;
        }

        public override AbstractDataSerializer Serializer
        {
            // Created on first use, so each evaluator has one serializer.
            get { return serializer??(serializer = new GI160DataSerializer()); }
        }

        public override AbstractEvaluatorResult ClearDisplayEvaluationResult
        {
            get
            {
                // Only index 0 is set, and the gear indicator keeps its default value of 0.
                return new GI160EvaluatorResult
                {
                    ShiftLights = new[] {new ShiftLightState()},
                    GearIndicator = new GearIndicatorState()
                };
            }
        }

        //  Evaluates the variables against the data pass in and returns a new set of data to send to the device.
        public override AbstractEvaluatorResult Evaluate(AbstractGearIndicatorsControllerSettings displaySettings, IBririRoData data)
        {
            // The initializer replaces the constructor's six default lights with six nulls. A
            // light the settings lack stays null and gets no packet.
            var evaluationResult = new GI160EvaluatorResult
            {
                GearIndicator = new GearIndicatorState(),
                ShiftLights = new ShiftLightState[6]
            };

            //  Process each Shift Light Item
            if (ShiftLightSettings(0) != null)
            {
                // Indices 0 to 5 are the shift lights of ShiftLightIndex 0 to 5.
                ProcessShiftLightLed(0, data, evaluationResult);
            }
            if (ShiftLightSettings(1) != null)
            {
                ProcessShiftLightLed(1, data, evaluationResult);
            }
            if (ShiftLightSettings(2) != null)
            {
                ProcessShiftLightLed(2, data, evaluationResult);
            }
            if (ShiftLightSettings(3) != null)
            {
                ProcessShiftLightLed(3, data, evaluationResult);
            }
            if (ShiftLightSettings(4) != null)
            {
                ProcessShiftLightLed(4, data, evaluationResult);
            }
            if (ShiftLightSettings(5) != null)
            {
                ProcessShiftLightLed(5, data, evaluationResult);
            }

            //  Process the GI (after the shift lights, whose blinking it may follow)
            ProcessGearIndicator(data, evaluationResult);

            return evaluationResult;
        }

        private void ProcessGearIndicator(IBririRoData data, GI160EvaluatorResult evaluationResult)
        {
            // process driver gears: the GI160 counts neutral as 1, so a forward gear is one higher
            evaluationResult.GearIndicator.GearValue = (byte)(data.Gear + 1);
            // process when in N and R gears
            if (data.Gear == 0) evaluationResult.GearIndicator.GearValue = 1;
            if (data.Gear < 0) evaluationResult.GearIndicator.GearValue = 9;

            // The secondary colour (and the blink, when it also blinks) shows from an RPM, an RPM
            // percentage or while a shift light blinks, except above the gear set for it.
            var gearSettings = settings.GearIndicator;
            var secondary = (gearSettings.UseSecondaryColorRPM && data.RPM >= gearSettings.SecondaryColorRpm)
                || (gearSettings.UseSecondaryColorRpmPerc && data.RpmPerc >= gearSettings.SecondaryColorRpmPerc)
                || (gearSettings.UseSecondaryColorWhenShiftLightsBlink && evaluationResult.ShiftLights.Any(l => l != null && l.Blinking));
            if (gearSettings.DontUseSecondaryColorOrBlinkWhenGearAbove && data.Gear > gearSettings.ValueDontUseSecondaryColorOrBlinkWhenGearAbove)
                secondary = false;
            var color = secondary ? gearSettings.SecondaryColor : gearSettings.MainColor;
            evaluationResult.GearIndicator.Color = color == null ? LedColorGI.OFF : LedColorGI.Nearest(color.Red, color.Green, color.Blue);
            evaluationResult.GearIndicator.Blinking = secondary && gearSettings.AlsoBlink;
        }

        /// <summary>
        /// The settings of the shift light of that index, or null when the controller has none.
        /// </summary>
        private GILedSettings ShiftLightSettings(int shiftLightIndex)
        {
            return settings.ShiftArrayLedSettings?.FirstOrDefault(l => l != null && l.IsShiftLight && l.ShiftLightIndex == shiftLightIndex);
        }

        /// <summary>
        /// The LED colour a condition turns its light.
        /// </summary>
        private static LedColorGI ColorOf(GILedConditionSettings condition)
        {
            return LedColorGI.Nearest(condition.Red, condition.Green, condition.Blue);
        }


        private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, GI160EvaluatorResult evaluationResult)
        {
            var ledSettings = ShiftLightSettings(shiftLightIndex);

            //  Evaluate Red conditions
            ShiftLightState ledStateToSend;
            if (ledSettings.Conditions != null)
            {
                // Red conditions take priority over all others, whatever their position in the
                // list.
                var redConditions = ledSettings.Conditions.Where(c => ColorOf(c) == LedColorGI.RED).ToList();
                var nonRedConditions = ledSettings.Conditions.Where(c => ColorOf(c) != LedColorGI.RED).ToList();

                //  Evaluate Red conditions.  If there is a match here, the shift light will flash one of its states.
                var redCondition = redConditions.FirstOrDefault(c => CheckCondition(data, c.Condition));
                if (redCondition != null)
                {
                    if (!redCondition.Blinking)
                    {
                        ledStateToSend = new ShiftLightState
                        {
                            Color = LedColorGI.RED,
                            Blinking = false,
                        };
                        evaluationResult.ShiftLights[shiftLightIndex] = ledStateToSend;
                        return;
                    }
                    else
                    {
                        // Software flash on a 3 s cycle of the clock, on while the fraction is below
                        // .5. At 4 s the fraction is 0.33, so the light is on. At 5 s it is 0.67, so
                        // it is off. Red is always sent with Blinking false.
                        var i = Environment.TickCount / 1000.0 / 3;
                        
                        var compare = i - (int)i;
                        if (compare < .5)
                        {
                            ledStateToSend = new ShiftLightState
                            {
                                Color = LedColorGI.RED,
                                Blinking = false,
                            };
                            evaluationResult.ShiftLights[shiftLightIndex] = ledStateToSend;
                            return;
                        }
                        else
                        {
                            ledStateToSend = new ShiftLightState
                            {
                                Color = LedColorGI.OFF,
                                Blinking = false,
                            };
                            evaluationResult.ShiftLights[shiftLightIndex] = ledStateToSend;
                            return;
                        }
                    }
                }

                //  Evaluate none-red conditions
                var nonRedCondition = nonRedConditions.FirstOrDefault(c => CheckCondition(data, c.Condition));
                if (nonRedCondition != null)
                {
                    // The first matching non-red condition sets the colour and the blinking.
                    ledStateToSend = new ShiftLightState
                    {
                        Color = ColorOf(nonRedCondition),
                        Blinking = nonRedCondition.Blinking,
                    };
                }
                else
                {
                    //  No condition matched, shut light off.
                    ledStateToSend = new ShiftLightState
                    {
                        Color = LedColorGI.OFF,
                        Blinking = false,
                    };
                }
            }
            else
            {
                //  No conditions, shut light off.
                ledStateToSend = new ShiftLightState
                {
                    Color = LedColorGI.OFF,
                    Blinking = false,
                };
            }

            // The red branches have already returned. An index outside 0 to 5 is dropped.
            switch (shiftLightIndex)
            {
                case 0:
                    evaluationResult.ShiftLights[0] = ledStateToSend;
                    break;
                case 1:
                    evaluationResult.ShiftLights[1] = ledStateToSend;
                    break;
                case 2:
                    evaluationResult.ShiftLights[2] = ledStateToSend;
                    break;
                case 3:
                    evaluationResult.ShiftLights[3] = ledStateToSend;
                    break;
                case 4:
                    evaluationResult.ShiftLights[4] = ledStateToSend;
                    break;
                case 5:
                    evaluationResult.ShiftLights[5] = ledStateToSend;
                    break;
                default:
                    break;
            }
        }

        internal static bool CheckCondition(IBririRoData data, ConditionGI condition)
        {
            // With And both sides must hold, and the right side is skipped when the left fails;
            // with Or either side. Flag items ignore the criteria, so a flag condition is true
            // exactly when the flag is.
            if (condition == null) return false;
            var cond1 = CheckCondition(data, condition.DataItem, condition.Criteria1, condition.CriteriaValue1);
            switch (condition.LogicOperator)
            {
                case LogicOperatorGI.And:
                    return cond1 && CheckCondition(data, condition.DataItem2, condition.Criteria2, condition.CriteriaValue2);
                case LogicOperatorGI.Or:
                    return cond1 || CheckCondition(data, condition.DataItem2, condition.Criteria2, condition.CriteriaValue2);
                default:
                    return cond1;
            }
        }

        private static bool CheckCondition(IBririRoData data, DataItemGI dataItem, CriteriaGI criteria, double criteriaValue)
        {
            switch (dataItem)
            {
                case DataItemGI.IgnitionOn:
                    return EvaluateFlagValue(data.Ignition);
                case DataItemGI.LeftBlinker:
                    return EvaluateFlagValue(data.TurnLightLeft);
                case DataItemGI.RightBlinker:
                    return EvaluateFlagValue(data.TurnLightRight);
                case DataItemGI.LowBeam:
                    return EvaluateFlagValue(data.HeadLights);
                case DataItemGI.HighBeam:
                    return EvaluateFlagValue(data.LightsFullBeam);
                case DataItemGI.WarningLights:
                    // The warning lights are both blinkers at once.
                    return EvaluateFlagValue(data.TurnLightLeft && data.TurnLightRight);
                case DataItemGI.Retarder:
                    return EvaluateFlagValue(data.RetarderLevel > 0);
                case DataItemGI.SpeedLimiter:
                    return EvaluateFlagValue(data.SpeedLimiter);
                case DataItemGI.SpeedLimiterAlternatePattern:
                    return EvaluateFlagValue(data.IsSpeedLimiterBlinkActive);
                case DataItemGI.IsInPitLane:
                    return EvaluateFlagValue(data.IsInPitLane);

                case DataItemGI.Rpm:
                    return EvaluateNumericValue(data.RPM, criteria, criteriaValue);
                case DataItemGI.RpmPerc:
                    return EvaluateNumericValue(data.RpmPerc, criteria, criteriaValue);
                case DataItemGI.Speed:
                    return EvaluateNumericValue(data.Speed, criteria, criteriaValue);
                case DataItemGI.Throttle:
                    return EvaluateNumericValue(data.Throttle, criteria, criteriaValue);
                case DataItemGI.Brake:
                    return EvaluateNumericValue(data.Brake, criteria, criteriaValue);
                case DataItemGI.Clutch:
                    return EvaluateNumericValue(data.Clutch, criteria, criteriaValue);
                case DataItemGI.Coolant:
                    return EvaluateNumericValue(data.WaterTemp, criteria, criteriaValue);
                // An unknown data item, and None ("Never"), never matches.
                default:
                    return false;
            }
        }

        private static bool EvaluateFlagValue(bool value)
        {
            return value;
        }

        private static bool EvaluateNumericValue(double value, CriteriaGI criteria, double criteriaValue)
        {
            switch (criteria)
            {
                case CriteriaGI.SmallerThan:
                    return value < criteriaValue;
                case CriteriaGI.SmallerThanEqual:
                    return value <= criteriaValue;
                case CriteriaGI.Equals:
                    // Exact double comparison with no tolerance.
                    return value == criteriaValue;
                case CriteriaGI.GreaterThanEqual:
                    return value >= criteriaValue;
                case CriteriaGI.GreaterThan:
                    return value > criteriaValue;
                default:
                    return false;
            }
        }
    }
}
