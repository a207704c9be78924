/*
 * Describes a text widget's settings for a component-model consumer such as a property grid. These
 * cover text content, font and format, alignment, and three data-driven rules that blink the text,
 * swap its color or swap its background. Each rule is a Category group of an Enabled flag, a
 * ComparisonCriteria and a compare value, and its description requires numeric data. All members
 * are auto-properties, so nothing is validated on set; until assigned, a string or Font is null, a
 * Color is Color.Empty, and numbers and flags are zero or false.
 */
namespace BririRo.Plugins.LcdPlugin
{
    using System.ComponentModel;
    using System.Drawing;

    internal class TextWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        private readonly Widgets.TextWidget widget;

        /// <summary>
        /// The base class gets the widget, and the field keeps the typed TextWidget reference.
        /// </summary>
        public TextWidgetPropertyGrid(Widgets.TextWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        public override string TypeDescription
        {
            get { return null; }
        }

        [Category("Drawing")]
        [DisplayName("Anti Aliasing")]
        public bool AntiAliasing
        {
            get;
            set;
        }

        /// <summary>
        /// Text, Font and AutoSize carry no Category, so the grid lists them under its default
        /// "Misc" group, alongside WidgetAction, which names that group explicitly.
        /// </summary>
        [DisplayName("Text")]
        public string Text
        {
            get;
            set;
        }

        [Category("Drawing")]
        public Color Color
        {
            get;
            set;
        }

        [DisplayName("Font")]
        public Font Font
        {
            get;
            set;
        }

        [DisplayName("Auto Resize")]
        [Description("Automatically resizes the widget to fit the text")]
        public bool AutoSize
        {
            get;
            set;
        }

        /// <summary>
        /// Format is kept as raw text; nothing here checks it, so an empty or malformed format
        /// string is stored as is.
        /// </summary>
        [Category("Format")]
        [Description("Change the format of the text\nSee http://msdn.microsoft.com/en-us/library/0c899ak8.aspx")]
        public string Format
        {
            get;
            set;
        }

        [Category("Alignment")]
        [Description("Sets the horizontal alignment of the text")]
        [DisplayName("Horizontal Alignment")]
        public Widgets.HorizontalAlignment Horizontal_Alignment
        {
            get;
            set;
        }

        /// <summary>
        /// Vertical alignment reuses the Windows Forms visual-styles enum (Top, Center, Bottom),
        /// while horizontal alignment uses the widget library's own type.
        /// </summary>
        [Category("Alignment")]
        [Description("Sets the vertical alignment of the text")]
        [DisplayName("Vertical Alignment")]
        public System.Windows.Forms.VisualStyles.VerticalAlignment Vertical_Alignment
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

        [Category("Blinking")]
        [DisplayName("Compare value")]
        public double CompareValueBlinking
        {
            get;
            set;
        }

        /// <summary>
        /// The 100 ms minimum stated in the description is not applied by this setter; any double,
        /// zero or negative included, is stored.
        /// </summary>
        [DisplayName("Speed (ms)")]
        [Description("Blinking speed (in ms). Minimum 100")]
        [Category("Blinking")]
        public double BlinkingSpeed
        {
            get;
            set;
        }

        [Category("Alternate Color")]
        [Description("Use an alternate color based on the value of the associated data. The data associated to this widget must be numeric")]
        [DisplayName("Enabled")]
        public bool AlternateColorEnabled
        {
            get;
            set;
        }

        [Category("Alternate Color")]
        [DisplayName("Alternate Color")]
        public Color AlternateColor
        {
            get;
            set;
        }

        /// <summary>
        /// The alternate text color rule uses the unsuffixed names ComparisonCriteria and
        /// CompareValue, while the background rule below adds a Background suffix; their matching
        /// "Comparison" labels are separated only by Category.
        /// </summary>
        [Category("Alternate Color")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public Widgets.ComparisonCriteria ComparisonCriteria
        {
            get;
            set;
        }

        [Category("Alternate Color")]
        [DisplayName("Compare value")]
        public double CompareValue
        {
            get;
            set;
        }

        [Category("Change Background Color")]
        [Description("Use an alternate background color based on the value of the associated data. The data associated to this widget must be numeric")]
        [DisplayName("Enabled")]
        public bool AlternateBackgroundColorEnabled
        {
            get;
            set;
        }

        [Category("Change Background Color")]
        [DisplayName("Alternate Color")]
        public Color AlternateBackgroundColor
        {
            get;
            set;
        }

        [Category("Change Background Color")]
        [DisplayName("Comparison")]
        [Description("Criteria used to compare the data")]
        public Widgets.ComparisonCriteria ComparisonCriteriaBackground
        {
            get;
            set;
        }

        [Category("Change Background Color")]
        [DisplayName("Compare value")]
        public double CompareValueBackground
        {
            get;
            set;
        }
        
        [Category("Misc")]
        [DisplayName("Action")]
        public Widgets.WidgetAction WidgetAction
        {
            get;
            set;
        }
    }
}
