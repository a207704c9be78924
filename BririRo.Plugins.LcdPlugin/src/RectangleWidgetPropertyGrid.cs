/*
 * Holds a rectangle widget's editable settings as auto-properties for a System.ComponentModel
 * property grid, grouped by Category into Drawing, Blinking and two Alternate Color sections. Each
 * row's label, help text and visibility come from its attributes. No property checks or reacts to
 * the value stored in it.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace BririRo.Plugins.LcdPlugin
{
    internal class RectangleWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        private readonly Widgets.RectangleWidget widget;

        public override string TypeDescription { get => String.Empty; }

        /// <summary>
        /// Browsable(false) keeps this override out of the grid, so its rotation editor is never
        /// offered.
        /// </summary>
        [DisplayName("Rotation")]
        [Editor(typeof(RotationEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Rotation of the widget, in degree")]
        [Category("Drawing")]
        [Browsable(false)]
        public override int Rotation { get; set; }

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

        [Category("Drawing")]
        public Color Color { get; set; }

        /// <summary>
        /// The Alternate Color 1 rows use unsuffixed property names (AlternateColorEnabled,
        /// AlternateColor, ComparisonCriteria, CompareValue). The second group's names carry a
        /// number suffix.
        /// </summary>
        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [Category("Alternate Color 1")]
        public bool AlternateColorEnabled { get; set; }

        [DisplayName("Alternate Color")]
        [Category("Alternate Color 1")]
        public Color AlternateColor { get; set; }

        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Alternate Color 1")]
        public Widgets.ComparisonCriteria ComparisonCriteria { get; set; }

        [DisplayName("Compare value")]
        [Category("Alternate Color 1")]
        public double CompareValue { get; set; }



        [DisplayName("Enabled")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [Category("Alternate Color 2")]
        public bool AlternateColor2Enabled { get; set; }

        [DisplayName("Alternate Color")]
        [Category("Alternate Color 2")]
        public Color AlternateColor2 { get; set; }

        /// <summary>
        /// The grid places this row by its Category, so it is shown as the Comparison of Alternate
        /// Color 2, next to AlternateColor2Enabled and CompareValueAlternateColor2. Code that reads
        /// that group's criterion must use this exact property name.
        /// </summary>
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        [Category("Alternate Color 2")]
        public Widgets.ComparisonCriteria ComparisonCriteriaAlternateColor1 { get; set; }

        [DisplayName("Compare value")]
        [Category("Alternate Color 2")]
        public double CompareValueAlternateColor2 { get; set; }
    }
}
