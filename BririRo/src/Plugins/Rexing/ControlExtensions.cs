using System.Windows.Forms;

namespace BririRo.Plugins.Rexing
{
    internal static class ControlExtensions
    {
        /// <summary>
        /// Makes each child as high as its content plus the margin, and lets the control scroll
        /// when they do not fit.
        /// </summary>
        internal static void AdjustControlsHeight(this ScrollableControl control, int margin)
        {
            foreach (Control child in control.Controls)
            {
                child.Height = child.PreferredSize.Height + margin;
            }
            control.AutoScroll = true;
        }
    }
}
