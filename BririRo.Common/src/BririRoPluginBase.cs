using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BririRo.Common
{
    /// <summary>
    /// A default plugin that provides a few commands out of the box, you are not forced to use it.
    /// </summary>
    internal abstract class BririRoPluginBase : IBririRoPlugin
    {
        /// <summary>
        /// Backing field for BririRoHost.
        /// </summary>
        private IBririRoHost mhost;

        /// <summary>
        /// Abstract, so every plugin must state whether it offers a configuration screen.
        /// </summary>
        public abstract bool SupportsConfigurationScreen { get; }

        public abstract string PluginName { get; }

        public abstract string PluginNotes { get; }

        #region ISimConnectPlugin Methods

        /// <summary>
        /// Called when the plugin has been loaded. You may pass initialization code or parameters in the constructor,
        /// but you may not perform any actual work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnLoad()
        {
        }

        /// <summary>
        /// Called when the plugin unloaded. You should always remove any references or event handler attachments to the host
        /// that you might have made here. Give any plugin-formed threads time (up to 500ms) to shut down in a timely fashion
        /// before aborting them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnUnload()
        {
        }

        /// <summary>
        /// This method is called whenever the Data Input loop has been successfully started, good for initialization of data structures.
        /// If you have spawned your own thread prior to this point to do the work, you need to do something with that thread (Wait for it, or tell it to start to ...)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void InputPluginStarted()
        {
        }

        /// <summary>
        /// This method is called whenever the Data Input loop has ended, cleanup structures here.
        /// This method will only be (and is guaranteed to be) called AFTER the thread that got the data from the simulator has terminated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void InputPluginStopped()
        {
        }

        /// <summary>
        /// Called when the SimConnect.Common host application reloads the settings/config file (i.e. restarting the app)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ReloadSettings()
        {
        }

        /// <summary>
        /// Virtual with no form by default. Plugins that report SupportsConfigurationScreen as true
        /// override it.
        /// </summary>
        public virtual BaseConfigForm PluginConfigForm
        {
            // NoInlining stops the JIT from folding this body into callers, so it always appears
            // as its own frame in stack traces.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Called the first time your plugin is loaded by the host application to allow it to set internal variables regarding communication with the host
        /// </summary>
        public IBririRoHost BririRoHost
        {
            // NoInlining keeps this accessor a separate frame, as on the other members of this
            // class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mhost;
            }
            // The host is assigned through this setter when the plugin is first loaded.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mhost = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Event that is raised if the sim has been changed in the configuration utility
    /// </summary>
    internal class SimChangedEventArgs : EventArgs
    {
        /// <summary>
        /// All three fields are readonly and fixed by the constructor, so handlers see the values
        /// as they were when the event was raised.
        /// </summary>
        private readonly string mSimName;

        /// <summary>
        /// Holds the Process object itself, not a snapshot. Its state, such as whether it has
        /// exited, can change after the event is raised.
        /// </summary>
        private readonly Process mSimProcess;

        private readonly string mSimVersion;

        /// <summary>
        /// Event that is raised if the sim has been changed in the configuration utility
        /// </summary>
        internal SimChangedEventArgs(string simname, string simversion, Process simprocess)
        {
        }

        internal string SimName
        {
            get { return mSimName; }
        }

        internal Process SimProcess
        {
            get { return mSimProcess; }
        }

        internal string SimVersion
        {
            get { return mSimVersion; }
        }
    }
}
