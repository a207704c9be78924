/*
 * Holds one serializable test: a data item with its unit, up to two criterion and value pairs, a
 * logic operator, and an AlwaysTrue flag. Every property stores or returns its field unchanged,
 * with no validation.
 */
using System;


namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// Summary description for Condition.
    /// </summary>
    [Serializable]
    public class ConditionSRH
    {
        DataItemSRH _DataItem;
        string _Unit;
        /// <summary>
        /// Starts true, so a newly created condition has AlwaysTrue set while its data item and
        /// unit are null and both values are 0 until assigned.
        /// </summary>
        bool _AlwaysTrue = true;
        LogicOperatorSRH _LogicOperator;
        double _CriteriaValue1;
        CriteriaSRH _Criteria1;

        /// <summary>
        /// The second criterion and value pair is stored apart from the first and keeps its own
        /// defaults.
        /// </summary>
        double _CriteriaValue2;
        CriteriaSRH _Criteria2;

        public DataItemSRH DataItem
        {
            get => this._DataItem;
            set => this._DataItem = value;
        }

        public string Unit
        {
            get => this._Unit;
            set => this._Unit = value;
        }

        public bool AlwaysTrue
        {
            get => this._AlwaysTrue;
            set => this._AlwaysTrue = value;
        }

        public LogicOperatorSRH LogicOperator
        {
            get => this._LogicOperator;
            set => this._LogicOperator = value;
        }

        public double CriteriaValue1
        {
            get => this._CriteriaValue1;
            set => this._CriteriaValue1 = value;
        }

        public CriteriaSRH Criteria1
        {
            get => this._Criteria1;
            set => this._Criteria1 = value;
        }

        public double CriteriaValue2
        {
            get => this._CriteriaValue2;
            set => this._CriteriaValue2 = value;
        }

        public CriteriaSRH Criteria2
        {
            get => this._Criteria2;
            set => this._Criteria2 = value;
        }
    }
}
