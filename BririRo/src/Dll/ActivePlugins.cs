using BririRo.Common;
using BririRo.Common.UsbLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BririRo.Dll
{
    /// <summary>
    /// Where the plugins come from. Console: the plugin classes compiled with the program.
    /// </summary>
    internal enum DllPluginFileType
    {
        Console
    }

    /// <summary>
    /// The program's plugins: one instance of every input and output plugin class found by the scan.
    /// </summary>
    internal class ActivePlugins
    {
        private readonly List<IDataInputPlugin> dataInputPlugins = new List<IDataInputPlugin>();

        /// <summary>
        /// Keyed by the plugin's class name, which is never null and never shared.
        /// </summary>
        public Dictionary<string, IDataOutputPlugin> DataOutputPlugins { get; } = new Dictionary<string, IDataOutputPlugin>();

        /// <summary>
        /// The USB devices connected to the plugins; the USB wiring keeps it up to date.
        /// </summary>
        public List<SpecifiedDevice> ConnectedDevices { get; } = new List<SpecifiedDevice>();

        public IDataInputPlugin[] DataInputPluginsArray => dataInputPlugins.ToArray();

        public IDataOutputPlugin[] DataOutputPluginsArray => DataOutputPlugins.Values.ToArray();

        /// <summary>
        /// Creates every plugin class of the program's assemblies once and hands each the host. The
        /// instances the host has already created (loaded) are taken as they are and stand for their
        /// class, so the host and these lists hold the same objects.
        /// </summary>
        public static ActivePlugins Initial(IBririRoHost host, DllPluginFileType fileType, IEnumerable<IDataInputPlugin> loaded)
        {
            ActivePlugins plugins = new ActivePlugins();
            List<IBririRoPlugin> created = new List<IBririRoPlugin>(loaded);
            foreach (Type type in PluginTypes(fileType))
            {
                if (!created.Any(p => p.GetType() == type))
                    created.Add((IBririRoPlugin)Activator.CreateInstance(type, true));
            }
            foreach (IBririRoPlugin plugin in created)
            {
                plugin.BririRoHost = host;
                plugin.OnLoad();
                if (plugin is IDataInputPlugin input)
                    plugins.dataInputPlugins.Add(input);
                if (plugin is IDataOutputPlugin output)
                    plugins.DataOutputPlugins.Add(plugin.GetType().FullName, output);
            }
            return plugins;
        }

        /// <summary>
        /// The concrete plugin classes of the program's assembly and of NascarRacing2003 that can be
        /// created without arguments. Under Mono the program's assembly cannot load its WPF classes,
        /// so GetTypes throws; the classes that did load are in the exception's Types.
        /// </summary>
        internal static IEnumerable<Type> PluginTypes(DllPluginFileType fileType)
        {
            foreach (Assembly assembly in new[] { typeof(ActivePlugins).Assembly, Assembly.Load("NascarRacing2003") })
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    types = exception.Types;
                }
                foreach (Type type in types)
                {
                    if (type != null && IsPluginClass(type))
                        yield return type;
                }
            }
        }

        /// <summary>
        /// A type nested in a WPF class can be listed yet fail to load; it is no plugin.
        /// </summary>
        private static bool IsPluginClass(Type type)
        {
            try
            {
                return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
                    && (typeof(IDataInputPlugin).IsAssignableFrom(type) || typeof(IDataOutputPlugin).IsAssignableFrom(type))
                    && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes the given simulator the active one. Active is decided by PluginName, so every
        /// simulator needs a name of its own.
        /// </summary>
        public void Activate(IDataInputPlugin plugin)
        {
            foreach (IDataInputPlugin other in dataInputPlugins)
            {
                other.Active = (plugin == null) ? false : (other.PluginName == plugin.PluginName);
            }
        }
    }
}
