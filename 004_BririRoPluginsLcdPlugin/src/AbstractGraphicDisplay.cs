using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using BririRo.Plugins.LcdPlugin.designer;
using BririRo.Plugins.LcdPlugin.controls;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Base for bitmap displays; every member here is a placeholder that reports size zero and
    /// passes frames through unchanged.
    /// </summary>
    internal abstract class AbstractGraphicDisplay : AbstractDisplay, IGraphicDisplayHardware
    {
        #region protected members

        protected int _Height;
		protected Priority _Priority;
		protected int _Rotation;
		protected int _Width;
		#endregion

		#region virtual methods
        public virtual Priority Priority { get; set; }

        public int Rotation
        {
            // Always zero; SetRotation does not store a value.
            get { return 0; }
        }

        public virtual bool AllowResize
        {
            get { return true; }
        }

        public void SetSize(Size size)
        {

        }

        public virtual int Height
        {
            get { return 0; }
        }

        public virtual int Width
        {
            get { return 0; }
        }

        public virtual Bitmap CreateNewCanvas()
        {
            return null;
        }

        public virtual void DrawFrame(Bitmap b)
        {

        }

        protected virtual void SendFrame(Bitmap b)
        {

        }
        #endregion
        public void SetRotation(int Rotation)
        {

        }

        /// <summary>
        /// Returns the same bitmap instance, not a copy.
        /// </summary>
        public Bitmap TranslateScreen(Bitmap b)
        {
            return b;
        }
	}
}
