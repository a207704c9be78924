/*
 * Toolbox backed by an ImageList and an item list. AddIcon adds an image and returns an int, and
 * AddItem takes an int icon ID with a tab name, item name and Type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BririRo.Plugins.LcdPlugin;

namespace LcdEditor.CoreInterfaces;

internal interface IToolboxView
{
	ImageList ImageList { get; }

	IList<ToolboxItem> Items { get; }

	int AddIcon(Image ic);

	int AddItem(string TabName, string ItemName, int iconID, Type Type);

	int RemoveItem(int Id);
}
