using System;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.SPI_D
{
    /// <summary>
    /// The entries of the settings panel's lists: (value, text) tuples.
    /// </summary>
    internal static class EnumExt
    {
        internal static object[] EnumToList<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Select(value => (object)Tuple.Create(value, value.ToString())).ToArray();
        }

        /// <summary>
        /// The units of UnitsSpid, each shown as its text.
        /// </summary>
        internal static object[] UnitsToList()
        {
            return typeof(UnitsSpid).GetFields().Select(field => (object)Tuple.Create((string)field.GetValue(null), (string)field.GetValue(null))).ToArray();
        }

        /// <summary>
        /// The index of the (value, text) entry with the given value; -1 if there is none.
        /// </summary>
        internal static int FindStringItemIndex<T>(this ComboBox comboBox, T value)
        {
            return comboBox.Items.Cast<object>().ToList().FindIndex(item => item is Tuple<T, string> tuple && Equals(tuple.Item1, value));
        }

        internal static int FindSpidDataItemIndex(this ComboBox comboBox, DataItemsSpid value)
        {
            return comboBox.FindStringItemIndex(value);
        }

        internal static int FindIntStringItemIndex(this ComboBox comboBox, BlinkModeSpid value)
        {
            return comboBox.FindStringItemIndex(value);
        }
    }
}
