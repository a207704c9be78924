/*
 * Drives a graphic display from a loaded design. Run subscribes to item-update events and starts a
 * background thread. That thread renders the design into a shared canvas bitmap, draws it on the
 * display and then waits 100 ms, until Stop sets the end signal. SetDesign binds the widgets,
 * switches the design to normal run mode and sizes the canvas; the thread skips drawing while no
 * design or canvas is set. If the display is not an AbstractGraphicDisplay, the designer does
 * nothing: Run returns at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal sealed class Designer
    {
        // Fields
        private Bitmap _canvas = null;
        /// <summary>
        /// ItemUpdated copies this field to a local first, so a SetDesign during a pass does not
        /// switch designs partway through the loop.
        /// </summary>
        private Design _design = null;
        /// <summary>
        /// Keeps Run from starting twice and makes Stop do nothing on a designer that never ran.
        /// </summary>
        private bool bRunning = false;
        private Thread DesignThread = null;
        private ManualResetEvent EndSignal;
        private AbstractGraphicDisplay display = null;
        private IEventService eventService;

        // Methods
        public Designer(AbstractDisplay Display)
        {
            if ((Display is AbstractGraphicDisplay))
            {
                this.display = ((AbstractGraphicDisplay) Display);
            }
        }

        public void DesignerThreadFunc()
        {
            if ((this.display != null))
            {
                // Renders once before the first wait; WaitOne returns true as soon as Stop sets
                // the event, ending the loop without waiting out the 100 ms.
                do
                {
                    this.UpdateScreen();
                }
                while (!this.EndSignal.WaitOne(100, false));
            }
        }

        /// <summary>
        /// Starts the redraw thread and the delivery of data updates to the shown design.
        /// </summary>
        public void Run()
        {
            if (this.bRunning || this.display == null)
            {
                return;
            }
            // A fresh, unset event for each run keeps a signal set by an earlier Stop from ending
            // the new loop.
            this.EndSignal = new ManualResetEvent(false);
            this.eventService = ServiceStore.Instance.GetService<IEventService>();
            this.eventService.SubscribeEvent(typeof(LcdItemUpdatedEvent), this.ItemUpdated);
            this.DesignThread = new Thread(this.DesignerThreadFunc);
            // As a background thread, it does not keep the process alive if Stop is never called.
            this.DesignThread.IsBackground = true;
            this.DesignThread.Name = "Designer";
            this.bRunning = true;
            this.DesignThread.Start();
        }

        /// <summary>
        /// Hands an updated item to the widgets of the shown design bound to its key. A widget that
        /// fails on the value does not stop the others or the event thread.
        /// </summary>
        private void ItemUpdated(CoreEvent e)
        {
            Design design = this._design;
            LcdDataItem item = ((LcdItemUpdatedEvent)e).Item;
            if (design == null)
            {
                return;
            }
            foreach (BaseWidget widget in design.Widgets)
            {
                // Several widgets may share a key; each matching widget receives the same item.
                if (widget.DataKey == item.Key)
                {
                    try
                    {
                        widget.SetData(item);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        public void SetDesign(Design design)
        {
            // Widgets bind to the items registered since the design was loaded, and run.
            foreach (BaseWidget widget in design.Widgets)
            {
                widget.SetDataKey();
            }
            design.SetRunMode(RunMode.Normal);
            this._design = design;
            // A same-sized canvas is reused; a new one is made only when the width or height
            // differs.
            if (this._canvas == null)
            {
                this._canvas = new Bitmap(design.Size.Width, design.Size.Height);
            }
            else if ((this._canvas.Width != design.Size.Width) || (this._canvas.Height != design.Size.Height))
            {
                this._canvas = new Bitmap(design.Size.Width, design.Size.Height);
            }
        }

        public void Stop()
        {
            if (this.bRunning)
            {
                this.EndSignal.Set();
                // Waits at most 2000 ms for the thread; the unsubscribe and reset still happen if
                // it has not ended.
                this.DesignThread.Join(0x7d0);
                this.eventService.UnsubscribeEvent(typeof(LcdItemUpdatedEvent), this.ItemUpdated);
                this.bRunning = false;
            }
        }

        public void UpdateScreen()
        {
            // The lock is taken on the Type object, so all Designer instances share it and only
            // one renders at a time.
            lock (this.GetType())
            {
                if (this.display != null)
                {
                    if ((this._canvas != null) && (this._design != null))
                    {
                        try
                        {
                            using (Graphics g = Graphics.FromImage(this._canvas))
                            {
                                this._design.Render(g);
                            }
                            // Exceptions from rendering or drawing are swallowed, so one failed
                            // frame does not end the thread's loop.
                            this.display.DrawFrame(this._canvas);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
        }

        // Properties
        public Design Design
        {
            get { return this._design; }
        }
    }
}
