/*
 * Keeps the list of managed displays behind a lock and hands out snapshots of it. SetDisplay
 * brings a display up, wraps it, adds it and registers it with ServiceStore, while ClearDisplays
 * unloads them all. Every change to the set raises DisplayStatusChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// The display manager: puts displays under management (settings, open, designer and
    /// scheduler) and registers them for the core service's refresh. Displays unloaded since are
    /// dropped from its list.
    /// </summary>
    internal class GraphicDisplayProvider : AbstractLcdStudioService, IDisplayManager
    {
        private readonly List<ManagedDisplay> displays = new List<ManagedDisplay>();

        public event EventHandler DisplayStatusChanged;

        public override string Description
        {
            get { return "Handles the graphic displays"; }
        }

        public IList<ManagedDisplay> GetDisplays()
        {
            lock (displays)
            {
                // Displays marked Unloaded are pruned on every read, and a copy is returned so
                // callers can iterate without the lock.
                displays.RemoveAll(d => d.Display.Unloaded);
                return displays.ToList();
            }
        }

        public ManagedDisplay GetDisplay(int index)
        {
            IList<ManagedDisplay> list = GetDisplays();
            // Out-of-range indexes, including negative ones, give null instead of throwing.
            return index >= 0 && index < list.Count ? list[index] : null;
        }

        public ManagedDisplay GetDisplay(string id)
        {
            return GetDisplays().FirstOrDefault(d => d.Display.Id == id);
        }

        public ManagedDisplay GetDisplay(SpecifiedDevice specifiedDevice)
        {
            return GetDisplays().FirstOrDefault(d => d.Display.Device == specifiedDevice);
        }

        public ManagedDisplay SetDisplay(AbstractDisplay display)
        {
            // Settings are loaded, then the display initialised and opened; if any step throws,
            // the display is neither listed nor registered.
            display.LoadSettings();
            display.InitializeDisplay();
            display.OpenDisplay();
            ManagedDisplay managedDisplay = new ManagedDisplay(display);
            lock (displays)
            {
                displays.Add(managedDisplay);
            }
            ServiceStore.Instance.Add(display);
            NotifyDisplayStatusChanged();
            return managedDisplay;
        }

        public void ClearDisplays()
        {
            // Unloads each display from a snapshot before emptying the list, then notifies once.
            foreach (ManagedDisplay managedDisplay in GetDisplays())
            {
                managedDisplay.Unload();
            }
            lock (displays)
            {
                displays.Clear();
            }
            NotifyDisplayStatusChanged();
        }

        public void NotifyDisplayStatusChanged()
        {
            DisplayStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public override void Unload()
        {
            ClearDisplays();
        }
    }
}
