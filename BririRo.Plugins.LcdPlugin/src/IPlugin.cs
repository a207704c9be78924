/*
 * Plugin contract of a WinForms configuration control, a Serializable flag, and Initialize and
 * Unload calls.
 */
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin;

internal interface IPlugin
{
	Control ConfigPanel { get; }

	bool Serializable { get; }

	void Initialize();

	void Unload();
}
