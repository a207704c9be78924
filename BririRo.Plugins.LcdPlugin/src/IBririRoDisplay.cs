/*
 * Contract for a display that takes raw byte data through DataReceived.
 */
namespace BririRo.Plugins.LcdPlugin;

internal interface IBririRoDisplay
{
	void DataReceived(byte[] data);
}
