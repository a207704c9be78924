/*
 * Maps only the leading version field, which AMS2Plugin checks before reading.
 */
using System;

using BririRo.Framework.SharedMemory;
using BririRo.Plugins.AMS2.V8;

namespace BririRo.Plugins.AMS2
{
    internal struct ProjectCarsHeaderData
    {
        public UInt32 Version;
    }
}
