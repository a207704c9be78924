/*
 * Gives the dashboard its truck telemetry by reading the named shared memory block. OnAttach
 * creates the reader and OnDataAcquisitionStart opens the block; that order is needed because
 * opening uses the reader that attach built. OnDetach disposes the reader and clears the field.
 * Every property reads mSharedMemory.Data afresh on each get. Most pass values through, a few
 * convert units (m/s to km/h, psi to bar), and numeric flags become bools by a nonzero test.
 */
using BririRo.Common;
using BririRo.Common.Data;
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

        /// <summary>
        /// Null before OnAttach and again after OnDetach, so every telemetry property may only be
        /// read in between; otherwise reading Data dereferences null.
        /// </summary>
        SharedMemoryReader<EuroTruck2SimData> mSharedMemory;

        /// <summary>
        /// Bar per psi.
        /// </summary>
        const double PSI_TO_BAR = 0.0689476;

        /// <summary>
        /// Process name without the extension, used to detect that the game is running.
        /// </summary>
        static readonly string[] procs =
        {
            "eurotrucks2"
        };

        public override void OnAttach()
        {
            // A new reader is built on each attach, so attaching again after a detach never reuses
            // the disposed instance.
            mSharedMemory = new SharedMemoryReader<EuroTruck2SimData>(MEMORY_NAME);
            // Set before OnDataAcquisitionStart opens the block, so the setting is already in
            // place when opening happens.
            mSharedMemory.AutoRelease = true;
        }

        public override void OnDataAcquisitionStart()
        {
            // Depends on OnAttach having run first; called without it, mSharedMemory is null.
            mSharedMemory.OpenSharedMemory();
        }

        public override void OnDetach()
        {
            // Disposing and then clearing the field means OnDataAcquisitionStart needs a fresh
            // OnAttach before it can run again.
            mSharedMemory.Dispose();
            mSharedMemory = null;
        }

        public override void OnUnload()
        {
        }

        public override BaseConfigForm PluginConfigForm
        {
            // A new form is created on each request, with Plugin pointing back at this instance so
            // the form can reach it.
            get { return new ConfigurationForm { Plugin = this }; }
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
            get { return "Euro Truck Simulator 2"; }
        }

        public override string PluginNotes
        {
            get { return null; }
        }

        public override string[] SimProcessName
        {
            get { return procs; }
        }

        public override string SimVersion
        {
            get { return null; }
        }

        public override double Speed
        {
            // The shared speed is in metres per second, and times 3.6 gives km/h, so 25 m/s reads
            // as 90.
            get { return 3.6 * mSharedMemory.Data.Speed; }
        }

        public override int Gear
        {
            get { return mSharedMemory.Data.Gear; }
        }

        public override int RPM
        {
            // When Rpm holds a floating value, the cast truncates toward zero, so 1499.9 reads as
            // 1499.
            get { return (int) mSharedMemory.Data.Rpm; }
        }

        public override double Throttle
        {
            // Passed through without scaling, unlike the UDP plugins here, which multiply a 0-1
            // fraction by 100.
            get { return mSharedMemory.Data.Throttle; }
        }

        public override double Brake
        {
            get { return mSharedMemory.Data.Brake; }
        }

        public override double Clutch
        {
            get { return mSharedMemory.Data.Clutch; }
        }

        public override double Fuel
        {
            get { return mSharedMemory.Data.Fuel; }
        }

        public override bool HandBrake
        {
            // Flags in the shared data are numeric, and any nonzero value counts as true, so 1 and
            // 255 both read as set.
            get { return mSharedMemory.Data.ParkingBrake != 0; }
        }

        public override bool FuelQuantityWarning
        {
            get { return mSharedMemory.Data.FuelQuantityWarning != 0; }
        }

        public override bool MotorBrake
        {
            get { return mSharedMemory.Data.MotorBrake != 0; }
        }

        /// <summary>
        /// The shared data holds psi, converted here to bar: 1 psi is about 0.0689 bar, so 50 psi is
        /// about 3.45 bar.
        /// </summary>
        public override double OilPressBar
        {
            get { return mSharedMemory.Data.OilPressurePsi * PSI_TO_BAR; }
        }

        public override bool OilWarning
        {
            get { return mSharedMemory.Data.OilPressureWarning != 0; }
        }

        public override double WaterTemp
        {
            get { return mSharedMemory.Data.WaterTemperatureDegreeC; }
        }

        public override bool WaterTempWarning
        {
            get { return mSharedMemory.Data.WaterTemperatureWarning != 0; }
        }

        public override bool BatteryWarning
        {
            get { return mSharedMemory.Data.BatteryVoltageWarning != 0; }
        }

        public override bool AdBlueWarning
        {
            get { return mSharedMemory.Data.AdBlueWarning != 0; }
        }

        public override bool LightsFullBeam
        {
            get { return mSharedMemory.Data.LightsFullBeam != 0; }
        }

        public override bool Wipers
        {
            get { return mSharedMemory.Data.Wipers != 0; }
        }

        public override bool HeadLights
        {
            // HeadLights maps to the low-beam flag; full beam is reported separately by
            // LightsFullBeam.
            get { return mSharedMemory.Data.LightsLowBeam != 0; }
        }

        public override bool TurnLightRight
        {
            get { return mSharedMemory.Data.TurningLightRight != 0; }
        }

        public override bool TurnLightLeft
        {
            get { return mSharedMemory.Data.TurningLightLeft != 0; }
        }

        public override bool TurnLightAny
        {
            // Built from the two properties above, so each get reads the shared data twice and is
            // true when either indicator is on.
            get { return TurnLightLeft || TurnLightRight; }
        }

        public override double OilTemp
        {
            get { return mSharedMemory.Data.OilTemperatureDegreeC; }
        }

        /// <summary>
        /// Metres per second, as in the shared data. 25 m/s equals 90 km/h.
        /// </summary>
        public override float CruiseControlSpeedMs
        {
            get { return mSharedMemory.Data.CruiseControlSpeedMs; }
        }

        public override float OdometerKm
        {
            get { return mSharedMemory.Data.OdometerKm; }
        }

        public override float AdBlueLiters
        {
            get { return mSharedMemory.Data.AdBlueLiters; }
        }

        public override bool CruiseControlEnabled
        {
            get { return mSharedMemory.Data.CruiseControlEnabled != 0; }
        }

        /// <summary>
        /// Psi as in the shared data, unlike OilPressBar, which is converted to bar.
        /// </summary>
        public override float BrakeAirPressurePsi
        {
            get { return mSharedMemory.Data.BrakeAirPressurePsi; }
        }

        public override bool BrakeAirPressureWarning
        {
            get { return mSharedMemory.Data.BrakeAirPressureWarning != 0; }
        }

        public override bool EmergencyBrakesActive
        {
            get { return mSharedMemory.Data.EmergencyBrakesActive != 0; }
        }

        /// <summary>
        /// Unsigned level, so 0 is the lowest value it can report.
        /// </summary>
        public override uint RetarderLevel
        {
            get { return mSharedMemory.Data.RetarderLevel; }
        }

        public override bool ParkingLights
        {
            // Returned directly with no nonzero test, unlike most flags, because this field is
            // already a bool; BeaconLights below is the same.
            get { return mSharedMemory.Data.ParkingLights; }
        }

        public override bool BeaconLights
        {
            get { return mSharedMemory.Data.BeaconLights; }
        }

        public override float DashboardBacklight
        {
            // Passed through exactly as stored, with no scaling or range check.
            get { return mSharedMemory.Data.DashboardBacklight; }
        }
    }
}
