/*
 * Plots a history of numeric samples as bars, connected lines, or lines fanned from one point.
 * SetData stores each incoming item and, depending on MeasureInterval, appends a sample to
 * _dataList through DispatchAdder or inline. Each append removes the oldest entry, so the list
 * keeps its length. Render creates the list on its first call, sized to how many points fit the
 * width, and later trims or pads it under _dataLock before drawing every entry. Reset restarts the
 * counter that SetData and DispatchAdder share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Globalization;
using BririRo;

namespace BririRo.Plugins.LcdPlugin.Widgets
{
    class ChartWidget : BaseWidget
    {
        public enum Mode
        {
            /// <summary>
            /// Render draws nothing for ManualSetBars, not even base.Render.
            /// </summary>
            ManualSetBars,
            Bars,
            Lines,
            ExtraLines
        }

        /// <summary>
        /// Taken by DispatchAdder, SetData and Render around changes to _dataList.
        /// </summary>
        private readonly object _dataLock;
        private readonly IDispatchService _dispatchService;
        private IList<double> _dataList;
        private bool _autoScaleMax;
        private bool _autoScaleMin;
        private int _barSpace;
        private int _barWidth;
        /// <summary>
        /// SetData advances this counter between samples and DispatchAdder increments it per
        /// accepted sample. Reset sets it to 0, or to -1 when MeasureInterval is not positive.
        /// </summary>
        private int _currentResetLoop;
        private bool _drawAxis;
        private Mode _drawMode;
        private int _measureInterval;
        private double _max;
        private double _min;
        private bool _onlyNewValues;
        /// <summary>
        /// Last sample accepted under OnlyOnValueChanged; null means the next sample is taken
        /// whatever its value.
        /// </summary>
        private double? lastValue;
        private Color color;

        public ChartWidget()
        {
            _dataLock = new object();
            _dispatchService = DispatchService.Instance;
        }

        private double Realvalue
        {
            get
            {
                // Formats myValue.Value as invariant-culture text and parses it back as a double,
                // so text that is not a number makes double.Parse throw a FormatException.
                return double.Parse(Convert.ToString(myValue.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
        }


        protected override BaseWidgetPropertyGrid CreatePropertyGridObject()
        {
            return null;
        }

        public override string WidgetType
        {
            get { return "Chart"; }
        }

        public override string WidgetTypeDescription
        {
            get { return "Chart (version 11-07-16)"; }
        }
        
        public bool AutoScaleMax
        {
            get { return _autoScaleMax; }
            set { _autoScaleMax = value; }
        }

        public bool AutoScaleMin
        {
            get { return _autoScaleMin; }
            set { _autoScaleMin = value; }
        }
        
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public int BarSpace
        {
            get { return _barSpace; }
            set { _barSpace = value; }
        }

        public int BarWidth
        {
            get { return _barWidth; }
            set { _barWidth = value; }
        }

        public bool DrawAxis
        {
            get { return _drawAxis; }
            set { _drawAxis = value; }
        }

        public Mode DrawMode
        {
            get { return _drawMode; }
            set { _drawMode = value; }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public int MeasureInterval
        {
            get { return _measureInterval; }
            set { _measureInterval = value; }
        }

        public bool OnlyOnValueChanged
        {
            get { return _onlyNewValues; }
            set { _onlyNewValues = value; }
        }

        /// <summary>
        /// Number of slots in _dataList. The first Render sets it from the drawable range, and Load
        /// and Save do not store it.
        /// </summary>
        public int MeasuringPoints { get; set; }

        protected override void Load(XmlNode widgetNode)
        {
            base.Load(widgetNode);

            LcdConfigManager.LoadBool(widgetNode, "AutoScaleMax", ref _autoScaleMax);
            LcdConfigManager.LoadBool(widgetNode, "AutoScaleMin", ref _autoScaleMin);
            LcdConfigManager.LoadInt(widgetNode, "BarSpace", ref _barSpace);
            LcdConfigManager.LoadInt(widgetNode, "BarWidth", ref _barWidth);
            LcdConfigManager.LoadBool(widgetNode, "DrawAxis", ref _drawAxis);
            int drawModeInt = 0;
            LcdConfigManager.LoadInt(widgetNode, "DrawMode", ref drawModeInt);
            DrawMode = (Mode)drawModeInt;
            LcdConfigManager.LoadNumeric(widgetNode, "Max", ref _max);
            LcdConfigManager.LoadNumeric(widgetNode, "Min", ref _min);
            LcdConfigManager.LoadInt(widgetNode, "MeasureInterval", ref _measureInterval);
            LcdConfigManager.LoadColor(widgetNode, "Color", ref color, SystemColors.Control);
            // The OnlyOnValueChanged setting is stored under the name OnlyNewValues, here and in
            // Save.
            LcdConfigManager.LoadBool(widgetNode, "OnlyNewValues", ref _onlyNewValues);
        }

        public override void Save(XmlWriter writer)
        {
            base.Save(writer);

            LcdConfigManager.SaveBool(writer, "AutoScaleMax", AutoScaleMax);
            LcdConfigManager.SaveBool(writer, "AutoScaleMin", AutoScaleMin);
            LcdConfigManager.SaveInt(writer, "BarSpace", BarSpace);
            LcdConfigManager.SaveInt(writer, "BarWidth", BarWidth);
            LcdConfigManager.SaveInt(writer, "DrawMode", (int)DrawMode);
            LcdConfigManager.SaveNumeric(writer, "Max", Max);
            LcdConfigManager.SaveNumeric(writer, "Min", Min);
            LcdConfigManager.SaveInt(writer, "MeasureInterval", MeasureInterval);
            LcdConfigManager.SaveColor(writer, "Color", Color);
            LcdConfigManager.SaveBool(writer, "DrawAxis", DrawAxis);
            LcdConfigManager.SaveBool(writer, "OnlyNewValues", OnlyOnValueChanged);
        }

        public override System.Drawing.Size preferredSize
        {
            get { return new System.Drawing.Size(170, 30); }
        }

        public override bool AcceptsData(LcdDataItem i)
        {
            return true;
        }

        /// <summary>
        /// Adds one sample read through Realvalue; SetData calls this when MeasureInterval is 1.
        /// </summary>
        private void DispatchAdder(object o)
        {
            lock (_dataLock)
            {
                double value;
                if (OnlyOnValueChanged)
                {
                    // A sample is kept when the counter is 0 (the first after a Reset with a
                    // positive interval), when nothing was kept yet, or when it differs from the
                    // last kept one. A repeat returns without touching the list or the counter.
                    if (_currentResetLoop == 0 || !lastValue.HasValue || lastValue != Realvalue)
                    {
                        value = Realvalue;
                        lastValue = value;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    value = Realvalue;
                }
                // AutoScaleMax only raises the top: a value of 100 against a Max of 100 makes Max
                // 101, and nothing here lowers it again.
                if (AutoScaleMax && _max <= value)
                {
                    _max = value + 1;
                }
                // A value before the first Render, which creates _dataList, is dropped. The count
                // stays the same because one item is removed for each one added.
                _dataList?.RemoveAt(0);
                _dataList?.Add(value);
                _currentResetLoop++;
            }
        }

        private static bool IsNumeric(string inputValue)
        {
            decimal dummy;
            return decimal.TryParse(inputValue, out dummy);
        }


        public override void Render()
        {
            int currentRange;
            switch (DrawMode)
            {
                case Mode.Bars:
                    // One slot per bar plus its gap: Width 170 with BarWidth 4 and BarSpace 1
                    // gives 34 slots.
                    currentRange = Width / (BarWidth + BarSpace);
                    break;
                case Mode.Lines:
                case Mode.ExtraLines:
                    currentRange = Width;
                    break;
                default:
                    // ManualSetBars and any unlisted mode return here, before the list is touched
                    // and without calling base.Render.
                    return;
            }
            Graphics g = myGraphics.BackgroundGraphics;
            if (DrawMode != Mode.ManualSetBars)
            {
                int start = 0;
                if (_dataList == null)
                {
                    // First call only: the list becomes MeasuringPoints zeros, so each later add
                    // can remove an entry first.
                    MeasuringPoints = currentRange;
                    _dataList = new List<double>(new double[MeasuringPoints]);
                }
                else
                {
                    lock (_dataLock)
                    {
                        int i = 0;
                        // Removes the oldest entries; the loop stops once the count equals
                        // MeasuringPoints or the list is empty.
                        while (_dataList.Count - MeasuringPoints != 0 && i < _dataList.Count)
                        {
                            _dataList.RemoveAt(0);
                            lastValue = null;
                        }

                        // Pads the front with zeros up to MeasuringPoints. Both loops clear
                        // lastValue, so the next sample passes the OnlyOnValueChanged check.
                        while (_dataList.Count < MeasuringPoints)
                        {
                            _dataList.Insert(0, 0);
                            lastValue = null;
                        }
                        // When more slots fit than are stored, start shifts drawing right by the
                        // difference: a range of 200 with 170 points gives 30.
                        if (currentRange > MeasuringPoints)
                        {
                            start = currentRange - MeasuringPoints;
                        }
                        else
                        {
                            start = 0;
                        }
                        // Holding more entries than now fit drops one oldest entry per call.
                        if ((_dataList.Count > currentRange))
                        {
                            _dataList.RemoveAt(0);
                        }
                    }
                }

                int extraLineOffset;

                switch (DrawMode)
                {
                    case Mode.ExtraLines:
                        // Sum of two integer halves: BarWidth 4 and BarSpace 1 give 2 + 0 = 2. If
                        // it comes out 0, the loop below draws ExtraLines the same way as Lines.
                        extraLineOffset = BarWidth / 2 + _barSpace / 2;
                        break;
                    default:
                        extraLineOffset = 0;
                        break;
                }

                for (int i = 0; i < _dataList.Count; i++)
                {
                    switch (DrawMode)
                    {
                        case Mode.ExtraLines:
                        case Mode.Lines:
                            // Maps a sample from Min..Max onto 0..Height: with Min 0, Max 100 and
                            // Height 30, a sample of 50 gives 15, drawn 15 px above the bottom
                            // edge.
                            int value = (int)(((_dataList[i] - Min) * Height) / (Max - Min));
                            if (extraLineOffset == 0)
                            {
                                int lastValue;
                                if (i > 0)
                                {
                                    lastValue = (int)(((_dataList[i - 1] - Min) * Height) / (Max - Min));
                                }
                                else
                                {
                                    lastValue = value;
                                }
                                // Joins point i to point i-1, each placed i*(BarWidth+BarSpace)
                                // plus start from the left; at i 0 both ends are the same point.
                                // The pen is 1 wide, or 2 when Max is not above Min.
                                g.DrawLine(new Pen(Color, (Max - Min) > 0 ? 1 : 2), location.X + start + i * (BarWidth + BarSpace) + extraLineOffset, location.Y + Height - value, location.X + start + (i == 0 ? 0 : i - 1) * (BarWidth + BarSpace) + extraLineOffset, location.Y + Height - lastValue);
                            }
                            else
                            {
                                // Draws from one fixed point on the bottom edge to each sample, so
                                // the samples appear as spokes from that point.
                                g.DrawLine(new Pen(Color, (Max - Min) > 0 ? 1 : 2), location.X + start + extraLineOffset, location.Y + Height, location.X + start + i * (BarWidth + BarSpace) + extraLineOffset, location.Y + Height - value);
                            }
                            break;
                        case Mode.Bars:
                            // Bar height is the sample times Height/(Max-Min), and the top is the
                            // bottom minus that height. A sample of 50 with Min 0, Max 100 and
                            // Height 30 fills the lower 15 px.
                            g.FillRectangle(new SolidBrush(Color), location.X + start + (i * (_barWidth + _barSpace)), (int)(location.Y + Height - (_dataList[i] * Height) / (Max - Min)), _barWidth, (int)((_dataList[i] * Height) / (Max - Min)));
                            break;
                    }
                }
            }
            base.Render();
        }

        public override void Reset()
        {
            // A positive interval starts counting at 0; otherwise the counter is -1, and SetData
            // then adds nothing.
            if (MeasureInterval > 0)
            {
                _currentResetLoop = 0;
            }
            else
            {
                _currentResetLoop = -1;
            }
        }

        public override bool SetData(LcdDataItem i)
        {
            // Stored on every call, even when no sample is taken; DispatchAdder reads it back
            // through Realvalue.
            myValue = i;
            if (MeasureInterval == 1)
            {
                DispatchAdder(null);
            }
            else if (MeasureInterval > 0 && _currentResetLoop >= MeasureInterval)
            {
                // With MeasureInterval 3, the counter goes 1, 2, 3 over the first three calls
                // after a Reset, the fourth call samples, and after that every third call does.
                _currentResetLoop = 1;
                double value;
                if (OnlyOnValueChanged)
                {
                    // This path reads i.ValueNum directly instead of Realvalue. A repeat has
                    // already restarted the counter above but adds nothing.
                    if (lastValue is null || i.ValueNum != lastValue)
                    {
                        value = i.ValueNum;
                        lastValue = value;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    value = i.ValueNum;
                }

                if (AutoScaleMax && _max <= value)
                {
                    _max = value + 1;
                }
                lock (_dataLock)
                {
                    _dataList?.RemoveAt(0);
                    _dataList?.Add(value);
                }
            }
            else if (MeasureInterval > 0)
            {
                // Between samples the counter only advances. With MeasureInterval 0 or less no
                // branch runs and nothing is sampled.
                _currentResetLoop++;
            }
            return true;
        }
    }
}
