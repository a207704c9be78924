using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace BririRo.UserControls
{
    /// <summary>
    /// A round indicator of one plugin. Its fill is the main window's indicator brush of its
    /// colour, found once the LED is in the window.
    /// </summary>
    internal class Led : UserControl, ILed
    {
        private readonly Ellipse indicator = new Ellipse();
        private LedColor color;

        public Led()
        {
            Content = indicator;
        }

        public string PluginCode { get; set; }

        public LedColor Color
        {
            get { return color; }
            set
            {
                color = value;
                indicator.SetResourceReference(Shape.FillProperty, ControlZ.GetIndicatorResourceKey(value.ToString()));
            }
        }

        public Visibility IndicatorMenuVisibility
        {
            get { return indicator.Visibility; }
            set { indicator.Visibility = value; }
        }
    }
}
