namespace BririRo.Plugins
{
    internal static class Constants
    {
        internal static class Version
        {
            /// <summary>
            /// SimVersion of a plugin that works with every version of its source.
            /// </summary>
            public const string AnyVersion = "Any";
        }
    }
}
