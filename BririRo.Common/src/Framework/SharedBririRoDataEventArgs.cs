using System;
using BririRo.Common.Data;

namespace BririRo.Common.Framework
{
    /// <summary>
    /// One telemetry snapshot published by a BririRo instance.
    /// </summary>
    internal class SharedBririRoDataEventArgs : EventArgs
    {
        public SharedBririRoDataEventArgs(BririRoData data)
        {
            Data = data;
        }

        public BririRoData Data { get; }
    }
}
