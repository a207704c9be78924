/*
 * Serializable rule that decides when an LED condition holds. It has a first comparison of a data
 * item against a value given in a unit, and a logic operator that can join a second comparison.
 * RexingWheelEvaluator.CheckCondition converts each value to the item's native unit and applies
 * the comparisons. It reads the second set of fields only when the operator is And or Or.
 */
using System;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public class ConditionRexing
    {
        private DataItemRexing dataItem;
        private double criteriaValue1;
        private CriteriaRexing criteria1;
        /// <summary>
        /// Unit name handed to UnitConverter.ConvertToNativeUnit together with CriteriaValue1.
        /// </summary>
        private string unit;
        private LogicOperatorRexing logicOperator;
        private DataItemRexing dataItem2;
        private double criteriaValue2;
        private CriteriaRexing criteria2;
        /// <summary>
        /// Unit name for CriteriaValue2, converted the same way.
        /// </summary>
        private string unit2;

        public DataItemRexing DataItem
        {
            get { return dataItem; }
            set { dataItem = value; }
        }

        public double CriteriaValue1
        {
            get { return criteriaValue1; }
            set { criteriaValue1 = value; }
        }

        public CriteriaRexing Criteria1
        {
            get { return criteria1; }
            set { criteria1 = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public LogicOperatorRexing LogicOperator
        {
            get { return logicOperator; }
            set { logicOperator = value; }
        }

        public DataItemRexing DataItem2
        {
            get { return dataItem2; }
            set { dataItem2 = value; }
        }

        public double CriteriaValue2
        {
            get { return criteriaValue2; }
            set { criteriaValue2 = value; }
        }

        public CriteriaRexing Criteria2
        {
            get { return criteria2; }
            set { criteria2 = value; }
        }

        public string Unit2
        {
            get { return unit2; }
            set { unit2 = value; }
        }
    }
}
