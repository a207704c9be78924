/*
 * Describes a circle widget's settings for a component-model consumer such as a property grid,
 * grouped by Category into drawing, arc, blinking and two alternate-color sections. Each
 * conditional section pairs an Enabled flag with a ComparisonCriteria and a compare value, and the
 * descriptions state that the widget's data must be numeric for them. All members are
 * auto-properties, so until set they hold defaults: Color.Empty, false, 0, and the enum member
 * whose value is 0.
 */
namespace BririRo.Plugins.LcdPlugin
{
    using System.ComponentModel;
    using System.Drawing;

    internal class CircleWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        private readonly Widgets.CircleWidget widget;

        /// <summary>
        /// The base class gets the widget, and the typed field keeps the circle-specific reference.
        /// </summary>
        public CircleWidgetPropertyGrid(Widgets.CircleWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        public override string TypeDescription
        {
            get { return null; }
        }

        [Category("Drawing")]
        public Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// Browsable(false) keeps this override out of the grid entirely, so the RotationEditor
        /// named below is not reached there while the property stays hidden; being an auto-property
        /// override, it also has its own storage separate from any base implementation.
        /// </summary>
        [Category("Drawing")]
        [DisplayName("Rotation")]
        [Description("Rotation of the widget, in degree")]
        [Editor(typeof(RotationEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(false)]
        public override int Rotation
        {
            get;
            set;
        }

        [DisplayName("Anti-Aliasing")]
        [Category("Drawing")]
        public bool AntiAlias
        {
            get;
            set;
        }

        [Category("Drawing")]
        [Description("Display a circle or arc")]
        public Widgets.CircleWidget.Mode Mode
        {
            get;
            set;
        }

        /// <summary>
        /// The four Arc Mode values are stored independently: nothing here requires the min data
        /// value to be below the max, or limits the angles to a range such as 0 to 360.
        /// </summary>
        [Category("Arc Mode")]
        [Description("Minimum value of associated data")]
        [DisplayName("Min data value")]
        public double ArcMinDataValue
        {
            get;
            set;
        }

        [Category("Arc Mode")]
        [Description("Maximum value of associated data")]
        [DisplayName("Max data value")]
        public double ArcMaxDataValue
        {
            get;
            set;
        }

        [Category("Arc Mode")]
        [Description("Arc start angle, when data is at minimim value")]
        [DisplayName("Arc start angle")]
        public double ArcStartAngle
        {
            get;
            set;
        }

        [Category("Arc Mode")]
        [Description("Arc end angle, when data is at maximum value")]
        [DisplayName("Arc end angle")]
        public double ArcEndAngle
        {
            get;
            set;
        }

        [Category("Blinking")]
        [Description("Blink test based on the value of the associated data. The data associated to this widget must be numeric")]
        [DisplayName("Enabled")]
        public bool BlinkingEnabled
        {
            get;
            set;
        }

        [Category("Blinking")]
        [Description("Criteria used to compare the data")]
        [DisplayName("Comparison")]
        public Widgets.ComparisonCriteria ComparisonCriteriaBlinking
        {
            get;
            set;
        }

        /// <summary>
        /// Has no Description attribute, so the grid shows no help text for it; its role comes from
        /// the Comparison entry grouped with it.
        /// </summary>
        [Category("Blinking")]
        [DisplayName("Compare value")]
        public double CompareValueBlinking
        {
            get;
            set;
        }

        /// <summary>
        /// The description gives a 100 ms minimum, but the setter stores any double, so that floor
        /// is not applied in this class.
        /// </summary>
        [DisplayName("Speed (ms)")]
        [Description("Blinking speed (in ms). Minimum 100")]
        [Category("Blinking")]
        public double BlinkingSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// Alternate Color 1 and 2 are separate rule sets, each with its own flag, color, criteria
        /// and value; their matching "Enabled", "Comparison" and "Compare value" labels are told
        /// apart only by Category.
        /// </summary>
        [Category("Alternate Color 1")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [DisplayName("Enabled")]
        public bool AlternateColor1Enabled
        {
            get;
            set;
        }

        [Category("Alternate Color 1")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor1
        {
            get;
            set;
        }

        [Category("Alternate Color 1")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public Widgets.ComparisonCriteria ComparisonCriteriaAlternateColor1
        {
            get;
            set;
        }

        [Category("Alternate Color 1")]
        [DisplayName("Compare value")]
        public double CompareValueAlternateColor1
        {
            get;
            set;
        }

        [Category("Alternate Color 2")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [DisplayName("Enabled")]
        public bool AlternateColor2Enabled
        {
            get;
            set;
        }

        [Category("Alternate Color 2")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor2
        {
            get;
            set;
        }

        [Category("Alternate Color 2")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public Widgets.ComparisonCriteria ComparisonCriteriaAlternateColor2
        {
            get;
            set;
        }

        [Category("Alternate Color 2")]
        [DisplayName("Compare value")]
        public double CompareValueAlternateColor2
        {
            get;
            set;
        }
    }
}
