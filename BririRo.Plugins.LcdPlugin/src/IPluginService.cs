/*
 * Loads a plugin from a Type and ID, exposes a string-keyed PluginItem registry, and unloads one
 * item or all.
 */
using System;
using System.Collections.Generic;

namespace BririRo.Plugins.LcdPlugin;

internal interface IPluginService
{
    IDictionary<string, PluginItem> Registry { get; }

    IPlugin Load(Type pluginType, string ID);

    void Unload(PluginItem item);

    void UnloadAll();
}
