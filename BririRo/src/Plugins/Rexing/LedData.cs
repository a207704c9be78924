using System.Drawing;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// One shift light as the wizard shows it.
    /// </summary>
    internal class LedData
    {
        public int X;
        public Color Color;
    }
}
