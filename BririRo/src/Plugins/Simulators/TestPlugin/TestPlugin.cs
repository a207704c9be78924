using System.Drawing;
using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.Simulators.TestPlugin
{
/// <summary>
/// Data input plugin whose game is its own configuration form: every reading is the value set on
/// the form, and zero, false or NONE while no form has been opened.
/// </summary>
internal sealed class TestPlugin : DataInputPluginBase
{
  private Config configForm;

  /// <summary>
  /// The lifecycle hooks do nothing, since every reported value is read from the form.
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

  /// <summary>
  /// One form for the plugin's life; a new one only once it has been disposed.
  /// </summary>
  public override BaseConfigForm PluginConfigForm
  {
    get
    {
      if (configForm == null || configForm.IsDisposed)
      {
        configForm = new Config { Plugin = this };
      }
      return configForm;
    }
  }

  public override bool SupportsConfigurationScreen => true;

  /// <summary>
  /// No process: the test simulator is chosen by hand.
  /// </summary>
  public override string[] SimProcessName
  {
    get
    {
      return new string[0];
    }
  }

  public override string SimVersion
  {
    get
    {
      return Constants.Version.AnyVersion;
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
      return "Test simulator";
    }
  }

  public override double TurboPressure => configForm?.TurboBars ?? 0;

  public override float FuelCapacityLiters => configForm?.FuelCapacity ?? 0;

  public override double Fuel => configForm?.FuelLeftLiters ?? 0;

  /// <summary>
  /// The capacity in liters, in US gallons, so the two capacities agree.
  /// </summary>
  public override float FuelCapacityGallons => FuelCapacityLiters / 3.785411784f;

  public override double LapDistance => configForm?.LapDistance ?? 0;

    public override float OdometerKm => configForm?.OdometerKm ?? 0;

    public override double LapDistancePerc => configForm?.LapDistancePerc ?? 0;

    public override double GapFromBehind => configForm?.GapFromBehind ?? 0;

    public override bool SpeedLimiter => configForm?.SpeedLimiter ?? false;

    public override bool MotorBrake => configForm?.MotorBrake ?? false;

    public override bool FuelQuantityWarning => configForm?.FuelQuantityWarning ?? false;

    public override bool Pit => configForm?.Pit ?? false;

    public override bool ABS => configForm?.ABS ?? false;

    public override bool AdBlueWarning => configForm?.AdBlueWarning ?? false;

    public override bool LightsFullBeam => configForm?.LightsFullBeam ?? false;

    public override bool HeadLights => configForm?.HeadLights ?? false;

    public override bool Wipers => configForm?.Wipers ?? false;

    public override int WipersSpeed => configForm?.WipersSpeed ?? 0;

    public override bool CruiseControlEnabled => configForm?.CruiseControlEnabled ?? false;

    public override bool BrakeAirPressureWarning => configForm?.BrakeAirPressureWarning ?? false;

    public override float CruiseControlSpeedMs => configForm?.CruiseControlSpeed ?? 0;

    public override float AdBlueLiters => configForm?.AdBlueLiters ?? 0;

  public override double BrakeBias => configForm?.BrakeBias ?? 0;

  public override float BrakeAirPressurePsi => configForm?.BrakesAirPressurePsi ?? 0;

  public override bool EmergencyBrakesActive => configForm?.EmergencyBrakesActive ?? false;

  public override float RpmShiftLight => configForm?.RpmShiftLight ?? 0;

  public override float RpmShiftLightBlink => configForm?.RpmShiftLightBlink ?? 0;

  public override float RpmShiftLightFirst => configForm?.RpmShiftLightFirst ?? 0;

  public override float RpmShiftLightLast => configForm?.RpmShiftLightLast ?? 0;

  public override int RPM => configForm?.Rpm ?? 0;

  /// <summary>
  /// RPM as a percentage of MaxRPM; 0 while MaxRPM is not above 0.
  /// </summary>
  public override double RpmPerc => MaxRPM > 0 ? 100.0 * RPM / MaxRPM : 0;

  public override int MaxRPM => configForm?.MaxRpm ?? 0;

  public override double Speed => configForm?.SpeedKmh ?? 0;

  public override int Position => configForm?.Pos ?? 0;

  public override int CurrentLap => configForm?.Lap ?? 0;

  public override double BestLapTime => configForm?.BestLapTime ?? 0;

  public override double CurrentLapTime => configForm?.CurrentLapTime ?? 0;

  public override int Gear => configForm?.Gear ?? 0;

  public override bool ParkingLights => configForm?.ParkingLights ?? false;

  public override bool BeaconLights => configForm?.BeaconLights ?? false;

  public override float DashboardBacklight => configForm?.DashboardBacklight ?? 0;

  public override uint RetarderLevel => configForm?.RetarderLevel ?? 0u;

  public override iFlagFlags iFlagFlags => configForm?.IFlagFlag ?? iFlagFlags.NONE;

  public override iFlagOverlay iFlagOverlay => configForm?.IFlagOverlay ?? iFlagOverlay.NONE;


  public override bool SpotterCarsLeft => configForm?.SpotterCarLeft ?? false;

  public override bool SpotterCarsRight => configForm?.SpotterCarRight ?? false;

  public override bool SpotterCarsLeftAndRight => configForm?.SpotterCarsLeftAndRight ?? false;
}
}
