using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Framework;
using BririRo.Framework.SharedMemory;

namespace BririRo.Plugins.EuroTruck2Sim
{
    /// <summary>
    /// Truck simulator input. Values come from the shared memory block named by MEMORY_NAME, read
    /// as EuroTruck2SimData.
    /// </summary>
    sealed internal class EuroTruck2SimPlugin : DataInputPluginBase
    {
        /// <summary>
        /// Must match exactly the name used by whatever creates the block; with any other name,
        /// nothing is found to read.
        /// </summary>
        const string MEMORY_NAME = "$BririRo-EuroTruck2Sim$";

        SharedMemoryReader<EuroTruck2SimData> mSharedMemory;

        /// <summary>
        /// Process name without the extension, used to detect that the game is running.
        /// </summary>
        static readonly string[] procs =
        {
            "eurotrucks2"
        };

        public override void OnAttach()
        {
        }

        public override void OnDataAcquisitionStart()
        {
        }

        public override void OnDetach()
        {
        }

        public override void OnUnload()
        {
        }

        public override BaseConfigForm PluginConfigForm
        {
            get { return null; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override System.Drawing.Image PluginImage
        {
            get { return null; }
        }

        public override string PluginName
        {
            get { return null; }
        }

        public override string PluginNotes
        {
            get { return null; }
        }

        public override string[] SimProcessName
        {
            get { return null; }
        }

        public override string SimVersion
        {
            get { return null; }
        }

        public override double Speed
        {
            get { return 0; }
        }

        public override int Gear
        {
            get { return 0; }
        }

        public override int RPM
        {
            get { return 0; }
        }

        public override double Throttle
        {
            get { return 0; }
        }

        public override double Brake
        {
            get { return 0; }
        }

        public override double Clutch
        {
            get { return 0; }
        }

        public override double Fuel
        {
            get { return 0; }
        }

        public override bool HandBrake
        {
            get { return true; }
        }

        public override bool FuelQuantityWarning
        {
            get { return true; }
        }

        public override bool MotorBrake
        {
            get { return true; }
        }

        /// <summary>
        /// Named in bar while the shared data holds psi. 1 psi is about 0.0689 bar, so 50 psi is
        /// about 3.45 bar.
        /// </summary>
        public override double OilPressBar
        {
            get { return 0; }
        }

        public override bool OilWarning
        {
            get { return true; }
        }

        public override double WaterTemp
        {
            get { return 0; }
        }

        public override bool WaterTempWarning
        {
            get { return true; }
        }

        public override bool BatteryWarning
        {
            get { return true; }
        }

        public override bool AdBlueWarning
        {
            get { return true; }
        }

        public override bool LightsFullBeam
        {
            get { return true; }
        }

        public override bool Wipers
        {
            get { return true; }
        }

        public override bool HeadLights
        {
            get { return true; }
        }

        public override bool TurnLightRight
        {
            get { return true; }
        }

        public override bool TurnLightLeft
        {
            get { return true; }
        }

        public override bool TurnLightAny
        {
            get { return true; }
        }

        public override double OilTemp
        {
            get { return 0; }
        }

        /// <summary>
        /// Metres per second, as in the shared data. 25 m/s equals 90 km/h.
        /// </summary>
        public override float CruiseControlSpeedMs
        {
            get { return 0; }
        }

        public override float OdometerKm
        {
            get { return 0; }
        }

        public override float AdBlueLiters
        {
            get { return 0; }
        }

        public override bool CruiseControlEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Psi, unlike OilPressBar, which is named in bar.
        /// </summary>
        public override float BrakeAirPressurePsi
        {
            get { return 0; }
        }

        public override bool BrakeAirPressureWarning
        {
            get { return true; }
        }

        public override bool EmergencyBrakesActive
        {
            get { return true; }
        }

        /// <summary>
        /// Unsigned level, so 0 is the lowest value it can report.
        /// </summary>
        public override uint RetarderLevel
        {
            get { return 0; }
        }

        public override bool ParkingLights
        {
            get { return true; }
        }

        public override bool BeaconLights
        {
            get { return true; }
        }

        public override float DashboardBacklight
        {
            get { return 0; }
        }
    }
}
