/*
 * Plain value struct describing one toolbox entry: its tab, display name, icon, widget Type and
 * indices.
 */
using System.Windows;
using System;

namespace BririRo.Plugins.LcdPlugin
{
    internal struct ToolboxItem
    {
        #region Public members

        public int ID;

        public string TabName;

        public string ItemName;

        public int IconId;

        public Type Type;

        public int Idx;
        #endregion
    }
}
