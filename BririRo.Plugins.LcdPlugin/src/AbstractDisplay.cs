using System;
using System.Collections.Generic;
using System.Threading;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// A display the core service refreshes on each pass.
    /// </summary>
    internal interface IManagedDisplay
    {
        void Display();
    }

    /// <summary>
    /// Base of every display of the LCD part. The display manager loads its settings, initializes
    /// and opens it when it is put under management; Unload closes it. The playlist is the list of
    /// designs its settings name, which the scheduler shows.
    /// </summary>
    internal abstract class AbstractDisplay : IManagedDisplay, IBririRoDisplay
    {
        protected readonly FramesCounter framesPerf = new FramesCounter();

        /// <summary>
        /// Identifies the display, e.g. by its device's serial number.
        /// </summary>
        public string Id { get; protected set; }

        /// <summary>
        /// The USB device the display drives; null for a display without one.
        /// </summary>
        public SpecifiedDevice Device { get; protected set; }

        public int DisplayWidth { get; set; }

        public int DisplayHeight { get; set; }

        /// <summary>
        /// Milliseconds the core service waits between two passes.
        /// </summary>
        public int ScanInterval { get; set; } = 20;

        public virtual int FpsMs
        {
            get { return 0; }
        }

        public IList<SchedulerItem> Playlist { get; } = new List<SchedulerItem>();

        public bool Unloaded { get; private set; }

        public virtual void LoadSettings()
        {
        }

        public virtual void InitializeDisplay()
        {
        }

        public virtual void OpenDisplay()
        {
        }

        public virtual void CloseDisplay()
        {
        }

        public virtual void DataReceived(byte[] data)
        {
        }

        /// <summary>
        /// Called by the core service on each pass.
        /// </summary>
        public virtual void Display()
        {
        }

        public void Unload()
        {
            ServiceStore.Instance.Remove(this);
            CloseDisplay();
            Unloaded = true;
        }
    }

    /// <summary>
    /// Counts frames and gives the rate over the last second.
    /// </summary>
    internal class FramesCounter
    {
        private int count;
        private DateTime start = DateTime.UtcNow;

        public int FramesPerSecond { get; private set; }

        public void AddNewRead()
        {
            Interlocked.Increment(ref count);
            DateTime now = DateTime.UtcNow;
            if ((now - start).TotalMilliseconds >= 1000)
            {
                FramesPerSecond = Interlocked.Exchange(ref count, 0);
                start = now;
            }
        }
    }
}
