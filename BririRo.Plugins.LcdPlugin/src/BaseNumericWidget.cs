/*
 * Serves as the abstract base for widgets that hold a numeric reading, extending BaseWidget with
 * XML Load and Save overrides and data hooks that take an LcdDataItem. It keeps a real value, a
 * normalized value and a peak value as protected fields for subclasses to read, beside Min, Max
 * and FallOffTime properties and a private long peak tick.
 */
using System.Xml;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract class BaseNumericWidget : BaseWidget
    {
        private long NormalizedPeakTick;
        public double FallOffTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        protected double _FallOffTime;
        private double _max;
        public double Max { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        private double _min;
        public double Min { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        protected double _normalizedValue;
        protected double _peakValue;
        protected double _realvalue;

        /// <summary>
        /// Protected, so loading from a widget node is reached only through the widget hierarchy,
        /// not from outside callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Load(XmlNode widgetNode)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Save(XmlWriter writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool AcceptsData(LcdDataItem i)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalcValues()
        {
        }

        /// <summary>
        /// Private and static, so it can read only its string argument and never any widget state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNumeric(string inputValue)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool SetData(LcdDataItem i)
        {
            return true;
        }
    }
}
