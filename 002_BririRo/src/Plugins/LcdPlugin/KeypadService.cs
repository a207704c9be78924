using T6.Util.WinApi;
using Sim.MemoryMappedData;
using LicenseHelper;
using System.Windows;

namespace BririRo.Plugins.LcdPlugin
{
    internal class KeypadService : IKeypadService
    {
        #region IKeypadService Members

        public event KeypressDelegate OnKeyPress;

        public void SendKey(LcdStudioKeys key)
        {

        }

        #endregion
    }
}
