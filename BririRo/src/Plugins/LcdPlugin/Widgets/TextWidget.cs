/*
 * A text widget built on BaseWidget. DisplayText turns the bound value into a string, and Holds
 * decides each conditional effect by requiring its flag, numeric data and a passing Compare.
 * Render uses these to fill the background, skip the text while blinking, and draw the text in the
 * chosen color and alignment. Load and Save round-trip every setting as a child element after the
 * base attributes, with the enum settings stored through LcdConfigManager as ints.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Xml;
using System.Windows.Forms.VisualStyles;

namespace BririRo.Plugins.LcdPlugin.Widgets
{
    /// <summary>
    /// Draws the bound value (through Format), or Text when no data is bound, in Font and Color
    /// within the widget area. The text switches to AlternateColor and the area to
    /// AlternateBackgroundColor while their comparisons hold, and the text is left out every other
    /// BlinkingSpeed milliseconds while the blink comparison holds.
    /// </summary>
    internal class TextWidget : BaseWidget
    {
        /// <summary>
        /// Text and Format are never null: the fields start empty, and the setters and Load turn
        /// null into an empty string, so DisplayText can test Format.Length directly.
        /// </summary>
        private string text = string.Empty;
        private string format = string.Empty;
        /// <summary>
        /// This font is kept when Load finds no Font element or an empty one.
        /// </summary>
        private Font font = new Font(FontFamily.GenericSansSerif, 10f);
        private Color color = Color.White;
        private bool antiAliasing = true;
        private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;
        private VerticalAlignment verticalAlignment = VerticalAlignment.Top;
        private WidgetAction widgetAction = WidgetAction.None;
        private bool blinkingEnabled;
        private ComparisonCriteria comparisonCriteriaBlinking;
        private double compareValueBlinking;
        /// <summary>
        /// The period is in milliseconds, and the text is shown for one period and hidden for the
        /// next. A value of 500 therefore gives one on and one off phase each second.
        /// </summary>
        private double blinkingSpeed = 500;
        private bool alternateColorEnabled;
        private Color alternateColor = Color.Red;
        private ComparisonCriteria comparisonCriteria;
        private double compareValue;
        private bool alternateBackgroundColorEnabled;
        private Color alternateBackgroundColor = Color.Red;
        private ComparisonCriteria comparisonCriteriaBackground;
        private double compareValueBackground;

        /// <summary>
        /// No property grid object is created, so PropertyGridObject is null for text widgets.
        /// </summary>
        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            return null;
        }

        public override string WidgetType
        {
            // This must equal the "Text" case in BaseWidget.LoadFromXml, since Save writes it as
            // the Type attribute.
            get { return "Text"; }
        }

        public override string WidgetTypeDescription
        {
            get { return "Text"; }
        }

        public string Text { get => text; set => text = value ?? string.Empty; }

        public string Format { get => format; set => format = value ?? string.Empty; }

        public Font Font { get => font; set => font = value; }

        public Color Color { get => color; set => color = value; }

        public bool AntiAliasing { get => antiAliasing; set => antiAliasing = value; }

        public HorizontalAlignment Horizontal_Alignment { get => horizontalAlignment; set => horizontalAlignment = value; }

        public VerticalAlignment Vertical_Alignment { get => verticalAlignment; set => verticalAlignment = value; }

        /// <summary>
        /// What touching the widget does (e.g. move to another design).
        /// </summary>
        public WidgetAction WidgetAction { get => widgetAction; set => widgetAction = value; }

        public bool BlinkingEnabled { get => blinkingEnabled; set => blinkingEnabled = value; }

        public ComparisonCriteria ComparisonCriteriaBlinking { get => comparisonCriteriaBlinking; set => comparisonCriteriaBlinking = value; }

        public double CompareValueBlinking { get => compareValueBlinking; set => compareValueBlinking = value; }

        public double BlinkingSpeed { get => blinkingSpeed; set => blinkingSpeed = value; }

        public bool AlternateColorEnabled { get => alternateColorEnabled; set => alternateColorEnabled = value; }

        public Color AlternateColor { get => alternateColor; set => alternateColor = value; }

        public ComparisonCriteria ComparisonCriteria { get => comparisonCriteria; set => comparisonCriteria = value; }

        public double CompareValue { get => compareValue; set => compareValue = value; }

        public bool AlternateBackgroundColorEnabled { get => alternateBackgroundColorEnabled; set => alternateBackgroundColorEnabled = value; }

        public Color AlternateBackgroundColor { get => alternateBackgroundColor; set => alternateBackgroundColor = value; }

        public ComparisonCriteria ComparisonCriteriaBackground { get => comparisonCriteriaBackground; set => comparisonCriteriaBackground = value; }

        public double CompareValueBackground { get => compareValueBackground; set => compareValueBackground = value; }

        public override Size preferredSize
        {
            get { return new Size(60, 16); }
        }

        /// <summary>
        /// The text shown: the bound value through Format (a .NET format string, e.g. "0.0"), or Text
        /// without data.
        /// </summary>
        public string DisplayText
        {
            get
            {
                // When myValue is null or holds a null Value, Text is shown instead.
                object value = myValue?.Value;
                if (value == null)
                {
                    return Text;
                }
                // Format applies only to IFormattable values, and the null provider means the
                // current culture is used. For example, 12.345 with "0.0" gives "12.3" or "12,3"
                // depending on the culture. An invalid format string throws FormatException.
                if (Format.Length > 0 && value is IFormattable formattable)
                {
                    return formattable.ToString(Format, null);
                }
                // Other values, and any value when Format is empty, use their default string form.
                return Convert.ToString(value);
            }
        }

        /// <summary>
        /// The comparison of the bound numeric value; false without numeric data.
        /// </summary>
        internal static bool Compare(double value, ComparisonCriteria criteria, double compareTo)
        {
            // The comparisons are exact on doubles, so Equal needs the very same value. With NaN,
            // every case is false except NotEqualTo.
            switch (criteria)
            {
                case ComparisonCriteria.Equal:
                    return value == compareTo;
                case ComparisonCriteria.NotEqualTo:
                    return value != compareTo;
                case ComparisonCriteria.LessThan:
                    return value < compareTo;
                case ComparisonCriteria.LessThanOrEqual:
                    return value <= compareTo;
                case ComparisonCriteria.GreaterThan:
                    return value > compareTo;
                case ComparisonCriteria.MoreThanOrEqual:
                    return value >= compareTo;
            }
            // A criteria value that matches no case gives false.
            return false;
        }

        private bool Holds(bool enabled, ComparisonCriteria criteria, double compareTo)
        {
            // The && order means DataValue is read only when the flag is on and
            // ContainsNumericData holds.
            return enabled && ContainsNumericData && Compare(DataValue, criteria, compareTo);
        }

        public override void Render()
        {
            Graphics g = myGraphics.BackgroundGraphics;
            // The background is filled first so the text is drawn over it.
            if (Holds(AlternateBackgroundColorEnabled, ComparisonCriteriaBackground, CompareValueBackground))
            {
                g.FillRectangle(new SolidBrush(AlternateBackgroundColor), location);
            }
            // Hidden during every other blinking period.
            if (Holds(BlinkingEnabled, ComparisonCriteriaBlinking, CompareValueBlinking) && BlinkingSpeed > 0
                && (long)(Environment.TickCount / BlinkingSpeed) % 2 == 1)
            {
                // Returning here leaves the alternate background drawn. For example, with
                // BlinkingSpeed 500, a TickCount of 1200 gives 2.4, truncated to 2, which is even,
                // so the text shows; 1700 gives 3, which is odd, so the text is hidden. A speed of
                // 0 or less never hides the text.
                return;
            }
            StringFormat stringFormat = new StringFormat();
            // Center maps to Center, Right to Far, and anything else, Left included, to Near. The
            // vertical mapping below works the same way, with Bottom as Far.
            stringFormat.Alignment = Horizontal_Alignment == HorizontalAlignment.Center ? StringAlignment.Center
                : Horizontal_Alignment == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
            stringFormat.LineAlignment = Vertical_Alignment == VerticalAlignment.Center ? StringAlignment.Center
                : Vertical_Alignment == VerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Near;
            // SingleBitPerPixelGridFit draws glyphs without smoothing, snapped to the pixel grid.
            g.TextRenderingHint = AntiAliasing ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
            // The text color depends on its own comparison, independently of the background and
            // blinking comparisons.
            Color textColor = Holds(AlternateColorEnabled, ComparisonCriteria, CompareValue) ? AlternateColor : Color;
            // Drawn into a layout rectangle, the text wraps inside location, and whatever does not
            // fit is clipped.
            g.DrawString(DisplayText, Font, new SolidBrush(textColor), location, stringFormat);
        }

        protected override void Load(XmlNode widgetNode)
        {
            // base.Load reads the common attributes first. Text, Format and Font are then found by
            // element name, so their order in the file does not matter.
            base.Load(widgetNode);
            text = widgetNode.SelectSingleNode("Text")?.InnerText ?? string.Empty;
            format = widgetNode.SelectSingleNode("Format")?.InnerText ?? string.Empty;
            string fontText = widgetNode.SelectSingleNode("Font")?.InnerText;
            if (!string.IsNullOrEmpty(fontText))
            {
                // The font is parsed in the invariant form that Save writes, so the file reads the
                // same under any machine culture.
                font = (Font)new FontConverter().ConvertFromInvariantString(fontText);
            }
            // LoadColor gets the same default as the field's initializer: White here, and Red for
            // the two alternate colors.
            LcdConfigManager.LoadColor(widgetNode, "Color", ref color, Color.White);
            LcdConfigManager.LoadBool(widgetNode, "AntiAliasing", ref antiAliasing);
            // The enum fields go through a temporary int because LoadInt takes a ref int. The
            // field's current value goes in, and the result is cast back.
            int value = (int)horizontalAlignment;
            LcdConfigManager.LoadInt(widgetNode, "HorizontalAlignment", ref value);
            horizontalAlignment = (HorizontalAlignment)value;
            value = (int)verticalAlignment;
            LcdConfigManager.LoadInt(widgetNode, "VerticalAlignment", ref value);
            verticalAlignment = (VerticalAlignment)value;
            value = (int)widgetAction;
            LcdConfigManager.LoadInt(widgetNode, "WidgetAction", ref value);
            widgetAction = (WidgetAction)value;
            LcdConfigManager.LoadBool(widgetNode, "BlinkingEnabled", ref blinkingEnabled);
            value = (int)comparisonCriteriaBlinking;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteriaBlinking", ref value);
            comparisonCriteriaBlinking = (ComparisonCriteria)value;
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValueBlinking", ref compareValueBlinking);
            LcdConfigManager.LoadNumeric(widgetNode, "BlinkingSpeed", ref blinkingSpeed);
            LcdConfigManager.LoadBool(widgetNode, "AlternateColorEnabled", ref alternateColorEnabled);
            LcdConfigManager.LoadColor(widgetNode, "AlternateColor", ref alternateColor, Color.Red);
            value = (int)comparisonCriteria;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteria", ref value);
            comparisonCriteria = (ComparisonCriteria)value;
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValue", ref compareValue);
            LcdConfigManager.LoadBool(widgetNode, "AlternateBackgroundColorEnabled", ref alternateBackgroundColorEnabled);
            LcdConfigManager.LoadColor(widgetNode, "AlternateBackgroundColor", ref alternateBackgroundColor, Color.Red);
            value = (int)comparisonCriteriaBackground;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteriaBackground", ref value);
            comparisonCriteriaBackground = (ComparisonCriteria)value;
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValueBackground", ref compareValueBackground);
        }

        public override void Save(XmlWriter writer)
        {
            // The attributes from base.Save come first, since XmlWriter allows no attributes after
            // child elements. Every name below matches one that Load reads.
            base.Save(writer);
            writer.WriteElementString("Text", Text);
            writer.WriteElementString("Format", Format);
            writer.WriteElementString("Font", new FontConverter().ConvertToInvariantString(Font));
            LcdConfigManager.SaveColor(writer, "Color", Color);
            LcdConfigManager.SaveBool(writer, "AntiAliasing", AntiAliasing);
            LcdConfigManager.SaveInt(writer, "HorizontalAlignment", (int)Horizontal_Alignment);
            LcdConfigManager.SaveInt(writer, "VerticalAlignment", (int)Vertical_Alignment);
            LcdConfigManager.SaveInt(writer, "WidgetAction", (int)WidgetAction);
            LcdConfigManager.SaveBool(writer, "BlinkingEnabled", BlinkingEnabled);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteriaBlinking", (int)ComparisonCriteriaBlinking);
            LcdConfigManager.SaveNumeric(writer, "CompareValueBlinking", CompareValueBlinking);
            LcdConfigManager.SaveNumeric(writer, "BlinkingSpeed", BlinkingSpeed);
            LcdConfigManager.SaveBool(writer, "AlternateColorEnabled", AlternateColorEnabled);
            LcdConfigManager.SaveColor(writer, "AlternateColor", AlternateColor);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteria", (int)ComparisonCriteria);
            LcdConfigManager.SaveNumeric(writer, "CompareValue", CompareValue);
            LcdConfigManager.SaveBool(writer, "AlternateBackgroundColorEnabled", AlternateBackgroundColorEnabled);
            LcdConfigManager.SaveColor(writer, "AlternateBackgroundColor", AlternateBackgroundColor);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteriaBackground", (int)ComparisonCriteriaBackground);
            LcdConfigManager.SaveNumeric(writer, "CompareValueBackground", CompareValueBackground);
        }
    }
}
