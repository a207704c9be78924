using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using NascarCoreV305.Settings;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// The names under which the widgets reach the common widget state, and their drawing helpers.
    /// A widget draws at its own position on the surface of the design it belongs to.
    /// </summary>
    internal abstract partial class BaseWidget
    {
        internal readonly WidgetGraphics myGraphics = new WidgetGraphics();

        [Browsable(false)]
        public Size Size
        {
            get { return _Rect.Size; }
            set
            {
                _Rect.Size = value;
                SetDirty();
            }
        }

        [Browsable(false)]
        public Rectangle location
        {
            get { return _Rect; }
        }

        [Browsable(false)]
        public LcdDataItem myValue
        {
            get { return Data; }
            set { Data = value; }
        }

        [Browsable(false)]
        public LcdDataItem.Path DataPath
        {
            get { return new LcdDataItem.Path(DataKey); }
            set { DataKey = value?.Key; }
        }

        [Browsable(false)]
        public RunMode RunMode
        {
            get { return _RunMode; }
        }

        /// <summary>
        /// True when the bound item holds a number (or a value that converts to one).
        /// </summary>
        [Browsable(false)]
        public bool ContainsNumericData
        {
            get
            {
                if (Data == null || Data.Value == null)
                {
                    return false;
                }
                try
                {
                    double value = Data.ValueNum;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The bound value as a number; 0 without data or when the value is not numeric.
        /// </summary>
        [Browsable(false)]
        public double DataValue
        {
            get { return ContainsNumericData ? Data.ValueNum : 0; }
        }

        [Browsable(false)]
        public int FrameCount { get; set; } = 1;

        /// <summary>
        /// The surface of the design this widget belongs to.
        /// </summary>
        [Browsable(false)]
        public LCD LCD
        {
            get { return design?.Lcd; }
        }

        [Browsable(false)]
        public bool IsRegistered
        {
            get { return design != null; }
        }

        [Browsable(false)]
        public Color TextForeColor
        {
            get { return (LCD ?? LCD.Current).ForegroundColor; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The Id attribute of a stored widget; a new id when it has none.
        /// </summary>
        protected static string GetId(XmlNode widgetNode)
        {
            string id = widgetNode.Attributes?["Id"]?.Value;
            return string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
        }

        /// <summary>
        /// Binds the widget to the data service's item of its key, when there is one.
        /// </summary>
        public void SetDataKey()
        {
            IDataService dataService = ServiceStore.Instance.GetService<IDataService>();
            if (dataService != null && !string.IsNullOrEmpty(DataKey))
            {
                LcdDataItem item = dataService.GetValue(DataKey);
                if (item != null)
                {
                    Data = item;
                }
            }
        }

        /// <summary>
        /// While a layout is edited (design mode) an outline shows the widget's area.
        /// </summary>
        protected void DrawBackgroundUnscaled(Graphics g)
        {
            if (_RunMode == RunMode.Design)
            {
                g.FillRectangle(new HatchBrush(HatchStyle.Percent10, Color.Gray, Color.Transparent), 0, 0, Width, Height);
            }
        }

        protected void DrawRectangleUnscaled(Graphics g)
        {
            if (_RunMode == RunMode.Design)
            {
                g.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>
        /// Marks the widget for redrawing at the size its content was prepared for.
        /// </summary>
        protected void DrawRectangleUnscaled(Size size)
        {
            SetDirty();
        }

        /// <summary>
        /// Copies a picture prepared at the widget's size onto the design surface, unscaled, at the
        /// widget's position.
        /// </summary>
        protected void DrawToUnscaled(Graphics g, Bitmap bitmap)
        {
            g.Flush();
            if (LCD?.Bitmap == null)
            {
                return;
            }
            using (Graphics surface = Graphics.FromImage(LCD.Bitmap))
            {
                surface.DrawImageUnscaled(bitmap, X, Y);
            }
        }
    }
}
