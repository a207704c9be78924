using System;
using System.Drawing;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace BririRo.ConfigurationSettings.Rexing
{
	/// <summary>
	/// Two colours for the speed-limiter pattern: colour 1 is Red1/Green1/Blue1 and colour 2 is
	/// Red2/Green2/Blue2. Both start as 0, 0, 0 until set.
	/// </summary>
	[Serializable]
    public class SpeedLimiterAlternatePatternSettingsRexing
    {
		#region Fields
		private BlinkingRexing alternatingSpeed;
		private byte red1;
		private byte green1;
		private byte blue1;
		private byte red2;
		private byte green2;
		private byte blue2;
		#endregion

		#region Public properties

		public BlinkingRexing AlternatingSpeed
		{
			get
			{
				return alternatingSpeed;
			}
			set
			{
				alternatingSpeed = value;
			}
		}
		
		public byte Red1
		{
			get { return this.red1; }
			set { this.red1 = value; }
		}
		
		public byte Green1
		{
			get { return this.green1; }
			set { this.green1 = value; }
		}
		
		public byte Blue1
		{
			get { return this.blue1; }
			set { this.blue1 = value; }
		}
		
		public byte Red2
		{
			get { return this.red2; }
			set { this.red2 = value; }
		}
		
		public byte Green2
		{
			get { return this.green2; }
			set { this.green2 = value; }
		}
		
		public byte Blue2
		{
			get { return this.blue2; }
			set { this.blue2 = value; }
		}

		/// <summary>
		/// Colour 1 as an HTML colour ("#RRGGBB"); the same value as Red1, Green1 and Blue1.
		/// </summary>
		[XmlIgnore, JsonIgnore]
		public string Color1RGB
		{
			get { return ColorTranslator.ToHtml(Color.FromArgb(this.red1, this.green1, this.blue1)); }
			set
			{
				Color color = ColorTranslator.FromHtml(value);
				this.red1 = color.R;
				this.green1 = color.G;
				this.blue1 = color.B;
			}
		}

		/// <summary>
		/// Colour 2 as an HTML colour; the same value as Red2, Green2 and Blue2.
		/// </summary>
		[XmlIgnore, JsonIgnore]
		public string Color2RGB
		{
			get { return ColorTranslator.ToHtml(Color.FromArgb(this.red2, this.green2, this.blue2)); }
			set
			{
				Color color = ColorTranslator.FromHtml(value);
				this.red2 = color.R;
				this.green2 = color.G;
				this.blue2 = color.B;
			}
		}
		#endregion

		/// <summary>
		/// A copy of the pattern to try out without changing these settings.
		/// </summary>
		public SpeedLimiterAlternatePatternSettingsRexing GetPattern()
		{
			return (SpeedLimiterAlternatePatternSettingsRexing)this.MemberwiseClone();
		}
	}
}
