/*
 * Registers and unregisters RegisteredDock panels and shows the main app.
 */
using BririRo.Plugins.LcdPlugin;

namespace LcdEditor.CoreInterfaces;

internal interface IGuiService
{
    void RegisterDockPanel(RegisteredDock d);
    void ShowMainApp();
    void UnregisterDockPanel(RegisteredDock d);
}
