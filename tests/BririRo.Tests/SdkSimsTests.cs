/*
 * Drives the SDK- and network-fed simulator plugins end to end, with each test playing the data
 * source. Sources include the iRacing memory map, a loopback SimHub property server, a loopback
 * remote sending JSON snapshots, a process named DiRT whose memory is written directly, and the
 * test simulator's own form. Every test starts or activates its plugin before feeding it data. It
 * then polls with WaitFor until the plugin has caught up, checks the converted BririRoData, and
 * finally detaches or deactivates the plugin so no reader thread or socket outlives the test.
 */
using BririRo.Common.Data;
using BririRo.Plugins.Dirt;
using BririRo.Plugins.IRacingDotNet;
using BririRo.Plugins.RemoteBririRo;
using BririRo.Plugins.SimHub;
using BririRo.Plugins.Simulators.TestPlugin;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BririRo.Tests
{
    public class SdkSimsTests
    {
        /// <summary>
        /// Polls the condition up to 100 times, 50 ms apart, so about five seconds at most. It then
        /// asserts the condition once more, so a timeout fails the test instead of passing
        /// silently.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        // The simulator's side of the iRacing SDK map: header, variable headers, session string, one buffer.
        private const int VarHeaders = 112, SessionInfo = 1024, Buffer = 1536;
        /// <summary>
        /// Each variable's value sits 4 bytes after the previous one in the buffer, in this order.
        /// The second item of each pair is the type code written into that variable's header.
        /// </summary>
        private static readonly (string name, int type)[] IRacingVars =
            { ("RPM", 4), ("Gear", 2), ("Speed", 4), ("SessionFlags", 3), ("IsOnTrack", 1), ("OnPitRoad", 1) };

        /// <summary>
        /// Builds everything the plugin parses: the main header at 0, one 144-byte header per
        /// variable from VarHeaders, the session text at SessionInfo, and the values at Buffer.
        /// </summary>
        private static void WriteIRacingMap(MemoryMappedViewAccessor map, float rpm, int gear, float speedMs, int sessionFlags)
        {
            // Written from offset 0 as 4-byte ints. The entries taken from SessionInfo,
            // IRacingVars.Length, VarHeaders and Buffer tie the header to the layout written
            // below.
            int[] header = { 2, 1, 60, 1, 512, SessionInfo, IRacingVars.Length, VarHeaders, 1, 64, 0, 0, 1, Buffer };
            map.WriteArray(0, header, 0, header.Length);
            for (int i = 0; i < IRacingVars.Length; i++)
            {
                // Each variable header holds the type at +0, the offset into the buffer at +4 (i *
                // 4, so Gear is at 4 and SessionFlags at 12), and the ASCII name from +16.
                map.Write(VarHeaders + i * 144, IRacingVars[i].type);
                map.Write(VarHeaders + i * 144 + 4, i * 4);
                map.Write(VarHeaders + i * 144 + 8, 1);
                byte[] name = Encoding.ASCII.GetBytes(IRacingVars[i].name);
                map.WriteArray(VarHeaders + i * 144 + 16, name, 0, name.Length);
            }
            // The redline of 8000 and the shift RPM of 7200 are what RpmPerc and ShiftLight are
            // judged against in the test.
            byte[] session = Encoding.ASCII.GetBytes("---\nDriverInfo:\n DriverCarIdx: 3\n DriverCarRedLine: 8000.000\n DriverCarSLShiftRPM: 7200.000\n");
            map.WriteArray(SessionInfo, session, 0, session.Length);
            // These offsets match i * 4 from the variable headers. IsOnTrack is written as a bool
            // at +16, and OnPitRoad is left zero.
            map.Write(Buffer, rpm);
            map.Write(Buffer + 4, gear);
            map.Write(Buffer + 8, speedMs);
            map.Write(Buffer + 12, sessionFlags);
            map.Write(Buffer + 16, true);
        }

        [Fact]
        public void IRacingReadsTelemetryAndFlagsFromTheSdkMap()
        {
            // 2048 bytes covers the buffer at 1536 plus its 20 written bytes. The map exists
            // before Start, so the plugin finds it when it starts.
            using (var file = MemoryMappedFile.CreateNew("Local\\IRSDKMemMapFileName", 2048))
            using (var map = file.CreateViewAccessor())
            {
                // Both bits are set together so the test can show which of the two flags wins in
                // iFlagFlags.
                WriteIRacingMap(map, 6500f, 4, 50f, (int)(FlagIds.irsdk_black | FlagIds.irsdk_yellow));
                var plugin = new iRacingPluginDotNet();
                plugin.Start();
                try
                {
                    // The plugin reads the map on its own schedule after Start, so the test waits
                    // for the first value before checking the rest.
                    WaitFor(() => plugin.Data.RPM == 6500);
                    BririRoData data = plugin.Data;
                    Assert.Equal(4, data.Gear);
                    // Speed is 50 m/s in the map and 50 * 3.6 = 180 km/h in Data.
                    Assert.Equal(180, data.Speed, 3);
                    // A percentage of the session's redline: 6500 / 8000 * 100 = 81.25.
                    Assert.Equal(81.25, data.RpmPerc, 3);
                    // 6500 is below the 7200 shift RPM in the session text.
                    Assert.False(data.ShiftLight);
                    Assert.True(data.BlackFlag && data.YellowFlag && !data.GreenFlag);
                    // Black goes before yellow, and stays only while the session shows it.
                    WaitFor(() => plugin.iFlagFlags == iFlagFlags.SIMPLE_FLAG_BLACK_BLACK_SLOW);
                    // Clears SessionFlags in place. The live map is re-read, so the black flag
                    // must drop without a restart.
                    map.Write(Buffer + 12, 0);
                    WaitFor(() => plugin.iFlagFlags == iFlagFlags.NONE && !plugin.BlackFlag);
                }
                finally
                {
                    // In finally so the plugin's reader stops even when an assertion fails.
                    plugin.OnDetach();
                }
            }
        }

        [Fact]
        public void SimHubFollowsThePropertyServerAndReportsALostConnection()
        {
            // Port 0 lets the OS choose a free port, which the plugin is then given through its
            // settings.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            var plugin = new SimHubPlugin();
            plugin.Settings.Port = ((IPEndPoint)server.LocalEndpoint).Port;
            // Not connected while inactive (once active, the connect to the listening server may complete at once).
            Assert.False(plugin.UpdateConnectionStatus());
            plugin.Active = true;
            try
            {
                // Starts the connection attempt. AcceptTcpClient below blocks until it arrives.
                plugin.UpdateConnectionStatus();
                // Disposing the accepted client at the end of this block is what produces the lost
                // connection checked after it.
                using (TcpClient hub = server.AcceptTcpClient())
                {
                    var reader = new StreamReader(hub.GetStream());
                    var writer = new StreamWriter(hub.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("SimHub Property Server");
                    // The plugin answers the greeting by subscribing. The test only checks the
                    // first line it sends.
                    Assert.Equal("subscribe dcp.gd.SpeedKmh", reader.ReadLine());
                    writer.WriteLine("Property dcp.gd.SpeedKmh double 137.19");
                    // A gear given as the string R is read as reverse, -1.
                    writer.WriteLine("Property dcp.gd.Gear string R");
                    writer.WriteLine("Property dcp.gd.Rpms double 6500");
                    writer.WriteLine("Property dcp.gd.MaxRpm double 8000");
                    writer.WriteLine("Property DataCorePlugin.GameRawData.TruckValues.CurrentValues.MotorValues.BrakeValues.AirPressure double 7.5");
                    // The air-pressure line is sent last. The test waits for it before checking
                    // the values sent ahead of it.
                    WaitFor(() => plugin.Data.BrakeAirPressurePsi == 7.5f);
                    BririRoData data = plugin.Data;
                    Assert.Equal(137.19, data.Speed, 3);
                    Assert.Equal(-1, data.Gear);
                    // 6500 / 8000 * 100 = 81.25, computed from the Rpms and MaxRpm properties.
                    Assert.Equal(81.25, data.RpmPerc, 3);
                    Assert.True(plugin.UpdateConnectionStatus());
                }
                // Once the server side is closed, the status must turn false within WaitFor's five
                // seconds.
                WaitFor(() => !plugin.UpdateConnectionStatus());
            }
            finally
            {
                // Deactivating and updating the status once more lets the plugin drop its socket
                // before the listener stops.
                plugin.Active = false;
                plugin.UpdateConnectionStatus();
                server.Stop();
            }
        }

        [Fact]
        public void RemoteBririRoShowsTheSnapshotsTheRemotePublishes()
        {
            // The test is the remote end: it listens, and the plugin connects to it.
            var remote = new TcpListener(IPAddress.Loopback, 0);
            remote.Start();
            var plugin = new RemoteBririRoPlugin();
            plugin.Settings.ipAddress = "127.0.0.1";
            plugin.Settings.port = ((IPEndPoint)remote.LocalEndpoint).Port;
            // As the main window's auto-start does.
            plugin.RemoteIP = plugin.Settings.ipAddress;
            plugin.RemotePort = plugin.Settings.port;
            // UpdateConnectionStatus after Active = true makes the plugin connect. AcceptTcpClient
            // then returns that connection.
            plugin.Active = true;
            plugin.UpdateConnectionStatus();
            using (TcpClient client = remote.AcceptTcpClient())
            {
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                // One JSON-serialised BririRoData per line. Fields left unset, such as GreenFlag,
                // stay false.
                writer.WriteLine(JsonConvert.SerializeObject(new BririRoData { RPM = 7000, Gear = 3, Speed = 123.5, BlackFlag = true }));
                WaitFor(() => plugin.Data.RPM == 7000);
                Assert.True(plugin.UpdateConnectionStatus());
                BririRoData data = plugin.Data;
                Assert.Equal(3, data.Gear);
                Assert.Equal(123.5, data.Speed);
                Assert.True(data.BlackFlag);
                Assert.False(data.GreenFlag);
            }
            // After deactivation the plugin must report no connection and drop the last snapshot,
            // so RPM reads 0.
            plugin.Active = false;
            Assert.False(plugin.UpdateConnectionStatus());
            Assert.Equal(0, plugin.RPM);
            remote.Stop();
        }

        /// <summary>
        /// The test's own import, used only to write into the game process, is bound to this
        /// library by name.
        /// </summary>
        [DllImport("libbririro_kernel32.so")]
        private static extern int WriteProcessMemory(IntPtr process, IntPtr address, byte[] buffer, uint size, out IntPtr written);

        [Fact]
        public void DirtReadsGearAndRpmFromTheGamesMemory()
        {
            // The game: a process named DiRT, with gear at the plugin's address and the RPM 0x10 further.
            string game = Path.Combine(Path.GetTempPath(), "bririro-dirt-" + Guid.NewGuid().ToString("N"), "DiRT");
            // A unique temp folder lets the executable be named exactly DiRT without clashing with
            // other runs.
            Directory.CreateDirectory(Path.GetDirectoryName(game));
            File.Copy("/bin/sleep", game);
            // /bin/sleep under the name DiRT gives a live process with that name for 30 seconds,
            // long enough for the test.
            Process process = Process.Start(game, "30");
            try
            {
                // Started before the test loads the stand-in itself (Mono loads a P/Invoke's library when the calling method
                // is compiled, hence the lambda), so the plugin's kernel32 calls must find it through BririRo.exe's dllmap.
                var plugin = new DirtPlugin();
                // Started while the DiRT process is already running.
                plugin.Start();
                // 20 bytes cover the gear at 0 and the RPM as a 4-byte int at 0x10.
                byte[] memory = new byte[20];
                BitConverter.GetBytes(5).CopyTo(memory, 0);
                BitConverter.GetBytes(7350).CopyTo(memory, 0x10);
                Func<int> write = () => WriteProcessMemory((IntPtr)process.Id, (IntPtr)50905516, memory, 20, out _);
                // 1 is the success result of WriteProcessMemory.
                Assert.Equal(1, write());
                Assert.Equal(5, plugin.Data.Gear);
                Assert.Equal(7350, plugin.Data.RPM);
                plugin.OnDetach();
            }
            finally
            {
                // Kills the sleeping process before deleting its folder, even if an assertion
                // failed.
                process.Kill();
                Directory.Delete(Path.GetDirectoryName(game), true);
            }
        }

        [Fact]
        public void TestSimulatorReportsWhatItsFormIsSetTo()
        {
            var plugin = new TestPlugin();
            Assert.Equal(0, plugin.Data.RPM);
            // The plugin's values come from this form's controls, so the form is shown and set
            // before Data is read.
            using (var form = plugin.PluginConfigForm)
            {
                form.Show();
                // Searches the form recursively and demands exactly one control of that name, so a
                // renamed control fails the test.
                T Control<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
                Control<TrackBar>("trcRpm").Value = 6000;
                Control<NumericUpDown>("numMaxRpm").Value = 8000;
                Control<NumericUpDown>("numGear").Value = -1;
                Control<CheckBox>("chkSpotterCarLeft").Checked = true;
                Control<ComboBox>("cmbiFlagFlag").SelectedItem = iFlagFlags.CHECKERED_FLAG_BLACK_WHITE_SLOW;
                BririRoData data = plugin.Data;
                Assert.Equal(6000, data.RPM);
                // 6000 of the 8000 maximum gives 75.
                Assert.Equal(75, data.RpmPerc);
                Assert.Equal(-1, data.Gear);
                Assert.True(data.SpotterCarsLeft && !data.SpotterCarsRight);
                Assert.Equal(iFlagFlags.CHECKERED_FLAG_BLACK_WHITE_SLOW, data.iFlagFlags);

                // What the form set reaches a real output plugin through the program's worker.
                var output = new Plugins.DLC247.DLC247Plugin();
                // Data is the snapshot read from the test simulator. The null second argument is
                // passed as the test passes it.
                var worker = new Threading.OutputPluginThread(output, null) { Data = data };
                // Setting IsBusy starts one pass of the worker. It is cleared when the pass ends,
                // and the output plugin then holds the data.
                worker.IsBusy = true;
                WaitFor(() => !worker.IsBusy);
                Assert.Equal(6000, output.Data.RPM);
                Assert.Equal(-1, output.Data.Gear);
            }
        }
    }
}
