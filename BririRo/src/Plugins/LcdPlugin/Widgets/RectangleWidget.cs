/*
 * Fills the widget's bounds on the shared LCD bitmap with one colour, chosen from the data value
 * on every Render. The blink rule is checked first, then alternate colour 2, then alternate colour
 * 1, and the base Color is the fallback. Save writes each setting as a named XML element, and Load
 * finds those elements by name, so the order of elements does not matter. Only the three colour
 * setters render as they are assigned. Every other setter just stores its value, which takes
 * effect on the next Render.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NascarCoreV305.Settings;
using System;
using System.Xml;

namespace BririRo.Plugins.LcdPlugin.Widgets
{
    /// <summary>
    /// Solid rectangle whose colour follows the data value. The blink and alternate-colour rules
    /// only apply in the Standalone and Normal run modes, and any other run mode draws the base
    /// Color.
    /// </summary>
    internal class RectangleWidget : BaseWidget
    {
        /// <summary>
        /// The starting colour is taken from the LCD foreground colour when the widget is
        /// constructed.
        /// </summary>
        private Color _color = NascarCoreV305.Settings.LCD.Current.ForegroundColor;
        /// <summary>
        /// This stays Color.Empty until set. An alternate colour is only drawn when its Enabled
        /// flag is on and its comparison holds.
        /// </summary>
        private Color alternateColor1 = Color.Empty;

        
        private bool alternateColor1Enabled = false;
        /// <summary>
        /// With these defaults, NotEqualTo against 0, any non-zero data value selects alternate
        /// colour 1 once it is enabled.
        /// </summary>
        private ComparisonCriteria comparisonCriteriaAlternateColor1 = ComparisonCriteria.NotEqualTo;
        private Double compareValueAlternateColor1 = 0;

        
        /// <summary>
        /// Until it is set, this is Color.Empty, which Save writes as ARGB 0.
        /// </summary>
        private Color alternateColor2 = Color.Empty;
     

        
        /// <summary>
        /// This flag is checked before ShouldUseAlternateColor2 runs, so a disabled colour 2 skips
        /// its comparison entirely.
        /// </summary>
        private bool alternateColor2Enabled = false;
        private ComparisonCriteria comparisonCriteriaAlternateColor2 = ComparisonCriteria.NotEqualTo;
        private Double compareValueAlternateColor2 = 0;

        
        private bool blinkingEnabled = false;
        /// <summary>
        /// ShouldBlink reads this criterion and compareValueBlinking to decide whether the blink
        /// rule applies to the current data value.
        /// </summary>
        private ComparisonCriteria comparisonCriteriaBlinking = ComparisonCriteria.NotEqualTo;
        private Double compareValueBlinking = 0;
        /// <summary>
        /// This is stored and saved with a default of 0.5, but Render takes its blink timing from
        /// the wall clock and LCD.Current.Speed instead.
        /// </summary>
        private Double blinkingSpeed = 0.5;
        
        public RectangleWidget() : base()
        {
        }

        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            RectangleWidgetPropertyGrid retVal = new RectangleWidgetPropertyGrid(this);
            return retVal;
        }

        public override string WidgetType
        {
            get
            {
                return "Rectangle";
            }
        }

        public bool BlinkingEnabled
        {
            get
            {
                return this.blinkingEnabled;
            }
            set
            {
                this.blinkingEnabled = value;
            }
        }

        /// <summary>
        /// Neither of these setters renders, so a new blink criterion or threshold only shows on
        /// the next Render.
        /// </summary>
        public ComparisonCriteria ComparisonCriteriaBlinking { get {return this.comparisonCriteriaBlinking;}  set{ this.comparisonCriteriaBlinking=value; }}
        public double CompareValueBlinking { get { return this.compareValueBlinking; } set { this.compareValueBlinking = value; } }

        public double BlinkingSpeed
        {
            get
            {
                return this.blinkingSpeed;
            }
            set
            {
                this.blinkingSpeed = value;
            }
        }
        
        public override string WidgetTypeDescription
        {
            get
            {
                return "Simple colored rectangle";
            }
        }  

        public Color Color
        {
            get
            {
                return this._color;
            }
            set
            {
                // This renders only on an actual change, so assigning the same colour does
                // nothing.
                if (this._color != value)
                {
                    this._color = value;
                    this.Render();
                }
            }
        }

        /// <summary>
        /// This renders on any change, even while AlternateColor1Enabled is off, in which case the
        /// redraw still shows another colour.
        /// </summary>
        public Color AlternateColor1
        {
            get
            {
                return this.alternateColor1;
            }
            set
            {
                if (this.alternateColor1 != value)
                {
                    this.alternateColor1 = value;
                    this.Render();
                }
            }
        }

        /// <summary>
        /// Unlike the colour setters, the threshold setters only store their value and trigger no
        /// redraw.
        /// </summary>
        public double CompareValueAlternateColor1
        {
            get
            {
                return this.compareValueAlternateColor1;
            }
            set
            {
                this.compareValueAlternateColor1 = value;
            }
        }

        /// <summary>
        /// Toggling this flag does not render, so the new setting only appears on the next Render.
        /// </summary>
        public bool AlternateColor1Enabled
        {
            get
            {
                return this.alternateColor1Enabled;
            }
            set
            {
                this.alternateColor1Enabled = value;
            }
        }

        public ComparisonCriteria ComparisonCriteriaAlternateColor1
        {
            get
            {
                return this.comparisonCriteriaAlternateColor1;
            }
            set
            {
                this.comparisonCriteriaAlternateColor1 = value;
            }
        }

        public bool AlternateColor2Enabled
        {
            get
            {
                return this.alternateColor2Enabled;
            }
            set
            {
                this.alternateColor2Enabled = value;
            }
        }

        public ComparisonCriteria ComparisonCriteriaAlternateColor2
        {
            get
            {
                return this.comparisonCriteriaAlternateColor2;
            }
            set
            {
                this.comparisonCriteriaAlternateColor2 = value;
            }
        }

        public Color AlternateColor2
        {
            get
            {
                return this.alternateColor2;
            }
            set
            {
                if (this.alternateColor2 != value)
                {
                    this.alternateColor2 = value;
                    this.Render();
                }
            }
        }

        public double CompareValueAlternateColor2
        {
            get
            {
                return this.compareValueAlternateColor2;
            }
            set
            {
                this.compareValueAlternateColor2 = value;
            }
        }

        /// <summary>
        /// Colours go through their setters, so each colour that changes renders during load. The
        /// comparison criteria are assigned to the fields directly, render nothing, and keep their
        /// current values when an element is missing.
        /// </summary>
        protected override void Load(XmlNode widgetNode)
        {
            // The base widget state is loaded first, so Render calls made by the colour setters
            // below use the loaded position, size and registration.
            base.Load(widgetNode);
            // Flags are stored as 1 or 0, and any other number reads as false.
            this.blinkingEnabled = (FileFormat.ReadInt(widgetNode, "BlinkingEnabled", 0) == 1);
            this.blinkingSpeed = FileFormat.ReadDouble(widgetNode, "BlinkingSpeed", 0.5);
            this.alternateColor2Enabled = (FileFormat.ReadInt(widgetNode, "AlternateColor2Enabled", 0) == 1);
            this.alternateColor1Enabled = (FileFormat.ReadInt(widgetNode, "AlternateColor1Enabled", 0) == 1);
            // The thresholds are loaded before the colours, so the Render triggered by each colour
            // setter already compares against the saved thresholds.
            this.CompareValueBlinking = FileFormat.ReadDouble(widgetNode, "CompareValueBlinking", 0.0);
            this.CompareValueAlternateColor2 = FileFormat.ReadDouble(widgetNode, "CompareValueAlternateColor2", 0.0);
            this.CompareValueAlternateColor1 = FileFormat.ReadDouble(widgetNode, "CompareValueAlternateColor1", 0.0);
            XmlNode xmlNode8 = widgetNode.SelectSingleNode("AlternateColor1");
            this.AlternateColor1 = FileFormat.ReadColor(xmlNode8);
            XmlNode xmlNode9 = widgetNode.SelectSingleNode("AlternateColor2");
            this.AlternateColor2 = FileFormat.ReadColor(xmlNode9);
            XmlNode xmlNode10 = widgetNode.SelectSingleNode("Color");
            this.Color = FileFormat.ReadColor(xmlNode10);
            // The element is named BlinkingComparisonCriteria even though the property is
            // ComparisonCriteriaBlinking. Save writes this same element name.
            XmlNode xmlNode11 = widgetNode.SelectSingleNode("BlinkingComparisonCriteria");
            if (xmlNode11 != null)
            {
                // The field is set to NotEqualTo first and then passed by ref for parsing, with
                // NotEqualTo also given as the fallback.
                this.comparisonCriteriaBlinking = ComparisonCriteria.NotEqualTo;
                Sync.XmlStringToEnum<ComparisonCriteria>(xmlNode11.InnerText, ref this.comparisonCriteriaBlinking, ComparisonCriteria.NotEqualTo);
            }
            XmlNode xmlNode12 = widgetNode.SelectSingleNode("AlternateColor2ComparisonCriteria");
            if (xmlNode12 != null)
            {
                this.comparisonCriteriaAlternateColor2 = ComparisonCriteria.NotEqualTo;
                Sync.XmlStringToEnum<ComparisonCriteria>(xmlNode12.InnerText, ref this.comparisonCriteriaAlternateColor2, ComparisonCriteria.NotEqualTo);
            }
            XmlNode xmlNode13 = widgetNode.SelectSingleNode("AlternateColor1ComparisonCriteria");
            if (xmlNode13 != null)
            {
                this.comparisonCriteriaAlternateColor1 = ComparisonCriteria.NotEqualTo;
                Sync.XmlStringToEnum<ComparisonCriteria>(xmlNode13.InnerText, ref this.comparisonCriteriaAlternateColor1, ComparisonCriteria.NotEqualTo);
            }
        }

        public override void Save(XmlWriter writer)
        {
            // The base element set is written first, and the elements below follow it inside the
            // same widget element.
            base.Save(writer);
            // Colours are stored as their signed ARGB integer. These element names must match the
            // ones Load reads.
            writer.WriteElementString("AlternateColor1", this.AlternateColor1.ToArgb().ToString());
            writer.WriteElementString("AlternateColor1Enabled", this.AlternateColor1Enabled ? "1" : "0");
            writer.WriteElementString("AlternateColor1ComparisonCriteria", this.ComparisonCriteriaAlternateColor1.ToString());
            // Doubles are written with ToString(), so they use the current culture's number
            // format.
            writer.WriteElementString("CompareValueAlternateColor1", this.CompareValueAlternateColor1.ToString());
            writer.WriteElementString("AlternateColor2", this.AlternateColor2.ToArgb().ToString());
            writer.WriteElementString("AlternateColor2Enabled", this.AlternateColor2Enabled ? "1" : "0");
            writer.WriteElementString("AlternateColor2ComparisonCriteria", this.ComparisonCriteriaAlternateColor2.ToString());
            writer.WriteElementString("CompareValueAlternateColor2", this.CompareValueAlternateColor2.ToString());
            writer.WriteElementString("BlinkingEnabled", this.BlinkingEnabled ? "1" : "0");
            writer.WriteElementString("BlinkingComparisonCriteria", this.ComparisonCriteriaBlinking.ToString());
            writer.WriteElementString("CompareValueBlinking", this.CompareValueBlinking.ToString());
            writer.WriteElementString("BlinkingSpeed", this.BlinkingSpeed.ToString());
            // The base colour is written last, but Load looks it up by name, so the order of
            // elements is irrelevant to reading.
            writer.WriteElementString("Color", this.Color.ToArgb().ToString());
        }

        /// <summary>
        /// This returns false and leaves the colour unchanged when the dialog is cancelled.
        /// </summary>
        public override bool AfterDrop()
        {
            // The dialog is disposed by the using block on both the OK path and the cancel path.
            using (ColorDialog colorDialog = new ColorDialog())
            {
                // AllowFullOpen together with FullOpen opens the custom-colour section straight
                // away, and AnyColor allows colours beyond the basic set.
                colorDialog.AllowFullOpen = true;
                colorDialog.ShowHelp = false;
                colorDialog.AnyColor = true;
                colorDialog.FullOpen = true;
                DialogResult dialogResult = colorDialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // The Color setter renders only when the chosen colour differs from the
                    // current one.
                    this.Color = colorDialog.Color;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// With the defaults, NotEqualTo against 0, any non-zero value satisfies this rule. EqualTo
        /// and NotEqualTo compare doubles exactly, and an unknown criterion gives false.
        /// </summary>
        private Boolean ShouldBlink()
        {
            switch (this.comparisonCriteriaBlinking)
            {
                case ComparisonCriteria.LessThan:
                    return this.DataValue < this.CompareValueBlinking;
                case ComparisonCriteria.LessThanOrEqualTo:
                    return this.DataValue <= this.CompareValueBlinking;
                case ComparisonCriteria.EqualTo:
                    return this.DataValue == this.CompareValueBlinking;
                case ComparisonCriteria.GreaterThanOrEqualTo:
                    return this.DataValue >= this.CompareValueBlinking;
                case ComparisonCriteria.GreaterThan:
                    return this.DataValue > this.CompareValueBlinking;
                case ComparisonCriteria.NotEqualTo:
                    return this.DataValue != this.CompareValueBlinking;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This uses the same comparison table as ShouldBlink, against the colour 1 threshold.
        /// </summary>
        private Boolean ShouldUseAlternateColor1()
        {
            // An unknown criterion returns false, so alternate colour 1 is then never used.
            switch (this.comparisonCriteriaAlternateColor1)
            {
                case ComparisonCriteria.LessThan:
                    return this.DataValue < this.CompareValueAlternateColor1;
                case ComparisonCriteria.LessThanOrEqualTo:
                    return this.DataValue <= this.CompareValueAlternateColor1;
                case ComparisonCriteria.EqualTo:
                    return this.DataValue == this.CompareValueAlternateColor1;
                case ComparisonCriteria.GreaterThanOrEqualTo:
                    return this.DataValue >= this.CompareValueAlternateColor1;
                case ComparisonCriteria.GreaterThan:
                    return this.DataValue > this.CompareValueAlternateColor1;
                case ComparisonCriteria.NotEqualTo:
                    return this.DataValue != this.CompareValueAlternateColor1;
                default:
                    return false;
            }
        }

        /// <summary>
        /// This uses the same six-way comparison against the colour 2 threshold. Render calls it
        /// before colour 1, and only when AlternateColor2Enabled is set.
        /// </summary>
        private Boolean ShouldUseAlternateColor2()
        {
            switch (this.comparisonCriteriaAlternateColor2)
            {
                case ComparisonCriteria.LessThan:
                    return this.DataValue < this.CompareValueAlternateColor2;
                case ComparisonCriteria.LessThanOrEqualTo:
                    return this.DataValue <= this.CompareValueAlternateColor2;
                case ComparisonCriteria.EqualTo:
                    return this.DataValue == this.CompareValueAlternateColor2;
                case ComparisonCriteria.GreaterThanOrEqualTo:
                    return this.DataValue >= this.CompareValueAlternateColor2;
                case ComparisonCriteria.GreaterThan:
                    return this.DataValue > this.CompareValueAlternateColor2;
                case ComparisonCriteria.NotEqualTo:
                    return this.DataValue != this.CompareValueAlternateColor2;
                default:
                    return false;
            }
        }

        public override void Render()
        {
            // Nothing is drawn without an LCD or before the widget is registered, so setters that
            // render before registration only store their value.
            if (this.LCD == null || !this.IsRegistered)
            {
                return;
            }
            // This draws straight onto the shared LCD bitmap rather than onto a buffer of its own.
            using (Graphics graphics = Graphics.FromImage(this.LCD.Bitmap))
            {
                Boolean zeroBlinkInterval = false;
                // This stays Color.Empty unless the blink comparison holds. The fill that uses it
                // only runs when blinkConditionMet is true, so Empty is never painted.
                Color color = Color.Empty;
                // The blink comparison is evaluated even when blinking is disabled.
                // BlinkingEnabled is only checked when deciding what to draw.
                Boolean blinkConditionMet = (base.RunMode == RunMode.Standalone || base.RunMode == RunMode.Normal) && this.ShouldBlink();
                if (blinkConditionMet)
                {
                    // The interval comes from LCD.Current, not this widget's LCD, and a Speed of 0
                    // is special-cased to avoid dividing by zero. Example: a Speed of 30 gives
                    // (int)(100 / 30) = 3, times 1000, which is 3000. A Speed of 50 gives 2000.
                    int blinkInterval = LCD.Current.Speed == 0 ? 0 : ((int)(100.0 / LCD.Current.Speed) * 1000);
                    // Both branches set the LCD.Current background colour, so the computed
                    // interval only decides zeroBlinkInterval and not what is drawn.
                    if (blinkInterval == 0)
                    {
                        zeroBlinkInterval = true;
                        // In the blink phase, the widget takes the background colour of
                        // LCD.Current.
                        color = LCD.Current.BackgroundColor;
                    }
                    else
                    {
                        zeroBlinkInterval = false;
                        color = LCD.Current.BackgroundColor;
                    }
                }
                // The blink rule takes priority over both alternate colours, and it needs both
                // BlinkingEnabled and the blink comparison. During the first 300 ms and the last
                // 99 ms of each wall-clock second, the rectangle takes the LCD background colour.
                // From 300 to 900 ms the normal colour rules apply.
                if (this.BlinkingEnabled == true && blinkConditionMet && !(DateTime.UtcNow.Millisecond >= 300 && DateTime.UtcNow.Millisecond <= 900))
                {
                    // The whole interior is filled, so the result is a filled rectangle
                    // confined to the widget bounds.
                    graphics.FillRectangle(new SolidBrush(color), (int)base.X, (int)base.Y, (int)base.Width, (int)base.Height);
                }
                else
                {
                    // Alternate colour 2 wins over alternate colour 1 when both comparisons hold.
                    // Example: with colour 1 for values above 50 and colour 2 for values above 80,
                    // a value of 90 shows colour 2 and a value of 60 shows colour 1.
                    Boolean useAlternateColor2 = (base.RunMode == RunMode.Standalone || base.RunMode == RunMode.Normal) && this.AlternateColor2Enabled == true && this.ShouldUseAlternateColor2();
                    // The run-mode check is repeated here so that the alternate colours stay off
                    // outside the Standalone and Normal modes.
                    if (useAlternateColor2)
                    {
                        graphics.FillRectangle(new SolidBrush(this.AlternateColor2), (int)base.X, (int)base.Y, (int)base.Width, (int)base.Height);
                    }
                    else
                    {
                        // This is reached only when colour 2 is not chosen. Example: with colour 1
                        // set to NotEqualTo 0 and colour 2 disabled, a value of 5 shows colour 1
                        // and a value of 0 falls through to the base colour.
                        Boolean useAlternateColor1 = (base.RunMode == RunMode.Standalone || base.RunMode == RunMode.Normal) && this.AlternateColor1Enabled == true && this.ShouldUseAlternateColor1();
                        if (useAlternateColor1)
                        {
                            graphics.FillRectangle(new SolidBrush(this.AlternateColor1), (int)base.X, (int)base.Y, (int)base.Width, (int)base.Height);
                        }
                        else
                        {
                            // This is the fallback when no rule applies, and it is also what every
                            // run mode other than Standalone and Normal draws.
                            graphics.FillRectangle(new SolidBrush(this.Color), (int)base.X, (int)base.Y, (int)base.Width, (int)base.Height);
                        }
                    }
                }
            }
        }

        public override Boolean SetData(LcdDataItem i)
        {
            // The item passed in is not read, and the method always returns false.
            return false;
          
        }
    }
}
