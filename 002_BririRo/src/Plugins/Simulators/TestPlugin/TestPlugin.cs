using System.Drawing;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.TestPlugin
{
/// <summary>
/// Data input plugin that reports fixed sample values: flags true, numbers zero, iFlag values None,
/// and null for process name, version, image and name.
/// </summary>
internal sealed class TestPlugin : DataInputPluginBase
{
  private Config configForm;

  /// <summary>
  /// The lifecycle hooks do nothing, since every reported value is a constant with no game to read.
  /// </summary>
  public override void OnAttach()
  {
  }

  public override void OnDataAcquisitionStart()
  {
  }

  public override void OnDetach()
  {
  }

  public override BaseConfigForm PluginConfigForm
  {
    get
    {
      return null;
    }
  }

  public override bool SupportsConfigurationScreen => true;

  /// <summary>
  /// Null rather than an empty array, so callers get no array at all.
  /// </summary>
  public override string[] SimProcessName
  {
    get
    {
      return null;
    }
  }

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

  public override double TurboPressure => 0;

  public override float FuelCapacityLiters => 0;

  public override double Fuel => 0;

  /// <summary>
  /// Zero in both liters and gallons, so the two capacities agree.
  /// </summary>
  public override float FuelCapacityGallons => 0;

  public override double LapDistance => 0;

    public override float OdometerKm => 0;

    public override double LapDistancePerc => 0;

    public override double GapFromBehind => 0;

    public override bool SpeedLimiter => true;

    public override bool MotorBrake => true;

    public override bool FuelQuantityWarning => true;

    public override bool Pit => true;

    public override bool ABS => true;

    public override bool AdBlueWarning => true;

    public override bool LightsFullBeam => true;

    public override bool HeadLights => true;

    public override bool Wipers => true;

    public override int WipersSpeed => 0;

    public override bool CruiseControlEnabled => true;

    public override bool BrakeAirPressureWarning => true;

    public override float CruiseControlSpeedMs => 0;

    public override float AdBlueLiters => 0;

  public override double BrakeBias => 0;

  public override float BrakeAirPressurePsi => 0;

  public override bool EmergencyBrakesActive => true;

  public override float RpmShiftLight => 0;

  public override float RpmShiftLightBlink => 0;

  public override float RpmShiftLightFirst => 0;

  public override float RpmShiftLightLast => 0;

  public override int RPM => 0;

  /// <summary>
  /// Stays 0 because RPM and MaxRPM are both 0; no division by MaxRPM happens here.
  /// </summary>
  public override double RpmPerc => 0;

  public override int MaxRPM => 0;

  public override double Speed => 0;

  public override int Position => 0;

  public override int CurrentLap => 0;

  public override double BestLapTime => 0;

  public override double CurrentLapTime => 0;

  public override int Gear => 0;

  public override bool ParkingLights => true;

  public override bool BeaconLights => true;

  public override float DashboardBacklight => 0;

  public override uint RetarderLevel => 0u;

  public override iFlagFlags iFlagFlags => iFlagFlags.None;

  public override iFlagOverlay iFlagOverlay => iFlagOverlay.NONE;

  /// <summary>
  /// All three spotter states report true together.
  /// </summary>
  public override bool SpotterCarLeft => true;

  public override bool SpotterCarRight => true;

  public override bool SpotterCarsLeftAndRight => true;
}
}
