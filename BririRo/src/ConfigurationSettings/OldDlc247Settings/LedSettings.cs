/*
 * Holds one LED rule in the old DLC247 settings format: a data item checked against up to two
 * criteria joined by an operator, plus the LED's order, bit position and blink mode.
 * ConvertToNewLedSettings copies the name, a single condition and both displayed values onto a
 * DLC247LedSettings. CompareTo sorts rules by ascending Order.
 */
using System;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class LedSettings : IComparable<LedSettings>
    {
        public string Name { get; set; }

        public Byte Order { get; set; }
        public Byte BitIndex { get; set; }
        public DataItemsDLC Data { get; set; }
        public string Unit { get; set; }
        public CriteriaDLC Criteria1 { get; set; }
        public double CriteriaValue1 { get; set; }
        public double DisplayedValue1 { get; set; }
        public CriteriaDLC Criteria2 { get; set; }
        public double CriteriaValue2 { get; set; }
        public double DisplayedValue2 { get; set; }
        public LogicOperatorDLC Operator { get; set; }
        public BlinkModeDLC247 BlinkMode { get; set; }

        /// <summary>
        /// Every property stays at its default: null strings, zero numbers and each enum's zero
        /// member.
        /// </summary>
        public LedSettings()
        {
        }

        /// <summary>
        /// In the argument list, unit comes after the second criterion's values rather than beside
        /// the data item.
        /// </summary>
        public LedSettings(string name, Byte order, Byte bitIndex, DataItemsDLC dataItem, CriteriaDLC criteria1, double criteriaValue1, double displayedValue1, CriteriaDLC criteria2, double criteriaValue2, double displayedValue2, string unit, LogicOperatorDLC logicOperator, BlinkModeDLC247 blinkMode)
        {
            Name = name;
            Order = order;
            BitIndex = bitIndex;
            Data = dataItem;
            Criteria1 = criteria1;
            CriteriaValue1 = criteriaValue1;
            DisplayedValue1 = displayedValue1;
            Criteria2 = criteria2;
            CriteriaValue2 = criteriaValue2;
            DisplayedValue2 = displayedValue2;
            Unit = unit;
            Operator = logicOperator;
            BlinkMode = blinkMode;
        }

        internal void ConvertToNewLedSettings(DLC247LedSettings newSettings)
        {
            newSettings.Name = this.Name;

            // Replaces any conditions already on newSettings with this single one.
            newSettings.Conditions = new DLC247LedCondition[]{
                new DLC247LedCondition() {
                    // The data item is mapped by enum member name. The operator and criteria below
                    // are mapped by numeric value instead.
                    DataItem = Enum.Parse(typeof(DataItemsDLC), Data.ToString()) as DataItemsDLC?,
                    DataUnit = Unit,
                    LogicOperator = (LogicOperatorDLC)this.Operator,
                    Criteria1 = (CriteriaDLC)Criteria1,
                    CriteriaValue1 = CriteriaValue1,
                    Criteria2 = (CriteriaDLC)Criteria2,
                    CriteriaValue2 = CriteriaValue2
                }
            };
            newSettings.DisplayedValue1 = DisplayedValue1;
            newSettings.DisplayedValue2 = DisplayedValue2;
        }

        public int CompareTo(LedSettings other)
        {
            // Both bytes widen to int, so the difference lies in -255..255 and cannot overflow;
            // Order 3 against 10 gives -7, which sorts the first rule ahead. A null other throws
            // NullReferenceException.
            return Order - other.Order;
        }
    }
}
