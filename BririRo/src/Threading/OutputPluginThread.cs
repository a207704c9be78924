using BririRo.Common;
using BririRo.Common.Data;
using System;
using System.Threading;

namespace BririRo.Threading
{
    /// <summary>
    /// Hands one output plugin its frames on a worker. The host stores Data, then raises IsBusy;
    /// the worker passes Data to the plugin's OnUpdateData and clears IsBusy. While IsBusy is set
    /// the host drops its frames for this plugin, so a slow plugin never builds a queue.
    /// </summary>
    internal class OutputPluginThread
    {
        private readonly IDataOutputPlugin plugin;
        private readonly object gate = new object();
        private volatile bool isBusy;

        public OutputPluginThread(IDataOutputPlugin plugin, IBririRoHost host)
        {
            this.plugin = plugin;
            plugin.BririRoHost = host;
        }

        /// <summary>
        /// The frame the worker passes on next.
        /// </summary>
        public BririRoData Data { get; set; }

        /// <summary>
        /// Raising it queues the worker for the stored frame.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                if (value)
                    ThreadPool.QueueUserWorkItem(Run);
            }
        }

        /// <summary>
        /// The worker: passes the stored frame on when one is waiting, then frees the plugin for
        /// the next one. One worker at a time serves the plugin. A failing plugin loses that frame
        /// only.
        /// </summary>
        public void Run(object state)
        {
            lock (gate)
            {
                if (!isBusy)
                    return;
                try
                {
                    plugin.OnUpdateData(Data);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(plugin.PluginCode + ": " + exception);
                }
                finally
                {
                    isBusy = false;
                }
            }
        }
    }
}
