/*
 * Feeds Nascar Racing 2003 telemetry into the plugin framework as a DataInputPluginBase. OnAttach
 * resets every cached value and starts a worker thread on ReadData. OnDetach raises shouldStop and
 * waits for that thread to end. ProcessNewSample pulls five telemetry blocks through Module1.ex,
 * converts them (temperatures to kelvin, clutch inverted, speed as a vector length) and stores
 * them in private fields. The override properties only return those fields, so readers see
 * whatever the last sample left. OnAttach must run before the tire getters are used, because the
 * tire arrays are created there.
 */
namespace NascarRacing2003
{
	using System;
	using System.Threading;
	using System.Drawing;
	using System.Windows.Forms;
	using BririRo.Common;
	using BririRo.Common.Logging;
	using BririRo.Framework.Conversions;

	internal partial class NascarRacing2003Plugin : DataInputPluginBase
	{
		public NascarRacing2003Plugin()
		{
			// Both spellings of the sim's process name, returned unchanged by SimProcessName.
			procs = new string[] { "NR2003", "nr2003" };
		}

		public override void OnAttach()
		{
			TextFileLogger.LogMessage("Nascar Racing 2003 plugin loaded");

			// Clearing every value here means a second attach starts from zeros instead of the
			// readings left by the previous session. shouldStop is also cleared before the thread
			// starts, undoing the true left by an earlier OnDetach.
			rpm = 0;
			gear = 0;
			speed = 0.0;
			brake = 0.0;
			throttle = 0.0;
			clutch = 0.0;
			yellowFlag = false;
			redFlag = false;
			greenFlag = false;
			waterTemp = 0.0;
			oilPressure = 0.0;
			oilTemp = 0.0;
			shiftLight = false;
			waterTempWarning = false;
			fuelPressureWarning = false;
			oilWarning = false;
			tirePressure = new double[4] { 0.0, 0.0, 0.0, 0.0 };
			tireTempLF = new double[3] { 0.0, 0.0, 0.0 };
			tireTempRF = new double[3] { 0.0, 0.0, 0.0 };
			tireTempLR = new double[3] { 0.0, 0.0, 0.0 };
			tireTempRR = new double[3] { 0.0, 0.0, 0.0 };
			shouldStop = false;

			// ReadData runs on its own thread, so OnAttach returns at once.
			workingThread = new Thread(new ThreadStart(ReadData));
			workingThread.Start();
		}

		public override void OnDetach()
		{
			TextFileLogger.LogMessage("NR2003 plugin unloaded");

			// Set before the wait below, which ends only when workingThread has stopped running.
			shouldStop = true;

			if (workingThread != null)
			{
				TextFileLogger.LogMessage("NR2003: waiting for workingThread->IsAlive == false");
				// Spins without sleeping, so OnDetach returns only after the thread has finished.
				while (workingThread.IsAlive)
				{ }
				TextFileLogger.LogMessage("NR2003: workingThread->IsAlive is false");
			}
		}

		private unsafe void ProcessNewSample()
		{
			// Each block is fetched separately and skipped when its pointer is null, so the fields
			// for that block keep their last values.
			PapyTelem.TireData* tireData = (PapyTelem.TireData*)Module1.ex(PapyTelem.eSimDataType.TireData);
			if (tireData != null)
			{
				tirePressure[0] = tireData->PressureLF;
				tirePressure[1] = tireData->PressureRF;
				tirePressure[2] = tireData->PressureLR;
				tirePressure[3] = tireData->PressureRR;

				// Left-side wheels fill their arrays Right, Center, Left, while right-side wheels
				// fill Left, Center, Right. The WheelXTemp getters pick indices to match, e.g.
				// WheelFrontLeftTempLeft reads tireTempLF[2], which holds PavementLFLeft.
				tireTempLF[0] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementLFRight);
				tireTempLF[1] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementLFCenter);
				tireTempLF[2] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementLFLeft);

