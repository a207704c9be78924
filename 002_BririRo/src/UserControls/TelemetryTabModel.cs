using System;
using System.Collections.Generic;
using BririRo.Framework.Settings;
using BririRo.Framework.SharedMemory;

namespace BririRo.UserControls
{
	internal sealed class TelemetryContext
	{
		public int[] XSimSlots;
		public UnitSystem Units;

		/// <summary>
		/// This reads user settings on every access and is true unless standard units are chosen.
		/// </summary>
		public bool Metric
		{
			get { return !UserSettings.GetUserSettings().DashboardDisplayStandardUnits; }
		}
	}

	internal sealed class ValueField
	{
		public string Label { get; private set; }
		public Func<TelemetryContext, double> Raw { get; private set; }
		public Func<TelemetryContext, string> Format { get; private set; }

		public ValueField(string label, Func<TelemetryContext, double> raw, Func<TelemetryContext, string> format)
		{
			Label = label; Raw = raw; Format = format;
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
		public string Title { get; private set; }
		public SectionLayout Layout { get; private set; }
		public List<ValueField> Values { get; private set; }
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
			Values.Add(new ValueField(label, raw, format));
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
			Values = new List<ValueField>();
			Flags = new List<FlagField>();
		}
	}
}
