using BririRo.Common.Framework.Keys;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Tells its listeners the buttons pressed on the units.
    /// </summary>
    internal class NotificationServer
    {
        internal delegate void ButtonPressedHandler(object sender, ButtonData buttonData);

        internal event ButtonPressedHandler ButtonPressed;

        internal void OnButtonPressed(ButtonData buttonData)
        {
            ButtonPressed?.Invoke(this, buttonData);
        }
    }
}
