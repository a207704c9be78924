/*
 * Carries one change as sealed EventArgs: the data item name as a string, with the old and new
 * values as untyped objects, all in public fields.
 */
using System;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.LcdPlugin
{
    internal sealed class DataChangedEventArgs : EventArgs
    {
        public string DataItem;
        public Object NewValue;
        public Object OldValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataChangedEventArgs(string dataitem, Object oldValue, Object newValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return null;
        }
    }
}
