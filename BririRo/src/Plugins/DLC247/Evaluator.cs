using System;
using BririRo.ConfigurationSettings;
using BririRo.Common.Data;
using BririRo.Plugins.DLC247.Framework;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// Base class for display-group evaluators. Each out array holds one byte per digit of the device
    /// (bit n: segment n); the blink arrays hold the segments that blink at their speed.
    /// </summary>
    abstract class Evaluator
    {
        public abstract void Evaluate(DisplayGroupSettings displaySettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast);

        /// <summary>
        /// Writes the text on every display of the group's controller that shows this group: right
        /// aligned in the display's digits from its ByteIndex on; a longer text keeps its leftmost
        /// digits.
        /// </summary>
        protected static void Show(DisplayGroupSettings displaySettings, string text, byte[] segments)
        {
            if (displaySettings.Controller == null || displaySettings.Controller.DisplaySettings == null)
            {
                return;
            }
            byte[] digits = DigitsEncoder.Encode(text);
            foreach (DisplaySettings display in displaySettings.Controller.DisplaySettings)
            {
                if (display.DisplayGroupName != displaySettings.Name)
                {
                    continue;
                }
                int shown = Math.Min(digits.Length, display.Digits);
                for (int i = 0; i < shown; i++)
                {
                    segments[display.ByteIndex + display.Digits - shown + i] = digits[i];
                }
            }
        }

        /// <summary>
        /// Makes the given segments blink at the speed of the mode; DontBlink and Always (shown
        /// steadily) blink nothing.
        /// </summary>
        protected static void Blink(BlinkModeDLC247 blinkMode, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            byte[] blink = blinkMode == BlinkModeDLC247.BlinkSlow ? blinkSlow
                : blinkMode == BlinkModeDLC247.BlinkNormal ? blinkNorm
                : blinkMode == BlinkModeDLC247.BlinkFast ? blinkFast
                : null;
            if (blink == null)
            {
                return;
            }
            for (int i = 0; i < segments.Length; i++)
            {
                blink[i] |= segments[i];
            }
        }

        /// <summary>
        /// A time as the display shows it: [-][minutes.]seconds[.decimals], the minutes only from
        /// one minute on (the point after them stands for the colon). Decimals are cut, not rounded:
        /// 83.4567 with 3 decimals gives "1.23.456".
        /// </summary>
        protected static string FormatTime(double seconds, int decimals)
        {
            long scale = (long)Math.Pow(10, decimals);
            long units = (long)Math.Floor(Math.Abs(seconds) * scale);
            long whole = units / scale;
            string text = whole >= 60 ? (whole / 60) + "." + (whole % 60).ToString("00") : whole.ToString();
            if (decimals > 0)
            {
                text += "." + (units % scale).ToString(new string('0', decimals));
            }
            return (seconds < 0 ? "-" : "") + text;
        }
    }
}
