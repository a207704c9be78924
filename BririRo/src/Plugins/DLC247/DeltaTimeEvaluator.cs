using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Display-group evaluator for delta time.
    /// </summary>
    class DeltaTimeEvaluator : Evaluator
    {
        /// <summary>
        /// Shows the delta in seconds with three decimals, a minus sign when it is negative.
        /// </summary>
        public override void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            byte[] Array1 = new byte[DefaultSettings.SegmentsCount];
            segments = Array1;
            // Initialize segments to off
            for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                Array1[i] = 0;
            byte[] Array2 = new byte[DefaultSettings.SegmentsCount];
            blinkSlow = Array2;
            // Clear-out the segment blink slow
            for (int i = 0; i < segments.Length; i++)
                Array2[i] = 0;
            byte[] Array3 = new byte[DefaultSettings.SegmentsCount];
            blinkNornm = Array3;
            // Clear-out the segment normal blink
            for (int i = 0; i < segments.Length; i++)
                Array3[i] = 0;
            byte[] Array4 = new byte[DefaultSettings.SegmentsCount];
            blinkFast = Array4;
            // Clear-out the segment blink fast
            for (int i = 0; i < segments.Length; i++)
                Array4[i] = 0;

            Show(displaySettings, FormatTime(displaySettings.DataItem.GetBririRoDataValue(data), 3), segments);
        }
    }
}
