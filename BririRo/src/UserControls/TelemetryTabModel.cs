using System;
using System.Collections.Generic;
using BririRo.Common;
using BririRo.Framework.SharedMemory;

namespace BririRo.UserControls
{
	internal enum UnitSystem
	{
		Metric,
		Imperial
	}

	internal enum ChipKind
	{
		Normal
	}

	internal enum SectionLayout
	{
		Card
	}

	internal static class TelemetryFormat
	{
		/// <summary>
		/// The text of a value the data does not hold.
		/// </summary>
		public const string Missing = "\u2014";
	}

	internal sealed class TelemetryContext
	{
		public int[] XSimSlots;
		public UnitSystem Units;

		/// <summary>
		/// The shared data the values are read from; null while no simulator is active.
		/// </summary>
		public SharedBririRoData Data;

		/// <summary>
		/// The simulator the data comes from.
		/// </summary>
		public IDataInputPlugin Active;

		/// <summary>
		/// This reads user settings on every access and is true unless standard units are chosen.
		/// </summary>
		public bool Metric
		{
			get { return !Properties.Settings.Default.DashboardDisplayStandardUnits; }
		}

		/// <summary>
		/// Whether values are shown in metric units: the unit system chosen in the window.
		/// </summary>
		public bool UseMetric
		{
			get { return Units == UnitSystem.Metric; }
		}
	}

	/// <summary>
	/// One value of a section: its label, its raw value and its text. Valid, when given, tells
	/// whether the data holds the value at all; IsStrValue marks a value that is text.
	/// </summary>
	internal sealed class TelemetrySensor
	{
		public string Label { get; private set; }
		public Func<TelemetryContext, object> Raw { get; private set; }
		public Func<TelemetryContext, string> Format { get; private set; }
		public Func<SharedBririRoData, bool> Valid { get; private set; }
		public bool IsStrValue { get; private set; }

		public TelemetrySensor(string label, Func<TelemetryContext, object> raw, Func<TelemetryContext, string> format, Func<SharedBririRoData, bool> valid = null, bool isStrValue = false)
		{
			Label = label; Raw = raw; Format = format; Valid = valid; IsStrValue = isStrValue;
		}

		/// <summary>
		/// The value of that name in the data, with that many decimals.
		/// </summary>
		public TelemetrySensor(string label, string key, int decimals)
			: this(label, c => c.Data[key], c => Convert.ToDouble(c.Data[key]).ToString("F" + decimals), d => d.IsEnhanced(key, null))
		{
		}
	}

	internal sealed class FlagField
	{
		public string Label { get; private set; }
		public Func<SharedBririRoData, bool> IsOn { get; private set; }
		public ChipKind Kind { get; private set; }

		public FlagField(string label, Func<SharedBririRoData, bool> isOn, ChipKind kind = ChipKind.Normal)
		{
			Label = label; IsOn = isOn; Kind = kind;
		}
	}

	internal sealed class TelemetrySection
	{
		public string Tab { get; private set; }
		public string Title { get; set; }
		public string Icon { get; set; }
		public SectionLayout Layout { get; private set; }
		public List<TelemetrySensor> Sensors { get; set; }
		public List<FlagField> Flags { get; private set; }

		/// <summary>
		/// This stays null unless assigned.
		/// </summary>
		public Func<SharedBririRoData, float[]> TyreTemps { get; set; }

		/// <summary>
		/// Returns the section so calls can be chained while it is built.
		/// </summary>
		public TelemetrySection Value(string label, Func<TelemetryContext, double> raw, Func<TelemetryContext, string> format)
		{
			Sensors.Add(new TelemetrySensor(label, c => raw(c), format));
			return this;
		}

		public TelemetrySection Text(string label, Func<TelemetryContext, string> text)
		{
			// Text entries reuse the value list with Raw fixed at 0, so only Format carries
			// content.
			return Value(label, _ => 0, c => text(c));
		}

		public TelemetrySection Flag(string label, Func<SharedBririRoData, bool> isOn, ChipKind kind = ChipKind.Normal)
		{
			Flags.Add(new FlagField(label, isOn, kind));
			return this;
		}

		public TelemetrySection(string tab, string title, SectionLayout layout = SectionLayout.Card)
		{
			Tab = tab; Title = title; Layout = layout;
			// Both lists exist from construction, so Value and Flag never meet a null list.
			Sensors = new List<TelemetrySensor>();
			Flags = new List<FlagField>();
		}

		/// <summary>
		/// A section on a tab of its own title, filled through its initialiser.
		/// </summary>
		public TelemetrySection()
			: this(null, null)
		{
		}
	}
}
