/*
 * Abstract base for the item-specific display options of a group. Each subclass supplies its
 * evaluator, which is created on first use and cached, and its digit count.
 */
using System;
using System.Configuration;
using System.Xml.Serialization;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    [XmlInclude(typeof(LedsAdvanceSettings))]
    [XmlInclude(typeof(LapTimeSettings))]
    [XmlInclude(typeof(GapTimeSettings))]
    [XmlInclude(typeof(DeltaTimeSettings))]
    [XmlInclude(typeof(GeneralValuesSettings))]
    [XmlInclude(typeof(GearValueSettings))]
    public abstract class AdvanceSettings
    {
        /// <summary>
        /// Kept out of both binary and XML output, so after loading it is null until GetEvaluator
        /// rebuilds it.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        internal Evaluator evaluator;

        internal Evaluator GetEvaluator()
        {
            if (evaluator == null)
            {
                SetEvaluator();
            }
            return evaluator;
        }
        protected abstract void SetEvaluator();

        internal abstract byte GetTotalNumberOfDigits();
    }
}
