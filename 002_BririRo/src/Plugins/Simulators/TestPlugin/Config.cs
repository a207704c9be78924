using System;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.TestPlugin
{
    internal partial class Config : BaseConfigForm
    {
        /// <summary>
        /// InitializeComponent builds the four tabs and hooks Load and the RPM track bar's Scroll
        /// event, so it must run before any control is touched.
        /// </summary>
        public Config()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every value on this form is a constant: flags report true and numbers report zero, so
        /// the left, right and both spotter states all read as set at once.
        /// </summary>
        public bool SpotterCarLeft => true;

        public bool SpotterCarRight => true;

        public bool SpotterCarsLeftAndRight => true;

        public int Pos => 0;

        public int Lap => 0;

        public float TurboBars => 0;

        public float FuelCapacity => 0;

        public float FuelLeftLiters => 0;

        public float LapDistance => 0;

        public float LapDistancePerc => 0;

        public float GapFromBehind => 0;

        public bool SpeedLimiter => true;

        public bool CruiseControlEnabled => true;

        public float CruiseControlSpeed => 0;

        public float AdBlueLiters => 0;

        public bool MotorBrake => true;

        public bool FuelQuantityWarning => true;

        public bool Pit => true;

        public bool ABS => true;

        public bool AdBlueWarning => true;

        public bool LightsFullBeam => true;

        public bool HeadLights => true;

        public bool Wipers => true;
        public int WipersSpeed => 0;

        public float BrakeBias => 0;

        public float BrakesAirPressurePsi => 0;

        public float OdometerKm => 0;

        public bool BrakeAirPressureWarning => true;

        public bool EmergencyBrakesActive => true;

        public float RpmShiftLight => 0;

        public float RpmShiftLightBlink => 0;

        public float RpmShiftLightFirst => 0;

        public float RpmShiftLightLast => 0;

        public int Rpm => 0;

        public int MaxRpm => 0;

        public double SpeedKmh => 0;

        public double BestLapTime => 0;

        public double CurrentLapTime => 0;

        public int Gear => 0;

        public float DashboardBacklight => 0;

        public bool ParkingLights => true;

        public bool BeaconLights => true;

        public uint RetarderLevel => 0;

        public iFlagFlags IFlagFlag => iFlagFlags.None;

        public iFlagOverlay IFlagOverlay => iFlagOverlay.NONE;

        /// <summary>
        /// Runs on the Load event and leaves every control at its designer default.
        /// </summary>
        private void Config_Load(object sender, EventArgs e)
        {
        }
        private void LoadiFlagComboboxes()
        {
        }

        /// <summary>
        /// Raised whenever the RPM track bar's thumb moves within its -50 to 20000 range.
        /// </summary>
        private void trcRpm_Scroll(object sender, EventArgs e)
        {
            
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
