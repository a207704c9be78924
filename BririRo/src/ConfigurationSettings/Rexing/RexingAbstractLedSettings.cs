/*
 * Serializable base for one LED's settings: its index and the conditions that colour it. The
 * XmlInclude attributes let XmlSerializer round-trip the RGB and single-colour subclasses when
 * they are stored as this base type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BririRo.ConfigurationSettings.Rexing;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable,
     XmlInclude(typeof(RexingRgbLedSettings)),
     XmlInclude(typeof(RexingLedSettings))]
    public abstract class RexingAbstractLedSettings
    {
        private byte ledIndex;
        /// <summary>
        /// The evaluator tries these from the highest Order down and applies the first that holds.
        /// An empty list leaves the LED dark.
        /// </summary>
        private List<RexingLedConditionSettings> conditions;

        protected RexingAbstractLedSettings()
        {
        }

        protected RexingAbstractLedSettings(byte ledIndex)
        {
            this.ledIndex = ledIndex;
        }

        public byte LedIndex
        {
            get { return ledIndex; }
            set { ledIndex = value; }
        }

        public List<RexingLedConditionSettings> Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }
    }
}
