/*
 * Holds ManagedDisplay entries that can be listed, found by index, string id or USB
 * SpecifiedDevice, set from an AbstractDisplay, or cleared. NotifyDisplayStatusChanged lets
 * callers raise DisplayStatusChanged.
 */
using System;
using System.Collections.Generic;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.LcdPlugin;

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
