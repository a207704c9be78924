/*
 * Plugin service contract: load a plugin by Type and ID, unload one or all, and a registry keyed
 * by string.
 */
using System;
using System.Collections.Generic;

namespace BririRo.Plugins.LcdPlugin
{
    internal interface IPluginService
    {
        IPlugin Load(Type pluginType, String ID);

        void Unload(PluginItem item);

        void UnloadAll();

        IDictionary<String, PluginItem> Registry { get; }
    }
}
