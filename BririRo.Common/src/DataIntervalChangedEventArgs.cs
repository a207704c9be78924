using System;

namespace BririRo.Common
{
    internal class DataIntervalChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor, so handlers can read the interval but not change it.
        /// </summary>
        private readonly int mDataInterval;

        internal DataIntervalChangedEventArgs(int datainterval)
        {
        }

        internal int DataInterval
        {
            get { return mDataInterval; }
        }
    }
}
