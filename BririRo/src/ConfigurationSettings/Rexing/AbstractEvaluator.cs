/*
 * Defines the contract for turning a controller's settings and a telemetry snapshot into raw LED
 * bytes, with one call for RGB LEDs and one for single-colour LEDs.
 */
namespace BririRo.ConfigurationSettings.Rexing
{
    internal abstract class AbstractEvaluator
    {
        public abstract void EvaluateRgbLeds(AbstractRexingControllerSettings displaySettings, Common.Data.IBririRoData data, out byte[] ledsData);

        public abstract void EvaluateSingleColorLeds(AbstractRexingControllerSettings displaySettings, Common.Data.IBririRoData data, out byte[] ledsData);
    }
}
