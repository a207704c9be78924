using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Display-group evaluator for gap time.
    /// </summary>
    class GapTimeEvaluator : Evaluator
    {
        /// <summary>
        /// Shows the gap in seconds with three decimals (minutes from one minute on); no gap shows
        /// dashes, zeros or nothing, as the settings say.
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

            GapTimeSettings settings = (GapTimeSettings)displaySettings.AdvanceSettings;
            double gap = displaySettings.DataItem.GetBririRoDataValue(data);
            if (gap != 0)
            {
                Show(displaySettings, FormatTime(gap, 3), segments);
            }
            else if (settings.DisplayDashesWhenNoTime || settings.DisplayZerosWhenNoTime)
            {
                Show(displaySettings, settings.DisplayDashesWhenNoTime ? "-.---" : "0.000", segments);
            }
        }
    }
}
