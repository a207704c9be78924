/*
 * Holds one set of float readings as public fields, each zero after the parameterless constructor,
 * which sets nothing; nothing in this file fills them.
 */
#nullable disable


#pragma warning disable IDE0130
namespace BririRo.Plugins.Simulators.WRC_Generations {
#pragma warning restore IDE0130

  class Data {
    public float LapTime;
    public float LapDistance;
    public float Speedms;
    public float ThrottlePosition;
    public float BrakePosition;
    public float ClutchPosition;
    /// <summary>
    /// Gear and CurrentLap are floats like every other field, so any use as a whole number needs a
    /// cast.
    /// </summary>
    public float Gear;
    public float CurrentLap;
    public float RpmDiv10;
    public float Position;
    public float BrakesTemperatureCelsiusFL;
    public float BrakesTemperatureCelsiusFR;
    public float BrakesTemperatureCelsiusRL;
    public float BrakesTemperatureCelsiusRR;
    public float TotalNumberOfLapsInThisRace;
    public float LastLapTime;
    public float MaxRpmDiv10;

    public Data()
    {
    }
  }
}