				tireTempRF[0] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementRFLeft);
				tireTempRF[1] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementRFCenter);
				tireTempRF[2] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementRFRight);

				tireTempLR[0] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementLRRight);
				tireTempLR[1] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementLRCenter);
				tireTempLR[2] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementLRLeft);

				tireTempRR[0] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementRRLeft);
				tireTempRR[1] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementRRCenter);
				tireTempRR[2] = BririRoConvert.Instance.CelsiusToKelvin((double)tireData->PavementRRRight);
			}

			PapyTelem.GaugeData* gaugeData = (PapyTelem.GaugeData*)Module1.ex(PapyTelem.eSimDataType.Gauges);
			if (gaugeData != null)
			{
				waterTemp = BririRoConvert.Instance.CelsiusToKelvin((double)gaugeData->WaterTemp);
				oilPressure = gaugeData->OilPress;
				oilTemp = BririRoConvert.Instance.CelsiusToKelvin((double)gaugeData->OilTemp);
				// Warnings is a bit set: bit 0 is the shift light, bit 1 water temperature, bit 2
				// fuel pressure and bit 3 oil. For Warnings = 0x05, shiftLight and
				// fuelPressureWarning become true and the other two false. Shifting after masking
				// does not change the zero test.
				shiftLight = (gaugeData->Warnings & 0x01) != 0;
				waterTempWarning = ((gaugeData->Warnings & 0x02) >> 1) != 0;
				fuelPressureWarning = ((gaugeData->Warnings & 0x04) >> 2) != 0;
				oilWarning = ((gaugeData->Warnings & 0x08) >> 3) != 0;
			}

			PapyTelem.DrivelineData* driveLineData = (PapyTelem.DrivelineData*)Module1.ex(PapyTelem.eSimDataType.Driveline);
			if (driveLineData != null)
			{
				// Floor, then clamp: 4999.9 gives 4999, and -12.7 floors to -13 and is stored as
				// 0.
				var curRpm = (int)Math.Floor(driveLineData->EngineRPM);
				rpm = curRpm;

				if (curRpm < 0)
				{
					rpm = 0;
				}
			}

			PapyTelem.DriverInput* driverInput = (PapyTelem.DriverInput*)Module1.ex(PapyTelem.eSimDataType.DriverInput);
			if (driverInput != null)
			{
				// Any negative gear collapses to -1, e.g. -2 is stored as -1; zero and positive
				// values pass through.
				var curGear = (int)driverInput->Gear;
				gear = curGear;

				if (curGear < 0)
				{
					gear = -1;
				}

				brake = driverInput->Brake;
				throttle = driverInput->Throttle;
				// Stored inverted, so a raw Clutch of 0.25 becomes 0.75.
				clutch = 1.0 - driverInput->Clutch;
			}

			PapyTelem.ChassisData* chassisData = (PapyTelem.ChassisData*)Module1.ex(PapyTelem.eSimDataType.Chassis);
			if (chassisData != null)
			{
				var speedX = chassisData->VelocityX;
				var speedY = chassisData->VelocityY;
				var speedZ = chassisData->VelocityZ;

				// Speed is the length of the velocity vector, so direction is ignored: (3, 4, 0)
				// gives 5.
				speed = Math.Sqrt(speedX * speedX + speedY * speedY + speedZ * speedZ);
			}
		}

		public override bool SupportsConfigurationScreen
		{
			get
			{
				return true;
			}
		}

		public override BaseConfigForm PluginConfigForm
		{
			get
			{
				// A new form bound to this plugin is built on every read.
				return new ConfigurationForm(this);
			}
		}

		public override Image PluginImage
		{
			// Loads the embedded Image.png and decodes a new Image on every read.
			get { return Image.FromStream(GetType().Assembly.GetManifestResourceStream("Image.png")); }
		}

		public override string PluginName
		{
			get { return "Nascar Racing 2003"; }
		}

		public override string[] SimProcessName
		{
			get { return procs; }
		}

		public override string SimVersion
		{
			get { return "1.0"; }
		}

		public override int RPM
		{
			get { return rpm; }
		}

		public override int Gear
		{
			get { return gear; }
		}

		public override double Speed
		{
			get { return speed; }
		}

		public override double Brake
		{
			get { return brake; }
		}

		public override double Throttle
		{
			get { return throttle; }
		}

		public override double Clutch
		{
			get { return clutch; }
		}

		public override bool YellowFlag
		{
			get { return yellowFlag; }
		}

		public override bool RedFlag
		{
			get { return redFlag; }
		}

		public override bool GreenFlag
		{
			get { return greenFlag; }
		}

		public override double WaterTemp
		{
			get { return waterTemp; }
		}

		public override double OilPressBar
		{
			get { return oilPressure; }
		}

		public override double OilTemp
		{
			get { return oilTemp; }
		}

		public override bool ShiftLight
		{
			get { return shiftLight; }
		}

		public override bool WaterTempWarning
		{
			get { return waterTempWarning; }
		}

		public override bool FuelPressureWarning
		{
			get { return fuelPressureWarning; }
		}

		public override bool OilWarning
		{
			get { return oilWarning; }
		}

		public override double WheelFrontLeftPressure
		{
			get { return tirePressure[0]; }
		}

		public override double WheelFrontRightPressure
		{
			get { return tirePressure[1]; }
		}

		public override double WheelRearLeftPressure
		{
			get { return tirePressure[2]; }
		}

		public override double WheelRearRightPressure
		{
			get { return tirePressure[3]; }
		}

		public override double WheelFrontLeftTempLeft
		{
			get { return tireTempLF[2]; }
		}

		public override double WheelFrontLeftTempCenter
		{
			get { return tireTempLF[1]; }
		}

		public override double WheelFrontLeftTempRight
		{
			get { return tireTempLF[0]; }
		}

		public override double WheelFrontRightTempLeft
		{
			get { return tireTempRF[0]; }
		}

		public override double WheelFrontRightTempCenter
		{
			get { return tireTempRF[1]; }
		}

		public override double WheelFrontRightTempRight
		{
			get { return tireTempRF[2]; }
		}

		public override double WheelRearLeftTempLeft
		{
			get { return tireTempLR[2]; }
		}

		public override double WheelRearLeftTempCenter
		{
			get { return tireTempLR[1]; }
		}

		public override double WheelRearLeftTempRight
		{
			get { return tireTempLR[0]; }
		}

		public override double WheelRearRightTempLeft
		{
			get { return tireTempRR[0]; }
		}

		public override double WheelRearRightTempCenter
		{
			get { return tireTempRR[1]; }
		}

		public override double WheelRearRightTempRight
		{
			get { return tireTempRR[2]; }
		}

		/// <summary>
		/// Written by OnAttach and ProcessNewSample, read by the override getters.
		/// </summary>
		private int rpm;
		private int gear;
		private double speed;
		private double brake;
		private double throttle;
		private double clutch;
		private bool yellowFlag;
		private bool redFlag;
		private bool greenFlag;
		private bool shouldStop;
		private double waterTemp;
		private double oilPressure;
		private double oilTemp;
		private bool shiftLight;
		private bool waterTempWarning;
		private bool fuelPressureWarning;
		private bool oilWarning;
		/// <summary>
		/// Four entries ordered LF, RF, LR, RR, matching the four wheel pressure getters.
		/// </summary>
		private double[] tirePressure;
		private double[] tireTempLF;
		private double[] tireTempRF;
		private double[] tireTempLR;
		private double[] tireTempRR;
		private string[] procs;
		/// <summary>
		/// Created in OnAttach; OnDetach waits on it.
		/// </summary>
		private Thread workingThread;
	}
}
