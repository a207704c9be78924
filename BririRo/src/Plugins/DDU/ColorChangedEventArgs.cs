using BririRo.Plugins.ZenteVel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BririRo.Plugins
{
    /// <summary>
    /// A colour chooser changed its colour. (Shared with the other wizards' colour choosers.)
    /// LedsData holds the LEDs it is for (X is the LED's number, from 0), or is empty when the
    /// event is about the LED the wizard has selected; the bool constructor gives white (on) or
    /// black (off).
    /// </summary>
    internal class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color selectedColor)
        {
            SelectedColor = selectedColor;
        }

        public ColorChangedEventArgs(bool on) : this(on ? Color.White : Color.Black)
        {
        }

        public Color SelectedColor { get; }

        public List<LedData> LedsData { get; } = new List<LedData>();
    }
}
