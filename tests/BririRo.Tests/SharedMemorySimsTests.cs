using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using BririRo.Common;
using BririRo.Common.Data;
using Xunit;

namespace BririRo.Tests
{
    /// <summary>
    /// Each test plays the game: it creates the game's named shared-memory block in this process (under
    /// Mono named maps are visible only inside one process), writes the plugin's own struct into it,
    /// starts the plugin and reads the values back through the snapshot the program pumps.
    /// </summary>
    public class SharedMemorySimsTests
    {
        private static MemoryMappedFile Game<T>(string name, T data) where T : struct
        {
            MemoryMappedFile map = MemoryMappedFile.CreateNew(name, Marshal.SizeOf(typeof(T)) + 64);
            Write(map, data);
            return map;
        }

        private static void Write<T>(MemoryMappedFile map, T data) where T : struct
        {
            byte[] bytes = new byte[Marshal.SizeOf(typeof(T))];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(data, handle.AddrOfPinnedObject(), false);
            handle.Free();
            using (MemoryMappedViewAccessor view = map.CreateViewAccessor())
                view.WriteArray(0, bytes, 0, bytes.Length);
        }

        private static DataInputPluginBase Start(Type type)
        {
            DataInputPluginBase plugin = (DataInputPluginBase)Activator.CreateInstance(type);
            plugin.Start();
            return plugin;
        }

        [Theory]
        [InlineData(typeof(Plugins.rFactor.rFactorPlugin))]
        [InlineData(typeof(Plugins.Automobilista.AutomobilistaPlugin))]
        [InlineData(typeof(Plugins.Simraceway.SimracewayPlugin))]
        public void RFactorFamilyReadsTheWritersBlock(Type type)
        {
            var data = new Plugins.rFactor.rFactorData
            {
                Speed = 50, Rpm = 9000, MaxRpm = 12000, Gear = 3, Position = 4, NumCars = 20, Fuel = 0.45f, OilTemp = 101,
                YellowFlag = 1, WheelFL = new Plugins.rFactor.WheelData { TempC = 80, Wear = 0.5f }, LastLapTime = 92.5f,
            };
            DataInputPluginBase plugin = Start(type);
            Assert.False(string.IsNullOrEmpty(plugin.PluginName));
            using (MemoryMappedFile map = Game("$BririRo-rFactor$", data))
            {
                BririRoData read = plugin.Data;
                Assert.Equal(180, read.Speed, 3);
                Assert.Equal(9000, read.RPM);
                Assert.Equal(0.75, read.RpmPerc, 3);
                Assert.Equal(3, read.Gear);
                Assert.Equal(4, read.Position);
                Assert.Equal(20, read.Cars);
                Assert.Equal(45, read.Fuel, 3);
                Assert.Equal(101, read.OilTemp);
                Assert.Equal(80, read.WheelFrontLeftTempCenter);
                Assert.Equal(0.55, read.WheelFrontLeftWear, 3);
                Assert.Equal(92.5, read.LastLapTime, 3);
                Assert.True(read.YellowFlag);
                Assert.False(read.RedFlag);

                data.Rpm = 9500;
                Write(map, data);
                Assert.Equal(9500, plugin.RPM);
            }
            // The game has gone: no data.
            Assert.Equal(0, plugin.Data.RPM);
            plugin.OnDetach();
        }
    }
}
