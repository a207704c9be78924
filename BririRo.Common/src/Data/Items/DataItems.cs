using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BririRo.Common.Data.Items
{
    /// <summary>
    /// A group of IBririRoData values that are read together. Its information keys are the names of
    /// those IBririRoData members; a writable property of the item with the same name holds the value.
    /// </summary>
    internal interface IBririRoItem
    {
        string[] GetInformationKeys();
    }

    internal class LapTimes : IBririRoItem
    {
        /// <summary>
        /// Seconds, as IBririRoData.CurrentLapTime.
        /// </summary>
        public double CurrentLapTime { get; set; }

        public string[] GetInformationKeys() => new[] { "CurrentLapTime", "LastLapTime", "BestLapTime" };
    }

    internal class Gap : IBririRoItem
    {
        public string[] GetInformationKeys() => new[] { "GapFromLeader", "GapFromNext", "GapFromBehind", "LapsFromLeader", "LapsFromNext" };
    }

    internal class FlagValues : IBririRoItem
    {
        public string[] GetInformationKeys() => new[] { "WhiteFlag", "BlackFlag", "RedFlag", "YellowFlag", "BlueFlag", "GreenFlag" };
    }

    internal class SessionInfo : IBririRoItem
    {
        public string[] GetInformationKeys() => new[] { "Laps", "CurrentLap", "Cars", "Position", "SessionTimeLeft" };
    }

    internal class CarTime : IBririRoItem
    {
        public string[] GetInformationKeys() => new[] { "SplitTime", "LapDeltaToBestLap", "LapDeltaToSessionBestLap", "LapDeltaToSessionLastLap", "LapDeltaToOptimalLap", "LapDeltaToSessionOptimalLap" };
    }

    internal class CarAttributes : IBririRoItem
    {
        public string[] GetInformationKeys() => new[] { "MaxRPM", "FuelCapacityLiters", "DrsIsEquipped" };
    }

    /// <summary>
    /// A set of items, one of each type at most.
    /// </summary>
    internal class DataItems
    {
        /// <summary>
        /// The items the program's data offers.
        /// </summary>
        public static readonly DataItems All = new DataItems(new Gap(), new FlagValues(), new LapTimes(), new SessionInfo(), new CarTime(), new CarAttributes());

        private readonly IBririRoItem[] items;

        public DataItems(params IBririRoItem[] items)
        {
            this.items = items;
        }

        /// <summary>
        /// The item of type T, or null when the set has none.
        /// </summary>
        public T GetItem<T>() where T : class, IBririRoItem
        {
            return items.OfType<T>().FirstOrDefault();
        }
    }

    internal static class ItemValues
    {
        private static readonly ConditionalWeakTable<IBririRoData, Dictionary<Type, IBririRoItem>> itemsOfData = new ConditionalWeakTable<IBririRoData, Dictionary<Type, IBririRoItem>>();

        /// <summary>
        /// The item T of this data: filled from the data's members named by its information keys on
        /// the first call, then the same instance for this data, so a value set on it is what later
        /// readers of the same data get.
        /// </summary>
        public static T GetItemValue<T>(this IBririRoData data) where T : IBririRoItem, new()
        {
            Dictionary<Type, IBririRoItem> items = itemsOfData.GetOrCreateValue(data);
            lock (items)
            {
                IBririRoItem item;
                if (!items.TryGetValue(typeof(T), out item))
                {
                    item = new T();
                    foreach (string key in item.GetInformationKeys())
                    {
                        PropertyInfo target = typeof(T).GetProperty(key);
                        PropertyInfo source = typeof(IBririRoData).GetProperty(key);
                        if (target != null && target.CanWrite && source != null)
                        {
                            target.SetValue(item, Convert.ChangeType(source.GetValue(data), target.PropertyType));
                        }
                    }
                    items.Add(typeof(T), item);
                }
                return (T)item;
            }
        }
    }
}
