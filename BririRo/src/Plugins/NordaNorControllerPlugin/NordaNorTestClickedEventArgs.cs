using System;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// A board's test was asked for.
    /// </summary>
    internal class NordaNorTestClickedEventArgs : EventArgs
    {
        public NordaNorTestClickedEventArgs(SpecifiedDevice device)
        {
            Device = device;
        }

        public SpecifiedDevice Device { get; }
    }
}
