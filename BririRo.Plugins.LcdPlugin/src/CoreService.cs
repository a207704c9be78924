using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BririRo.Plugins.LcdPlugin
{
	class CoreService : AbstractLcdStudioService, ICoreService
	{
		private Thread _CoreThread;
		private ManualResetEvent _QuitSignal = new ManualResetEvent(false);

        public override void Initialize()
		{
		}

        /// <summary>
        /// Refresh loop: draws every managed display, sleeps, then checks the quit signal once per
        /// pass.
        /// </summary>
        private void MainThread()
		{
			IList<IManagedDisplay> displayComponents;
			IEventService eventService;

			eventService = ServiceStore.Instance.GetService<IEventService>();
			AbstractDisplay display;

			do
			{
				// Taken on each pass, so displays added or removed since are followed.
				displayComponents = ServiceStore.Instance.GetServicesImplementing<IManagedDisplay>();
				foreach (IManagedDisplay managedDisplay in displayComponents)
				{
					managedDisplay.Display();
				}

				// Only the first display's ScanInterval sets the pacing for all displays.
				display = displayComponents.Count > 0 ? displayComponents[0] as AbstractDisplay : null;
				if (display != null) {
					Thread.Sleep(display.ScanInterval);
				} else {
					// A one millisecond sleep keeps the loop from spinning when there is no display
					// or the first one is not an AbstractDisplay.
					Thread.Sleep(1);
				}
			} while (! _QuitSignal.WaitOne(1, false));
		}
		/// <summary>
		/// Runs on the event thread; the loop sees the signal only after the current draw and sleep
		/// finish.
		/// </summary>
		public void QuitEvent(CoreEvent e)
		{
			_QuitSignal.Set();
		}

        public void Run()
		{
			// The thread is created only once, and a Thread cannot be started twice, so a second
			// Run call throws at Start.
			if (_CoreThread == null)
			{
				_CoreThread = new Thread(MainThread);
				_CoreThread.IsBackground = true;
				_CoreThread.Priority = ThreadPriority.Highest;
			}

			_CoreThread.Name = "Core ROUTINE";

			IEventService eventService;
			eventService = ServiceStore.Instance.GetService<IEventService>();
			eventService.SubscribeEvent(typeof(QuitEvent), QuitEvent);

			IPluginService plugins;
			plugins = ServiceStore.Instance.GetService<IPluginService>();
			foreach(KeyValuePair<string, PluginItem> p in plugins.Registry) {
				if (p.Value.IntializeOnStartup) p.Value.Connect();
			}

			// Cleared before Start so a quit left over from an earlier run does not end the new
			// loop at once.
			_QuitSignal.Reset();
			_CoreThread.Start();
			ServiceStore.Instance.GetService<ILogService>().Write(LogLevel.Info, "LCD Studio Core Service Started");
		}

        public void Stop()
		{
			_CoreThread.Abort();
			_CoreThread.Join();
		}

    }
}
