using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace BririRo.Plugins.LcdPlugin
{
    /// <summary>
    /// The registry of the LCD services: the providers the plugins add (data, dispatching, displays),
    /// the core services and the managed displays. Lookups go by the interface a service implements.
    /// </summary>
    internal sealed class ServiceStore
    {
        private readonly List<object> services = new List<object>();

        public static ServiceStore Instance { get; } = new ServiceStore();

        /// <summary>
        /// The first registered service that implements T, or null.
        /// </summary>
        public T GetService<T>() where T : class
        {
            lock (services)
            {
                return services.OfType<T>().FirstOrDefault();
            }
        }

        /// <summary>
        /// A copy of the list of the registered services that implement T, in registration order.
        /// </summary>
        public IList<T> GetServicesImplementing<T>()
        {
            lock (services)
            {
                return services.OfType<T>().ToList();
            }
        }

        public void Add(object service)
        {
            lock (services)
            {
                if (!services.Contains(service))
                {
                    services.Add(service);
                }
            }
        }

        public void Remove(object service)
        {
            lock (services)
            {
                services.Remove(service);
            }
        }

        /// <summary>
        /// Initializes the provider, then registers it.
        /// </summary>
        public void AddProvider(ILcdService provider)
        {
            provider.Initialize();
            Add(provider);
        }

        public void RemoveProvider(ILcdService provider)
        {
            if (provider == null)
            {
                return;
            }
            Remove(provider);
            provider.Unload();
        }
    }

    /// <summary>
    /// The dispatcher held in the service store.
    /// </summary>
    internal static class DispatchService
    {
        public static IDispatchService Instance => ServiceStore.Instance.GetService<IDispatchService>();
    }

    internal static class CoreEnums
    {
        public const int UNDEFINED_GROUP = -1;
    }

    /// <summary>
    /// Shortcuts to the services the data plugins use.
    /// </summary>
    internal static class CoreServices
    {
        public static IDataService LcdStudioService => ServiceStore.Instance.GetService<IDataService>();

        public static TimerService TimerService { get; } = new TimerService();
    }

    /// <summary>
    /// Timers keyed by their callback: update timers repeat at their interval, temporary timers fire
    /// once.
    /// </summary>
    internal class TimerService
    {
        private readonly Dictionary<TimerCallback, Timer> updateTimers = new Dictionary<TimerCallback, Timer>();
        private readonly Dictionary<TimerCallback, Timer> tempTimers = new Dictionary<TimerCallback, Timer>();

        public void AddUpdateTimer(TimerCallback callback, object owner, int interval, int group)
        {
            lock (updateTimers)
            {
                RemoveTimer(updateTimers, callback);
                updateTimers[callback] = new Timer(callback, owner, interval, interval);
            }
        }

        public void RemoveUpdateTimer(TimerCallback callback)
        {
            lock (updateTimers)
            {
                RemoveTimer(updateTimers, callback);
            }
        }

        public void AddTempTimer(TimerCallback callback, object owner, int milliseconds)
        {
            lock (tempTimers)
            {
                RemoveTimer(tempTimers, callback);
                tempTimers[callback] = new Timer(state =>
                {
                    RemoveTempTimer(callback);
                    callback(state);
                }, owner, milliseconds, Timeout.Infinite);
            }
        }

        public void RemoveTempTimer(TimerCallback callback)
        {
            lock (tempTimers)
            {
                RemoveTimer(tempTimers, callback);
            }
        }

        private static void RemoveTimer(Dictionary<TimerCallback, Timer> timers, TimerCallback callback)
        {
            if (timers.TryGetValue(callback, out Timer timer))
            {
                timer.Dispose();
                timers.Remove(callback);
            }
        }
    }

    internal enum LogLevel
    {
        Debug, Info, Warning, Error
    }

    internal interface ILogService
    {
        void Write(LogLevel level, string message);
    }

    /// <summary>
    /// Writes the LCD services' log lines to the trace listeners.
    /// </summary>
    internal class LogService : ILogService
    {
        public void Write(LogLevel level, string message)
        {
            Trace.WriteLine(string.Format("{0:HH:mm:ss} {1}: {2}", DateTime.Now, level, message), "LCD");
        }
    }

    internal static class Utility
    {
        /// <summary>
        /// The folder the program runs from, without a trailing separator.
        /// </summary>
        public static string GetBririRoFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}
