using BririRo.Common.Data;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.DDU
{
    /// <summary>
    /// XmlInclude lets XmlSerializer read and write the derived settings through this abstract
    /// type.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CalriDorDduSettings))]
    public abstract class AbstractDduControllerSettings
    {
        public int ProductId { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Every productId yields CalriDorDduSettings.
        /// </summary>
        public static AbstractDduControllerSettings CreateInstance(int productId)
        {
            return new CalriDorDduSettings();
        }

        internal abstract AbstractEvaluator GetEvaluator();
    }

    [Serializable]
    public class ConditionDDU
    {
        public DataItemDDU DataItem { get; set; }
        public double CriteriaValue1 { get; set; }
        public CriteriaDDU Criteria1 { get; set; }
        public string Unit { get; set; }
        public LogicOperatorDDU LogicOperator { get; set; }
        public DataItemDDU DataItem2 { get; set; }
        public double CriteriaValue2 { get; set; }
        public CriteriaDDU Criteria2 { get; set; }
        public string Unit2 { get; set; }
    }

    [Serializable]
    public class CalriDorDduLedSettings
    {
        public byte LedIndex { get; set; }

        public List<CalriDorDduLedConditionSettings> Conditions { get; set; }

        /// <summary>
        /// Returns the list position of the first global (null) condition, not its Order. It throws
        /// when there is none, and a null list throws NullReferenceException.
        /// </summary>
        public int GetShiftLightIndex()
        {
            for (var i = 0; i < Conditions.Count; i++)
            {
                if (Conditions[i].Condition == null)
                {
                    // Return position in list
                    return i;
                }
            }

            // if there is no condition -> exception
            throw new Exception("There is no global condition defined.");
        }

        /// <summary>
        /// Unlike GetShiftLightIndex, this accepts a null Conditions list.
        /// </summary>
        public bool IsShiftLight()
        {
            if (Conditions == null)
            {
                return false;
            }

            foreach (var condition in Conditions)
            {
                if (condition.Condition == null)
                {
                    return true;
                }
            }

            return false;
        }
    }

    [Serializable]
    public class CalriDorDduLedConditionSettings
    {
        /// <summary>
        /// The evaluator sorts conditions by this value, not by their list position.
        /// </summary>
        public int Order { get; set; }

        public ConditionDDU Condition { get; set; }

        public BlinkingDDU Blinking { get; set; }

        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
    }

    [Serializable]
    public class CalriDorDduSettings : AbstractDduControllerSettings
    {
        [NonSerialized]
        private readonly AbstractEvaluator evaluator;

        /// <summary>
        /// Only 25, 50 and 75 scale colours; other values clamp each colour to 3.
        /// </summary>
        public byte Brightness { get; set; }
        public CalriDorDduLedSettings[] LedSettings { get; set; }
        public CalriDorSpeedLimiterAlternatePatternSettings SpeedLimiterAlternatePatternSettings { get; set; }
        public CalriDorWizardSettings WizardSettings { get; set; }

        internal override AbstractEvaluator GetEvaluator()
        {
            return evaluator;
        }
    }
}
