/*
 * Describes one LED as a serializable record: a position given by Order, ByteIndex and BitIndex,
 * four conditions for steady, slow, normal and fast blinking, and a colour with a description.
 * Every property stores or returns its field unchanged, so nothing here checks that the indexes
 * fit a device or that a condition is set.
 */
using System;


namespace BririRo.ConfigurationSettings.SimracingHardware
{
    /// <summary>
    /// Summary description for LedSettingsSRH.
    /// </summary>
    [Serializable]
    public class LedSettingsSRH
    {
        /// <summary>
        /// Byte fields limit each value to 0 to 255.
        /// </summary>
        private byte _Order;
        private byte _ByteIndex;
        private byte _BitIndex;
        /// <summary>
        /// All four condition references start null; a ConditionSRH created for one of them starts
        /// with AlwaysTrue set.
        /// </summary>
        ConditionSRH _NoBlinkCondition;
        ConditionSRH _BlinkSlowCondition;
        ConditionSRH _BlinkNormCondition;
        ConditionSRH _BlinkFastCondition;


        public byte Order
        {
            get => this._Order;
            set => this._Order = value;
        }

        public byte ByteIndex
        {
            get => this._ByteIndex;
            set => this._ByteIndex = value;
        }

        public byte BitIndex
        {
            get => this._BitIndex;
            set => this._BitIndex = value;
        }

        public ConditionSRH NoBlinkCondition
        {
            get => this._NoBlinkCondition;
            set => this._NoBlinkCondition = value;
        }

        public ConditionSRH BlinkSlowCondition
        {
            get => this._BlinkSlowCondition;
            set => this._BlinkSlowCondition = value;
        }

        public ConditionSRH BlinkNormCondition
        {
            get => this._BlinkNormCondition;
            set => this._BlinkNormCondition = value;
        }

        public ConditionSRH BlinkFastCondition
        {
            get => this._BlinkFastCondition;
            set => this._BlinkFastCondition = value;
        }

        /// <summary>
        /// The colour chosen for the LED on the ProRace2 page, and its tooltip there.
        /// </summary>
        public System.Drawing.Color Color { get; set; }

        public string Description { get; set; }
    }
}
