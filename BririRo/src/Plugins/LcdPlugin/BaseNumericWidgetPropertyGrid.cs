/*
 * Adds the Min, Max and fall-off time of a numeric widget to the base grid entries, passing reads
 * and writes straight through to the widget with no range checks in this class.
 */
using System.ComponentModel;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract class BaseNumericWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        private BaseNumericWidget widget;

        public BaseNumericWidgetPropertyGrid(BaseNumericWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        /// <summary>
        /// Browsable(false) keeps this value out of the grid, though code can still read and set it
        /// through the property.
        /// </summary>
        [Category("Limits")]
        [Description("Time in ms to fall from Max to Min")]
        [DisplayName("Fall Off Time")]
        [Browsable(false)]
        public double FallOffTime
        {
            get { return widget.FallOffTime; }
            set { widget.FallOffTime = value; }
        }

        [Category("Limits")]
        [DisplayName("Max")]
        public double Max
        {
            get { return widget.Max; }
            set { widget.Max = value; }
        }

        [Category("Limits")]
        [DisplayName("Min")]
        public double Min
        {
            get { return widget.Min; }
            set { widget.Min = value; }
        }
    }
}
