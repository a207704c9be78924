/*
 * Event arguments carrying the name of a changed data item together with its old and new values.
 */
using System;

namespace BririRo.Plugins.LcdPlugin
{
    internal sealed class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventArgs(string dataitem, object oldValue, object newValue)
        {
            DataItem = dataitem;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string DataItem;
        public object NewValue;
        public object OldValue;

        /// <summary>
        /// Formats as item:old=&gt;new, for example "RPM:3000=&gt;3200"; a null value appears as
        /// empty text.
        /// </summary>
        public override string ToString()
        {
            return DataItem + ":" + OldValue + "=>" + NewValue;
        }
    }
}
