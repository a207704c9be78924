/*
 * A serialisable RGB colour for one LED, each channel a byte from 0 to 255, together with how the
 * LED blinks.
 */
using System;

namespace BririRo.ConfigurationSettings.Rexing
{
	/// <summary>
	/// Must be Serializable because the serializable WizardSettingsRexing holds these as fields.
	/// </summary>
	[Serializable]
	public class LedColorRexing
	{
		#region Fields
		private byte red;
		private byte green;
		private byte blue;
		private BlinkingRexing blinkingRexing;
		#endregion
		#region Public properties
		public byte Red
		{
			get { return this.red; }
			set { this.red = value; }
		}
		
		public byte Green {
			get { return this.green; }
			set { this.green = value; }
		}
		
		public byte Blue {
			get { return this.blue; }
			set { this.blue = value; }
		}

		public BlinkingRexing Blinking
		{
			get
			{
				return blinkingRexing;
			}
			set
			{
				blinkingRexing = value;
			}
		}
		#endregion
	}
}
