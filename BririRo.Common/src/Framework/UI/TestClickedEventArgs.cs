/*
 * Event data carrying one integer; the parameterless constructor leaves Value at zero.
 */
using System;

namespace BririRo.Common.Framework.UI
{
    class TestClickedEventArgs : EventArgs
    {
        public int Value { get; set; }

        public TestClickedEventArgs()
        {
        }

        public TestClickedEventArgs(int value)
        {
            Value = value;
        }
    }
}
