using System;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicators.GI160
{
	/// <summary>
	/// A GearValue of 0 with colour OFF makes the serializer send no gear packets.
	/// </summary>
	internal class GearIndicatorState
	{
		public byte GearValue { get; set; }
		public LedColorGI Color { get; set; } = LedColorGI.OFF;
		public bool Blinking { get; set; }

		public override bool Equals(object obj) => obj is GearIndicatorState other && other.GearValue == GearValue && other.Color == Color && other.Blinking == Blinking;

		public override int GetHashCode() => GearValue;
	}

	internal class GI160EvaluatorResult : AbstractEvaluatorResult
	{
		public GI160EvaluatorResult()
		{
			// Six non-null default lights for results built without an initializer.
			ShiftLights = Enumerable.Range(0, 6).Select(i => new ShiftLightState()).ToArray();
		}

		public ShiftLightState[] ShiftLights { get; set; }
		public GearIndicatorState GearIndicator { get; set; }

		/// <summary>
		/// The lights that are set and not off, and the gear when it has a value.
		/// </summary>
		public override int Length => ShiftLights.Count(l => l != null && l.Color != LedColorGI.OFF) + (GearIndicator.GearValue != 0 ? 1 : 0);

		/// <summary>
		/// Equal results send the same packets, so the plugin does not send the second one.
		/// </summary>
		public override bool Equals(object obj) => obj is GI160EvaluatorResult other && Equals(other.GearIndicator, GearIndicator) && other.ShiftLights.SequenceEqual(ShiftLights);

		public override int GetHashCode() => GearIndicator.GetHashCode();
	}
}
