/*
 * Extension methods on any object whose struct type argument T must be given explicitly, since it
 * cannot be inferred.
 */
namespace BririRo.Common.Framework.Data
{
    static class EnumExtensions
    {
        public static string GetDescription<T>(this object enumerationValue)
            where T : struct
        {
            return null;
        }
        public static bool IsFlagData<T>(this object enumerationValue)
        where T : struct
        {
            return true;
        }
    }
}
