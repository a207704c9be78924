/*
 * Drives one display's design rotation. It waits for the DisplayCreatedEvent of its own display to
 * get the designer, loads the playlist and starts the designer. From then on keys, widget actions
 * and the one-shot slideshow timer all go through Move and Show. The items list and the current
 * index are shared across these threads and are read and changed only under the items lock, while
 * designer.SetDesign runs outside it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BririRo.Plugins.LcdPlugin.Widgets;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Plays a display's list of designs on its designer: the first design once the display is
    /// managed, then the next, previous or n-th design on a key, and the next one after an item's
    /// duration (seconds) when it has one.
    /// </summary>
    internal class Scheduler
    {
        private readonly AbstractDisplay display;
        private readonly IEventService eventService;
        private readonly IKeypadService keypadService;
        private readonly List<SchedulerItem> items = new List<SchedulerItem>();
        private readonly Timer slideshowTimer;
        private Designer designer;
        /// <summary>
        /// -1 means nothing shown yet; Move starts from it, so one step forward shows index 0.
        /// </summary>
        private int current = -1;

        public Scheduler(AbstractDisplay display)
        {
            this.display = display;
            // Created without a due time, so the timer stays idle until Show sets it.
            this.slideshowTimer = new Timer(state => Move(1));
            this.eventService = ServiceStore.Instance.GetService<IEventService>();
            this.eventService.SubscribeEvent(typeof(DisplayCreatedEvent), DisplayCreated);
            this.keypadService = ServiceStore.Instance.GetService<IKeypadService>();
            // Key presses are optional: without a keypad service, only widget actions and the
            // timer move between designs.
            if (this.keypadService != null)
            {
                this.keypadService.OnKeyPress += KeyPressed;
            }
        }

        /// <summary>
        /// The design shown, or null.
        /// </summary>
        public Design CurrentDesign
        {
            get
            {
                lock (items)
                {
                    return current >= 0 && current < items.Count ? items[current].DesignObj : null;
                }
            }
        }

        private void DisplayCreated(CoreEvent e)
        {
            ManagedDisplay managedDisplay = ((DisplayCreatedEvent)e).Display;
            // Every scheduler receives every display's creation event and ignores those of other
            // displays.
            if (managedDisplay.Display != display)
            {
                return;
            }
            designer = managedDisplay.Designer;
            LoadPlaylist();
            designer.Run();
        }

        /// <summary>
        /// Loads the designs of the display's playlist (paths relative to the program folder) and
        /// shows the first. Designs that cannot be read are left out.
        /// </summary>
        public void LoadPlaylist()
        {
            lock (items)
            {
                foreach (SchedulerItem item in items)
                {
                    item.Dispose();
                }
                items.Clear();
                foreach (SchedulerItem item in display.Playlist)
                {
                    item.RelativeToAbsolute(Utility.GetBririRoFolder());
                    try
                    {
                        item.DesignObj = Design.Load(item.Design);
                        items.Add(item);
                    }
                    catch (Exception exception)
                    {
                        ServiceStore.Instance.GetService<ILogService>()?.Write(LogLevel.Warning, "Design not loaded: " + item.Design + ": " + exception.Message);
                    }
                }
                current = -1;
            }
            // Runs after the lock is released; it does nothing while designer is still null or no
            // design loaded.
            Show(0);
        }

        private void KeyPressed(LcdStudioKeys key)
        {
            switch (key)
            {
                case LcdStudioKeys.None:
                    break;
                case LcdStudioKeys.NextDesign:
                    Move(1);
                    break;
                case LcdStudioKeys.PreviousDesign:
                    Move(-1);
                    break;
                default:
                    // Any other key is taken as a design number counted from ShowDesign1, which
                    // maps to index 0; Show ignores indexes outside the list.
                    Show(key - LcdStudioKeys.ShowDesign1);
                    break;
            }
        }

        /// <summary>
        /// Runs the action of a touched widget: the previous, next or n-th design.
        /// </summary>
        public void RunWidgetAction(WidgetAction action)
        {
            if (action == WidgetAction.PreviousDesign)
            {
                Move(-1);
            }
            else if (action == WidgetAction.NextDesign)
            {
                Move(1);
            }
            else if (action >= WidgetAction.MoveToDesign01 && action <= WidgetAction.MoveToDesign20)
            {
                // MoveToDesign01 selects index 0; actions not matched above are ignored.
                Show(action - WidgetAction.MoveToDesign01);
            }
        }

        private void Move(int step)
        {
            int count;
            int index;
            lock (items)
            {
                count = items.Count;
                index = current;
            }
            if (count > 0)
            {
                // Wraps in both directions: with 3 designs and current 0, step -1 gives ((0 - 1) %
                // 3 + 3) % 3 = 2, and from current 2 step 1 gives 0. Count and index are copied
                // under the lock so Show can take it again.
                Show(((index + step) % count + count) % count);
            }
        }

        private void Show(int index)
        {
            Design design;
            int duration;
            lock (items)
            {
                if (designer == null || index < 0 || index >= items.Count)
                {
                    return;
                }
                // current changes only when the index is valid and a designer exists.
                current = index;
                design = items[index].DesignObj;
                duration = items[index].Duration;
            }
            designer.SetDesign(design);
            // Each Show rearms the timer for one shot, e.g. a 5 second item fires Move(1) after
            // 5000 ms; a duration of 0 or less stops it, so the slideshow halts on that design.
            slideshowTimer.Change(duration > 0 ? duration * 1000 : Timeout.Infinite, Timeout.Infinite);
        }

        public void Unload()
        {
            // The timer is disposed and the subscriptions dropped before the items are disposed.
            slideshowTimer.Dispose();
            eventService.UnsubscribeEvent(typeof(DisplayCreatedEvent), DisplayCreated);
            if (keypadService != null)
            {
                keypadService.OnKeyPress -= KeyPressed;
            }
            lock (items)
            {
                foreach (SchedulerItem item in items)
                {
                    item.Dispose();
                }
                items.Clear();
                current = -1;
            }
        }
    }
}
