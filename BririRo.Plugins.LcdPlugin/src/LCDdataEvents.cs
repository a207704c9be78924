/*
 * Events that carry a sender and EventArgs through CoreEvent. RemoveDataItemEvent derives from
 * NewDataItemEvent, so it also exposes Key and matches any type check for NewDataItemEvent.
 */
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin
{
	internal class NewDataItemEvent : CoreEvent {
        private string _key;

        public NewDataItemEvent(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }

        public string Key
        {
            get { return _key; }
        }
	}

	internal class RemoveDataItemEvent : NewDataItemEvent {
        public RemoveDataItemEvent(object sender, EventArgs eventArgs) : base(sender, eventArgs)
        {
        }
	}
}
