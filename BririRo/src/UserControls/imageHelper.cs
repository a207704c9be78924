using System;
using System.Drawing;
using System.IO;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace hdd.Common
{
    /// <summary>
    /// Conversions between image files, System.Drawing images and WPF image sources.
    /// </summary>
    internal static class imageHelper
    {
        /// <summary>
        /// The image in the file, or null when there is no such file.
        /// </summary>
        public static Image ConvertFromFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            using (Image image = Image.FromFile(path))
                return new Bitmap(image);
        }

        /// <summary>
        /// A copy of the image drawn at the given size.
        /// </summary>
        public static Image Resize(Image image, System.Drawing.Size size)
        {
            Bitmap resized = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(resized))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, size.Width, size.Height);
            }
            return resized;
        }

        /// <summary>
        /// A WPF image source of the image, or null for no image.
        /// </summary>
        public static ImageSource ConvertDrawingImageToDispatchImage(Image image)
        {
            if (image == null)
                return null;
            using (Bitmap bitmap = new Bitmap(image))
            {
                IntPtr handle = bitmap.GetHbitmap();
                try
                {
                    BitmapSource source = Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    source.Freeze();
                    return source;
                }
                finally
                {
                    DeleteObject(handle);
                }
            }
        }

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
