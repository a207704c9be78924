/*
 * A stateless static helper that takes one string and returns a string.
 */
namespace BririRo.Common.Framework.Base64Encode
{
    static class Base64Encoder
    {
        public static string Base64Encode(string plainText)
        {
            return null;
        }
    }
}
