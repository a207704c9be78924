using BririRo.Common;
using System.Collections.Generic;

namespace BririRo.Dll
{
    /// <summary>
    /// The input plugins by code, for the parts of the host that are static. The main window hands
    /// over its own dictionary.
    /// </summary>
    internal static class DataInputPluginManager
    {
        public static Dictionary<string, IDataInputPlugin> MyInputPluginDictionary = new Dictionary<string, IDataInputPlugin>();
    }
}
