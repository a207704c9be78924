using System.Collections.Generic;
using BririRo.Common.Framework.Keys;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Tells every listener (the plugin, the configuration panels, Learn) the buttons pressed on
    /// the boards.
    /// </summary>
    internal class GlobalNotificationServer
    {
        public static GlobalNotificationServer SingleInstance { get; } = new GlobalNotificationServer();

        /// <summary>
        /// The button polling interval, in ms, the configuration panel last chose.
        /// </summary>
        public static int publishInterval;

        /// <summary>
        /// Board serial numbers in the order their first button press came in.
        /// </summary>
        private readonly List<string> controllers = new List<string>();

        public event ButtonPressedEventHandler ButtonPressed;

        internal void Publish(object sender, ButtonData buttonData)
        {
            lock (controllers)
            {
                if (!controllers.Contains(buttonData.SerialNumber))
                {
                    controllers.Add(buttonData.SerialNumber);
                }
            }
            ButtonPressed?.Invoke(sender, buttonData);
        }

        /// <summary>
        /// The number (from 1) of the board with this serial number among those that sent button
        /// presses; 0 for a board that sent none.
        /// </summary>
        internal int ControllerId(string serialNumber)
        {
            lock (controllers)
            {
                return controllers.IndexOf(serialNumber) + 1;
            }
        }
    }
}
