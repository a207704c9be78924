using System;
using System.Threading;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// Subscriber of the event service.
    /// </summary>
    internal delegate void EventCallback(CoreEvent e);

    /// <summary>
    /// Handler of the design and designer surface events.
    /// </summary>
    internal delegate void CoreEventHandler(CoreEvent e);

    internal delegate void KeypressDelegate(LcdStudioKeys key);

    /// <summary>
    /// A call queued on the dispatcher thread.
    /// </summary>
    internal class Dispatch
    {
        public Dispatch(WaitCallback callback, object argument)
        {
            Callback = callback;
            Argument = argument;
        }

        public WaitCallback Callback { get; }

        public object Argument { get; }
    }

    /// <summary>
    /// A data item was registered with the data service.
    /// </summary>
    internal class LcdNewItemEvent : CoreEvent
    {
        public readonly LcdDataItem Item;

        public LcdNewItemEvent(LcdDataItem item) : base(item, EventArgs.Empty)
        {
            Item = item;
        }
    }

    /// <summary>
    /// The value of a data item changed.
    /// </summary>
    internal class LcdItemUpdatedEvent : CoreEvent
    {
        public readonly LcdDataItem Item;

        public LcdItemUpdatedEvent(LcdDataItem item) : base(item, EventArgs.Empty)
        {
            Item = item;
        }
    }

    /// <summary>
    /// A display was put under management (its designer and scheduler exist).
    /// </summary>
    internal class DisplayCreatedEvent : CoreEvent
    {
        public readonly ManagedDisplay Display;

        public DisplayCreatedEvent(ManagedDisplay display) : base(display, EventArgs.Empty)
        {
            Display = display;
        }
    }

    internal class NewWidgetAddedEvent : CoreEvent
    {
        public readonly BaseWidget widget;

        public NewWidgetAddedEvent(BaseWidget widget) : base(widget, EventArgs.Empty)
        {
            this.widget = widget;
        }
    }

    internal class WidgetDeletedEvent : CoreEvent
    {
        public readonly BaseWidget widget;

        public WidgetDeletedEvent(BaseWidget widget) : base(widget, EventArgs.Empty)
        {
            this.widget = widget;
        }
    }
}
