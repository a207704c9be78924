using System;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Data.Property;
using BririRo.Common.UsbLibrary;
using BririRo.Controls;
using BririRo.ConfigurationSettings.GearIndicators;
using BririroUIControls;

namespace BririRo.Plugins.GearIndicators.GI160
{
	/// <summary>
	/// A GearValue of 0 with colour OFF makes the serializer send no gear packets.
	/// </summary>
	internal class GearIndicatorState
	{
		public byte GearValue { get; set; }
		public LedColorGI Color { get; set; }
		public bool Blinking { get; set; }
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
	}
}
