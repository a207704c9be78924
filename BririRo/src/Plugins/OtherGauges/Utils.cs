using System;
using System.Collections.Generic;
using System.Threading;

namespace BririRo.Common.Utils
{
    /// <summary>
    /// A dictionary of pairs; the gauge plugin looks its entries up by key only.
    /// </summary>
    internal class TwoWayDictionary<TFirst, TSecond> : Dictionary<TFirst, TSecond>
    {
    }

    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }
    }

    internal static class ReaderWriterLockExtensions
    {
        /// <summary>
        /// Replaces the value under the writer lock.
        /// </summary>
        public static void UpdateWriteValueWrapper<T>(this ReaderWriterLock readerWriterLock, ref T field, T value)
        {
            readerWriterLock.AcquireWriterLock(10000);
            try
            {
                field = value;
            }
            finally
            {
                readerWriterLock.ReleaseWriterLock();
            }
        }
    }

    internal static class BackgroundWorker
    {
        /// <summary>
        /// Runs the action on a background thread of that name.
        /// </summary>
        public static void Run(Action action, string name)
        {
            new Thread(() => action()) { IsBackground = true, Name = name }.Start();
        }
    }
}
