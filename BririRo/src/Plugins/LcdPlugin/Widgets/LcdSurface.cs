using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Xml;
using BririRo.Plugins.LcdPlugin;

namespace NascarCoreV305.Settings
{
    /// <summary>
    /// A drawing surface of the LCD and its colours. Current holds the default colours; each design
    /// has its own surface, on which the picture and rectangle widgets draw.
    /// </summary>
    internal class LCD
    {
        private Color foregroundColor = Color.White;
        private Color backgroundColor = Color.Black;

        public static LCD Current { get; } = new LCD();

        public event CoreEventHandler OnLCDColorsChanged;

        public Bitmap Bitmap { get; set; }

        /// <summary>
        /// Blinking speed; 0 means no blinking.
        /// </summary>
        public int Speed { get; set; }

        public Color ForegroundColor
        {
            get { return foregroundColor; }
            set
            {
                foregroundColor = value;
                OnLCDColorsChanged?.Invoke(new WidgetChanged(this, EventArgs.Empty));
            }
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set
            {
                backgroundColor = value;
                OnLCDColorsChanged?.Invoke(new WidgetChanged(this, EventArgs.Empty));
            }
        }
    }

    internal static class Sync
    {
        /// <summary>
        /// Parses an enum name; text that names no member leaves the default.
        /// </summary>
        public static void XmlStringToEnum<T>(string text, ref T value, T defaultValue) where T : struct
        {
            value = Enum.TryParse(text, out T result) ? result : defaultValue;
        }

        /// <summary>
        /// A 32-bit ARGB copy of the picture; null for none.
        /// </summary>
        public static Image ToArgb(Image image)
        {
            if (image == null)
            {
                return null;
            }
            Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            }
            return bitmap;
        }

        public static Image FromStream(Stream stream)
        {
            return Image.FromStream(stream);
        }

        /// <summary>
        /// Reads the picture into memory, so the file is not kept open.
        /// </summary>
        public static Image LoadFromFile(string fileName)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
        }

        public static bool FileExists(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
        }
    }

    /// <summary>
    /// Reads the child elements of a stored widget written with the current culture.
    /// </summary>
    internal static class FileFormat
    {
        public static int ReadInt(XmlNode node, string name, int defaultValue)
        {
            return int.TryParse(node.SelectSingleNode(name)?.InnerText, out int value) ? value : defaultValue;
        }

        public static double ReadDouble(XmlNode node, string name, double defaultValue)
        {
            string text = node.SelectSingleNode(name)?.InnerText;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// A colour stored as its ARGB number; Color.Empty when missing.
        /// </summary>
        public static Color ReadColor(XmlNode node)
        {
            return node != null && int.TryParse(node.InnerText, out int argb) ? Color.FromArgb(argb) : Color.Empty;
        }
    }

    internal class Logger
    {
        public enum LogLevel
        {
            Info, Warning, Error
        }

        public static Logger Current { get; } = new Logger();

        public void Add(string message, LogLevel level)
        {
            Trace.WriteLine(message, level.ToString());
        }
    }
}
