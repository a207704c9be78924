/*
 * Turns a raw top-down frame into a 32-bit ARGB bitmap, taking the pixel layout from the data
 * length divided by the pixel count, and offers a helper that types keys into the active window.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.LcdDisplay.Utils
{
    /// <summary>
    /// Turns a raw frame (rows from the top, 2 bytes per pixel RGB565, 3 bytes BGR or 4 bytes BGRA,
    /// as the data's length gives) into a bitmap.
    /// </summary>
    internal static class Convert2Bitmap
    {
        public static Bitmap GetBitmapFromData(byte[] data, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            // Integer division: 320 × 240 pixels with 153600 bytes give 2 (RGB565), 230400 give 3
            // and 307200 give 4; trailing extra bytes are dropped by the division.
            int bytesPerPixel = width * height == 0 ? 0 : data.Length / (width * height);
            if (bytesPerPixel < 2 || bytesPerPixel > 4)
            {
                // Any other size returns the bitmap with no pixels written.
                return bitmap;
            }
            int[] pixels = new int[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                int offset = i * bytesPerPixel;
                int r, g, b;
                if (bytesPerPixel == 2)
                {
                    // The first byte is the low half of the 16-bit value.
                    int value = data[offset] | (data[offset + 1] << 8);
                    // Each field is scaled to 0–255: red 31 gives 255, green 32 of 63 gives
                    // 32*255/63 = 129.
                    r = ((value >> 11) & 0x1F) * 255 / 31;
                    g = ((value >> 5) & 0x3F) * 255 / 63;
                    b = (value & 0x1F) * 255 / 31;
                }
                else
                {
                    // Three- and four-byte pixels are read as B, G, R; a fourth byte is skipped,
                    // and FromArgb always sets alpha to 255.
                    b = data[offset];
                    g = data[offset + 1];
                    r = data[offset + 2];
                }
                pixels[i] = Color.FromArgb(r, g, b).ToArgb();
            }
            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // Copied one row at a time because Stride can be wider than width × 4.
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(pixels, y * width, bits.Scan0 + y * bits.Stride, width);
            }
            bitmap.UnlockBits(bits);
            return bitmap;
        }
    }
}

namespace BririRo.Plugins.Hardware.LcdDisplay.Helper
{
    internal static class AppSendKeys
    {
        /// <summary>
        /// Sends the keys (SendKeys syntax) to the active window.
        /// </summary>
        public static void SendKeysStatic(string keys)
        {
            SendKeys.SendWait(keys);
        }
    }
}
