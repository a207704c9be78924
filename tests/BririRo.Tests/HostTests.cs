/*
 * Exercises the host around the plugins: the plugin scan over the main assembly and
 * NascarRacing2003, activating one simulator input at a time, and delivering input frames to an
 * OutputPluginThread. HeldOutput parks the worker inside OnUpdateData, so the test can deliver
 * while the worker is busy and see that frame dropped. The last test expects every licence check
 * to refuse.
 */
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.Dll;
using BririRo.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace BririRo.Tests
{
    public class HostTests
    {
        private class GearInput : Fakes.InputPlugin
        {
            /// <summary>
            /// A public field lets the test change the gear between deliveries; Gear reads it on
            /// each call.
            /// </summary>
            public int gear;
            public override int Gear => gear;
        }

        private class NamedInput : Fakes.InputPlugin
        {
            public override string PluginName => "Other input";
        }

        /// <summary>
        /// An output plugin that keeps the base's OnUpdateData and holds the worker until released.
        /// </summary>
        private class HeldOutput : DataOutputPluginBase
        {
            public readonly List<IBririRoData> Frames = new List<IBririRoData>();
            /// <summary>
            /// Released once per frame, so the test can wait until the worker is inside
            /// OnUpdateData.
            /// </summary>
            public readonly SemaphoreSlim Entered = new SemaphoreSlim(0);
            /// <summary>
            /// A manual-reset event stays set once set, so every frame after the first release
            /// passes straight through.
            /// </summary>
            public readonly ManualResetEventSlim Release = new ManualResetEventSlim();
            public override void OnUpdateData(IBririRoData data)
            {
                // The base call keeps output.Data in step, and the test reads it back.
                base.OnUpdateData(data);
                Frames.Add(data);
                Entered.Release();
                Release.Wait();
            }
            public override void UsbDeviceChanging() { }
            public override void UpdateDevices(IList<SpecifiedDevice> devices) { }
            public override string PluginCode => "HELD";
            public override void DataReceived(SpecifiedDevice specifiedDevice, byte[] data) { }
            public override bool SupportsConfigurationScreen => false;
            public override string PluginName => "Held output";
        }

        private static IEnumerable<Type> AssemblyPluginTypes()
        {
            // Assembly.Load by name throws if NascarRacing2003 cannot be found, which fails the
            // scan test.
            foreach (Assembly assembly in new[] { typeof(ActivePlugins).Assembly, Assembly.Load("NascarRacing2003") })
            {
                Type[] types;
                // When some types fail to load, ReflectionTypeLoadException still carries the ones
                // that loaded, with nulls in the failed slots; the nulls are filtered out below.
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException exception) { types = exception.Types; }
                foreach (Type type in types.Where(t => t != null))
                {
                    bool plugin;
                    // Checking the base types can itself hit a type that fails to load; such a
                    // type is counted as no plugin.
                    try { plugin = !type.IsAbstract && (typeof(DataInputPluginBase).IsAssignableFrom(type) || typeof(DataOutputPluginBase).IsAssignableFrom(type)); }
                    catch (TypeLoadException) { plugin = false; }
                    if (plugin)
                        yield return type;
                }
            }
        }

        [Fact]
        public void ScanCreatesEveryPluginClassOnceAndKeepsTheHostsInstances()
        {
            Type[] expected = AssemblyPluginTypes().ToArray();
            // Creates one input plugin ahead of the scan, allowing a non-public constructor, to
            // check that the scan keeps this instance instead of creating another.
            IDataInputPlugin[] preloaded = expected.Where(t => typeof(IDataInputPlugin).IsAssignableFrom(t)).Take(1)
                .Select(t => (IDataInputPlugin)Activator.CreateInstance(t, true)).ToArray();

            ActivePlugins plugins = ActivePlugins.Initial(null, DllPluginFileType.Console, preloaded);

            List<IBririRoPlugin> all = plugins.DataInputPluginsArray.Cast<IBririRoPlugin>().Concat(plugins.DataOutputPluginsArray).ToList();
            // Sorted by full name, each plugin class is expected exactly once among the inputs and
            // outputs together.
            Assert.Equal(expected.OrderBy(t => t.FullName), all.Select(p => p.GetType()).OrderBy(t => t.FullName));
            Assert.All(preloaded, p => Assert.Contains(p, plugins.DataInputPluginsArray));
        }

        [Fact]
        public void ActivatingASimulatorActivatesThatOneOnly()
        {
            var first = new Fakes.InputPlugin();
            var second = new NamedInput();
            ActivePlugins plugins = ActivePlugins.Initial(null, DllPluginFileType.Console, new IDataInputPlugin[] { first, second });

            IDataInputPlugin[] inputs = plugins.DataInputPluginsArray;
            // Non-empty names are expected to be distinct, so each input can be told apart by its
            // name.
            Assert.Equal(inputs.Length, inputs.Select(p => p.PluginName).Where(n => !string.IsNullOrEmpty(n)).Distinct().Count());
            foreach (IDataInputPlugin chosen in inputs)
            {
                plugins.Activate(chosen);
                Assert.Equal(new[] { chosen }, inputs.Where(p => p.Active));
            }
            // Activating null is expected to leave every input inactive.
            plugins.Activate(null);
            Assert.DoesNotContain(inputs, p => p.Active);
        }

        /// <summary>
        /// Hands a frame on as the main window's DeliverData does: only to a worker that is not busy.
        /// </summary>
        private static bool Deliver(OutputPluginThread thread, IDataInputPlugin input)
        {
            // A busy worker means the frame is dropped and false is returned. Data is set before
            // IsBusy is raised, so the frame is already in place when the worker is marked busy.
            if (thread.IsBusy)
                return false;
            thread.Data = input.Data;
            thread.IsBusy = true;
            return true;
        }

        [Fact]
        public void InputDataReachesTheOutputPluginAndABusyWorkerDropsTheFrame()
        {
            var input = new GearInput { gear = 3 };
            var output = new HeldOutput();
            // Run is queued on the thread pool, and the worker is expected to pass each delivered
            // frame to HeldOutput.OnUpdateData.
            var thread = new OutputPluginThread(output, null);
            ThreadPool.QueueUserWorkItem(thread.Run);

            Assert.True(Deliver(thread, input));
            Assert.True(output.Entered.Wait(5000));
            input.gear = 4;
            // The worker is still held in the first frame, so gear 4 is refused and never reaches
            // the plugin.
            Assert.False(Deliver(thread, input));
            output.Release.Set();
            // SpinUntil gives up after 5 seconds even if the worker is still busy; the asserts
            // that follow would then fail.
            SpinWait.SpinUntil(() => !thread.IsBusy, 5000);
            Assert.Single(output.Frames);
            // Gear still reads 3 although the input moved to 4, so the delivered frame is expected
            // to keep the values it had when delivered.
            Assert.Equal(3, output.Data.Gear);

            input.gear = 5;
            // Release stays set, so this frame runs through without being held; the frames read 3
            // then 5, with 4 dropped.
            Assert.True(Deliver(thread, input));
            Assert.True(output.Entered.Wait(5000));
            Assert.Equal(new[] { 3, 5 }, output.Frames.Select(f => f.Gear));
        }

        [Fact]
        public void TheLicenceStandInLeavesTheCheckRefusing()
        {
            // Every check is expected to refuse, including after RetrivelDefaultLicense(false).
            Assert.False(LicenseHelper.ApplicationCheck.TryGetTempLincense(out _, out _));
            Assert.False(LicenseHelper.LicenseChecker.Validate());
            LicenseHelper.LicenseChecker.RetrivelDefaultLicense(false);
            Assert.False(LicenseHelper.LicenseChecker.Validate());
            Assert.False(LicenseHelper.ApplicationCheck.TryGetNewVersion(out _));
        }
    }
}
