/*
 * Event messages passed around the editor. Each one derives from CoreEvent, which stores the
 * sender and EventArgs given at construction and exposes them read-only. The subclasses differ by
 * type. Some add a public payload field, such as widget IDs to select, a renamed widget, or lists
 * of selected, added or deleted widgets. No constructor takes that payload, so the sender must
 * assign it after construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin
{
    internal abstract class CoreEvent
    {
        protected CoreEvent(object sender, EventArgs eventArgs)
        {
            _sender = sender;
            _args = eventArgs;
        }

        /// <summary>
        /// The parameterless form gives a null sender and EventArgs.Empty, not null args.
        /// </summary>
        protected CoreEvent() : this(null, EventArgs.Empty)
        {
        }
        private readonly EventArgs _args;
        public EventArgs Args
        {
            get { return _args; }
        }

        private readonly object _sender;
        public object Sender
        {
            get { return _sender; }
        }
    }


    /// <summary>
    /// ObjectSelectedEvent and ObjectsSelectedEvent differ only by name. Neither carries anything
    /// beyond sender and args.
    /// </summary>
    internal class ObjectSelectedEvent : CoreEvent
    {
        public ObjectSelectedEvent(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class ObjectsSelectedEvent : CoreEvent
    {
        public ObjectsSelectedEvent(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class SelectWidgets : CoreEvent
    {
        /// <summary>
        /// This stays null until the sender assigns it, so receivers must allow for null.
        /// </summary>
        public IList<string> WidgetsIdsToSelect;

        public SelectWidgets(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class WidgetNameChanged : CoreEvent
    {
        /// <summary>
        /// Holds a single widget reference, unlike the list payloads below.
        /// </summary>
        public BaseWidget Widget;

        public WidgetNameChanged(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class NewWidgetsSelection : CoreEvent
    {
        public IList<BaseWidget> SelectedWidgets;

        public NewWidgetsSelection(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class NewWidgetsAdded : CoreEvent
    {
        public IList<BaseWidget> AddedWidgets;

        public NewWidgetsAdded(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class WidgetsDeleted : CoreEvent
    {
        public IList<BaseWidget> DeletedWidgets;

        public WidgetsDeleted(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    /// <summary>
    /// The events from here on are plain markers: receivers learn what happened from the type
    /// alone.
    /// </summary>
    internal class WidgetOrderChanged : CoreEvent
    {
        public WidgetOrderChanged(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class WidgetChanged : CoreEvent
    {
        public WidgetChanged(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class AddNewWidgetButtonPressed : CoreEvent
    {
        public AddNewWidgetButtonPressed(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
    internal class NewSelection : CoreEvent
    {
        public NewSelection(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }

    internal class DockPanelAddedEvent : CoreEvent
    {
        public DockPanelAddedEvent(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
    }
}
