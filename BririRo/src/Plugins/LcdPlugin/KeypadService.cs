/*
 * Raises OnKeyPress with each key passed to SendKey; with no subscribers the key is dropped.
 */
using System.Windows;

namespace BririRo.Plugins.LcdPlugin
{
    internal class KeypadService : IKeypadService
    {
        #region IKeypadService Members

        public event KeypressDelegate OnKeyPress;

        public void SendKey(LcdStudioKeys key)
        {
            OnKeyPress?.Invoke(key);
        }

        #endregion
    }
}
