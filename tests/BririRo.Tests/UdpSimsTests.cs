/*
 * Drives each UDP-fed simulator plugin end to end. Each plugin comes from the program's own plugin
 * scan and gets a free port of this run, through its config form or, when it has none, its
 * Configuration. Start then begins listening. Packets are built as marshalled structs, hand-laid
 * byte arrays or FlatBuffers frames and resent on loopback until the plugin's getters show them.
 * plugin.Data is then checked field by field, with each unit conversion traced in numbers. Every
 * test calls OnDetach in a finally, so no listener outlives its test, while the NR2003 case feeds
 * samples through Module1.NewSample and one test follows rFactor through shared memory.
 */
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Dll;
using BririRo.Plugins;
using NascarRacing2003;
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BririRo.Tests
{
    /// <summary>
    /// Plays the games: UDP datagrams laid out as each plugin's own packet, sent on loopback to the
    /// port the plugin was configured with, and the NR2003 telemetry API stand-in's samples.
    /// </summary>
    public class UdpSimsTests
    {
        /// <summary>
        /// Turns a struct into the exact bytes a game would send, using the marshalled layout
        /// rather than the managed one, so field order and packing follow the struct's own layout
        /// attributes.
        /// </summary>
        internal static byte[] Bytes<T>(T packet) where T : struct
        {
            // Marshal.SizeOf gives the unmanaged size, which is the datagram length the plugin
            // expects to read.
            byte[] bytes = new byte[Marshal.SizeOf(typeof(T))];
            // Pinning keeps the garbage collector from moving the array while StructureToPtr
            // writes through its raw address.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            // The last argument is false because the buffer is new and holds no earlier structure
            // whose memory would need freeing.
            Marshal.StructureToPtr(packet, handle.AddrOfPinnedObject(), false);
            handle.Free();
            return bytes;
        }

        /// <summary>
        /// The simulator as the program has it: the instance of that class made by the program's own plugin scan.
        /// </summary>
        internal static DataInputPluginBase Scanned(Type type) =>
            (DataInputPluginBase)ActivePlugins.Initial(null, DllPluginFileType.Console, new IDataInputPlugin[0]).DataInputPluginsArray.Single(p => p.GetType() == type);

        /// <summary>
        /// Scanned compares exact runtime types, so only an instance of T itself is found and
        /// Single fails if the scan made none or several.
        /// </summary>
        internal static T Scanned<T>() where T : DataInputPluginBase => (T)Scanned(typeof(T));

        /// <summary>
        /// A port no socket holds, below 49152: the forms take registered ports only (F1 2018's up to 49151).
        /// </summary>
        internal static int FreePort()
        {
            // Different runs pick from the same range, so random choice rather than a fixed port
            // keeps concurrent runs apart.
            var random = new Random();
            while (true)
            {
                // Random.Next excludes its upper bound, so ports run from 20000 to 49151, all
                // accepted by every form's NumericUpDown.
                int port = random.Next(20000, 49152);
                try
                {
                    // Binding and disposing at once proves the port free at that moment; a
                    // SocketException means it is held, and the loop tries another.
                    using (new UdpClient(port))
                        return port;
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// Sends the datagrams every 100 ms until the plugin shows them (UDP may drop one), for 5 s.
        /// </summary>
        internal static void SendUntil(int port, Func<bool> arrived, params byte[][] datagrams)
        {
            using (var client = new UdpClient())
            {
                // arrived is checked before each round, so nothing more is sent once the plugin
                // shows the data; 50 rounds of 100 ms bound the wait to about 5 s.
                for (int i = 0; i < 50 && !arrived(); i++)
                {
                    foreach (byte[] datagram in datagrams)
                        client.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Loopback, port));
                    Thread.Sleep(100);
                }
            }
            // A last check after the final sleep catches a datagram taken during the last round.
            Assert.True(arrived(), "the plugin did not take the datagram");
        }

        /// <summary>
        /// Speed 30, throttle 0.5, brake 0.25 and gear 3 are fixed, so callers vary only lap, lap
        /// times, RPM and session time.
        /// </summary>
        private static Tmd Codemasters(float lap, float lapTime, float lastLapTime, float rpm, float sessionTime)
        {
            return new Tmd
            {
                SESSION_TIME = sessionTime, CURRENT_LAP = lapTime, LAST_LAP_TIME = lastLapTime, SPEED = 30, THROTTLE = 0.5f,
                BRAKE = 0.25f, GEAR = 3, LAP_COUNTER = lap, RPM = rpm
            };
        }

        /// <summary>
        /// rpmScale is the factor the plugin multiplies the packet's RPM by: the packet carries 650
        /// * 10 / rpmScale, which is 6500 at scale 1 and 650 at scale 10, and either way the plugin
        /// must report 6500. formRejectsLowPorts is false only for Dirt Rally, whose form accepts
        /// port 80.
        /// </summary>
        [Theory]
        [InlineData(typeof(Plugins.Dirt3.Dirt3Plugin), true, 1)]
        [InlineData(typeof(Plugins.Dirt4.Dirt4Plugin), true, 1)]
        [InlineData(typeof(Plugins.DirtRally.DirtRallyPlugin), false, 1)]
        [InlineData(typeof(Plugins.DirtRally2.DirtRally2Plugin), true, 1)]
        [InlineData(typeof(Plugins.F1_2010.F12010Plugin), true, 1)]
        [InlineData(typeof(Plugins.Simulators.F1_2011.F12011Plugin), true, 1)]
        [InlineData(typeof(Plugins.Simulators.F1_2012.F12012Plugin), true, 1)]
        [InlineData(typeof(Plugins.Simulators.F1_2013.F12013Plugin), true, 1)]
        [InlineData(typeof(Plugins.Simulators.WRC_Generations.WrcGenerationsPlugin), true, 10)]
        public void CodemastersPacketsReachThePluginOnTheConfiguredPort(Type type, bool formRejectsLowPorts, int rpmScale)
        {
            var plugin = Scanned(type);
            // A free port of this run's own: other runs on this machine may listen on 20778 at the same time.
            int listenPort = FreePort();
            Assert.NotNull(plugin.PluginName);
            Assert.NotEmpty(plugin.SimProcessName);
            using (BaseConfigForm form = plugin.PluginConfigForm)
            {
                // A plugin without a form takes the port straight into its Configuration under the
                // "Port" key.
                if (form == null)
                {
                    plugin.Configuration.SetValue("Port", listenPort.ToString());
                }
                else
                {
                    form.Show();
                    // The form must hold exactly one NumericUpDown, and it must start at 20777
                    // before it is changed.
                    NumericUpDown port = form.Controls.OfType<NumericUpDown>().Single();
                    Assert.Equal(20777, port.Value);
                    if (formRejectsLowPorts)
                        Assert.Throws<ArgumentOutOfRangeException>(() => port.Value = 80);
                    port.Value = listenPort;
                    // OK must report success, or the new port would not reach the plugin before
                    // Start.
                    Assert.True(form.OK());
                }
            }
            // Start comes after the port is set, since the listener binds the configured port.
            plugin.Start();
            try
            {
                // Before any datagram, Data holds a zero RPM rather than stale values.
                Assert.Equal(0, plugin.Data.RPM);
                SendUntil(listenPort, () => plugin.RPM == 6500, Bytes(Codemasters(1, 61.5f, 0, 650 * 10 / rpmScale, 100)));
                BririRoData data = plugin.Data;
                Assert.Equal(3, data.Gear);
                // SPEED is 30 in the packet and 108 in Data, so metres per second times 3.6 gives
                // km/h.
                Assert.Equal(108, data.Speed, 3);
                // Throttle 0.5 and brake 0.25 become 50 and 25: fractions are reported as percent.
                Assert.Equal(50, data.Throttle, 3);
                Assert.Equal(25, data.Brake, 3);
                Assert.Equal(61.5, data.CurrentLapTime, 3);
                Assert.Equal(1, data.CurrentLap);
                // The first packet carries no last lap, so LastLapTime stays 0.
                Assert.Equal(0, data.LastLapTime);

                // The lap counter moving from 1 to 2 with a last lap of 61.5 makes that lap the
                // first completed one.
                SendUntil(listenPort, () => plugin.RPM == 7000, Bytes(Codemasters(2, 0.5f, 61.5f, 700 * 10 / rpmScale, 101)));
                data = plugin.Data;
                Assert.Equal(2, data.CurrentLap);
                Assert.Equal(61.5, data.LastLapTime, 3);
                // WRC Generations takes the last lap from the packet and keeps no best lap.
                if (rpmScale == 1)
                    Assert.Equal(61.5, data.BestLapTime, 3);
            }
            finally
            {
                // OnDetach runs even after a failed assert, so the port and listener are released
                // for later tests.
                plugin.OnDetach();
            }
        }

        /// <summary>
        /// The window's order: picking a simulator activates it and reads its Data before Start, and the data
        /// pump reads Data after the simulator is stopped.
        /// </summary>
        [Fact]
        public void APickedSimulatorGivesNoSnapshotBeforeStartAndAfterDetach()
        {
            ActivePlugins plugins = ActivePlugins.Initial(null, DllPluginFileType.Console, new IDataInputPlugin[0]);
            var dirt3 = plugins.DataInputPluginsArray.OfType<Plugins.Dirt3.Dirt3Plugin>().Single();
            var rFactor = plugins.DataInputPluginsArray.OfType<Plugins.rFactor.rFactorPlugin>().Single();
            int port = FreePort();
            dirt3.Configuration.SetValue("Port", port.ToString());

            plugins.Activate(dirt3);
            // Activation alone gives no snapshot: Data stays null until Start.
            Assert.Null(dirt3.Data);
            dirt3.Start();
            try
            {
                // The null-conditional keeps the condition false instead of throwing while Data is
                // still null.
                SendUntil(port, () => dirt3.Data?.RPM == 6500, Bytes(Codemasters(1, 61.5f, 0, 6500, 100)));
                Assert.Equal(3, dirt3.Data.Gear);
                SendUntil(port, () => dirt3.Data?.RPM == 7000, Bytes(Codemasters(2, 0.5f, 61.5f, 7000, 101)));
                Assert.Equal(2, dirt3.Data.CurrentLap);
            }
            finally
            {
                dirt3.OnDetach();
            }
            // Reading Data after OnDetach must not throw, as the data pump does once the simulator
            // is stopped.
            _ = dirt3.Data;

            plugins.Activate(rFactor);
            Assert.Null(rFactor.Data);
            rFactor.Start();
            var block = new Plugins.rFactor.rFactorData { Rpm = 9000, Gear = 3 };
            // The map is opened under the name rFactor reads, already holding block, so the first
            // read needs no wait.
            using (var map = SharedMemorySimsTests.Game("$BririRo-rFactor$", block))
            {
                Assert.Equal(9000, rFactor.Data.RPM);
                block.Rpm = 9500;
                SharedMemorySimsTests.Write(map, block);
                // Each read of Data reflects the latest Write, with Gear kept from the first
                // block.
                Assert.Equal(9500, rFactor.Data.RPM);
                Assert.Equal(3, rFactor.Data.Gear);
                // Detaching while the map still exists must still leave Data null.
                rFactor.OnDetach();
                Assert.Null(rFactor.Data);
            }
        }

        /// <summary>
        /// Builds an F1 2019 datagram: a header with format 2019, the given packet id and player
        /// car index 1, followed by each body part in order.
        /// </summary>
        private static byte[] F12019(byte packetId, params byte[][] body)
        {
            var header = new Plugins.Simulators.F1_2019.PacketHeader { m_packetFormat = 2019, m_packetId = packetId, m_playerCarIndex = 1 };
            // Aggregate starts from the header bytes and appends every part, so index 1 in a car
            // array is the second struct passed.
            return body.Aggregate(Bytes(header), (all, part) => all.Concat(part).ToArray());
        }

        [Fact]
        public void F12019ReadsThePlayersCarAndDropsOtherPacketsBeforeTheLapData()
        {
            var plugin = Scanned<Plugins.Simulators.F1_2019.F12019Plugin>();
            int listenPort = FreePort();
            using (BaseConfigForm form = plugin.PluginConfigForm)
            {
                form.Show();
                NumericUpDown port = form.Controls.OfType<NumericUpDown>().Single();
                Assert.Equal(20777, port.Value);
                port.Value = listenPort;
                Assert.True(form.OK());
            }
            // Brake temperatures 300, 310, 320 and 330 go in array order and are expected as rear
            // left, rear right, front left and front right.
            ushort[] wheels = { 300, 310, 320, 330 };
            // Car 0 is another car with zero values; the plugin must read only index 1, the player
            // set in the header.
            var other = new Plugins.Simulators.F1_2019.CarTelemetryData
            {
                m_brakesTemperature = new ushort[4], m_tyresSurfaceTemperature = new ushort[4], m_tyresInnerTemperature = new ushort[4],
                m_tyresPressure = new float[4], m_surfaceType = new byte[4]
            };
            var player = new Plugins.Simulators.F1_2019.CarTelemetryData
            {
                m_speed = 250, m_throttle = 0.8f, m_gear = 7, m_engineRPM = 11000, m_drs = 1, m_engineTemperature = 105,
                m_brakesTemperature = wheels, m_tyresSurfaceTemperature = new ushort[] { 90, 91, 92, 93 }, m_tyresInnerTemperature = new ushort[4],
                m_tyresPressure = new float[] { 21, 22, 23, 24 }, m_surfaceType = new byte[4]
            };
            // Packet id 6 carries telemetry for two cars and packet id 2 carries lap data for two
            // cars.
            byte[] telemetry = F12019(6, Bytes(other), Bytes(player));
            // Lap data for the player, at index 1, carries current lap 7, so CurrentLap 7 shows
            // the player's entry was read and not car 0's lap 1.
            byte[] laps = F12019(2, Bytes(new Plugins.Simulators.F1_2019.LapData { m_currentLapNum = 1 }),
                Bytes(new Plugins.Simulators.F1_2019.LapData { m_lastLapTime = 90.5f, m_bestLapTime = 89.25f, m_carPosition = 3, m_currentLapNum = 7, m_pitStatus = 2 }));
            // The session packet is marshalled whole with its own header of packet id 1 and 21
            // marshal zones.
            byte[] session = Bytes(new Plugins.Simulators.F1_2019.PacketSessionData
            {
                m_header = new Plugins.Simulators.F1_2019.PacketHeader { m_packetId = 1 }, m_totalLaps = 50, m_sessionTimeLeft = 1800,
                m_marshalZones = new Plugins.Simulators.F1_2019.MarshalZone[21]
            });
            plugin.Start();
            try
            {
                // The lone telemetry datagram arrives before any lap data and must be dropped.
                using (var client = new UdpClient())
                    client.Send(telemetry, telemetry.Length, new IPEndPoint(IPAddress.Loopback, listenPort));
                // The pause lets the listener handle that datagram before lap data is sent, so the
                // RPM check below is meaningful.
                Thread.Sleep(300);
                SendUntil(listenPort, () => plugin.CurrentLap == 7, laps);
                // RPM still 0 after lap data arrives proves the earlier telemetry was discarded,
                // not kept.
                Assert.Equal(0, plugin.RPM);

                // Sending laps before telemetry in each round lets telemetry be accepted now; the
                // session packet supplies the 50 total laps.
                SendUntil(listenPort, () => plugin.RPM == 11000 && plugin.Laps == 50, laps, telemetry, session);
                BririRoData data = plugin.Data;
                Assert.Equal(7, data.Gear);
                Assert.Equal(250, data.Speed);
                // Throttle 0.8 becomes 80 percent.
                Assert.Equal(80, data.Throttle, 3);
                Assert.True(data.DrsIsActive);
                Assert.Equal(new double[] { 300, 310, 320, 330 }, new[] { data.WheelRearLeftTempBrake, data.WheelRearRightTempBrake, data.WheelFrontLeftTempBrake, data.WheelFrontRightTempBrake });
                // Surface temperatures 90 to 93 sit at the same wheel positions, so index 2, value
                // 92, is the front left.
                Assert.Equal(92, data.WheelFrontLeftTempCenter);
                // Pressure index 3, value 24, is the front right.
                Assert.Equal(24, data.WheelFrontRightPressure, 3);
                Assert.Equal(105, data.WaterTemp);
                Assert.Equal(3, data.Position);
                Assert.Equal(90.5, data.LastLapTime, 3);
                Assert.Equal(89.25, data.BestLapTime, 3);
                // m_pitStatus 2 must set Pit.
                Assert.True(data.Pit);
                Assert.Equal(1800, data.SessionTimeLeft);
            }
            finally
            {
                plugin.OnDetach();
            }
        }

        /// <summary>
        /// Opens the plugin's form, enters the port and saves with OK.
        /// </summary>
        private static void SetPortThroughForm(DataInputPluginBase plugin, int port)
        {
            using (BaseConfigForm form = plugin.PluginConfigForm)
            {
                form.Show();
                form.Controls.OfType<NumericUpDown>().Single().Value = port;
                Assert.True(form.OK());
            }
        }

        /// <summary>
        /// Builds a 64-byte datagram: ASCII signature at offset 0, game id as a uint at 4, speed
        /// 150f at 0x34, the given RPM at 0x38 and gear 4 as an int at 0x3C; all other bytes are
        /// zero.
        /// </summary>
        private static byte[] Furidashi(string signature, uint gameId, float rpm)
        {
            byte[] packet = new byte[64];
            System.Text.Encoding.ASCII.GetBytes(signature).CopyTo(packet, 0);
            BitConverter.GetBytes(gameId).CopyTo(packet, 4);
            BitConverter.GetBytes(150f).CopyTo(packet, 0x34);
            BitConverter.GetBytes(rpm).CopyTo(packet, 0x38);
            BitConverter.GetBytes(4).CopyTo(packet, 0x3C);
            return packet;
        }

        [Fact]
        public void FuridashiTakesItsOwnPacketsOnlyAndLightsTheShiftLightNearThePeak()
        {
            var plugin = Scanned<Plugins.Simulators.Furidashi.FuridashiPlugin>();
            int port = FreePort();
            SetPortThroughForm(plugin, port);
            plugin.Start();
            try
            {
                // This packet is the first seen, so 7200 is both the RPM and the peak, which
                // lights the shift light.
                SendUntil(port, () => plugin.RPM == 7200, Furidashi("DTRF", 11, 7200));
                BririRoData data = plugin.Data;
                Assert.Equal(4, data.Gear);
                Assert.Equal(150, data.Speed, 3);
                Assert.True(data.ShiftLight);

                using (var client = new UdpClient())
                {
                    // One datagram differs in signature and one in game id; both carry 9000 RPM
                    // and must be ignored.
                    foreach (byte[] foreign in new[] { Furidashi("XTRF", 11, 9000), Furidashi("DTRF", 12, 9000) })
                        client.Send(foreign, foreign.Length, new IPEndPoint(IPAddress.Loopback, port));
                }
                // Once 3600 shows, the two foreign datagrams sent earlier have had their turn, and
                // MaxRPM still 7200 proves neither was taken.
                SendUntil(port, () => plugin.RPM == 3600, Furidashi("DTRF", 11, 3600));
                data = plugin.Data;
                Assert.Equal(7200, data.MaxRPM);
                // RpmPerc is RPM over the peak seen: 3600 / 7200 = 50 percent, too far below the
                // peak for the shift light.
                Assert.Equal(50, data.RpmPerc, 3);
                Assert.False(data.ShiftLight);
            }
            finally
            {
                plugin.OnDetach();
            }
        }

        [Theory]
        [InlineData(typeof(Plugins.Simulators.Furidashi.FuridashiPlugin))]
        [InlineData(typeof(Plugins.Simulators.WreckFest2.WreckFest2Plugin))]
        [InlineData(typeof(Plugins.Simulators.WRC2023.Wrc2023Plugin))]
        [InlineData(typeof(Plugins.Simulators.WRC_Generations.WrcGenerationsPlugin))]
        [InlineData(typeof(Plugins.Simulators.F1_2019.F12019Plugin))]
        public void ASimulatorWhosePortIsTakenReadsNothingAndTheProgramGoesOn(Type type)
        {
            var plugin = Scanned(type);
            int port = FreePort();
            // The socket holds the port before the plugin is started, so the plugin's own bind
            // must fail.
            using (var taken = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Mono lets sockets share a port unless the holder refuses it.
                taken.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
                // Binding to Any covers the loopback address the plugin would use.
                taken.Bind(new IPEndPoint(IPAddress.Any, port));
                SetPortThroughForm(plugin, port);
                plugin.Start();
                try
                {
                    // The listener thread meets the taken port at once; an exception escaping it
                    // would end the whole run.
                    Thread.Sleep(500);
                    // RPM stays 0 and the test reaching OnDetach shows the failed bind neither fed
                    // data nor ended the run.
                    Assert.Equal(0, plugin.RPM);
                }
                finally
                {
                    // OnDetach runs while the socket still holds the port; detaching a plugin that
                    // never bound must still return.
                    plugin.OnDetach();
                }
            }
        }

        [Fact]
        public void WreckFest2ReadsItsPacketOnTheConfiguredPort()
        {
            var plugin = Scanned<Plugins.Simulators.WreckFest2.WreckFest2Plugin>();
            int port = FreePort();
            SetPortThroughForm(plugin, port);
            plugin.Start();
            try
            {
                var packet = new Plugins.Simulators.WreckFest2.Data
                {
                    Rpm = 5000, MaxRpm = 8000, SpeedKmh = 120, Gear = -1, OilPressurePsi = 60, CurrentLap = 2, Position = 5,
                    TotalLaps = 10, BestLapTime = 83456, YellowFlag = true, ShiftLightOn = true
                };
                // Marshalled the same way as Bytes, so the datagram matches the struct's unmanaged
                // layout.
                byte[] datagram = new byte[Marshal.SizeOf(typeof(Plugins.Simulators.WreckFest2.Data))];
                GCHandle handle = GCHandle.Alloc(datagram, GCHandleType.Pinned);
                Marshal.StructureToPtr(packet, handle.AddrOfPinnedObject(), false);
                handle.Free();
                SendUntil(port, () => plugin.RPM == 5000, datagram);
                BririRoData data = plugin.Data;
                // RpmPerc is Rpm over MaxRpm: 5000 / 8000 = 62.5.
                Assert.Equal(62.5, data.RpmPerc, 3);
                // Reverse is reported as -1 as it stands.
                Assert.Equal(-1, data.Gear);
                Assert.Equal(120, data.Speed, 3);
                // 60 psi times 0.0689476 bar per psi gives about 4.137 bar.
                Assert.Equal(4.137, data.OilPressBar, 3);
                Assert.Equal(10, data.Laps);
                Assert.Equal(5, data.Position);
                // The best lap is given in milliseconds: 83456 ms becomes 83.456 s.
                Assert.Equal(83.456, data.BestLapTime, 3);
                Assert.True(data.YellowFlag);
                // With the yellow flag set, the green flag must read false.
                Assert.False(data.GreenFlag);
                Assert.True(data.ShiftLight);
            }
            finally
            {
                plugin.OnDetach();
            }
        }

        [Fact]
        public void EaWrcReadsItsPacketOnTheConfiguredPort()
        {
            var plugin = Scanned<Plugins.Simulators.WRC2023.Wrc2023Plugin>();
            int port = FreePort();
            SetPortThroughForm(plugin, port);
            plugin.Start();
            try
            {
                var packet = new Plugins.Simulators.WRC2023.Data
                {
                    shiftlights_rpm_start = 6000, shiftlights_rpm_end = 7500, shiftlights_rpm_valid = true, vehicle_gear_index_neutral = 0,
                    vehicle_gear_index_reverse = 7, vehicle_gear_index = 7, vehicle_engine_rpm_max = 8000, vehicle_engine_rpm_current = 4000,
                    vehicle_speed = 25, vehicle_brake_temperature_bl = 500, vehicle_throttle = 0.75f, vehicle_handbrake = 1,
                    stage_length = 10000, stage_current_distance = 2500, stage_current_time = 95.5f
                };
                byte[] datagram = new byte[Marshal.SizeOf(typeof(Plugins.Simulators.WRC2023.Data))];
                GCHandle handle = GCHandle.Alloc(datagram, GCHandleType.Pinned);
                Marshal.StructureToPtr(packet, handle.AddrOfPinnedObject(), false);
                handle.Free();
                SendUntil(port, () => plugin.RPM == 4000, datagram);
                BririRoData data = plugin.Data;
                // vehicle_gear_index equals vehicle_gear_index_reverse, both 7, so the plugin
                // reports reverse as -1.
                Assert.Equal(-1, data.Gear);
                // 4000 of a maximum 8000 RPM gives 50 percent.
                Assert.Equal(50, data.RpmPerc, 3);
                // The last shift light RPM is shiftlights_rpm_end, 7500, with
                // shiftlights_rpm_valid set.
                Assert.Equal(7500, data.RpmShiftLightLast);
                // 25 m/s times 3.6 gives 90 km/h.
                Assert.Equal(90, data.Speed, 3);
                Assert.Equal(500, data.WheelRearLeftTempBrake, 3);
                Assert.Equal(75, data.Throttle, 3);
                Assert.True(data.HandBrake);
                // 2500 m of a 10000 m stage gives 25 percent, and 10000 minus 2500 leaves 7500 m
                // to the end.
                Assert.Equal(25, data.LapDistancePerc, 3);
                Assert.Equal(7500, data.DistanceToEnd, 3);
                Assert.Equal(95.5, data.CurrentLapTime, 3);
            }
            finally
            {
                plugin.OnDetach();
            }
        }

        [Fact]
        public void KartKraftReadsTheDashboardOfItsFlatBufferFrames()
        {
            var plugin = Scanned<Plugins.KartKraft.KartKraftPlugin>();
            int port = FreePort();
            plugin.Configuration.SetValue("Port", port.ToString());
            plugin.Start();
            try
            {
                // The frame is a FlatBuffers table: the Dashboard table must be finished before
                // the Frame that points to it is started.
                var builder = new Google.FlatBuffers.FlatBufferBuilder(256);
                Plugins.KartKraft.Dashboard.StartDashboard(builder);
                Plugins.KartKraft.Dashboard.AddSpeed(builder, 20);
                Plugins.KartKraft.Dashboard.AddRpm(builder, 12500);
                Plugins.KartKraft.Dashboard.AddBrake(builder, 0.5f);
                Plugins.KartKraft.Dashboard.AddGear(builder, 1);
                Plugins.KartKraft.Dashboard.AddPos(builder, 2);
                Plugins.KartKraft.Dashboard.AddLastLap(builder, 48.25f);
                Plugins.KartKraft.Dashboard.AddLapCount(builder, 3);
                var dash = Plugins.KartKraft.Dashboard.EndDashboard(builder);
                Plugins.KartKraft.Frame.StartFrame(builder);
                Plugins.KartKraft.Frame.AddDash(builder, dash);
                builder.Finish(Plugins.KartKraft.Frame.EndFrame(builder).Value);
                // A malformed datagram (its root offset points past its end) is dropped and the listener goes on.
                byte[] malformed = BitConverter.GetBytes(1000).Concat(new byte[4]).ToArray();
                using (var client = new UdpClient())
                    client.Send(malformed, malformed.Length, new IPEndPoint(IPAddress.Loopback, port));
                // The pause lets the listener handle the malformed datagram first, so a crash
                // there would show as the real frame never arriving.
                Thread.Sleep(200);
                SendUntil(port, () => plugin.RPM == 12500, builder.SizedByteArray());
                BririRoData data = plugin.Data;
                // Speed 20 m/s times 3.6 gives 72 km/h, and brake 0.5 gives 50 percent.
                Assert.Equal(72, data.Speed, 3);
                Assert.Equal(50, data.Brake, 3);
                Assert.Equal(1, data.Gear);
                Assert.Equal(2, data.Position);
                Assert.Equal(48.25, data.LastLapTime, 3);
                // CurrentLap is taken from the dashboard's lap count, 3.
                Assert.Equal(3, data.CurrentLap);
            }
            finally
            {
                plugin.OnDetach();
            }
        }

        [Fact]
        public void Nr2003SampleReachesTheGettersInKelvinAndAMissingBlockKeepsItsValues()
        {
            // NR2003 is built directly rather than found by the scan, and its form must point back
            // to this instance.
            var plugin = new NascarRacing2003Plugin();
            Assert.NotNull(plugin.PluginImage);
            using (BaseConfigForm form = plugin.PluginConfigForm)
                Assert.Same(plugin, form.Plugin);
            plugin.Start();
            try
            {
                Assert.Equal(0, plugin.Data.RPM);
                var tires = new PapyTelem.TireData { PressureLF = 30, PavementLFLeft = 70, PavementLFRight = 90, PavementRFLeft = 60, PavementRFRight = 80 };
                var gauges = new PapyTelem.GaugeData { WaterTemp = 95, OilTemp = 110, OilPress = 5.5f, Warnings = 0x0A };
                // Samples reach the plugin through Module1.NewSample, not a socket, and the loop
                // below polls RPM because the plugin takes them asynchronously.
                Module1.NewSample(tires, gauges, new PapyTelem.DrivelineData { EngineRPM = 8500.7f },
                    new PapyTelem.DriverInput { Gear = -2, Brake = 0.2f, Throttle = 0.9f, Clutch = 0.25f },
                    new PapyTelem.ChassisData { VelocityX = 3, VelocityY = 4 });
                for (int i = 0; i < 50 && plugin.RPM != 8500; i++)
                    Thread.Sleep(100);
                BririRoData data = plugin.Data;
                Assert.Equal(8500, data.RPM);
                // EngineRPM 8500.7 is read as 8500, the fraction dropped, and gear -2 becomes -1.
                Assert.Equal(-1, data.Gear);
                // Speed is the length of the velocity vector: sqrt(3² + 4²) = 5.
                Assert.Equal(5, data.Speed, 3);
                // Clutch 0.25 is reported as 1 - 0.25 = 0.75.
                Assert.Equal(0.75, data.Clutch, 3);
                // Temperatures gain 273.15, so 95 °C becomes 368.15 K and 110 °C becomes 383.15 K;
                // tyre pavement temperatures 70, 90, 60 and 80 follow the same rule.
                Assert.Equal(368.15, data.WaterTemp, 3);
                Assert.Equal(383.15, data.OilTemp, 3);
                Assert.Equal(5.5, data.OilPressBar, 3);
                Assert.Equal(30, data.WheelFrontLeftPressure, 3);
                Assert.Equal(343.15, data.WheelFrontLeftTempLeft, 3);
                Assert.Equal(363.15, data.WheelFrontLeftTempRight, 3);
                Assert.Equal(333.15, data.WheelFrontRightTempLeft, 3);
                Assert.Equal(353.15, data.WheelFrontRightTempRight, 3);
                Assert.False(data.ShiftLight);
                Assert.True(data.WaterTempWarning);
                Assert.False(data.FuelPressureWarning);
                Assert.True(data.OilWarning);

                // A sample with only the driveline block must change RPM alone; null blocks keep
                // their earlier gear, temperatures and warnings.
                Module1.NewSample(null, null, new PapyTelem.DrivelineData { EngineRPM = 3000 }, null, null);
                for (int i = 0; i < 50 && plugin.RPM != 3000; i++)
                    Thread.Sleep(100);
                data = plugin.Data;
                Assert.Equal(3000, data.RPM);
                Assert.Equal(-1, data.Gear);
                Assert.Equal(368.15, data.WaterTemp, 3);
                Assert.True(data.OilWarning);
            }
            finally
            {
                plugin.OnDetach();
            }
        }
    }
}
