using System.Windows.Forms;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// The settings keep the toggle switches and rotary encoders of a unit as rows of bits: box i
    /// of a row is bit i.
    /// </summary>
    internal static class ToggleRows
    {
        internal static byte ToRow(params CheckBox[] boxes)
        {
            byte row = 0;
            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].Checked)
                {
                    row |= (byte)(1 << i);
                }
            }
            return row;
        }

        internal static void FromRow(byte row, params CheckBox[] boxes)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Checked = (row & (1 << i)) != 0;
            }
        }
    }
}
