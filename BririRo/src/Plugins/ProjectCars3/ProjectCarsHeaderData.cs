/*
 * Maps only a leading 32-bit unsigned Version field, so marshalling it reads just the block's
 * first four bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace BririRo.Plugins.ProjectCars3
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct ProjectCarsHeaderData
    {
        public uint Version;
    }
}
