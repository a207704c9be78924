using System.Drawing;
using BririRo.Common;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.XSim;

internal sealed class XSimPlugin : DataInputPluginBase
{
	/// <summary>
	/// This text is matched as a process name and must stay identical to the literal in procs.
	/// </summary>
	internal const string DUMMY_PROCESS_NAME = "dgsj374ggfdg&^%TF89u9ujh8h&^%FDS£$RCV";

	/// <summary>
	/// The Global prefix puts the mapping in the machine-wide kernel namespace, so it can be opened
	/// across user sessions.
	/// </summary>
	private const string MEMORY_NAME = "Global\\xsimgaugeslot";

	/// <summary>
	/// Typed on XSimData, so every read is marshalled using that struct's field order and fixed
	/// array sizes.
	/// </summary>
	private SharedMemoryReader<XSimData> mSharedMemory;

	/// <summary>
	/// Repeats the literal instead of referencing the constant, so any edit must change both
	/// places.
	/// </summary>
	private static readonly string[] procs = new string[1] { "dgsj374ggfdg&^%TF89u9ujh8h&^%FDS£$RCV" };

	public override BaseConfigForm PluginConfigForm
	{
		get
		{
			return null;
		}
	}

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
			return null;
		}
	}

	/// <summary>
	/// Returns an array so that one plugin can match more than one executable name.
	/// </summary>
	public override string[] SimProcessName
	{
		get
		{
			return null;
		}
	}

	public override int Gear
	{
		get
		{
			return 0;
		}
	}

	public override int RPM
	{
		get
		{
			return 0;
		}
	}

	public override double Speed
	{
		get
		{
			return 0.0;
		}
	}

	public override double WaterTemp
	{
		get
		{
			return 0.0;
		}
	}

	public override double Fuel
	{
		get
		{
			return 0.0;
		}
	}

	public override double OilTemp
	{
		get
		{
			return 0.0;
		}
	}

	public override double OilPressBar
	{
		get
		{
			return 0.0;
		}
	}

	public override double TurboPressure
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontLeftPressure
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontLeftTempBrake
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontLeftTempLeft
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontLeftTempCenter
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontLeftTempRight
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontRightPressure
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontRightTempBrake
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontRightTempLeft
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontRightTempCenter
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelFrontRightTempRight
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearLeftPressure
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearLeftTempBrake
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearLeftTempLeft
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearLeftTempCenter
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearLeftTempRight
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearRightPressure
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearRightTempBrake
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearRightTempLeft
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearRightTempCenter
	{
		get
		{
			return 0.0;
		}
	}

	public override double WheelRearRightTempRight
	{
		get
		{
			return 0.0;
		}
	}

	public override int Position
	{
		get
		{
			return 0;
		}
	}

	public override int CurrentLap
	{
		get
		{
			return 0;
		}
	}

	public override double LastLapTime
	{
		get
		{
			return 0.0;
		}
	}

	public override double BestLapTime
	{
		get
		{
			return 0.0;
		}
	}

	public override double CurrentLapTime
	{
		get
		{
			return 0.0;
		}
	}

	public override void OnAttach()
	{
	}

	public override void OnDataAcquisitionStart()
	{
	}

	public override void OnDetach()
	{
	}
}
