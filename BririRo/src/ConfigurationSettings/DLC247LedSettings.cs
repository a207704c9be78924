using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum LedType
    {
        Numeric,
        Flag,
        Bar
    }

    /// <summary>
    /// One condition of an LED: the data item compared by one or two criteria.
    /// </summary>
    [Serializable]
    public class DLC247LedCondition
    {
        public DataItemsDLC? DataItem { get; set; }
        public string DataUnit { get; set; }
        public LogicOperatorDLC LogicOperator { get; set; }
        public CriteriaDLC Criteria1 { get; set; }
        public double CriteriaValue1 { get; set; }
        public CriteriaDLC Criteria2 { get; set; }
        public double CriteriaValue2 { get; set; }
    }

    [Serializable]
    public class DLC247LedSettings : IComparable<DLC247LedSettings>
    {
        public string Name { get; set; }
        public byte Order { get; set; }
        public byte BitIndex { get; set; }
        public DataItemsDLC Data { get; set; } = DataItemsDLC.None;
        public string Unit { get; set; }
        //First Criteria
        [Browsable(true), DisplayName("Criteria 1")]
        public CriteriaDLC Criteria1 { get; set; } = CriteriaDLC.None;
        [Browsable(true), DisplayName("Value")]
        public double CriteriaValue1 { get; set; }  
        [Browsable(true), DisplayName("Display")]
        public double DisplayedValue1 { get; set; }

        //Secong Criteria
        [Browsable(true), DisplayName("Criteria 2")]
        public CriteriaDLC Criteria2 { get; set; } = CriteriaDLC.None;
        [Browsable(true), DisplayName("Value")]
        public double CriteriaValue2 { get; set; }
        [Browsable(true), DisplayName("Display")]
        public double DisplayedValue2 { get; set; }
        public LogicOperatorDLC Operator { get; set; } = LogicOperatorDLC.Or;
        /// <summary>
        /// These three blinking settings stay null until they are assigned, because the constructor
        /// leaves them unset.
        /// </summary>
        public DLC247BlinkingSettings SlowBlinkSettings { get; set; }
        public DLC247BlinkingSettings NormBlinkSettings { get; set; }
        public DLC247BlinkingSettings FastBlinkSettings { get; set; }

        /// <summary>
        /// DefaultValue only guides the property grid and serialization; it matches a new
        /// instance, which starts with InvertLed false.
        /// </summary>
        [Category("Leds"),DisplayName("Invert Led"),DefaultValue(false)]
        public bool InvertLed { get; set; }

        /// <summary>
        /// How the LED shows its data: lit when the value equals FlagMatching (Flag), blinking where
        /// the bar's minimum and maximum digits agree (Bar), or the value's digits (Numeric), on the
        /// slots from CorrespondingLed on.
        /// </summary>
        public LedType LedType { get; set; }
        public double FlagMatching { get; set; }
        public double? BarMinDisplayedValue { get; set; }
        public double? BarMaxDisplayedValue { get; set; }
        public byte CorrespondingLed { get; set; }
        public byte Digits { get; set; }
        public DLC247BlinkingSettings BlinkingData { get; set; } = new DLC247BlinkingSettings();
        public DLC247LedCondition[] Conditions { get; set; }
        #region ctor
        public DLC247LedSettings() { }
        [Obsolete("To be removed")]
        public DLC247LedSettings(string name, byte order, byte bitIndex, DataItemsDLC dataItem,  CriteriaDLC criteria1, double criteriaValue1, double displayedValue1, CriteriaDLC criteria2, double criteriaValue2, double displayedValue2, string unit, LogicOperatorDLC logicOperator)
        {
        }
        #endregion ctor
        /// <summary>
        /// LEDs sort by Order alone. Two LEDs with the same Order compare as equal, so their
        /// relative order after a sort is not fixed. A null argument throws instead of sorting
        /// first.
        /// </summary>
        public int CompareTo(DLC247LedSettings other)
        {
            if(other == null)
            {
                throw new NullReferenceException();
            }
            return (this.Order.CompareTo(other.Order));
        }
    }
}
