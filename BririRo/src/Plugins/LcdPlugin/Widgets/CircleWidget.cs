/*
 * Draws the widget's value as a circle or an arc in its bounding rectangle. SetData only stores
 * the latest data item, and Render reads it back on each frame. Render sends Circle mode to
 * RenderAsCircle and every other mode to RenderAsArc. Both paths read the number through
 * GetDataItemValue, pick the colour by trying alternate 1, then alternate 2, then the base colour,
 * set smoothing on the shared background Graphics, and draw nothing while the blink check holds.
 * Load and Save store every setting under matching XML keys through LcdConfigManager, with enums
 * written as ints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms;

using BririRo.Plugins.LcdPlugin;

namespace BririRo.Plugins.LcdPlugin.Widgets
{
    /// <summary>
    /// Draws a filled circle, or an arc whose sweep follows the value. The colour changes at two
    /// thresholds, and the shape is left undrawn while the blink condition holds.
    /// </summary>
    class CircleWidget : BaseWidget
    {
        /// <summary>
        /// Render picks between these, and Load stores the result of casting the int under the key
        /// "mode", so any other stored number falls into the arc path.
        /// </summary>
        public enum Mode { Circle, Arc };
        
        /// <summary>
        /// Base colour, used for both outline and fill whenever neither alternate condition holds
        /// or the value cannot be read.
        /// </summary>
        private Color _color;
        /// <summary>
        /// Alternate colour 1 applies only when alternate1Enabled is set and its criterion holds
        /// against compareValueAlternateColor1; the same pattern holds for the colour 2 fields
        /// below.
        /// </summary>
        private Color alternateColor1;
        private bool alternateColor1Enabled;
        private ComparisonCriteria _comparisonCriteriaAlternateColor1;
        private double compareValueAlternateColor1;
        private Color alternateColor2;
        private bool alternateColor2Enabled;
        private ComparisonCriteria _comparisonCriteriaAlternateColor2;
        private double compareValueAlternateColor2;
        /// <summary>
        /// Blinking settings feed ShouldBlink, which hides the shape for a frame when the value
        /// meets comparisonCriteriaBlinking against compareValueBlinking.
        /// </summary>
        private bool blinkingEnabled;
        private ComparisonCriteria comparisonCriteriaBlinking;
        private double compareValueBlinking;
        private double blinkingSpeed;
        /// <summary>
        /// The arc maps the data range from arcMinDataValue to arcMaxDataValue linearly onto the
        /// angles arcStartAngle to arcEndAngle. Nothing clamps it, so with min 0, max 100, start 0
        /// and end 180, a value of 150 gives 270 degrees.
        /// </summary>
        private double arcMinDataValue;
        private double arcMaxDataValue;
        private double arcStartAngle;
        private double arcEndAngle;
        /// <summary>
        /// Chooses SmoothingMode.AntiAlias or SmoothingMode.HighSpeed, and the choice is applied
        /// again on every render.
        /// </summary>
        private bool antiAlias;
        private Mode mode;

        public bool AntiAlias
        {
            get { return antiAlias; }
            set { antiAlias = value; }
        }

        public double ArcMinDataValue
        {
            get { return arcMinDataValue; }
            set { arcMinDataValue = value; }
        }

        public double ArcMaxDataValue
        {
            get { return arcMaxDataValue; }
            set { arcMaxDataValue = value; }
        }

        public double ArcStartAngle
        {
            get { return arcStartAngle; }
            set { arcStartAngle = value; }
        }

        public double ArcEndAngle
        {
            get { return arcEndAngle; }
            set { arcEndAngle = value; }
        }

        /// <summary>
        /// All fields keep their language defaults (false, 0, Color.Empty, Mode.Circle) until Load
        /// or the property setters change them.
        /// </summary>
        public CircleWidget() { }

        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            return null;
        }

        public override string WidgetType
        {
            get { return "Circle"; }
        }

        public override string WidgetTypeDescription
        {
            get { return "Circle/Arc (version 17-05-17)"; }
        }

        public Mode DrawingMode
        {
            get { return mode; }
            set { mode = value; }
        }

        public bool BlinkingEnabled
        {
            get { return blinkingEnabled; }
            set { blinkingEnabled = value; }
        }

        public ComparisonCriteria ComparisonCriteriaBlinking
        {
            get { return comparisonCriteriaBlinking; }
            set { comparisonCriteriaBlinking = value; }
        }

        public double CompareValueBlinking
        {
            get { return compareValueBlinking; }
            set { compareValueBlinking = value; }
        }

        public double BlinkingSpeed
        {
            get { return blinkingSpeed; }
            set { blinkingSpeed = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public Color AlternateColor1
        {
            get { return alternateColor1; }
            set { alternateColor1 = value; }
        }

        public Color AlternateColor2
        {
            get { return alternateColor2; }
            set { alternateColor2 = value; }
        }

        public double CompareValueAlternateColor1
        {
            get { return compareValueAlternateColor1; }
            set { compareValueAlternateColor1 = value; }
        }

        public double CompareValueAlternateColor2
        {
            get { return compareValueAlternateColor2; }
            set { compareValueAlternateColor2 = value; }
        }

        public bool AlternateColor1Enabled
        {
            get { return alternateColor1Enabled; }
            set { alternateColor1Enabled = value; }
        }

        public bool AlternateColor2Enabled
        {
            get { return alternateColor2Enabled; }
            set { alternateColor2Enabled = value; }
        }

        public ComparisonCriteria ComparisonCriteriaAlternateColor1
        {
            get { return _comparisonCriteriaAlternateColor1; }
            set { _comparisonCriteriaAlternateColor1 = value; }
        }

        public ComparisonCriteria ComparisonCriteriaAlternateColor2
        {
            get { return _comparisonCriteriaAlternateColor2; }
            set { _comparisonCriteriaAlternateColor2 = value; }
        }

        /// <summary>
        /// Enum settings are stored as ints and cast back. A stored number outside the enum matches
        /// no comparison case, which makes that check return false.
        /// </summary>
        protected override void Load(XmlNode widgetNode)
        {
            // The base settings are read first, and the widget's own keys are read afterwards from
            // the same node.
            base.Load(widgetNode);

            LcdConfigManager.LoadBool(widgetNode, "BlinkingEnabled", ref blinkingEnabled);
            // LoadInt fills an int by ref, so the enum goes through a temporary seeded with 0 and
            // is cast afterwards; the same pattern repeats for the other criteria and the mode.
            int comparisonCriteriaBlinkingInt = 0;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteriaBlinking", ref comparisonCriteriaBlinkingInt);
            comparisonCriteriaBlinking = (ComparisonCriteria)comparisonCriteriaBlinkingInt;
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValueBlinking", ref compareValueBlinking);
            // SystemColors.Control is passed to LoadColor as the default for all three colours.
            LcdConfigManager.LoadColor(widgetNode, "Color", ref _color, SystemColors.Control);
            LcdConfigManager.LoadColor(widgetNode, "AlternateColor1", ref alternateColor1, SystemColors.Control);
            LcdConfigManager.LoadColor(widgetNode, "AlternateColor2", ref alternateColor2, SystemColors.Control);
            LcdConfigManager.LoadBool(widgetNode, "AlternateColor1Enabled", ref alternateColor1Enabled);
            LcdConfigManager.LoadBool(widgetNode, "AlternateColor2Enabled", ref alternateColor2Enabled);
            int comparisonCriteriaAlternateColor1 = 0;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteriaAlternateColor1", ref comparisonCriteriaAlternateColor1);
            _comparisonCriteriaAlternateColor1 = (ComparisonCriteria)comparisonCriteriaAlternateColor1;
            int comparisonCriteriaAlternateColor2 = 0;
            LcdConfigManager.LoadInt(widgetNode, "ComparisonCriteriaAlternateColor2", ref comparisonCriteriaAlternateColor2);
            _comparisonCriteriaAlternateColor2 = (ComparisonCriteria)comparisonCriteriaAlternateColor2;
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValueAlternateColor1", ref compareValueAlternateColor1);
            LcdConfigManager.LoadNumeric(widgetNode, "CompareValueAlternateColor2", ref compareValueAlternateColor2);
            LcdConfigManager.LoadNumeric(widgetNode, "BlinkingSpeed", ref blinkingSpeed);
            LcdConfigManager.LoadNumeric(widgetNode, "ArcMinDataValue", ref arcMinDataValue);
            LcdConfigManager.LoadNumeric(widgetNode, "ArcMaxDataValue", ref arcMaxDataValue);
            LcdConfigManager.LoadNumeric(widgetNode, "ArcStartAngle", ref arcStartAngle);
            LcdConfigManager.LoadNumeric(widgetNode, "ArcEndAngle", ref arcEndAngle);
            LcdConfigManager.LoadBool(widgetNode, "AntiAlias", ref antiAlias);
            int modeInt = 0;
            // The key is the lowercase "mode"; it must match the one written by Save.
            LcdConfigManager.LoadInt(widgetNode, "mode", ref modeInt);
            mode = (Mode)modeInt;
        }

        public override void Save(XmlWriter writer)
        {
            // Each key written here matches the one Load reads, including the lowercase "mode", so
            // a saved widget loads back with the same settings.
            base.Save(writer);

            LcdConfigManager.SaveBool(writer, "BlinkingEnabled", BlinkingEnabled);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteriaBlinking", (int)comparisonCriteriaBlinking);
            LcdConfigManager.SaveNumeric(writer, "CompareValueBlinking", compareValueBlinking);
            LcdConfigManager.SaveColor(writer, "Color", Color);
            LcdConfigManager.SaveColor(writer, "AlternateColor1", AlternateColor1);
            LcdConfigManager.SaveColor(writer, "AlternateColor2", AlternateColor2);
            LcdConfigManager.SaveBool(writer, "AlternateColor1Enabled", AlternateColor1Enabled);
            LcdConfigManager.SaveBool(writer, "AlternateColor2Enabled", AlternateColor2Enabled);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteriaAlternateColor1", (int)_comparisonCriteriaAlternateColor1);
            LcdConfigManager.SaveInt(writer, "ComparisonCriteriaAlternateColor2", (int)_comparisonCriteriaAlternateColor2);
            LcdConfigManager.SaveNumeric(writer, "CompareValueAlternateColor1", compareValueAlternateColor1);
            LcdConfigManager.SaveNumeric(writer, "CompareValueAlternateColor2", compareValueAlternateColor2);
            LcdConfigManager.SaveNumeric(writer, "BlinkingSpeed", BlinkingSpeed);
            LcdConfigManager.SaveNumeric(writer, "ArcMinDataValue", arcMinDataValue);
            LcdConfigManager.SaveNumeric(writer, "ArcMaxDataValue", arcMaxDataValue);
            LcdConfigManager.SaveNumeric(writer, "ArcStartAngle", arcStartAngle);
            LcdConfigManager.SaveNumeric(writer, "ArcEndAngle", arcEndAngle);
            LcdConfigManager.SaveBool(writer, "AntiAlias", antiAlias);
            LcdConfigManager.SaveInt(writer, "mode", (int)mode);
        }

        /// <summary>
        /// Returns true only in Arc mode.
        /// </summary>
        public override bool AfterDrop()
        {
            return mode == Mode.Arc;
        }

        /// <summary>
        /// Checked only after colour 1 has failed, so when both conditions hold, colour 1 wins.
        /// </summary>
        private bool ShouldUseAlternateColor2(double valueDbl)
        {
            // Equal is an exact double comparison, so a value of 49.999 does not match 50. A
            // criterion outside the five cases falls through to false.
            if (AlternateColor2Enabled)
            {
                switch (_comparisonCriteriaAlternateColor2)
                {
                    case ComparisonCriteria.Equal:
                        return valueDbl == CompareValueAlternateColor2;
                    case ComparisonCriteria.LessThan:
                        return valueDbl < CompareValueAlternateColor2;
                    case ComparisonCriteria.LessThanOrEqual:
                        return valueDbl <= CompareValueAlternateColor2;
                    case ComparisonCriteria.MoreThan:
                        return valueDbl > CompareValueAlternateColor2;
                    case ComparisonCriteria.MoreThanOrEqual:
                        return valueDbl >= CompareValueAlternateColor2;
                }
            }
            return false;
        }

        /// <summary>
        /// This is the first colour check, so it decides on its own whether colour 2 is ever
        /// consulted.
        /// </summary>
        private bool ShouldUseAlternateColor1(double valueDbl)
        {
            if (AlternateColor1Enabled)
            {
                switch (_comparisonCriteriaAlternateColor1)
                {
                    case ComparisonCriteria.Equal:
                        return valueDbl == CompareValueAlternateColor1;
                    case ComparisonCriteria.LessThan:
                        return valueDbl < CompareValueAlternateColor1;
                    case ComparisonCriteria.LessThanOrEqual:
                        return valueDbl <= CompareValueAlternateColor1;
                    case ComparisonCriteria.MoreThan:
                        return valueDbl > CompareValueAlternateColor1;
                    case ComparisonCriteria.MoreThanOrEqual:
                        return valueDbl >= CompareValueAlternateColor1;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Reads ValueNum and returns false instead of throwing if the read fails. On failure
        /// dataValue keeps what the caller passed, which is 0.0 in both render paths.
        /// </summary>
        private bool GetDataItemValue(ref double dataValue)
        {
            try {
                // If reading ValueNum throws, nothing is assigned, which is why the caller's
                // starting value survives.
                dataValue = dataValue = myValue.ValueNum;
            } catch (NullReferenceException) {
                // Both catch clauses return false, so any exception from the read ends up as a
                // result the render paths handle rather than a crash.
                return false;
            } catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// While this holds, the shape is skipped for that frame. Nothing in this class alternates
        /// it over time, so the shape reappears only when the comparison result changes.
        /// </summary>
        private bool ShouldBlink(double valueDbl)
        {
            // Disabled blinking, or a criterion outside the five cases, returns false, so the
            // shape is drawn.
            if (BlinkingEnabled)
            {
                switch (ComparisonCriteriaBlinking)
                {
                    case ComparisonCriteria.Equal:
                        return valueDbl == CompareValueBlinking;
                    case ComparisonCriteria.LessThan:
                        return valueDbl < CompareValueBlinking;
                    case ComparisonCriteria.LessThanOrEqual:
                        return valueDbl <= CompareValueBlinking;
                    case ComparisonCriteria.MoreThan:
                        return valueDbl > CompareValueBlinking;
                    case ComparisonCriteria.MoreThanOrEqual:
                        return valueDbl >= CompareValueBlinking;
                }
            }
            return false;
        }

        private void RenderAsCircle()
        {
            Graphics g = myGraphics.BackgroundGraphics;

            // With no data item yet, this frame draws nothing, not even the base-colour circle.
            if (myValue == null)
            {
                return;
            }
            // The initial true is overwritten at once by the result of GetDataItemValue.
            bool hasValue = true;
            double valueDbl = 0.0;

            hasValue = GetDataItemValue(ref valueDbl);

            // Colour precedence is alternate 1, then alternate 2, then Color. An unreadable value
            // always gets Color.
            Pen pen = new Pen((hasValue && ShouldUseAlternateColor1(valueDbl)) ? alternateColor1 : (hasValue && ShouldUseAlternateColor2(valueDbl)) ? alternateColor2 : Color);
            // The fill uses the same colour as the outline.
            SolidBrush brush = new SolidBrush(pen.Color);
            if (AntiAlias)
            {
                // SmoothingMode is set on the shared background Graphics and stays set for
                // whatever draws after this widget.
                g.SmoothingMode = SmoothingMode.AntiAlias;
            }
            else
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
            }
            // An unreadable value still draws the shape in the base colour. The shape is hidden
            // only when the value reads and the blink condition holds.
            if (!hasValue || !ShouldBlink(valueDbl))
            {
                // The fill comes first so the outline, drawn next in the same colour, sits on its
                // edge. Both use location as the ellipse bounds, so a non-square rectangle gives
                // an ellipse.
                g.FillEllipse(brush, location);
                g.DrawEllipse(pen, location);
            }
        }

        private void RenderAsArc()
        {
            Graphics g = myGraphics.BackgroundGraphics;

            if (myValue == null)
            {
                return;
            }
            bool hasValue = true;
            double valueDbl = 0.0;

            hasValue = GetDataItemValue(ref valueDbl);
            
            // Only a pen is made here, with the default 1 px width, so the arc is drawn as an
            // outline with no fill.
            Pen pen = new Pen((hasValue && ShouldUseAlternateColor1(valueDbl)) ? alternateColor1 : (hasValue && ShouldUseAlternateColor2(valueDbl)) ? alternateColor2 : Color);

            if (AntiAlias)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
            }
            else
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
            }
            // An unreadable value still reaches the angle maths with valueDbl 0.0. With
            // ArcMinDataValue 0 the percentage is 0, the angle equals ArcStartAngle, and the sweep
            // is 0.
            if (!hasValue || !ShouldBlink(valueDbl))
            {
                double angle;
                // A zero data range would divide by zero, so the angle is set to 0 instead.
                if (ArcMaxDataValue - ArcMinDataValue == 0)
                {
                    // With this angle the sweep passed below is minus ArcStartAngle, so a start of
                    // 135 gives a sweep of -135, which GDI+ draws counterclockwise.
                    angle = 0;
                }
                else
                {
                    // Maps the value to a percentage of the data range, then onto the angle span.
                    // With min 0, max 8000, value 6000, start 135 and end 405: 75%, then
                    // 270*75/100 + 135 = 337.5.
                    angle = (valueDbl - ArcMinDataValue) * 100.0 / (ArcMaxDataValue - ArcMinDataValue);
                    angle = (ArcEndAngle - ArcStartAngle) * angle / 100.0 + ArcStartAngle;
                }
                // The bounding box is the widget's own rectangle. GDI+ angles are in degrees,
                // clockwise from the positive x-axis, and the last one is the sweep.
                g.DrawArc(pen, location, (float)ArcStartAngle, (float)(angle - ArcStartAngle));
            }
        }

        public override void Render()
        {
            // Any mode other than Circle is drawn as an arc.
            if (mode == Mode.Circle)
            {
                // Circle mode fills and outlines the full bounding rectangle whatever the value;
                // only the colour and blink checks depend on it.
                RenderAsCircle();
            } else {
                // A value below ArcMinDataValue gives an angle before the start and a negative
                // sweep; for example min 0, max 100, start 0, end 180 and value -10 give -18.
                RenderAsArc();
            }
        }

        /// <summary>
        /// Only stores the item. Conversion to a number happens at render time.
        /// </summary>
        public override bool SetData(LcdDataItem i)
        {
            // No parsing or range check happens here, and the method reports success for every
            // item, including null.
            myValue = i;
            return true;
        }
    }
}
