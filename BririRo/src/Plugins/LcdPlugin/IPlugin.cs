/*
 * Plugin contract: a configuration panel Control, a Serializable flag, Initialize and Unload.
 */
using System.Windows.Forms;

namespace BririRo.Plugins.LcdPlugin
{
    internal interface IPlugin
    {
        Control ConfigPanel { get; }

        bool Serializable { get; }

        void Initialize();
        void Unload();
    }
}
