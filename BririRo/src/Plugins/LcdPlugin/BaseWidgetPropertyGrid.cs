/*
 * Holds one widget and presents its shared settings as attributed properties for a property grid:
 * type label, name, size, position, data source, rotation and level. Derived grids pass their
 * widget up through the constructor and add entries for their own type. Every setter here writes
 * to the widget at once.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract class BaseWidgetPropertyGrid
    {
        private readonly BaseWidget widget;

        public BaseWidgetPropertyGrid(BaseWidget widget)
        {
            this.widget = widget;
        }

        /// <summary>
        /// Hidden from the grid so code can reach the wrapped widget without it appearing as an
        /// editable entry.
        /// </summary>
        [Browsable(false)]
        public BaseWidget Widget
        {
            get { return widget; }
        }

        [Category("_General")]
        [DisplayName("Type")]
        public abstract string TypeDescription { get; }

        [Category("_General")]
        [DisplayName("Name")]
        public string NameDescription
        {
            get { return widget.Name; }
            set { widget.Name = value; }
        }

        [Category("Position")]
        [DisplayName("Height")]
        public int Height
        {
            get { return widget.Height; }
            // The widget holds width and height together in Size, so each setter rebuilds Size and
            // keeps the other side. For example, setting Height to 40 on a 100x20 widget gives
            // 100x40.
            set { widget.Size = new System.Drawing.Size(widget.Width, value); }
        }

        [Category("Data")]
        [Description("The source of the data displayed by the widget")]
        [DisplayName("Data Source")]
        [Editor(typeof(LcdDataItemEditor), typeof(UITypeEditor))]
        public LcdDataItem LcdDataItem
        {
            get
            {
                // Resolves the stored DataPath through the shared data service on every read, so
                // the grid shows whatever item the service currently maps to that path.
                return ServiceProviderHolder.LcdDataService.GetItem(widget.DataPath);
            }
            set
            {
                // Stores the path the service returns for the chosen item, or a new Path built
                // from string.Empty when it returns null, so this setter never leaves DataPath
                // null.
                widget.DataPath = ServiceProviderHolder.LcdDataService.GetPath(value) ?? new LcdDataItem.Path(string.Empty);
            }
        }

        [Category("Drawing")]
        [Description("Rotation of the widget, in degree")]
        [DisplayName("Rotation")]
        [Editor(typeof(RotationEditor), typeof(UITypeEditor))]
        public virtual int Rotation
        {
            // The widget keeps rotation as a float and the int cast drops the fraction, so 45.7
            // shows as 45. A value typed into the grid is stored as a whole-number float.
            get { return (int)widget.Rotation; }
            set { widget.Rotation = (float)value; }
        }

        [Category("Position")]
        [DisplayName("Width")]
        public int Width
        {
            get { return widget.Width; }
            set { widget.Size = new System.Drawing.Size(value, widget.Height); }
        }

        [Category("Position")]
        [DisplayName("X position")]
        public int X
        {
            get { return widget.X; }
            set { widget.X = value; }
        }

        [Category("Position")]
        [DisplayName("Y position")]
        public int Y
        {
            get { return widget.Y; }
            set { widget.Y = value; }
        }

        [Category("Misc")]
        [Description("Widgets with higher level are drawn on top of those with a lower one")]
        [DisplayName("Level")]
        public int Level
        {
            get { return widget.Level; }
            set { widget.Level = value; }
        }
    }
}
