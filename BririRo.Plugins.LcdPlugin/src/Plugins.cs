/*
 * Turns plugin types into live instances and unloads them. Loaded instances are kept in a list
 * with their IDs, next to the registry of plugin items. Initialize creates the registry, so it
 * must run before Registry is read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
namespace BririRo.Plugins.LcdPlugin
{
	class PluginService : AbstractLcdStudioService, IPluginService
	{
	    private readonly IList<LoadedPluginItem> LoadedPlugins = new List<LoadedPluginItem>();

        private PluginRegistry registry;
	    
        public override void Initialize()
		{
			registry = new PluginRegistry();
		}

		/// <summary>
		/// Creates and initializes the plugin, and keeps it as loaded under ID.
		/// </summary>
		public IPlugin Load(Type PluginType, string ID)
		{
			// This check is a debug assertion only, and CreateInstance needs a public
			// parameterless constructor. Initialize runs before the plugin is recorded, so a
			// plugin whose Initialize throws is never listed.
			Debug.Assert(typeof(IPlugin).IsAssignableFrom(PluginType), "Type Not IPlugin");

			IPlugin plugin = (IPlugin)Activator.CreateInstance(PluginType);
			plugin.Initialize();
			lock (LoadedPlugins)
			{
				LoadedPlugins.Add(new LoadedPluginItem(plugin, ID));
			}
			return plugin;
		}

        private static Type GetPluginType(String id)
        {
            return null;
        }

		public override void Unload()
		{
			UnloadAll();
		}

		/// <summary>
		/// An item with no instance is left untouched. Otherwise every loaded entry for that
		/// instance is removed, and the item is marked as not loaded.
		/// </summary>
		public void Unload(PluginItem i)
		{
			if (i.PluginRef == null)
			{
				return;
			}
			i.PluginRef.Unload();
			lock (LoadedPlugins)
			{
				// ToList copies the matches first, because removing items from the list while its
				// Where query is still enumerating would throw.
				foreach (LoadedPluginItem loaded in LoadedPlugins.Where(l => l._plug == i.PluginRef).ToList())
				{
					LoadedPlugins.Remove(loaded);
				}
			}
			i.PluginRef = null;
			i.Loaded = false;
		}

		public override string Description
		{
		    get { return "Handles Loading and Unloading Plugins"; }
		}

        public IDictionary<string, PluginItem> Registry
		{
			get { return registry.PluginItems; }
		}

        public void UnloadAll()
		{
			IDictionary<string, bool> ht = new Dictionary<string, bool>();

			foreach (LoadedPluginItem lpi in LoadedPlugins)
			{
                var arr = lpi._ID.Split('.');

				if(!ht.ContainsKey(arr[2]))
					ht.Add(arr[2], false);
			}

			foreach (KeyValuePair<string, PluginItem> keyValuePair in Registry)
			{
				if (ht.ContainsKey(keyValuePair.Key))
				{
					
					ht[keyValuePair.Key] = true;
				}
			}
		}
	}

	internal class LoadedPluginItem
	{
		public string _ID;
		public IPlugin _plug;

        public LoadedPluginItem(IPlugin Plugin, String ID)
		{
			_plug = Plugin;
			_ID = ID;
		}
	}

	/// <summary>
	/// CoreService subscribes to this type; when one is delivered, the core loop is signalled to
	/// end.
	/// </summary>
	internal class QuitEvent : CoreEvent
	{

	}
}
