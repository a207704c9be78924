/*
 * Stores formatting and condition options for a general numeric value on a display group, as an
 * AdvanceSettings subclass. Integer and decimal digit counts and the decimal-point and zero flags
 * describe the number's format. Two criteria, each paired with a double threshold, are joined by
 * LogicOperator alongside a BlinkModeDLC247 setting. The properties pass straight through to their
 * fields with no validation.
 */
using System;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    public class GeneralValuesSettings : AdvanceSettings
    {
        /// <summary>
        /// Both digit counts are bytes, so each is 0–255; nothing here relates them to each other
        /// or to a display width.
        /// </summary>
        private byte numberOfIntegers;
        private byte numberOfDecimals;
        private bool showDecimalPoint;
        private bool showZeros;
        private BlinkModeDLC247 blinkMode;
        /// <summary>
        /// Criteria1 pairs with CriteriaValue1 and Criteria2 pairs with CriterialValue2; the two
        /// pairs are combined by LogicOperator, which this class only stores.
        /// </summary>
        private CriteriaDLC criteria1;
        private double criteriaValue1;
        private CriteriaDLC criteria2;
        /// <summary>
        /// Under XmlSerializer, the element name comes from the property name, so renaming
        /// CriterialValue2 would leave that value at 0 when existing files are read.
        /// </summary>
        private double criterialValue2;
        private LogicOperatorDLC logicOperator;

        public byte NumberOfIntegers {
            get {
                return this.numberOfIntegers;
            }
            set {
                this.numberOfIntegers = value;
            }
        }
        public byte NumberOfDecimals {
            get {
                return this.numberOfDecimals;
            }
            set {
                this.numberOfDecimals = value;
            }
        }
        public bool ShowDecimalPoint {
            get {
                return this.showDecimalPoint;
            }
            set {
                this.showDecimalPoint = value;
            }
        }
        public bool ShowZeros {
            get {
                return this.showZeros;
            }
            set {
                this.showZeros = value;
            }
        }
        public BlinkModeDLC247 BlinkMode {
            get {
                return this.blinkMode;
            }
            set {
                this.blinkMode = value;
            }
        }
        public CriteriaDLC Criteria1 {
            get {
                return this.criteria1;
            }
            set {
                this.criteria1 = value;
            }
        }
        public double CriteriaValue1 {
            get {
                return this.criteriaValue1;
            }
            set {
                this.criteriaValue1 = value;
            }
        }
        public CriteriaDLC Criteria2 {
            get {
                return this.criteria2;
            }
            set {
                this.criteria2 = value;
            }
        }
        public double CriterialValue2 {
            get {
                return this.criterialValue2;
            }
            set {
                this.criterialValue2 = value;
            }
        }
        public LogicOperatorDLC LogicOperator {
            get {
                return this.logicOperator;
            }
            set {
                this.logicOperator = value;
            }
        }
    }
}
