/*
 * Keypad contract with an OnKeyPress event and a SendKey method that takes LcdStudioKeys.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface IKeypadService
    {
        event KeypressDelegate OnKeyPress;
        void SendKey(LcdStudioKeys key);
    }
}
