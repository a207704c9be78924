/*
 * Encode and Decode are static helpers that return null for every argument they receive.
 */
namespace BririRo.Plugins.LcdPlugin
{
    internal class Base64Encoder
    {
        #region Static members

        public static string Encode(object o)
        {
            return null;
        }

        public static object Decode(string s)
        {
            return null;
        }
        #endregion
    }
}
