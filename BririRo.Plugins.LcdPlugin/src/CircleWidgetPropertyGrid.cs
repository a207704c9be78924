/*
 * Holds a circle widget's editable settings as plain auto-properties, so that a
 * System.ComponentModel property grid can show and edit them. The grid reads each property's
 * attributes: DisplayName sets the row label, Category groups rows into Drawing, Arc Mode,
 * Blinking and two Alternate Color sections, Description fills the help pane, and Browsable(false)
 * hides a row. No property validates or reacts to its value, so whatever the grid writes is stored
 * as given.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BririRo.Plugins.LcdPlugin
{
    internal class CircleWidgetPropertyGrid : BaseWidgetPropertyGrid
    {

        private readonly Widgets.CircleWidget widget;
        public override string TypeDescription { get => String.Empty; }

        [DisplayName("Anti-Aliasing")]
        [Category("Drawing")]
        public bool AntiAlias { get; set; }

        /// <summary>
        /// Overrides the base Rotation only to add Browsable(false), which keeps the row out of the
        /// grid, so the rotation editor is never offered. As an auto-property, the override keeps
        /// its own value rather than the base one.
        /// </summary>
        [DisplayName("Rotation")]
        [Editor(typeof(RotationEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Rotation of the widget, in degree")]
        [Category("Drawing")]
        [Browsable(false)]
        public override int Rotation { get;set;}

        /// <summary>
        /// The four Arc Mode values are independent doubles, and nothing here checks that the
        /// minimum is below the maximum or limits the angles to a range.
        /// </summary>
        [DisplayName("Min data value")]
        [Description("Minimum value of associated data")]
        [Category("Arc Mode")]
        public double ArcMinDataValue { get; set; }

        [DisplayName("Max data value")]
        [Description("Maximum value of associated data")]
        [Category("Arc Mode")]
        public double ArcMaxDataValue { get; set; }

        [DisplayName("Arc start angle")]
        [Description("Arc start angle, when data is at minimim value")]
        [Category("Arc Mode")]
        public double ArcStartAngle { get; set; }

        [DisplayName("Arc end angle")]
        [Description("Arc end angle, when data is at maximum value")]
        [Category("Arc Mode")]
        public double ArcEndAngle { get; set; }

        /// <summary>
        /// Because this property is an enum, the grid offers the values of
        /// Widgets.CircleWidget.Mode in a drop-down list through the standard enum converter.
        /// </summary>
        [Description("Display a circle or arc")]
        [Category("Drawing")]
        public Widgets.CircleWidget.Mode Mode { get; set; }

        /// <summary>
        /// With no DisplayName attribute, the grid labels this row with the property name, Color.
        /// </summary>
        [Category("Drawing")]
        public Color Color { get; set; }

        /// <summary>
        /// Several rows share the labels Enabled, Comparison and Compare value. The grid tells them
        /// apart by Category, while code reaches them by their distinct property names.
        /// </summary>
        [DisplayName("Enabled")]
        [Description("Blink test based on the value of the associated data. The data associated to this widget must be numeric")]
        [Category("Blinking")]
        public bool BlinkingEnabled { get; set; }

        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Blinking")]
        public Widgets.ComparisonCriteria ComparisonCriteriaBlinking { get; set; }

        [DisplayName("Compare value")]
        [Category("Blinking")]
        public double CompareValueBlinking { get; set; }

        [DisplayName("Speed (ms)")]
        [Description("Blinking speed (in ms). Minimum 100")]
        [Category("Blinking")]
        public double BlinkingSpeed { get; set; }

        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [Category("Alternate Color 1")]
        public bool AlternateColor1Enabled { get; set; }

        [DisplayName("Alternate Color")]
        [Category("Alternate Color 1")]
        public Color AlternateColor1 { get; set; }

        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Alternate Color 1")]
        public Widgets.ComparisonCriteria ComparisonCriteriaAlternateColor1 { get; set; }

        [DisplayName("Compare value")]
        [Category("Alternate Color 1")]
        public double CompareValueAlternateColor1 { get; set; }

        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [Category("Alternate Color 2")]
        public bool AlternateColor2Enabled { get; set; }

        [DisplayName("Alternate Color")]
        [Category("Alternate Color 2")]
        public Color AlternateColor2 { get; set; }

        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Alternate Color 2")]
        public Widgets.ComparisonCriteria ComparisonCriteriaAlternateColor2 { get; set; }

        [DisplayName("Compare value")]
        [Category("Alternate Color 2")]
        public double CompareValueAlternateColor2 { get; set; }
    }
}
