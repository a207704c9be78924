/*
 * Settings for one condition of a single-colour LED: the condition, its blinking and the 0–255
 * value the LED takes, plus an integer Order.
 */
using System;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    [XmlInclude(typeof(RexingRgbLedConditionSettings))]
    public class RexingLedConditionSettings
    {
        #region Fields
        private int order;
        private ConditionRexing condition;
		private BlinkingRexing blinking;
		private byte color;
		#endregion

		#region Public properties
		public int Order
		{
			get
			{
				return this.order;
			}
			set
			{
				this.order = value;
			}
		}
		
		public ConditionRexing Condition
		{
			get
			{
				return this.condition;
			}
			set
			{
				this.condition = value;
			}
		}
		
		public BlinkingRexing Blinking
		{
			get
			{
				return blinking;
			}
			set
			{
				blinking = value;
			}
		}

		/// <summary>
		/// The value a single-colour LED gets while the condition holds (0 off, 255 full).
		/// </summary>
		public byte Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}
		#endregion

		#region Constructors

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; all fields keep their defaults, so
        /// order and colour start at 0, which means off.
        /// </summary>
        public RexingLedConditionSettings() {
        }        
		#endregion
    }
}
