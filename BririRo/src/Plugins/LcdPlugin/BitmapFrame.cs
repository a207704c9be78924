/*
 * Pairs one Image with a display duration in milliseconds; ImageArray keeps one per frame.
 */
using System.Drawing;

namespace BririRo.Plugins.LcdPlugin
{
    internal class BitmapFrame
    {
        #region Private members

        Image _Image;

        int _FrameMs;
        #endregion

        #region Construct/destruct

        /// <summary>
        /// The parameterless constructor is private, so other classes must pass an image and a
        /// duration.
        /// </summary>
        BitmapFrame()
        {
        }

        public BitmapFrame(Image img, int frameMs)
        {
            _Image = img;
            _FrameMs = frameMs;
        }

        public Image Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public int FrameMs
        {
            get { return _FrameMs; }
            set { _FrameMs = value; }
        }
        #endregion
    }
}
