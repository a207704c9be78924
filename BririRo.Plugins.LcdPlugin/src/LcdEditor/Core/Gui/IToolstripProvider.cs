/*
 * Fills a WinForms ToolStrip and reports whether the main control should be shown.
 */
using System.Windows.Forms;

namespace LcdEditor.Core.Gui;

internal interface IToolstripProvider
{
	bool ShowMainControl { get; }

	void PopulateToolstrip(ToolStrip toolStrip);
}
