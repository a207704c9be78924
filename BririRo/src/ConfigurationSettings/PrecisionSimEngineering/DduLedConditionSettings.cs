/*
 * Holds one serializable LED rule: an order number, a condition and a blinking value, plus red,
 * green and blue bytes that are each limited to 0–255 by their type; the class only stores these
 * and checks nothing.
 */
using System;

namespace BririRo.ConfigurationSettings.PrecisionSimEngineering
{
	[Serializable]
	public class DduLedConditionSettings
	{
		private int order;

		private ConditionPSE condition;

		private BlinkingPSE blinking;

		private byte red;

		private byte green;

		private byte blue;

		public int Order
		{
			get { return order; }
			set { order = value; }
		}

		public ConditionPSE Condition { get { return condition; } set { condition = value; } }

		public BlinkingPSE Blinking { get { return blinking; } set { blinking = value; } }

		public byte Red { get { return red; } set { red = value; } }

		public byte Green { get { return green; } set { green = value; } }

		public byte Blue { get { return blue; } set { blue = value; } }
	}
}
