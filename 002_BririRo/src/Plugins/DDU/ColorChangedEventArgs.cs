using System;

namespace BririRo.Plugins
{
    /// <summary>
    /// A colour chooser changed its colour. (Shared with the other wizards' colour choosers.)
    /// </summary>
    internal class ColorChangedEventArgs : EventArgs
    {
    }
}
