/*
 * Holds the frames of a possibly animated image as BitmapFrame objects, each owning its own
 * resized Image. ResizeProcess rebuilds the set from a source image, and FrameCount resizes the
 * backing array. The indexer reads a frame, and Dispose releases every frame image and empties the
 * array. Because Dispose disposes the frame images, an image taken through the indexer stays
 * usable only while the array holds it.
 */
using System;
using System.Drawing;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    internal class ImageArray : IDisposable
    {
        private int _FrameCount;
        BitmapFrame[] frames;
        private readonly Size _widgetSize;
        private int imageLoopCount;

        public ImageArray(Image image, SizeMode sizeMode, Size widgetSize)
        {

        }

        public ImageArray()
        {
        }

        /// <summary>
        /// Takes every frame of the picture, resized to width by height.
        /// </summary>
        public void ResizeProcess(Image image, int width, int height)
        {
            // The previous frame images are released and FrameCount drops to 0 before the new
            // frames are built, so no old image is left behind.
            Dispose();
            // Setting FrameCount reallocates frames to exactly that length, which the loop then
            // fills slot by slot.
            FrameCount = ImgTools.GetFrameCount(image);
            for (int i = 0; i < FrameCount; i++)
            {
                // When GetFrame yields null, a copy of the whole image is used for that frame.
                Image frame = ImgTools.GetFrame(image, i) ?? new Bitmap(image);
                // Math.Max keeps each side at least 1, so a 0 by 0 request gives 1 by 1 frames;
                // every frame gets a duration of 0.
                frames[i] = new BitmapFrame(ImgTools.ResizeImage(frame, Math.Max(1, width), Math.Max(1, height)), 0);
            }
        }

        public int FrameCount
        {
            get
            {
                return _FrameCount;
            }
            set
            {
                _FrameCount = value;
                // Array.Resize creates the array when frames is null, drops trailing slots when
                // shrinking and adds null slots when growing; a negative value throws.
                Array.Resize(ref this.frames, value);
            }

        }

        public BitmapFrame this[int index]
        {
            get { return this.frames[index]; }
        }

        public int LoopCount
        {
            get
            {
                return imageLoopCount;
            }
            set
            {
                // The absolute value is stored, so -3 becomes 3.
                imageLoopCount = Math.Abs(value);
            }
        }

        public void Dispose()
        {
            int i = 0;
            // The loop is bounded by FrameCount, not frames.Length. On a new instance FrameCount
            // is 0, so nothing is visited.
            while (i < FrameCount)
            {
                if (this.frames[i] != null)
                {
                    if (this.frames[i].Image != null)
                    {
                        this.frames[i].Image.Dispose();
                    }
                    this.frames[i].Image = null;
                    this.frames[i] = null;
                }
                i++;
            }
            // frames is still null until FrameCount is first set; the assignment below then makes
            // it an empty array.
            if (this.frames != null)
                Array.Clear(this.frames, 0, this.frames.Length);
            this.FrameCount = 0;
        }

        public void DrawImage(int frameNumber, Bitmap destinationBitmap)
        {
        }

        private void ProcessImage(Image Image, SizeMode SizeMode, Size widgetSize)
        {
        }
    }
}
