using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Base for bitmap displays. The designer hands each rendered frame to DrawFrame; the next pass
    /// of the core service sends it to the hardware through SendFrame.
    /// </summary>
    internal abstract class AbstractGraphicDisplay : AbstractDisplay, IGraphicDisplayHardware
    {
        #region protected members

        protected int _Height;
		protected Priority _Priority;
		protected int _Rotation;
		protected int _Width;
		private Bitmap pendingFrame;
		#endregion

		#region virtual methods
        public virtual Priority Priority { get; set; }

        public int Rotation
        {
            get { return _Rotation; }
        }

        public virtual bool AllowResize
        {
            get { return true; }
        }

        public void SetSize(Size size)
        {
            if (AllowResize)
            {
                DisplayWidth = size.Width;
                DisplayHeight = size.Height;
            }
        }

        public virtual int Height
        {
            get { return DisplayHeight; }
        }

        public virtual int Width
        {
            get { return DisplayWidth; }
        }

        public virtual Bitmap CreateNewCanvas()
        {
            return new Bitmap(Width, Height);
        }

        /// <summary>
        /// Keeps a copy of the frame (the caller reuses its bitmap) until the next pass sends it.
        /// </summary>
        public virtual void DrawFrame(Bitmap b)
        {
            Bitmap frame = TranslateScreen(new Bitmap(b));
            lock (this)
            {
                pendingFrame = frame;
            }
        }

        protected virtual void SendFrame(Bitmap b)
        {

        }

        /// <summary>
        /// Sends the frame drawn since the last pass, if any.
        /// </summary>
        public override void Display()
        {
            Bitmap frame;
            lock (this)
            {
                frame = pendingFrame;
                pendingFrame = null;
            }
            if (frame != null)
            {
                SendFrame(frame);
            }
        }
        #endregion
        public void SetRotation(int Rotation)
        {
            _Rotation = Rotation;
        }

        /// <summary>
        /// Turns the frame by the display's rotation (a multiple of 90 degrees), in place.
        /// </summary>
        public Bitmap TranslateScreen(Bitmap b)
        {
            switch (((_Rotation % 360) + 360) % 360)
            {
                case 90:
                    b.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 180:
                    b.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 270:
                    b.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            return b;
        }
	}
}
