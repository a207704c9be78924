/*
 * Feeds X-Sim values into the program as a data-input plugin. Each value property reads the shared
 * block named by MEMORY_NAME through Evaluator, using that value's item from Settings, which is
 * looked up again on every read. OnAttach creates the reader, OnDataAcquisitionStart opens it and
 * OnDetach disposes it and sets it to null; Evaluator returns 0 for a null reader. The config form
 * builds one row per DataItems member and writes the rows back into Settings through reflection.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Presentation.Forms;
using BririRo.ConfigurationSettings;
using BririRo.Framework.SharedMemory;
using BririRo.Plugins.Simulators.X_Sim.ConfigControls;

namespace BririRo.Plugins.XSim;

internal sealed class XSimPlugin : DataInputPluginBase
{
	internal const string DUMMY_PROCESS_NAME = "dgsj374ggfdg&^%TF89u9ujh8h&^%FDS£$RCV";

	/// <summary>
	/// The Global\ prefix names the mapping in the global kernel namespace instead of the
	/// session's.
	/// </summary>
	internal const string MEMORY_NAME = "Global\\xsimgaugeslot";

	/// <summary>
	/// Created in OnAttach, opened in OnDataAcquisitionStart, and null before attach and after
	/// detach.
	/// </summary>
	private SharedMemoryReader<XSimData> mSharedMemory;

	/// <summary>
	/// The one name SimProcessName returns, holding the same text as DUMMY_PROCESS_NAME.
	/// </summary>
	private static readonly string[] procs = new string[1] { "dgsj374ggfdg&^%TF89u9ujh8h&^%FDS£$RCV" };

	/// <summary>
	/// Which slot each value comes from and how it is scaled: the program's settings (XSimSettings
	/// of the loaded profile), and every value reads 0 until an item is set.
	/// </summary>
	public XSimPluginSettings Settings => BririRo.Configuration.Instance.ConfigurationSettings.XSimSettings;

	/// <summary>
	/// One row per data item (its slot and scaling); OK saves each row into its entry of the
	/// X-Sim section.
	/// </summary>
	public override BaseConfigForm PluginConfigForm
	{
		get
		{
			// A top-down column with no wrapping and a scrollbar, so each row stays on its own
			// line.
			var rows = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			// Every DataItems member gets a row, so a new member needs a matching property for
			// SettingOf, or GetValue is called on null and throws.
			foreach (DataItems item in Enum.GetValues(typeof(DataItems)))
			{
				var row = new SingleDataItemConfig();
				// The cast needs that property to hold an XSimDataItemSettings.
				row.Initialize((XSimDataItemSettings)SettingOf(item).GetValue(Settings), item);
				rows.Controls.Add(row);
			}
			var panel = new UserControl { Size = new Size(730, 500) };
			panel.Controls.Add(rows);
			return new GenericConfigForm(panel, () =>
			{
				// Stores each row's Save result into its item's property, then returns true.
				foreach (SingleDataItemConfig row in rows.Controls)
					SettingOf(row.DataItem).SetValue(Settings, row.Save());
				return true;
			}) { Plugin = this };
		}
	}

	/// <summary>
	/// The entry of XSimPluginSettings for an item: named as the item, or with "Settings" after it.
	/// </summary>
	private static PropertyInfo SettingOf(DataItems item) =>
		typeof(XSimPluginSettings).GetProperty(item.ToString()) ?? typeof(XSimPluginSettings).GetProperty(item + "Settings");

	public override bool SupportsConfigurationScreen => true;

	public override string SimVersion
	{
		get
		{
			return null;
		}
	}

	public override Image PluginImage
	{
		get
		{
			return null;
		}
	}

	public override string PluginName
	{
		get
		{
			return "X-Sim";
		}
	}

	public override string[] SimProcessName
	{
		get
		{
			return procs;
		}
	}

	public override int Gear
	{
		get
		{
			// Example: a slot of 3000 that matches neither gear code, with factor 1000,
			// DivideOrMultiply true and AddFactor 0, gives 3.
			return Evaluator.EvaluateGearPosition(mSharedMemory, Settings.GearIndicatorSettings);
		}
	}

	public override int RPM
	{
		get
		{
			// Math.Round rounds halves to even, so a scaled 2500.5 gives 2500.
			return Evaluator.EvaluateGenericIntValue(mSharedMemory, Settings.RpmSettings);
		}
	}

	public override double Speed
	{
		get
		{
			// Example: a slot of 1234 with factor 10 and DivideOrMultiply true gives 123.4, plus
			// AddFactor.
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.SpeedSettings);
		}
	}

	public override double WaterTemp
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WaterTempSettings);
		}
	}

	public override double Fuel
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.FuelLitersSettings);
		}
	}

	public override double OilTemp
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.OilTempSettings);
		}
	}

	public override double OilPressBar
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.OilPressSettings);
		}
	}

	public override double TurboPressure
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.TurboPressSettings);
		}
	}

	public override double WheelFrontLeftPressure
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFLPress);
		}
	}

	public override double WheelFrontLeftTempBrake
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFLBrakeTemp);
		}
	}

	public override double WheelFrontLeftTempLeft
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFLTempLeft);
		}
	}

	public override double WheelFrontLeftTempCenter
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFLTempCenter);
		}
	}

	public override double WheelFrontLeftTempRight
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFLTempRight);
		}
	}

	public override double WheelFrontRightPressure
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFRPress);
		}
	}

	public override double WheelFrontRightTempBrake
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFRBrakeTemp);
		}
	}

	public override double WheelFrontRightTempLeft
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFRTempLeft);
		}
	}

	public override double WheelFrontRightTempCenter
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFRTempCenter);
		}
	}

	public override double WheelFrontRightTempRight
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelFRTempRight);
		}
	}

	public override double WheelRearLeftPressure
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRLPress);
		}
	}

	public override double WheelRearLeftTempBrake
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRLBrakeTemp);
		}
	}

	public override double WheelRearLeftTempLeft
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRLTempLeft);
		}
	}

	public override double WheelRearLeftTempCenter
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRLTempCenter);
		}
	}

	public override double WheelRearLeftTempRight
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRLTempRight);
		}
	}

	public override double WheelRearRightPressure
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRRPress);
		}
	}

	public override double WheelRearRightTempBrake
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRRBrakeTemp);
		}
	}

	public override double WheelRearRightTempLeft
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRRTempLeft);
		}
	}

	public override double WheelRearRightTempCenter
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRRTempCenter);
		}
	}

	public override double WheelRearRightTempRight
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.WheelRRTempRight);
		}
	}

	public override int Position
	{
		get
		{
			// Integer values are scaled as doubles first and then rounded.
			return Evaluator.EvaluateGenericIntValue(mSharedMemory, Settings.PositionSettings);
		}
	}

	public override int CurrentLap
	{
		get
		{
			return Evaluator.EvaluateGenericIntValue(mSharedMemory, Settings.CurrentLapSettings);
		}
	}

	public override double LastLapTime
	{
		get
		{
			// Slots hold ints, so fractions need a divide factor: a slot of 83456 divided by 1000
			// gives 83.456.
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.LastLapTime);
		}
	}

	public override double BestLapTime
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.BestLapTime);
		}
	}

	public override double CurrentLapTime
	{
		get
		{
			return Evaluator.EvaluateGenericDoubleValue(mSharedMemory, Settings.CurrentLapTime);
		}
	}

	public override void OnAttach()
	{
		// Only constructs the reader; the mapping is opened in OnDataAcquisitionStart.
		mSharedMemory = new SharedMemoryReader<XSimData>(MEMORY_NAME);
		mSharedMemory.AutoRelease = true;
	}

	public override void OnDataAcquisitionStart()
	{
		// Needs OnAttach to have run first; if the reader is null, this throws.
		mSharedMemory.OpenSharedMemory();
	}

	public override void OnDetach()
	{
		// Needs an attached reader; a second OnDetach throws. Setting the field to null afterwards
		// makes the value getters return 0 instead of using a disposed reader.
		mSharedMemory.Dispose();
		mSharedMemory = null;
	}
}
