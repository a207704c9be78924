/*
 * Serves as the test plugin's whole data source. Each property converts one control's current
 * value on every read: decimal boxes are cast to int, float or double, and check boxes are read
 * through Checked, so a change on the form shows in the next reading. Load binds both iFlag lists
 * to their enum values and writes the track bar's starting value into the RPM label, and after
 * that only the Scroll handler updates the label.
 */
using System;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.TestPlugin
{
    internal partial class Config : BaseConfigForm
    {
        public Config()
        {
            // Creates the controls every property reads and hooks Load and the track bar's Scroll;
            // the fields are null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Every value on this form is read from its control as it stands, so the plugin reports
        /// whatever the user has set.
        /// </summary>
        public bool SpotterCarLeft => chkSpotterCarLeft.Checked;

        public bool SpotterCarRight => chkSpotterCarRight.Checked;

        public bool SpotterCarsLeftAndRight => chkSpotterCarsLeftAndRight.Checked;

        /// <summary>
        /// The position box sets no bounds, so it keeps the NumericUpDown range of 0 to 100 and
        /// starts at 1.
        /// </summary>
        public int Pos => (int)numPos.Value;

        /// <summary>
        /// Ranges 1 to 10000 and starts at 1.
        /// </summary>
        public int Lap => (int)numLap.Value;

        public float TurboBars => (float)numTurboBars.Value;

        public float FuelCapacity => (float)numFuelCapacity.Value;

        public float FuelLeftLiters => (float)numFuelLiters.Value;

        public float LapDistance => (float)numLapdistance.Value;

        public float LapDistancePerc => (float)numLapDistancePerc.Value;

        public float GapFromBehind => (float)numGapFromBehind.Value;

        public bool SpeedLimiter => chkSpeedLimiter.Checked;

        public bool CruiseControlEnabled => chkCruiseControlEnabled.Checked;

        public float CruiseControlSpeed => (float)numCruiseSpeedMs.Value;

        public float AdBlueLiters => (float)numAdBlue.Value;

        public bool MotorBrake => chkMotorBrake.Checked;

        public bool FuelQuantityWarning => chkFuelQuantityWarning.Checked;

        public bool Pit => chkPit.Checked;

        public bool ABS => chkAbs.Checked;

        public bool AdBlueWarning => chkAdBlueWarning.Checked;

        public bool LightsFullBeam => chkLightsFullBeam.Checked;

        public bool HeadLights => chkHeadLights.Checked;

        public bool Wipers => chkWipers.Checked;
        public int WipersSpeed => (int)numWipersSpeed.Value;

        /// <summary>
        /// The box tops out at 9.9, so bias reads 0.0 to 9.9 in steps of 0.1.
        /// </summary>
        public float BrakeBias => (float)numBrakeBias.Value;

        public float BrakesAirPressurePsi => (float)numBrakeAirPressurePsi.Value;

        public float OdometerKm => (float)numOdometer.Value;

        public bool BrakeAirPressureWarning => chkBrakeAirPressureWarning.Checked;

        public bool EmergencyBrakesActive => chkEmergencyBrakesActive.Checked;

        /// <summary>
        /// The four shift-light boxes step by 0.001 within the default range of 0 to 100.
        /// </summary>
        public float RpmShiftLight => (float)numRpmShiftLight.Value;

        public float RpmShiftLightBlink => (float)numRpmShiftLightBlink.Value;

        public float RpmShiftLightFirst => (float)numRpmShiftLightFirst.Value;

        public float RpmShiftLightLast => (float)numRpmShiftLightLast.Value;

        /// <summary>
        /// Read straight from the track bar, from -50 to 20000, with no conversion.
        /// </summary>
        public int Rpm => trcRpm.Value;

        /// <summary>
        /// Ranges -1 to 20000; the plugin reports RpmPerc as 0 while this is not above 0, and for
        /// example Rpm 5000 with MaxRpm 20000 gives 25.
        /// </summary>
        public int MaxRpm => (int)numMaxRpm.Value;

        public double SpeedKmh => (double)numSpeed.Value;

        /// <summary>
        /// Starts at its maximum of 65000 seconds, as the current lap time does.
        /// </summary>
        public double BestLapTime => (double)numBestLapTime.Value;

        public double CurrentLapTime => (double)numLapTimeSeconds.Value;

        /// <summary>
        /// Goes from -8 up to the default maximum of 100.
        /// </summary>
        public int Gear => (int)numGear.Value;

        public float DashboardBacklight => (float)numDashBacklight.Value;

        public bool ParkingLights => chkParkingLights.Checked;

        public bool BeaconLights => chkBeaconLights.Checked;

        /// <summary>
        /// The box goes down to -1, which no retarder level is; it reads as 0.
        /// </summary>
        public uint RetarderLevel => (uint)Math.Max(0, numRetarderLevel.Value);

        /// <summary>
        /// SelectedItem holds a boxed enum value only once Load has bound the list; until then this
        /// reads NONE.
        /// </summary>
        public iFlagFlags IFlagFlag => cmbiFlagFlag.SelectedItem is iFlagFlags flag ? flag : iFlagFlags.NONE;

        public iFlagOverlay IFlagOverlay => cmbiFlagOverlay.SelectedItem is iFlagOverlay overlay ? overlay : iFlagOverlay.NONE;

        /// <summary>
        /// Fills the iFlag lists and shows the RPM the track bar starts at.
        /// </summary>
        private void Config_Load(object sender, EventArgs e)
        {
            LoadiFlagComboboxes();
            // Scroll fires only when the user moves the bar, so the label is set once here.
            trcRpm_Scroll(trcRpm, EventArgs.Empty);
        }

        /// <summary>
        /// Every flag and overlay pattern, starting at NONE.
        /// </summary>
        private void LoadiFlagComboboxes()
        {
            cmbiFlagFlag.DataSource = Enum.GetValues(typeof(iFlagFlags));
            cmbiFlagOverlay.DataSource = Enum.GetValues(typeof(iFlagOverlay));
        }

        private void trcRpm_Scroll(object sender, EventArgs e)
        {
            lblRpmValue.Text = trcRpm.Value.ToString();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
