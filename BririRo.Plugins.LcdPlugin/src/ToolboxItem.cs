/*
 * Describes one toolbox entry with sequential field layout: its tab, item name, icon and index,
 * plus the Type it stands for.
 */
using System;
using System.Runtime.InteropServices;

namespace BririRo.Plugins.LcdPlugin
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct ToolboxItem
    {
        public int ID;
        public string TabName;
        public string ItemName;
        public int IconId;
        public int Idx;
        public Type Type;
    }
}
