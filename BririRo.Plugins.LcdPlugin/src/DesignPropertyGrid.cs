/*
 * Presents a Design in a property grid: the attributes group values under Background and Size,
 * hide the wrapped Design and show its file name read-only.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace BririRo.Plugins.LcdPlugin
{
    internal class DesignPropertyGrid
    {
        private Design design;

        public DesignPropertyGrid(Design design)
        {
            this.design = design;
        }

        [Browsable(false)]
        public Design Design => this.design;

        [ReadOnly(true)]
        [Category("Background")]
        [DisplayName("File name")]
        public string FileName => this.design.FileName;

        /// <summary>
        /// Color, picture, resize mode and size are stored on this wrapper itself; only FileName
        /// reads through to the wrapped design.
        /// </summary>
        [Category("Background")]
        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// DefaultValue(null) lets the grid treat an empty picture as unchanged and reset it to
        /// null; editing opens DesignImageEditor.
        /// </summary>
        [Category("Background")]
        [DefaultValue(null)]
        [DisplayName("Picture")]
        [Editor(typeof(DesignImageEditor), typeof(UITypeEditor))]
        public System.Drawing.Image Background_Picture { get; set; }

        [Category("Background")]
        [DisplayName("Resize Mode")]
        public ResizeMode ResizeMode { get; set; }

        [Category("Size")]
        public int Width { get; set; }

        [Category("Size")]
        public int Height { get; set; }
    }
}
