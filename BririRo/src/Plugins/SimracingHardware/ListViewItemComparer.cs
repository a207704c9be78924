using System.Collections;
using System.Windows.Forms;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Sorts a ListView's items by their text.
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.CompareOrdinal(((ListViewItem)x).Text, ((ListViewItem)y).Text);
        }
    }
}
