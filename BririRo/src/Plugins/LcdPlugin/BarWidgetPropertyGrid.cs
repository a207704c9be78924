/*
 * Exposes a bar widget's settings to a property grid. Each property reads from and writes straight
 * to the wrapped BarWidget, and the attributes set the category, label and help text the grid
 * shows. Color, border, alternate-color comparison, mode and inversion entries are added to the
 * limit, general, position and data entries inherited from the numeric and base grids. The Type
 * label is worked out from the widget's current data and mode each time it is read.
 */
using System.ComponentModel;
using System.Drawing;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    internal class BarWidgetPropertyGrid : BaseNumericWidgetPropertyGrid
    {
        /// <summary>
        /// Typed copy of the same widget handed to the base constructor, kept so bar-only members
        /// can be reached without casts.
        /// </summary>
        private BarWidget widget;

        public BarWidgetPropertyGrid(BarWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        [Category("Drawing")]
        public Color Color
        {
            get { return widget.Color; }
            set { widget.Color = value; }
        }

        [DisplayName("Show Border")]
        [Description("Show the border of the bar")]
        public bool ShowBorder
        {
            get { return widget.ShowBorder; }
            set { widget.ShowBorder = value; }
        }

        [Category("Alternate Color")]
        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        public bool AlternateColorEnabled
        {
            get { return widget.AlternateColorEnabled; }
            set { widget.AlternateColorEnabled = value; }
        }

        [Category("Alternate Color")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor
        {
            get { return widget.AlternateColor; }
            set { widget.AlternateColor = value; }
        }

        [Category("Alternate Color")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public ComparisonCriteria ComparisonCriteria
        {
            get { return widget.ComparisonCriteria; }
            set { widget.ComparisonCriteria = value; }
        }

        [Category("Alternate Color")]
        [DisplayName("Compare value")]
        public double CompareValue
        {
            get { return widget.CompareValue; }
            set { widget.CompareValue = value; }
        }

        [DisplayName("Mode")]
        [Description("Set the bar mode")]
        public BarStyle Mode
        {
            get { return widget.Mode; }
            set { widget.Mode = value; }
        }

        /// <summary>
        /// Flags the label when a progressive mode is chosen but the bound data is not numeric. For
        /// example, Mode ProgressiveInverted with ContainsNumericData false gives "Bar (Not
        /// Numeric)". Any other mode gives "Bar" whatever the data.
        /// </summary>
        public override string TypeDescription
        {
            get
            {
                if (widget.ContainsNumericData == false &&
                    (widget.Mode == BarStyle.Progressive || widget.Mode == BarStyle.ProgressiveInverted))
                {
                    return "Bar (Not Numeric)";
                }
                return "Bar";
            }
        }

        [Description("Invert the colors of the bar")]
        [DisplayName("Invert Colors")]
        public bool Invert
        {
            get { return widget.Invert; }
            set { widget.Invert = value; }
        }
    }
}
