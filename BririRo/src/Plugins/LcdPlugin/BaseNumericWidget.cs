/*
 * Abstract widget base that adds a numeric range (Min, Max) and a fall-off time on top of
 * BaseWidget. Load and Save persist Min and Max as XML attributes after the base attributes.
 * SetData forwards each data item to the base class and, only when the base accepts it, runs
 * CalcValues.
 */
using System.ComponentModel;
using System.Xml;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract class BaseNumericWidget : BaseWidget
    {
        long NormalizedPeakTick;
        protected double _FallOffTime;
        double _max;
        double _min;
        protected double _normalizedValue;

        protected double _peakValue;
        protected double _realvalue;

        /// <summary>
        /// ReadOnly(true) makes a property grid show FallOffTime without letting the user edit it;
        /// code can still assign it.
        /// </summary>
        [ReadOnly(true)]
        public double FallOffTime
        {

            get
            {
                return _FallOffTime;
            }
            set
            {
                // SetDirty runs only when the value really changes, so assigning the current value
                // again leaves the dirty state alone.
                if (_FallOffTime != value)
                {
                    _FallOffTime = value;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Min and Max are stored as given, with no check that Min is below Max.
        /// </summary>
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


        protected override void Load(XmlNode widgetNode)
        {
            base.Load(widgetNode);

            // GetDoubleAttribute is passed 0 for Min and 100 for Max as its fallback arguments.
            Min = XmlHelper.GetDoubleAttribute(widgetNode, "Min", 0);
            Max = XmlHelper.GetDoubleAttribute(widgetNode, "Max", 100);
        }

        public override void Save(XmlWriter writer)
        {
            base.Save(writer);

            // The attribute names written here are the same ones Load reads, so a saved widget
            // reloads with the same range.
            writer.WriteAttributeString("Min", Min.ToString());
            writer.WriteAttributeString("Max", Max.ToString());
        }

        public override bool AcceptsData(LcdDataItem i)
        {
            // Every data item is accepted, whatever its name or value type.
            return true;
        }

        public void CalcValues()
        {
        }

        private static bool IsNumeric(string inputValue)
        {
            return true;
        }

        public override bool SetData(LcdDataItem i)
        {
            // When the base rejects the item, CalcValues is skipped and false is returned.
            if (base.SetData(i))
            {
                CalcValues();
                return true;
            }

            return false;
        }

    }
}
