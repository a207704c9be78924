using BririRo.Common.Data;
using BririRo.Common.Data.Property;
using BririRo.ConfigurationSettings.GearIndicators;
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
            // disabled light stays null and gets no packet.
            var evaluationResult = new GI160EvaluatorResult
            {
                GearIndicator = new GearIndicatorState(),
                ShiftLights = new ShiftLightState[6]
            };

            //  Process the GI
            ProcessGearIndicator(data, evaluationResult);

            //  Process each Shift Light Item
            if (settings.ShiftLight1Settings.Enabled)
            {
                // Indices 0 to 5 map to ShiftLight1 to ShiftLight6 settings.
                ProcessShiftLightLed(0, data, evaluationResult);
            }
            if (settings.ShiftLight2Settings.Enabled)
            {
                ProcessShiftLightLed(1, data, evaluationResult);
            }
            if (settings.ShiftLight3Settings.Enabled)
            {
                ProcessShiftLightLed(2, data, evaluationResult);
            }
            if (settings.ShiftLight4Settings.Enabled)
            {
                ProcessShiftLightLed(3, data, evaluationResult);
            }
            if (settings.ShiftLight5Settings.Enabled)
            {
                ProcessShiftLightLed(4, data, evaluationResult);
            }
            if (settings.ShiftLight6Settings.Enabled)
            {
                ProcessShiftLightLed(5, data, evaluationResult);
            }

            return evaluationResult;
        }

        private void ProcessGearIndicator(IBririRoData data, GI160EvaluatorResult evaluationResult)
        {
            // process driver gears
            evaluationResult.GearIndicator.GearValue = (byte)data.GearDisplay.Value;
            // process when in N and R gears
            if (data.IsNeutral.Value) evaluationResult.GearIndicator.GearValue = 1;
            // Reverse is checked after neutral, so 9 wins if both flags are set.
            if (data.IsInReverse.Value) evaluationResult.GearIndicator.GearValue = 9;

            // Every matching condition is applied in list order, so the last match wins. If none
            // matches, Color keeps its default and Blinking stays false.
            foreach (var condition in settings.GearIndicatorSettings.Enabled.Conditions.Where(c => CheckCondition(data, c)))
            {
                switch (condition.Result)
                {
                    case GIColorGearIndicatorResult.Off:
                        evaluationResult.GearIndicator.Color = LedColorGI.OFF;
                        evaluationResult.GearIndicator.Blinking = false;
                        break;
                    case GIColorGearIndicatorResult.Red:
                        evaluationResult.GearIndicator.Color = LedColorGI.RED;
                        evaluationResult.GearIndicator.Blinking = false;
                        break;
                    case GIColorGearIndicatorResult.RedBlinking:
                        evaluationResult.GearIndicator.Color = LedColorGI.RED;
                        evaluationResult.GearIndicator.Blinking = true;
                        break;
                    case GIColorGearIndicatorResult.Green:
                        evaluationResult.GearIndicator.Color = LedColorGI.GREEN;
                        evaluationResult.GearIndicator.Blinking = false;
                        break;
                    case GIColorGearIndicatorResult.GreenBlinking:
                        evaluationResult.GearIndicator.Color = LedColorGI.GREEN;
                        evaluationResult.GearIndicator.Blinking = true;
                        break;
                    case GIColorGearIndicatorResult.Blue:
                        evaluationResult.GearIndicator.Color = LedColorGI.BLUE;
                        evaluationResult.GearIndicator.Blinking = false;
                        break;
                    case GIColorGearIndicatorResult.BlueBlinking:
                        evaluationResult.GearIndicator.Color = LedColorGI.BLUE;
                        evaluationResult.GearIndicator.Blinking = true;
                        break;
                }
            }
        }


        private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, GI160EvaluatorResult evaluationResult)
        {
            var ledSettings = settings[shiftLightIndex];

            //  Evaluate Red conditions
            ShiftLightState ledStateToSend;
            if (ledSettings.Enabled)
            {
                // Red conditions take priority over all others, whatever their position in the
                // list.
                var redConditions = ledSettings.Conditions.Where(c => c.Color == LedColorGI.RED).ToList();
                var nonRedConditions = ledSettings.Conditions.Where(c => c.Color != LedColorGI.RED).ToList();

                //  Evaluate Red conditions.  If there is a match here, the shift light will flash one of its states.
                if (redConditions.FirstOrDefault(c => CheckCondition(data, c)) != null)
                {
                    if (ledSettings.AlertType == LedAlertTypeGI.STEADY)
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
                        // Software flash on a 3 s cycle, on while the fraction is below .5. At 4 s
                        // the fraction is 0.33, so the light is on. At 5 s it is 0.67, so it is
                        // off. Red is always sent with Blinking false.
                        var i = data.AbsEllapsedTimeInSeconds/3;
                        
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
                if (nonRedConditions.FirstOrDefault(c => CheckCondition(data, c)) != null)
                {
                    // The first matching non-red condition sets the colour. Blinking follows only
                    // AlertType BLINKING.
                    ledStateToSend = new ShiftLightState
                    {
                        Color = nonRedConditions.FirstOrDefault(c => CheckCondition(data, c)).Color,
                        Blinking = ledSettings.AlertType == LedAlertTypeGI.BLINKING,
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
                //  Disabled, shut light off.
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

        private static bool CheckCondition(IBririRoData data, ConditionGI condition)
        {
            // Both sides must hold, and the right side is skipped when the left fails. Flag items
            // ignore the criteria, so a flag condition is true exactly when the flag is.
            var cond1 = CheckCondition(data, condition.DataItemGI, condition.LeftSideCriteria, condition.Value1);
            if (cond1 == false) return false;
            var cond2 = CheckCondition(data, condition.DataItemGI, condition.RightSideCriteria, condition.Value2);
            return cond2;
        }

        private static bool CheckCondition(IBririRoData data, DataItemGI dataItem, CriteriaGI criteria, double criteriaValue)
        {
            switch (dataItem)
            {
                case DataItemGI.IgnitionOn:
                    return EvaluateFlagValue(data.IsEngineRunning.Value);
                case DataItemGI.LeftBlinker:
                    return EvaluateFlagValue(data.LeftBlinker.Value);
                case DataItemGI.RightBlinker:
                    return EvaluateFlagValue(data.RightBlinker.Value);
                case DataItemGI.LowBeam:
                    return EvaluateFlagValue(data.HeadlightsLow.Value);
                case DataItemGI.HighBeam:
                    return EvaluateFlagValue(data.HeadlightsHigh.Value);
                case DataItemGI.WarningLights:
                    return EvaluateFlagValue(data.HazardLights.Value);
                case DataItemGI.Retarder:
                    return EvaluateFlagValue(data.IsRetarderActive.Value);
                case DataItemGI.RetarderMax:
                    // RetarderMax matches only at exactly 100 percent.
                    return EvaluateFlagValue(data.IsRetarderActive.Value) && data.RetarderPercentage.Value == 100;

                case DataItemGI.Rpm:
                    return EvaluateNumericValue(data.Rpm.Value, criteria, criteriaValue);
                case DataItemGI.Speed:
                    return EvaluateNumericValue(data.Speed.Value, criteria, criteriaValue);
                case DataItemGI.Throttle:
                    return EvaluateNumericValue(data.ThrottlePercentage.Value, criteria, criteriaValue);
                case DataItemGI.Brake:
                    return EvaluateNumericValue(data.BrakePercentage.Value, criteria, criteriaValue);
                case DataItemGI.Clutch:
                    return EvaluateNumericValue(data.ClutchPercentage.Value, criteria, criteriaValue);
                case DataItemGI.BoostPower:
                    return EvaluateNumericValue(data.Power.Value, criteria, criteriaValue);
                case DataItemGI.Coolant:
                    return EvaluateNumericValue(data.CoolantTemp.Value, criteria, criteriaValue);
                case DataItemGI.Temp:
                    return EvaluateNumericValue(data.Temp.Value, criteria, criteriaValue);
                // An unknown data item never matches.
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
                case CriteriaGI.LESSTHAN:
                    return value < criteriaValue;
                case CriteriaGI.LESSTHANOREQUALTO:
                    return value <= criteriaValue;
                case CriteriaGI.EQUALTO:
                    // Exact double comparison with no tolerance.
                    return value == criteriaValue;
                case CriteriaGI.GREATERTHANOREQUALTO:
                    return value >= criteriaValue;
                case CriteriaGI.GREATERTHAN:
                    return value > criteriaValue;
                default:
                    return false;
            }
        }
    }
}
