using BririRo.Common.Data;
using System;
using System.Collections.Generic;
using System.Linq;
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
            // One entry per LED the frame carries colours for (0..3), each without conditions.
            return new CalriDorDduSettings
            {
                LedSettings = Enumerable.Range(0, 4).Select(index => new CalriDorDduLedSettings { LedIndex = (byte)index, Conditions = new List<CalriDorDduLedConditionSettings>() }).ToArray(),
                SpeedLimiterAlternatePatternSettings = new CalriDorSpeedLimiterAlternatePatternSettings(),
                WizardSettings = new CalriDorWizardSettings()
            };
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
        /// The LED configuration form's name for Conditions.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<CalriDorDduLedConditionSettings> LedConditions
        {
            get { return Conditions; }
            set { Conditions = value; }
        }

        /// <summary>
        /// The LED's letter, 'A' for LED 0, as the data items name the LEDs they may drive.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Id => Convert.ToChar(LedIndex + 65).ToString();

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
        public CalriDorDduLedConditionSettings()
        {
        }

        /// <summary>
        /// A condition at the given Order with nothing to check yet: its item is None, which
        /// never holds.
        /// </summary>
        public CalriDorDduLedConditionSettings(int order)
        {
            Order = order;
            Condition = new ConditionDDU();
        }

        /// <summary>
        /// The evaluator sorts conditions by this value, not by their list position.
        /// </summary>
        public int Order { get; set; }

        public ConditionDDU Condition { get; set; }

        public BlinkingDDU Blinking { get; set; }

        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }

        #region The LED configuration forms' view
        /// <summary>
        /// The forms keep a second group of conditions, numbered apart from the first.
        /// </summary>
        public bool Alternate { get; set; }

        public int OrderValue { get; set; }

        /// <summary>
        /// "LogicOp" when the editor joined a second clause, "Simple" otherwise.
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// The clause the editor marked as blinking: "", "Condition1" or "Condition2".
        /// </summary>
        public string BlinkingCondition { get; set; }

        // The members below read and write Condition and the colour, so what the forms save is
        // what DduEvaluator checks.

        /// <summary>
        /// The first item; the "Never" item while nothing is set.
        /// </summary>
        internal Plugins.DDU.DataItemDDU DataItem1
        {
            get { return Plugins.DDU.DDUTranslation.Item(Condition?.DataItem ?? DataItemDDU.None); }
            set { EditedCondition.DataItem = value?.DataItemId ?? DataItemDDU.None; }
        }

        /// <summary>
        /// The second item, null while there is none.
        /// </summary>
        internal Plugins.DDU.DataItemDDU DataItem2
        {
            get { return Condition == null || Condition.DataItem2 == DataItemDDU.None ? null : Plugins.DDU.DDUTranslation.Item(Condition.DataItem2); }
            set { EditedCondition.DataItem2 = value?.DataItemId ?? DataItemDDU.None; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string DataItemLabel1 => DataItem1?.ToString();

        [Newtonsoft.Json.JsonIgnore]
        public string DataItemLabel2 => DataItem2?.ToString();

        [Newtonsoft.Json.JsonIgnore]
        public string CriteriaLabel1
        {
            get { return Condition?.Criteria1.ToString(); }
            set { EditedCondition.Criteria1 = value == null ? CriteriaDDU.Equals : (CriteriaDDU)Enum.Parse(typeof(CriteriaDDU), value); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string CriteriaLabel2
        {
            get { return Condition?.Criteria2.ToString(); }
            set { EditedCondition.Criteria2 = value == null ? CriteriaDDU.Equals : (CriteriaDDU)Enum.Parse(typeof(CriteriaDDU), value); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string ValueLabel1
        {
            get { return (Condition?.CriteriaValue1 ?? 0).ToString(); }
            set { EditedCondition.CriteriaValue1 = value == null ? 0 : double.Parse(value); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string ValueLabel2
        {
            get { return Condition?.CriteriaValue2.ToString(); }
            set { EditedCondition.CriteriaValue2 = value == null ? 0 : double.Parse(value); }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string Units
        {
            get { return Condition?.Unit; }
            set { EditedCondition.Unit = value; }
        }

        /// <summary>
        /// "", "AND" or "OR".
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string LogicOp
        {
            get { return Condition == null || Condition.LogicOperator == LogicOperatorDDU.None ? "" : Condition.LogicOperator.ToString().ToUpperInvariant(); }
            set { EditedCondition.LogicOperator = value == "AND" ? LogicOperatorDDU.And : value == "OR" ? LogicOperatorDDU.Or : LogicOperatorDDU.None; }
        }

        /// <summary>
        /// The colour as the forms show it: each channel's 0..3 stretched to 0..255.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public (byte r, byte g, byte b) LedColor
        {
            get { return ((byte)(Red * 85), (byte)(Green * 85), (byte)(Blue * 85)); }
            set
            {
                Red = (byte)((value.r + 42) / 85);
                Green = (byte)((value.g + 42) / 85);
                Blue = (byte)((value.b + 42) / 85);
            }
        }

        private ConditionDDU EditedCondition => Condition ?? (Condition = new ConditionDDU());
        #endregion
    }

    [Serializable]
    public class CalriDorDduSettings : AbstractDduControllerSettings
    {
        /// <summary>
        /// Only 25, 50 and 75 scale colours; other values clamp each colour to 3.
        /// </summary>
        public byte Brightness { get; set; }
        public CalriDorDduLedSettings[] LedSettings { get; set; }
        public CalriDorSpeedLimiterAlternatePatternSettings SpeedLimiterAlternatePatternSettings { get; set; }
        public CalriDorWizardSettings WizardSettings { get; set; }

        /// <summary>
        /// Each call returns a new evaluator bound to this instance, so its timing state is not
        /// shared.
        /// </summary>
        internal override AbstractEvaluator GetEvaluator()
        {
            return new DduEvaluator(this);
        }
    }
}
