// Stands in for NASCAR Racing 2003's Papyrus telemetry API calls (the game's SDK). The plugin side
// waits for a sample and takes each data block of it through ex (NULL when the sample lacks that
// block); the game side is whoever hands samples in with NewSample (a run or a test). Until a sample
// arrives the sim reports itself not active.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NascarRacing2003
{
    public static class Module1
    {
        private static readonly object sync = new object();
        private static readonly AutoResetEvent sampleReady = new AutoResetEvent(false);
        private static readonly Type[] blockTypes =
        {
            typeof(PapyTelem.TireData), typeof(PapyTelem.GaugeData), typeof(PapyTelem.DrivelineData),
            typeof(PapyTelem.DriverInput), typeof(PapyTelem.ChassisData)
        };
        private static readonly IntPtr[] blocks = Array.ConvertAll(blockTypes, type => Marshal.AllocHGlobal(Marshal.SizeOf(type)));
        private static readonly bool[] present = new bool[blockTypes.Length];
        private static bool simActive;

        /// <summary>
        /// The latest sample's block of this kind, or IntPtr.Zero when the sample holds none.
        /// </summary>
        public static IntPtr ex(PapyTelem.eSimDataType kind)
        {
            lock (sync)
            {
                return present[(int)kind] ? blocks[(int)kind] : IntPtr.Zero;
            }
        }

        public static bool IsSimActive()
        {
            lock (sync)
            {
                return simActive;
            }
        }

        /// <summary>
        /// True when a sample newer than the last one waited for arrived within the timeout.
        /// </summary>
        public static bool WaitForNewSample(int timeoutMs)
        {
            return sampleReady.WaitOne(timeoutMs);
        }

        /// <summary>
        /// The game side: publishes a sample holding the blocks given (null ones are absent).
        /// </summary>
        public static void NewSample(PapyTelem.TireData? tires, PapyTelem.GaugeData? gauges, PapyTelem.DrivelineData? driveline,
            PapyTelem.DriverInput? input, PapyTelem.ChassisData? chassis)
        {
            object[] sample = { tires, gauges, driveline, input, chassis };
            lock (sync)
            {
                for (int i = 0; i < sample.Length; i++)
                {
                    present[i] = sample[i] != null;
                    if (present[i])
                        Marshal.StructureToPtr(sample[i], blocks[i], false);
                }
                simActive = true;
            }
            sampleReady.Set();
        }
    }
}
