/*
 * Describes the settings of a chart widget as attribute-decorated auto-properties, which a
 * component-model consumer such as a property grid reads to label, describe and group each entry.
 * The constructor hands the widget to the base class and keeps a typed reference. The properties
 * are plain storage, so within this class a setter changes only the stored value and nothing is
 * written to the widget.
 */
namespace BririRo.Plugins.LcdPlugin
{
    using System.ComponentModel;
    using System.Drawing;

    using BririRo.Plugins.LcdPlugin.Widgets;

    internal class ChartWidgetPropertyGrid : BaseWidgetPropertyGrid
    {
        private ChartWidget widget;

        /// <summary>
        /// The base class receives the widget first, and the typed field keeps the chart-specific
        /// reference so no cast is needed to reach it.
        /// </summary>
        public ChartWidgetPropertyGrid(ChartWidget widget) : base(widget)
        {
            this.widget = widget;
        }

        public override string TypeDescription
        {
            get { return null; }
        }

        /// <summary>
        /// Only this property names a Category; every other property here has none and falls under
        /// the grid's default "Misc" group.
        /// </summary>
        [Category("Drawing")]
        public Color Color
        {
            get;
            set;
        }

        [DisplayName("Auto Scale Max")]
        [Description("Automatically sets the max value on the Y axis")]
        public bool AutoScaleMax
        {
            get;
            set;
        }

        [Description("Automatically sets the min value on the Y axis")]
        [DisplayName("Auto Scale Mix")]
        public bool AutoScaleMin
        {
            get;
            set;
        }

        /// <summary>
        /// No range check is done: any int, zero or negative included, is stored as given.
        /// </summary>
        [Description("Sets the space between bars. The Mode property must be set to ManualSetBars")]
        [DisplayName("Space Between Bars")]
        public int BarSpace
        {
            get;
            set;
        }

        [DisplayName("Bar Width")]
        [Description("Sets the width of the bars. The Mode property must be set to ManualSetBars")]
        public int BarWidth
        {
            get;
            set;
        }

        [Description("Draws the axis of the chart")]
        [DisplayName("Draw Axis")]
        public bool DrawAxis
        {
            get;
            set;
        }

        [DisplayName("Chart Type")]
        [Description("Sets the type of the chart")]
        public ChartWidget.Mode DrawMode
        {
            get;
            set;
        }

        /// <summary>
        /// Max and Min are stored independently, and nothing here keeps Min below Max.
        /// </summary>
        [DisplayName("Max")]
        [Description("Max value of the Y axis")]
        public double Max
        {
            get;
            set;
        }

        [DisplayName("Min")]
        [Description("Min value of the Y axis")]
        public double Min
        {
            get;
            set;
        }

        /// <summary>
        /// Holds 0 until assigned, like every int property in this class.
        /// </summary>
        [DisplayName("Sampling Interval")]
        [Description("Number of ms new data is added to the chart")]
        public int MeasureInterval
        {
            get;
            set;
        }

        [DisplayName("Number of Points")]
        [Description("Number of points displayed in the chart")]
        public int MeasuringPoints
        {
            get;
            set;
        }

        [DisplayName("Add only new values")]
        [Description("New point is added to the chart only if the value has changed")]
        public bool OnlyOnValueChanged
        {
            get;
            set;
        }
    }
}
