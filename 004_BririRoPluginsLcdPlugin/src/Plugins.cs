using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
namespace BririRo.Plugins.LcdPlugin
{
	/// <summary>
	/// Tracks loaded plugins and exposes the registry of known plugins.
	/// </summary>
	class PluginService : AbstractLcdStudioService, IPluginService
	{
	    private readonly IList<LoadedPluginItem> LoadedPlugins = new List<LoadedPluginItem>();

        private PluginRegistry registry;
	    
        public override void Initialize()
		{
		}

		public IPlugin Load(Type PluginType, string ID)
		{
			Debug.Assert(typeof(IPlugin).IsAssignableFrom(PluginType), "Type Not IPlugin");

			return null;
		}

        private static Type GetPluginType(String id)
        {
            return null;
        }

		public override void Unload()
		{
			UnloadAll();
		}

		public void Unload(PluginItem i)
		{
		}

		public override string Description
		{
		    get { return "Handles Loading and Unloading Plugins"; }
		}

        public IDictionary<string, PluginItem> Registry
		{
			// Throws NullReferenceException, since registry is never assigned here.
			get { return registry.PluginItems; }
		}

        public void UnloadAll()
		{
			IDictionary<string, bool> ht = new Dictionary<string, bool>();

			foreach (LoadedPluginItem lpi in LoadedPlugins)
			{
                // The ID must have at least three dot-separated parts; the third is the registry
                // key, otherwise this throws.
                var arr = lpi._ID.Split('.');

				if(!ht.ContainsKey(arr[2]))
					ht.Add(arr[2], false);
			}

			foreach (KeyValuePair<string, PluginItem> keyValuePair in Registry)
			{
				if (ht.ContainsKey(keyValuePair.Key))
				{
					
					// Marks which loaded plugin keys are also present in the registry; the map is
					// not used afterwards.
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

	internal class QuitEvent : CoreEvent
	{

	}
}
