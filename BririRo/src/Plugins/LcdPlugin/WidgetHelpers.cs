using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Reads and writes widget values as child elements of the widget's element. A value whose
    /// element is missing or unreadable keeps what the widget holds.
    /// </summary>
    internal static class LcdConfigManager
    {
        public static void LoadBool(XmlNode node, string name, ref bool value)
        {
            string text = node.SelectSingleNode(name)?.InnerText;
            if (bool.TryParse(text, out bool result))
            {
                value = result;
            }
        }

        public static void LoadInt(XmlNode node, string name, ref int value)
        {
            string text = node.SelectSingleNode(name)?.InnerText;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result))
            {
                value = result;
            }
        }

        public static void LoadNumeric(XmlNode node, string name, ref double value)
        {
            string text = node.SelectSingleNode(name)?.InnerText;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double result))
            {
                value = result;
            }
        }

        /// <summary>
        /// A missing colour takes the given default.
        /// </summary>
        public static void LoadColor(XmlNode node, string name, ref Color value, Color defaultColor)
        {
            string text = node.SelectSingleNode(name)?.InnerText;
            value = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int argb) ? Color.FromArgb(argb) : defaultColor;
        }

        public static void SaveBool(XmlWriter writer, string name, bool value)
        {
            writer.WriteElementString(name, value.ToString());
        }

        public static void SaveInt(XmlWriter writer, string name, int value)
        {
            writer.WriteElementString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SaveNumeric(XmlWriter writer, string name, double value)
        {
            writer.WriteElementString(name, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SaveColor(XmlWriter writer, string name, Color value)
        {
            writer.WriteElementString(name, value.ToArgb().ToString(CultureInfo.InvariantCulture));
        }
    }

    internal static class XmlHelper
    {
        /// <summary>
        /// The attribute as a number (current culture, then invariant); the default when it is
        /// missing or not a number.
        /// </summary>
        public static double GetDoubleAttribute(XmlNode node, string name, double defaultValue)
        {
            string text = node.Attributes?[name]?.Value;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }

    /// <summary>
    /// The filled-bar picture of the basic gauge: ARGB pixels, row by row.
    /// </summary>
    internal static class LcdImage
    {
        /// <summary>
        /// Fills the share value/range of the width from the left, in white or black, with a tick
        /// line every "every" units when ticks are on. Null for an empty range or size.
        /// </summary>
        public static int[] BarGaugeFilled(double range, double value, int width, int height, bool white, bool ticks, int every)
        {
            if (range <= 0 || width <= 0 || height <= 0)
            {
                return null;
            }
            int on = (white ? Color.White : Color.Black).ToArgb();
            int[] data = new int[width * height];
            int filled = (int)(Math.Max(0, Math.Min(1, value / range)) * width);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < filled; x++)
                {
                    data[y * width + x] = on;
                }
            }
            if (ticks && every > 0)
            {
                for (double unit = 0; unit <= range; unit += every)
                {
                    int x = Math.Min(width - 1, (int)(unit / range * width));
                    for (int y = 0; y < height / 4; y++)
                    {
                        data[y * width + x] = on;
                    }
                }
            }
            return data;
        }

        public static Image Image(int[] data, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    bitmap.SetPixel(x, y, Color.FromArgb(data[y * width + x]));
                }
            }
            return bitmap;
        }
    }
}
