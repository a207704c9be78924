/*
 * Presents a rectangle widget's color, blinking and two alternate-color settings to the property
 * grid, on top of the base general, position and data entries. Each property forwards to one
 * RectangleWidget member, several under grid names that differ from the widget's; for example,
 * AlternateColorEnabled maps to AlternateColor1Enabled. Rotation is hidden for this type. The Type
 * label depends on whether any data-driven feature is on while the data is not numeric.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    internal class RectangleWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        /// <summary>
        /// Typed reference to the widget passed to the base, used for the rectangle-only members.
        /// </summary>
        private readonly RectangleWidget widget;

        public RectangleWidgetPropertyGrid(RectangleWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        public override string TypeDescription
        {
            get
            {
                // Any one of blinking, alternate color 1 or alternate color 2 being enabled counts
                // as needing numeric data. For example, only AlternateColor2Enabled true with
                // ContainsNumericData false gives "Rectangle (Not Numeric)". With all three off
                // the label is "Rectangle", even for non-numeric data.
                if (
                    widget.ContainsNumericData == false &&
                    (widget.BlinkingEnabled || widget.AlternateColor1Enabled || widget.AlternateColor2Enabled))
                {
                    return "Rectangle (Not Numeric)";
                }
                return "Rectangle";
            }
        }

        /// <summary>
        /// Re-declared with Browsable(false) so the generic rotation entry is not offered for
        /// rectangles. Values are still truncated from float to int.
        /// </summary>
        [Category("Drawing")]
        [DisplayName("Rotation")]
        [Browsable(false)]
        [Description("Rotation of the widget, in degree")]
        [Editor(typeof(RotationEditor), typeof(UITypeEditor))]
        public override int Rotation
        {
            get { return (int)widget.Rotation; }
            set { widget.Rotation = (float)value; }
        }

        /// <summary>
        /// The blinking group's criteria and compare value are separate widget members from the
        /// alternate-color ones.
        /// </summary>
        [Category("Blinking")]
        [DisplayName("Enabled")]
        [Description("Blink test based on the value of the associated data. The data associated to this widget must be numeric")]
        public bool BlinkingEnabled
        {
            get { return widget.BlinkingEnabled; }
            set { widget.BlinkingEnabled = value; }
        }

        [Category("Blinking")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public ComparisonCriteria ComparisonCriteriaBlinking
        {
            get { return widget.ComparisonCriteriaBlinking; }
            set { widget.ComparisonCriteriaBlinking = value; }
        }

        [Category("Blinking")]
        [DisplayName("Compare value")]
        public double CompareValueBlinking
        {
            get { return widget.CompareValueBlinking; }
            set { widget.CompareValueBlinking = value; }
        }

        [Category("Blinking")]
        [DisplayName("Speed (ms)")]
        [Description("Blinking speed (in ms). Minimum 100")]
        public double BlinkingSpeed
        {
            // The value is passed on unchanged. Any limit on the speed is not applied in this
            // grid.
            get { return widget.BlinkingSpeed; }
            set { widget.BlinkingSpeed = value; }
        }

        [Category("Drawing")]
        public Color Color
        {
            get { return widget.Color; }
            set { widget.Color = value; }
        }

        /// <summary>
        /// The first alternate-color group is exposed under unsuffixed names
        /// (AlternateColorEnabled, AlternateColor, ComparisonCriteria, CompareValue) that forward
        /// to the widget's members ending in 1.
        /// </summary>
        [Category("Alternate Color 1")]
        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        public bool AlternateColorEnabled
        {
            get { return widget.AlternateColor1Enabled; }
            set { widget.AlternateColor1Enabled = value; }
        }

        [Category("Alternate Color 1")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor
        {
            get { return widget.AlternateColor1; }
            set { widget.AlternateColor1 = value; }
        }

        [Category("Alternate Color 1")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public ComparisonCriteria ComparisonCriteria
        {
            get { return widget.ComparisonCriteriaAlternateColor1; }
            set { widget.ComparisonCriteriaAlternateColor1 = value; }
        }

        [Category("Alternate Color 1")]
        [DisplayName("Compare value")]
        public double CompareValue
        {
            get { return widget.CompareValueAlternateColor1; }
            set { widget.CompareValueAlternateColor1 = value; }
        }

        /// <summary>
        /// Second alternate-color group. Its enable flag, color and compare value go to the
        /// widget's members ending in 2, and its display names repeat the first group's, so only
        /// the Category tells the two groups apart in the grid.
        /// </summary>
        [Category("Alternate Color 2")]
        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        public bool AlternateColor2Enabled
        {
            get { return widget.AlternateColor2Enabled; }
            set { widget.AlternateColor2Enabled = value; }
        }

        [Category("Alternate Color 2")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor2
        {
            get { return widget.AlternateColor2; }
            set { widget.AlternateColor2 = value; }
        }

        [Category("Alternate Color 2")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public ComparisonCriteria ComparisonCriteriaAlternateColor1
        {
            get { return widget.ComparisonCriteriaAlternateColor1; }
            set { widget.ComparisonCriteriaAlternateColor1 = value; }
        }

        [Category("Alternate Color 2")]
        [DisplayName("Compare value")]
        public double CompareValueAlternateColor2
        {
            get { return widget.CompareValueAlternateColor2; }
            set { widget.CompareValueAlternateColor2 = value; }
        }
    }
}
