/*
 * Sends LcdStudioKeys values and exposes an OnKeyPress event typed by KeypressDelegate.
 */
namespace BririRo.Plugins.LcdPlugin;

internal interface IKeypadService
{
	void SendKey(LcdStudioKeys key);

	event KeypressDelegate OnKeyPress;
}
