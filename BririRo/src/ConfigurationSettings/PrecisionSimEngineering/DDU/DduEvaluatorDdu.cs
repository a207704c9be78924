using System;
using System.Collections;

using PrecisionSimEngineering;

using BririRo.Common.Data;
using BririRo.Common.Utils;
using BririRo.Plugins.ZenteVel.DDU;
using BririRo.Plugins.ZenteVel.DDU.CustomDashes;
using BririRo.Plugins.ZenteVel.DDU.Evaluators;

using CurrentContext = BririRo.Plugins.ZenteVel.DDU.Evaluators.ContextCustomDash;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering.DDU
{
	/// <summary>Evaluates which leds should be triggered.</summary>
	internal class DduEvaluatorDdu : AbstractEvaluator
	{		
		// Settings
		private readonly DduSettings settings;
		
		// Patterns
		private const int slowPatternMs = 750;
		private const int mediumPatterMs = 500;
		private const int fastPatternMs = 250;
		
		// Others
		private double tsInMs;
		
		/// <summary>Constructor.</summary>
		/// <param name="settings">The settings.</param>
		public DduEvaluatorDdu(DduSettings settings)
			: base()
		{
			this.settings = settings;
		}

		/// <summary>Evaluates the data.</summary>
		/// <param name="data">The data.</param>
		/// <param name="ledsData">The bytes with the data.</param>
		public override void Evaluate(AbstractPseControllerSettings displaySettings, IBririRoData data, out byte[] ledsData)
		{
            // Record time stamp
            FunctionSettingsDdu functionSettings = displaySettings as FunctionSettingsDdu;
			// Both casts are tried and function settings win. When neither type matches, ledsData
			// stays all zero and only the rev lights below can write to it.
			AbstractCustomDashSettings customDashSettings = displaySettings as AbstractCustomDashSettings;

			// Passes null when displaySettings is not a FunctionSettingsDdu, custom dashes
			// included, so the blinking settings are replaced on every call.
			ReceiptDduMax.Instance.SetBlinkingSettings(functionSettings?.GetBlinkingSettings());
			// Stored in a field because the Process methods read it, so it has to be set before
			// the function LEDs are evaluated.
			tsInMs = data.Ts.TotalMilliseconds;

			// Function Leds
			ledsData = new byte[DduDeviceAdapter.NumberOfDigits];
			if (functionSettings != null)
			{
    			// One pass per LedFunctions entry. The loop index is matched against ConditionId
    			// in ProcessFunctionLeds and is not used as a list position.
    			for (int i = 0; i < functionSettings.LedFunctions.Count; i++)
                {
					ProcessFunctionLeds(i, data, ledsData);
                }
			}
			else if (customDashSettings != null)
			{
				// The shared context is pointed at this dash before its Evaluate runs, and it
				// stays set after the call returns.
				ContextCustomDash.Instance.CurrentCustomDash = customDashSettings;
				customDashSettings.Evaluate(data, ledsData);
			}

			// Percentage of Rev Light
			int numberOfLeds = this.settings.Leds.ShiftLights.Count;
			// With no shift lights configured, the rev-light bits are not written and the function
			// LED bytes are sent as they are.
			if (numberOfLeds > 0)
			{
    			int rpmMax = data.Rpm.Max;
    			// Guards the division below. A zero or negative maximum skips the rev lights.
    			if (rpmMax > 0)
    			{
    				float rpm = data.Rpm.Value;
    				if (rpm > 0)
    				{
    					// How many leds should be on?
    					float perc = rpm / rpmMax;
    					// Example: rpm 6000 of max 8000 with 10 shift lights gives perc 0.75 and
    					// round(7.5) = 8 LEDs, since Math.Round rounds half to even. Over-rev
    					// gives perc above 1 and more LEDs than configured.
    					int ledsOn = (int)Math.Round(perc * numberOfLeds);
    					
    					float pps = perc * 100;
    					pps = (pps >= 90f) ? 90f : pps;
    					// pps is capped at 90, and Convert.ToInt32 rounds half to even before the
    					// modulo, so redLeds is 0 to 4. Example: perc 0.62 gives 62, so 2. Any
    					// perc of 0.9 or more gives 90, so 0.
    					int redLeds = Convert.ToInt32(pps) % 5;

                        // BitArray.Set throws ArgumentOutOfRangeException for an index at or
                        // beyond NumberOfDigits, so every index reached below must fit.
                        BitArray bitArray = new BitArray(DduDeviceAdapter.NumberOfDigits);

                        int index = 0;

    					// When redLeds is 0, i == 5 lights two extra bits and skips one, and i ==
    					// 3 lights the next bit without advancing. Example: ledsOn 5 sets bits 0,
    					// 1, 2, 4, 5, 6 and 7, and bit 3 stays off.
    					for (int i = ledsOn; i >= 1; i--)
    					{
							bitArray.Set(index, true);
							index++;

							if (redLeds == 0)
							{
    							if (i == 5)
    							{
    								bitArray.Set(index, true);
    								bitArray.Set(index + 1, true);
    								index += 3;
    							}
    							else if (i == 3)
    							{
									bitArray.Set(index, true);
    							}
							}
                        }

                        int j = redLeds;
						while (j > 0)
                        {
                            // Works down from the top red count. redLeds 4 sets bits 16 to 19, and
                            // redLeds 3 sets bits 21, 22 and 19.
                            int x1 = (j % 2 == 0) ? 20 - j : 18 + j;
							bitArray.Set(x1, true);

                            j--;

                            if (j > 0)
							{
								bitArray.Set(x1 + 1, true);
								j--;
							}
                        }
						// CopyTo into a byte array packs eight bits per byte, least significant
						// first. It overwrites only the first ceil(NumberOfDigits / 8) entries and
						// leaves later function LED bytes in place.
						bitArray.CopyTo(ledsData, 0);
					}
                }
			}
		}
		
		/// <summary>Evaluates the function leds.</summary>
		/// <param name="functionLedIndex">The function led index.</param>
		/// <param name="data">The data.</param>
		/// <param name="ledsData">The leds data.</param>
		private void ProcessFunctionLeds(int functionLedIndex, IBririRoData data, byte[] ledsData)
		{
			// Find led with matching index
			DduLedSettings ledSettings = this.settings.Leds.FunctionLeds.Find(ls => ls.ConditionId == functionLedIndex);
			// Function indexes with no FunctionLeds entry are skipped. When several entries share
			// a ConditionId, Find returns the first.
			if (ledSettings != null)
			{
				// Evaluate settings
				string[] matchArray = ledSettings.LedPositions.Split(',');
				// Each entry goes through Convert.ToInt32, so an empty or non-numeric entry, such
				// as one left by a trailing comma, throws FormatException.
				foreach (var item in matchArray)
				{
					// Find func
					DduLedConditionSettings ledCondition = ledSettings.GetConditionByLedIndex(Convert.ToInt32(item));
					// Positions without a condition are skipped. A LED is written only while it is
					// still Off, so an earlier function that turned it on keeps it for this frame.
					if (ledCondition != null)
					{
						// Check is off by yet
						if (ledsData[ledCondition.Index] == (byte) LedState.Off)
						{
							// Check this led
							bool isLedOn = ContextCustomDash.Instance.CheckCondition(data, ledCondition.Condition);
							if (isLedOn)
							{

								// Check pattern
								if (ledCondition.Action == ConditionAction.Blink)
								{
									// Slow pattern
									if (ledCondition.ActionData == slowPatternMs)
									{
										ledsData[ledCondition.Index] = (tsInMs % (2 * slowPatternMs) < slowPatternMs) ? (byte) LedState.On : (byte) LedState.Off;
									}
									// Medium pattern
									else if (ledCondition.ActionData == mediumPatterMs)
									{
										ledsData[ledCondition.Index] = (tsInMs % (2 * mediumPatterMs) < mediumPatterMs) ? (byte) LedState.On : (byte) LedState.Off;
									}
									// Fast pattern
									else if (ledCondition.ActionData == fastPatternMs)
									{
										ledsData[ledCondition.Index] = (tsInMs % (2 * fastPatternMs) < fastPatternMs) ? (byte) LedState.On : (byte) LedState.Off;
									}
									// Custom pattern
									else
									{
										ledsData[ledCondition.Index] = (tsInMs % (2 * ledCondition.ActionData) < ledCondition.ActionData) ? (byte) LedState.On : (byte) LedState.Off;
									}
								}
								else if (ledCondition.Action == ConditionAction.On)
								{
									ledsData[ledCondition.Index] = (byte) LedState.On;
								}
							}
							else
							{
								// Writing Off here leaves the slot free for a later function to
								// claim.
								ledsData[ledCondition.Index] = (byte) LedState.Off;
							}
						}
					}
				}
			}
		}

		/// <summary>Evaluates the shift light.</summary>
		/// <param name="shiftLightIndex">The shift light index.</param>
		/// <param name="data">The data.</param>
		/// <param name="ledsData">The leds data.</param>
		private void ProcessShiftLightLed(int shiftLightIndex, IBririRoData data, byte[] ledsData)
		{
			// Find led with matching index
			DduLedSettings ledSettings = this.settings.Leds.ShiftLights.Find(ls => ls.ConditionId == shiftLightIndex);
			if (ledSettings != null)
			{
				// Evaluate settings
				string[] matchArray = ledSettings.LedPositions.Split(',');
				foreach (var item in matchArray)
				{
					// Find func
					DduLedConditionSettings ledCondition = ledSettings.GetConditionByLedIndex(Convert.ToInt32(item));
					if (ledCondition != null)
					{
						// Check is off by yet
						if (ledsData[ledCondition.Index] == (byte) LedState.Off)
						{
							// Check this led
							bool isLedOn = CheckCondition(data, ledCondition.Condition);
							// Unlike ProcessFunctionLeds, this tests the condition with this
							// class's static CheckCondition rather than the shared context.
							if (isLedOn)
							{
								// Check pattern
								if (ledCondition.Action == ConditionAction.Blink)
								{
									// Slow pattern
									if (ledCondition.ActionData == slowPatternMs)
									{
										ledsData[ledCondition.Index] = (tsInMs % 2 * slowPatternMs == 0) ? (byte) LedState.On : (byte) LedState.Off;
									}
									// Medium pattern
									else if (ledCondition.ActionData == mediumPatterMs)
									{
										ledsData[ledCondition.Index] = (tsInMs % 2 * mediumPatterMs == 0) ? (byte) LedState.On : (byte) LedState.Off;
									}
									// Fast pattern
									else if (ledCondition.ActionData == fastPatternMs)
									{
										ledsData[ledCondition.Index] = (tsInMs % 2 * fastPatternMs == 0) ? (byte) LedState.On : (byte) LedState.Off;
									}
									// Custom pattern
									else
									{
										ledsData[ledCondition.Index] = (tsInMs % 2 * ledCondition.ActionData == 0) ? (byte) LedState.On : (byte) LedState.Off;
									}
								}
								else if (ledCondition.Action == ConditionAction.On)
								{
									ledsData[ledCondition.Index] = (byte) LedState.On;
								}
							}
							else
							{
								ledsData[ledCondition.Index] = (byte) LedState.Off;
							}
						}
					}
				}
			}
		}

		/// <summary>Checks whether the condition is met or not.</summary>
		/// <param name="condition">The condition.</param>
		/// <returns>Whether the condition is met or not.</returns>
		private static bool CheckCondition(IBririRoData data, ConditionPSE condition)
		{
			bool conditionResult = false;

			// An operator not listed below leaves the result false.
			switch (condition.Operator)
			{
				case LogicOperator.None:
					conditionResult = CheckCondition(data, condition.DataItem1, condition.Criteria1, condition.CriteriaValue1);
					break;

				case LogicOperator.OR:
					// Short-circuits, so the second data item is not read when the first is met.
					conditionResult = CheckCondition(data, condition.DataItem1, condition.Criteria1, condition.CriteriaValue1) ||
									  CheckCondition(data, condition.DataItem2, condition.Criteria2, condition.CriteriaValue2);
					break;

				case LogicOperator.AND:
					// Short-circuits, so the second data item is not read when the first fails.
					conditionResult = CheckCondition(data, condition.DataItem1, condition.Criteria1, condition.CriteriaValue1) &&
									  CheckCondition(data, condition.DataItem2, condition.Criteria2, condition.CriteriaValue2);
					break;

				case LogicOperator.NOT:
					// NOT uses the first data item only.
					conditionResult = !CheckCondition(data, condition.DataItem1, condition.Criteria1, condition.CriteriaValue1);
					break;
			}

			return conditionResult;
		}

		/// <summary>Checks whether the individual condition is met or not.</summary>
		/// <param name="dataItem">The iRacing info object.</param>
		/// <param name="criteria">The criteria.</param>
		/// <param name="criteriaValue">The criteria value.</param>
		private static bool CheckCondition(IBririRoData data, DataItemPSE dataItem, CriteriaPSE criteria, double criteriaValue)
		{
			// Bool?
			if (dataItem is DataItemPSEBool)
			{
                DataItemPSEBool dataBool = (DataItemPSEBool) dataItem;
				// True when the property value differs from Not. With Not false a true flag
				// passes, and with Not true it is inverted. Criteria and criteriaValue are ignored
				// for flags.
				if (dataBool != null)
                    return EvaluateFlagValue(!Equals(dataItem.PropertyInfo.GetValue(data), dataBool.Not));

                throw new ArgumentException("Flag Evaluation", dataItem.Description);
			}

			// Numeric?
			if (dataItem is DataItemPSENumeric)
            {
                // Unboxing to double requires the property to hold a double. An int or float value
                // throws InvalidCastException.
                return EvaluateNumericValue((double)((DataItemPSENumeric) dataItem).PropertyInfo.GetValue(data), criteria, criteriaValue);
            }

            // A data item that is neither flag nor numeric throws.
            throw new ArgumentException("Data item evaluation error", dataItem.Description);
		}
		
		/// <summary>Evaluates given bool value.</summary>
		/// <param name="value">The value.</param>
		/// <returns>A value indicating whether the condition is met or not.</returns>
		private static bool EvaluateFlagValue(bool value)
		{
			return value;
		}

		/// <summary>Evaluates a given numeric value.</summary>
		/// <param name="value">The value.</param>
		/// <param name="criteria">The criteria.</param>
		/// <param name="criteriaValue">The criteria value.</param>
		/// <returns>A value indicating whether the condition is met or not.</returns>
		private static bool EvaluateNumericValue(double value, CriteriaPSE criteria, double criteriaValue)
		{
			switch (criteria)
			{
                case CriteriaPSE.EqualTo:
					// Exact floating-point comparison with no tolerance.
					return value == criteriaValue;

				case CriteriaPSE.GreaterThan:
					return value > criteriaValue;

				case CriteriaPSE.GreaterThanOrEqual:
					return value >= criteriaValue;

				case CriteriaPSE.LessThan:
					return value < criteriaValue;

				case CriteriaPSE.LessThanOrEqual:
					return value <= criteriaValue;

				case CriteriaPSE.NotEqual:
					return value != criteriaValue;
			}

			// A criteria not listed above is never met.
			return false;
		}
	}
}
