/*
 * Draws one numeric value as a filled bar inside the widget's location rectangle, sized against
 * Max. Render first asks ShouldUseAlternateColor for the fill colour. It then turns the value, or
 * Max minus it when Invert is set, into a pixel length along the axis chosen by Mode, fills from
 * the matching edge, may outline the whole area, and calls base.Render. Load and Save use the same
 * setting names through LcdConfigManager and store both enums as integers, so a saved widget loads
 * back with the same values.
 */
using BririRo;
using System.Xml;
using System.Drawing.Design;
using System.Drawing;

namespace BririRo.Plugins.LcdPlugin.Widgets
{
    /// <summary>
    /// Fills a part of the widget area in proportion to the value against Max, growing in one
    /// of four directions. The fill switches to AlternateColor while the comparison condition
    /// holds.
    /// </summary>
    class BarWidget : BaseNumericWidget
    {

        private bool _Invert;
        private BarStyle mode;
        private bool showBorder;
        private Color color;
        private Color alternateColor;
        private bool alternateColorEnabled;
        private ComparisonCriteria _comparisonCriteria;
        private double compareValue;

        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            // Returns null, so this widget supplies no property grid object of its own.
            return null;
        }

        public override string WidgetType
        {
            get { return "Bar"; }
        }

        public override string WidgetTypeDescription
        {
            get { return "Bar (version 10-Jan-16)"; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public Color AlternateColor
        {
            get { return alternateColor; }
            set { alternateColor = value; }
        }

        public double CompareValue
        {
            get { return compareValue; }
            set { compareValue = value; }
        }

        public bool AlternateColorEnabled
        {
            get { return alternateColorEnabled; }
            set { alternateColorEnabled = value; }
        }

        public ComparisonCriteria ComparisonCriteria
        {
            get { return _comparisonCriteria; }
            set { _comparisonCriteria = value; }
        }

        public bool ShowBorder
        {
            get { return showBorder; }
            set { showBorder = value; }
        }

        public bool Invert
        {
            get { return _Invert; }
            set { _Invert = value; }
        }

        public BarStyle Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public override Size preferredSize
        {
            // A fixed 28 by 32 size that no setting changes.
            get { return new Size(28, 32); }
        }

        protected override void Load(XmlNode widgetNode)
        {
            base.Load(widgetNode);

            LcdConfigManager.LoadColor(widgetNode, "Color", ref color, SystemColors.Control);
            LcdConfigManager.LoadColor(widgetNode, "AlternateColor", ref alternateColor, SystemColors.Control);
            LcdConfigManager.LoadBool(widgetNode, "AlternateColorEnabled", ref alternateColorEnabled);
            // Starts at 0, so if LoadInt leaves it untouched the cast yields the
            // ComparisonCriteria member whose value is 0. An out-of-range number is cast as it is,
            // matches no case in ShouldUseAlternateColor, and that method then returns false.
            int comparisonCriteria = 0;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteria", ref comparisonCriteria);
            _comparisonCriteria = (ComparisonCriteria)comparisonCriteria;
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValue", ref compareValue);
            LcdConfigManager.LoadBool(widgetNode, "ShowBorder", ref showBorder);
            LcdConfigManager.LoadBool(widgetNode, "Invert", ref _Invert);
            // Same pattern for Mode. A number that is no BarStyle member makes Render draw no fill
            // and no border.
            int barStyle = 0;
            LcdConfigManager.LoadInt(widgetNode, "Mode", ref barStyle);
            mode = (BarStyle)barStyle;
        }

        public override void Save(XmlWriter writer)
        {
            // Writes through the properties under the same names Load reads, with the enums as
            // their integer values.
            base.Save(writer);

            LcdConfigManager.SaveColor(writer, "Color", Color);
            LcdConfigManager.SaveColor(writer, "AlternateColor", AlternateColor);
            LcdConfigManager.SaveBool(writer, "AlternateColorEnabled", AlternateColorEnabled);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteria", (int)ComparisonCriteria);
            LcdConfigManager.SaveNumeric(writer, "CompareValue", CompareValue);
            LcdConfigManager.SaveBool(writer, "ShowBorder", ShowBorder);
            LcdConfigManager.SaveBool(writer, "Invert", Invert);
            LcdConfigManager.SaveInt(writer, "Mode", (int)Mode);
        }

        /// <summary>
        /// True only when AlternateColorEnabled is set and the current value meets the chosen test
        /// against CompareValue. For example, MoreThan with CompareValue 75 returns true for a
        /// value of 80 and false for 75. Equal compares doubles exactly, so 74.9999 does not match
        /// 75.
        /// </summary>
        private bool ShouldUseAlternateColor()
        {

            if (AlternateColorEnabled)
            {
                double valueDbl = myValue.ValueNum;

                switch (ComparisonCriteria)
                {
                    case ComparisonCriteria.Equal:
                        if (valueDbl == CompareValue)
                        {
                            return true;
                        }
                        break;
                    case ComparisonCriteria.LessThan:
                        if (valueDbl < CompareValue)
                        {
                            return true;
                        }
                        break;
                    case ComparisonCriteria.LessThanOrEqual:
                        if (valueDbl <= CompareValue)
                        {
                            return true;
                        }
                        break;
                    case ComparisonCriteria.MoreThan:
                        if (valueDbl > CompareValue)
                        {
                            return true;
                        }
                        break;
                    case ComparisonCriteria.MoreThanOrEqual:
                        if (valueDbl >= CompareValue)
                        {
                            return true;
                        }
                        break;

                }
            }
            return false;
        }


        public override void Render()
        {
            Graphics g = myGraphics.BackgroundGraphics;

            // The colour is decided once per call, so the whole fill uses one colour.
            Brush brush = new SolidBrush(ShouldUseAlternateColor() ? AlternateColor : Color);
            // Invert fills the remaining part instead. With Max 100 and a value of 30, the bar
            // length starts as 70. The cast truncates before scaling.
            int width = (int)(Invert ? Max - myValue.ValueNum : myValue.ValueNum);

            switch (Mode)
            {
                case BarStyle.BottomToTop:
                    // Scales to pixels. A value of 50 of Max 200 in a 32 px high area gives
                    // 50*32/200 = 8 px.
                    width = (int)(width * location.Height / Max);
                    // The rectangle's top is the bottom edge minus the length, so the bar rises
                    // from the bottom: with Y 0, Height 32 and length 8 it covers rows 24 to 31.
                    g.FillRectangle(brush, location.X, location.Y + location.Height - width, location.Width, width);
                    if (ShowBorder)
                    {
                        // The outline always uses Color and the full area, even while the fill
                        // uses AlternateColor.
                        g.DrawRectangle(new Pen(Color), location.X, location.Y, location.Width, location.Height);
                    }
                    break;
                case BarStyle.TopToBottom:
                    width = (int)(width * location.Height / Max);
                    // Anchored at the top edge, so the bar grows downward.
                    g.FillRectangle(brush, location.X, location.Y, location.Width, width);
                    if (ShowBorder)
                    {
                        g.DrawRectangle(new Pen(Color), location.X, location.Y, location.Width, location.Height);
                    }
                    break;
                case BarStyle.LeftToRight:
                    // Horizontal modes scale against Width instead: a value of 50 of Max 100 in a
                    // 28 px wide area gives 14 px.
                    width = (int)(width * location.Width / Max);
                    g.FillRectangle(brush, location.X, location.Y, width, location.Height);
                    if (ShowBorder)
                    {
                        g.DrawRectangle(new Pen(Color), location.X, location.Y, location.Width, location.Height);
                    }
                    break;
                case BarStyle.RightToLeft:
                    width = (int)(width * location.Width / Max);
                    // Starts at the right edge minus the length, so the bar grows leftward.
                    g.FillRectangle(brush, location.X + location.Width - width, location.Y, width, location.Height);
                    if (ShowBorder)
                    {
                        g.DrawRectangle(new Pen(Color), location.X, location.Y, location.Width, location.Height);
                    }
                    break;
            }

            // Called after drawing in every mode, including a Mode that matched no case.
            base.Render();

        }
    }
}
