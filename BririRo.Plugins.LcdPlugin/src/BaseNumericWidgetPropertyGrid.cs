/*
 * Adds the limit settings shared by numeric widgets to the widget grid: Max, Min and a fall-off
 * time, each setter bracketing the write in an undo transaction and then repainting the active
 * editor's canvas.
 */
using System.ComponentModel;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract class BaseNumericWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        /// <summary>
        /// The numeric widget whose limits these properties read and write.
        /// </summary>
        private BaseNumericWidget widget;

        /// <summary>
        /// Browsable(false) keeps fall-off time out of the grid's list, though code can still get
        /// and set it through this property.
        /// </summary>
        [Description("Time in ms to fall from Max to Min")]
        [DisplayName("Fall Off Time")]
        [Category("Limits")]
        [Browsable(false)]
        public double FallOffTime
        {
            get => widget.FallOffTime;
            set
            {
                undo.BeginTransaction();
                widget.FallOffTime = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [DisplayName("Max")]
        [Category("Limits")]
        public double Max
        {
            get => widget.Max;
            set
            {
                undo.BeginTransaction();
                widget.Max = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }

        [DisplayName("Min")]
        [Category("Limits")]
        public double Min
        {
            get => widget.Min;
            set
            {
                undo.BeginTransaction();
                widget.Min = value;
                undo.EndTransaction();
                ActiveEditor.RepaintCanvas();
            }
        }
    }
}
