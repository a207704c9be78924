using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Display-group evaluator for gear.
    /// </summary>
    class GearEvaluator : Evaluator
    {
        /// <summary>
        /// Shows the gear ("r" reverse, "n" neutral) and blinks it fast while the shift point of the
        /// settings is reached (the game's shift light, an RPM or an RPM percentage), unless the gear
        /// is above the one set not to blink.
        /// </summary>
        public override void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            byte[] Array1 = new byte[DefaultSettings.SegmentsCount];
            blinkFast = Array1;
            byte[] Array2 = new byte[DefaultSettings.SegmentsCount];
            blinkNornm = Array2;
            byte[] Array3 = new byte[DefaultSettings.SegmentsCount];
            blinkSlow = Array3;
            byte[] Array4 = new byte[DefaultSettings.SegmentsCount];
            segments = Array4;

            // Clear-out the segment array
            for (int i = 0; i < segments.Length; i++)
                Array4[i] = 0;

            // Clear-out the segment blink slow
            for (int i = 0; i < segments.Length; i++)
                Array3[i] = 0;

            // Clear-out the segment normal blink
            for (int i = 0; i < segments.Length; i++)
                Array2[i] = 0;

            // Clear-out the segment blink fast
            for (int i = 0; i < segments.Length; i++)
                Array1[i] = 0;

            GearValueSettings settings = (GearValueSettings)displaySettings.AdvanceSettings;
            int gear = data.Gear;
            Show(displaySettings, gear < 0 ? "r" : gear == 0 ? "n" : gear.ToString(), segments);

            bool shiftPoint = (settings.ReadInGameShiftLight && data.ShiftLight)
                || (settings.BlinkRpmEnabled && data.RPM >= settings.BlinkRpm)
                || (settings.BlinkPercEnabled && data.RpmPerc >= settings.BlinkPerc);
            if (shiftPoint && !(settings.DontBlinkAboveGearEnabled && gear > settings.DontBlinkAboveGearValue))
            {
                Blink(BlinkModeDLC247.BlinkFast, segments, blinkSlow, blinkNornm, blinkFast);
            }
        }
    }
}
