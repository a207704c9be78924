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

        protected Bitmap _Canvas;

        string _DataKey;

        bool _Dirty;

        Rectangle _Rect;

        int _Rotation;

        protected RunMode _RunMode;

        protected LcdDataItem Data;
        private readonly BaseWidgetPropertyGrid propertyGridObject;
        private string name;
        private string id;
        private Design design;
        private int level;
        private int layerId;

        protected abstract BaseWidgetPropertyGrid CreatePropertyGridObject();

        public abstract string WidgetType { get; }

        public abstract string WidgetTypeDescription { get; }
        #endregion

        #region Construct/destruct

        public BaseWidget()
        {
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

        public static BaseWidget LoadFromXml(XmlNode widgetNode)
        {
            return null;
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
        }

        public virtual void Save(XmlWriter writer)
        {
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

        public int Rotation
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
            return true;
        }

        protected void SetDirty()
        {
            _Dirty = true;
        }

        public virtual void SetRunMode(RunMode mode)
        {
        }

        #endregion
        private bool EvaluateCondition(Layer layer)
        {
            return false;
        }
    }
}
