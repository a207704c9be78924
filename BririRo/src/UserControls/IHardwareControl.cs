using System;

namespace BririRo.UserControls
{
    /// <summary>
    /// The colours of a device indicator: red while the device is enabled and connected, black
    /// otherwise.
    /// </summary>
    internal enum LedColor
    {
        Black,
        Red
    }

    /// <summary>
    /// An indicator that stands for one plugin.
    /// </summary>
    internal interface ILed
    {
        string PluginCode { get; }
    }

    /// <summary>
    /// A device card of the main window.
    /// </summary>
    internal interface IHardwareControl : ILed
    {
        bool Enabled { get; set; }

        LedColor State { get; set; }

        /// <summary>
        /// The status text the card shows for its current state.
        /// </summary>
        string DisplayStatus { get; }

        void SetTabCode(string tabCode);

        /// <summary>
        /// Assignable, so the host replaces any earlier handler instead of adding one.
        /// </summary>
        EventHandler<PluginEnabledEventArgs> EnableChanged { get; set; }
    }
}
