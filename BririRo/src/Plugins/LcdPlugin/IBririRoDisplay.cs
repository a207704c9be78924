/*
 * Display contract with a single method that takes a received byte array.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal interface IBririRoDisplay
    {
        void DataReceived(byte[] data);
    }
}
