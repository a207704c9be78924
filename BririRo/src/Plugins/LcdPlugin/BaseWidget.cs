/*
 * Base of the LCD widgets. It holds the position rectangle, rotation, data key, name, id and level
 * that every widget shares, writes them as attributes of the widget's XML element and reads them
 * back. LoadFromXml picks the subclass from the Type attribute and then calls the virtual Load, so
 * each subclass reads its own elements after the common attributes; Save is overridden the same
 * way. Public setters mark the widget dirty, while Load writes the fields directly and marks
 * nothing. Canvas returns a bitmap matching the current rectangle's size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Drawing.Drawing2D;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract partial class BaseWidget : IDisposable
    {

        #region Protected members

        /// <summary>
        /// This field is protected so subclasses can reach the bitmap directly; the Canvas getter
        /// is what replaces it when the size changes.
        /// </summary>
        protected Bitmap _Canvas;

        string _DataKey;

        /// <summary>
        /// SetDirty sets this from the setters. Nothing in this class sets it back to false; that
        /// is left to whoever assigns Dirty.
        /// </summary>
        bool _Dirty;

        /// <summary>
        /// Because this is a struct field, the X, Y, Width and Height setters change its members in
        /// place. Going through the rect property would change a copy instead.
        /// </summary>
        Rectangle _Rect;

        float _Rotation;

        protected RunMode _RunMode;

        /// <summary>
        /// SetData and the LcdDataItem setter both assign this, but only SetData marks the widget
        /// dirty.
        /// </summary>
        protected LcdDataItem Data;
        private readonly BaseWidgetPropertyGrid propertyGridObject;
        private string name;
        private string id;
        private Design design;
        private int level;
        private int layerId;

        /// <summary>
        /// This is called from the base constructor, so an override runs before the subclass's
        /// constructor body and sees only its field initializers.
        /// </summary>
        protected abstract BaseWidgetPropertyGrid CreatePropertyGridObject();

        public abstract string WidgetType { get; }

        public abstract string WidgetTypeDescription { get; }
        #endregion

        #region Construct/destruct

        public BaseWidget()
        {
            // A new widget gets a fresh id; Load overwrites it with the id read from the node.
            this.id = Guid.NewGuid().ToString();
            this.propertyGridObject = CreatePropertyGridObject();
        }
        #endregion

        #region Public members

        public bool IsActive(Design design)
        {
            return false;
        }

        [ReadOnly(true)]
        public string Id
        {
            get { return this.id; }
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                // The widget is marked dirty even when the name is unchanged, unlike with DataKey.
                this.name = value;
                this.SetDirty();
            }
        }

        [ReadOnly(true)]
        public Design Design
        {
            get { return this.design; }
            set
            {
                this.design = value;
            }
        }

        [ReadOnly(true)]
        public int Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        /// <summary>
        /// Creates the widget named by the node's Type attribute and loads it; null for an unknown
        /// type.
        /// </summary>
        public static BaseWidget LoadFromXml(XmlNode widgetNode)
        {
            BaseWidget widget;
            // A node without a Type attribute yields null here and falls to the default case.
            switch (widgetNode.Attributes["Type"]?.Value)
            {
                // These strings must match each subclass's WidgetType, which Save writes as Type,
                // or a saved widget will not load back.
                case "Bar": widget = new Widgets.BarWidget(); break;
                case "Chart": widget = new Widgets.ChartWidget(); break;
                case "Circle": widget = new Widgets.CircleWidget(); break;
                case "Gauge": widget = new Widgets.GaugeWidget(); break;
                case "Image": widget = new Widgets.ImageWidget(); break;
                case "Rectangle": widget = new Widgets.RectangleWidget(); break;
                case "Text": widget = new Widgets.TextWidget(); break;
                default: return null;
            }
            // Virtual dispatch runs the subclass's Load, so its own elements are read too.
            widget.Load(widgetNode);
            return widget;
        }

        [ReadOnly(true)]
        public int LayerId
        {
            get { return this.layerId; }
            set { this.layerId = value; }
        }

        [Browsable(false)]
        public BaseWidgetPropertyGrid PropertyGridObject
        {
            get
            {
                return this.propertyGridObject;
            }
        }

        protected virtual void Load(XmlNode widgetNode)
        {
            id = GetId(widgetNode);
            // Fields are assigned directly rather than through the setters, so loading leaves
            // Dirty unchanged.
            name = widgetNode.Attributes["Name"]?.Value;
            // Missing attributes give 0, and the int cast cuts fractions toward zero; for example,
            // X="10.7" becomes 10.
            _Rect = new Rectangle((int)XmlHelper.GetDoubleAttribute(widgetNode, "X", 0), (int)XmlHelper.GetDoubleAttribute(widgetNode, "Y", 0),
                (int)XmlHelper.GetDoubleAttribute(widgetNode, "Width", 0), (int)XmlHelper.GetDoubleAttribute(widgetNode, "Height", 0));
            level = (int)XmlHelper.GetDoubleAttribute(widgetNode, "Level", 0);
            _Rotation = (float)XmlHelper.GetDoubleAttribute(widgetNode, "Rotation", 0);
            _DataKey = widgetNode.Attributes["DataKey"]?.Value;
        }

        /// <summary>
        /// Writes the common values as attributes of the widget's element; subclasses add their
        /// attributes, then their elements.
        /// </summary>
        public virtual void Save(XmlWriter writer)
        {
            // XmlWriter allows no attributes after child content, so overrides call this first and
            // write their elements afterwards.
            writer.WriteAttributeString("Type", WidgetType);
            writer.WriteAttributeString("Id", id);
            // A null name writes no attribute, and Load turns the absent attribute back into null.
            // DataKey below works the same way.
            if (name != null)
            {
                writer.WriteAttributeString("Name", name);
            }
            writer.WriteAttributeString("X", X.ToString());
            writer.WriteAttributeString("Y", Y.ToString());
            writer.WriteAttributeString("Width", Width.ToString());
            writer.WriteAttributeString("Height", Height.ToString());
            writer.WriteAttributeString("Level", level.ToString());
            writer.WriteAttributeString("Rotation", _Rotation.ToString());
            if (_DataKey != null)
            {
                writer.WriteAttributeString("DataKey", _DataKey);
            }
        }

        [Browsable(false)]
        public Bitmap Canvas
        {
            get
            {
                if (
                    //somehow it didn't get created, (we have no idea why this happens sometimes)
                    _Canvas == null
                    ||
                    //something has defined that we should be a different size than when _Canvas was created
                    _Canvas.Size != this.rect.Size
                    )
                {
                    // For example, after Width changes from 100 to 120, the next read returns a
                    // new 120-pixel-wide bitmap. A width or height of 0 makes the Bitmap
                    // constructor throw, so the rectangle must be positive whenever Canvas is
                    // read.
                    _Canvas = new Bitmap(this.rect.Width, this.rect.Height);
                }
                return _Canvas;
            }
        }

        public CompositingMode CompositingMode
        {
            get
            {
                return CompositingMode.SourceOver;
            }
            set
            {

            }
        }

        [Browsable(false)]
        public string DataItem
        {
            get
            {
                return null;
            }
        }

        public string DataKey
        {
            get { return _DataKey; }
            set
            {
                // An unchanged key returns early, so SetDataKey and the dirty mark happen only on
                // a real change.
                if (_DataKey == value)
                    return;
                _DataKey = value;
                SetDataKey();
                SetDirty();
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public bool Dirty
        {
            get
            {
                return _Dirty;
            }
            set
            {
                _Dirty = value;
            }
        }

        public int Height
        {
            get
            {
                return _Rect.Height;
            }
            set
            {
                _Rect.Height = value;
                SetDirty();
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public LcdDataItem LcdDataItem
        {
            get { return this.Data; }
            set { this.Data = value; }
        }

        [Browsable(false)]
        public virtual Size preferredSize
        {
            // The preferred size is 0 by 0 unless a subclass overrides it.
            get { return new Size(0, 0); }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public Rectangle rect
        {
            get { return this._Rect; }
            set
            {
                this._Rect = value;
                this.SetDirty();
            }
        }

        public float Rotation
        {
            get
            {
                return _Rotation;
            }
            set
            {
                _Rotation = value;
                SetDirty();
            }
        }

        public int Width
        {
            get
            {
                return _Rect.Width;
            }
            set
            {
                _Rect.Width = value;
                SetDirty();
            }
        }

        public int X
        {
            get
            {
                return _Rect.X;
            }
            set
            {
                _Rect.X = value;
                SetDirty();
            }
        }

        public int Y
        {
            get
            {
                return _Rect.Y;
            }
            set
            {
                _Rect.Y = value;
                SetDirty();
            }
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// By default any item is accepted, and SetData below stores it and always reports success.
        /// </summary>
        public virtual bool AcceptsData(LcdDataItem i)
        {
            return true;
        }

        public virtual bool AfterDrop()
        {
            return true;
        }

        public virtual void Render()
        {
        }

        public virtual void Reset()
        {
        }

        public virtual bool SetData(LcdDataItem i)
        {
            Data = i;
            SetDirty();
            return true;
        }

        protected void SetDirty()
        {
            _Dirty = true;
        }

        /// <summary>
        /// The mode is stored in _RunMode for subclasses to read; the base class does nothing more
        /// with it.
        /// </summary>
        public virtual void SetRunMode(RunMode mode)
        {
            _RunMode = mode;
        }

        #endregion
        private bool EvaluateCondition(Layer layer)
        {
            return false;
        }
    }
}
