/*
 * Display manager contract. It lists displays, finds one by index, id or USB device, sets one from
 * an AbstractDisplay, and clears all. It also exposes a status-changed event together with a
 * notify method.
 */
using System;
using System.Collections.Generic;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.LcdPlugin
{
    internal interface IDisplayManager
    {
        event EventHandler DisplayStatusChanged;
        IList<ManagedDisplay> GetDisplays();
        ManagedDisplay GetDisplay(int index);
        ManagedDisplay GetDisplay(string id);
        ManagedDisplay GetDisplay(SpecifiedDevice specifiedDevice);
        ManagedDisplay SetDisplay(AbstractDisplay display);
        void ClearDisplays();

        void NotifyDisplayStatusChanged();

    }
}
