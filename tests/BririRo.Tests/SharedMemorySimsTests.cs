/*
 * Plays each shared-memory game inside the test process and checks what the plugins read from it.
 * Game creates a named block and Write copies a marshalled struct into it at offset 0, Blank gives
 * structs whose fixed arrays exist, and Start gets a plugin and starts it. The data tests start
 * the plugin before the block exists, create the block, read plugin.Data or the plugin's own
 * properties, then rewrite the block to see values move, and end with OnDetach. Disposing the
 * block stands for the game quitting. The form test drives configuration forms through their
 * controls, then reloads the settings file to check what was kept.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Dll;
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
        /// <summary>
        /// Creates the named block and fills it in one step, so a plugin that opens the name right
        /// after sees the whole struct rather than a half-written one.
        /// </summary>
        internal static MemoryMappedFile Game<T>(string name, T data) where T : struct
        {
            // The block is 64 bytes larger than the struct; Write covers only the struct's own
            // bytes from offset 0.
            MemoryMappedFile map = MemoryMappedFile.CreateNew(name, Marshal.SizeOf(typeof(T)) + 64);
            Write(map, data);
            return map;
        }

        /// <summary>
        /// Rewrites the whole struct into an existing block, which is how a test changes one value
        /// while the plugin is already reading, for example Rpm 9500 then 11500.
        /// </summary>
        internal static void Write<T>(MemoryMappedFile map, T data) where T : struct
        {
            // Marshalled size, not managed size, so fixed arrays and packing follow the struct's
            // layout attributes.
            byte[] bytes = new byte[Marshal.SizeOf(typeof(T))];
            // The byte array is pinned so StructureToPtr can write through a raw pointer without
            // the GC moving it.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(data, handle.AddrOfPinnedObject(), false);
            handle.Free();
            // Copied after the handle is freed; the managed array still holds the marshalled
            // bytes, and the view writes them from offset 0.
            using (MemoryMappedViewAccessor view = map.CreateViewAccessor())
                view.WriteArray(0, bytes, 0, bytes.Length);
        }

        /// <summary>
        /// A struct as marshalled from zeroed memory: every fixed-size array is there, filled with 0.
        /// </summary>
        private static T Blank<T>() where T : struct
        {
            // default(T) would leave array fields null, while marshalling from zeroed bytes
            // creates every fixed-size array, so callers can index data.SlotData[3] or
            // data.TyreTemp straight away.
            GCHandle handle = GCHandle.Alloc(new byte[Marshal.SizeOf(typeof(T))], GCHandleType.Pinned);
            // The handle is freed in finally so the pinned buffer is released even if marshalling
            // throws.
            try { return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T)); }
            finally { handle.Free(); }
        }

        private static DataInputPluginBase Start(Type type)
        {
            // The instance comes from UdpSimsTests.Scanned and is started before any block exists,
            // so each test shows the plugin finding the game after it starts.
            DataInputPluginBase plugin = UdpSimsTests.Scanned(type);
            plugin.Start();
            return plugin;
        }

        [Theory]
        [InlineData(typeof(Plugins.rFactor.rFactorPlugin))]
        [InlineData(typeof(Plugins.Automobilista.AutomobilistaPlugin))]
        [InlineData(typeof(Plugins.Simraceway.SimracewayPlugin))]
        public void RFactorFamilyReadsTheWritersBlock(Type type)
        {
            // Speed is in metres per second: 50 × 3.6 gives the 180 km/h asserted below. RPM
            // share: 9000 / 12000 = 0.75.
            var data = new Plugins.rFactor.rFactorData
            {
                Speed = 50, Rpm = 9000, MaxRpm = 12000, Gear = 3, Position = 4, NumCars = 20, Fuel = 0.45f, OilTemp = 101,
                YellowFlag = 1, WheelFL = new Plugins.rFactor.WheelData { TempC = 80, Wear = 0.5f }, LastLapTime = 92.5f,
            };
            // The three plugin types share one data layout and one block name, so the same struct
            // serves each row.
            DataInputPluginBase plugin = Start(type);
            Assert.False(string.IsNullOrEmpty(plugin.PluginName));
            using (MemoryMappedFile map = Game("$BririRo-rFactor$", data))
            {
                // Data is read with the block present; the third argument of the double asserts is
                // the number of decimal places compared.
                BririRoData read = plugin.Data;
                Assert.Equal(180, read.Speed, 3);
                Assert.Equal(9000, read.RPM);
                Assert.Equal(0.75, read.RpmPerc, 3);
                Assert.Equal(3, read.Gear);
                Assert.Equal(4, read.Position);
                Assert.Equal(20, read.Cars);
                // The fraction 0.45 is reported as 45.
                Assert.Equal(45, read.Fuel, 3);
                Assert.Equal(101, read.OilTemp);
                Assert.Equal(80, read.WheelFrontLeftTempCenter);
                Assert.Equal(0.55, read.WheelFrontLeftWear, 3);
                Assert.Equal(92.5, read.LastLapTime, 3);
                // YellowFlag = 1 turns into true; no red flag was written, so RedFlag stays false.
                Assert.True(read.YellowFlag);
                Assert.False(read.RedFlag);

                // Rewriting the block while it stays open checks that the plugin reads live
                // memory: RPM follows to 9500 with no restart.
                data.Rpm = 9500;
                Write(map, data);
                Assert.Equal(9500, plugin.RPM);
                // At 9500 of 12000 the shift light is off and at 11500 it is on, so its threshold
                // lies between the two.
                Assert.False(plugin.ShiftLight);
                data.Rpm = 11500;
                Write(map, data);
                Assert.True(plugin.ShiftLight);
            }
            // The game has gone: no data.
            Assert.Equal(0, plugin.Data.RPM);
            // Detaches after the block is disposed; Data already reads RPM 0 once the game is
            // gone.
            plugin.OnDetach();
        }
    
        /// <summary>
        /// Builds a version-tagged block shared by the Project Cars family tests, starting from
        /// Blank so the participant and tyre arrays can be indexed.
        /// </summary>
        private static Plugins.AMS2.V8.ProjectCarsData PCarsBlock(uint version)
        {
            var data = Blank<Plugins.AMS2.V8.ProjectCarsData>();
            data.Version = version;
            data.Rpm = 7000;
            data.MaxRPM = 8000;
            data.Speed = 25;
            data.Gear = 4;
            data.FuelLevel = 0.5f;
            data.FuelCapacity = 80;
            data.OilPressureKPa = 450;
            data.NumParticipants = 12;
            // Position is taken from the viewed participant: index 2 carries RacePosition 5, which
            // becomes read.Position.
            data.ViewedParticipantIndex = 2;
            data.ParticipantInfo[2].RacePosition = 5;
            // Two flag bits set so both SpeedLimiter and HeadLights must come out true, while ABS,
            // which is not set, stays false.
            data.CarFlags = (uint)(Plugins.AMS2.V8.CarFlags.CarSpeedLimiter | Plugins.AMS2.V8.CarFlags.CarHeadlight);
            data.PitMode = (uint)Plugins.AMS2.V8.PitMode.PIT_MODE_IN_PIT;
            // The Tyres enum value picks the array slot; 85 must come out as the rear-right centre
            // temperature.
            data.TyreTemp[(int)Plugins.AMS2.V8.Tyres.TyreRearRight] = 85;
            return data;
        }

        [Theory]
        [InlineData(typeof(Plugins.AMS2.AMS2Plugin))]
        [InlineData(typeof(Plugins.ProjectCars3.ProjectCars3Plugin))]
        public void ProjectCarsFamilyReadsVersion8BlocksAndRefusesOlderOnes(Type type)
        {
            DataInputPluginBase plugin = Start(type);
            // Both AMS2 and Project Cars 3 read the "$pcars2$" block.
            using (MemoryMappedFile map = Game("$pcars2$", PCarsBlock(9)))
            {
                BririRoData read = plugin.Data;
                Assert.Equal(7000, read.RPM);
                // Worked values: 7000 / 8000 = 0.875; 25 m/s × 3.6 = 90 km/h; 0.5 × 80 L capacity
                // = 40 L, which is 50 percent; 450 kPa / 100 = 4.5 bar.
                Assert.Equal(0.875, read.RpmPerc, 3);
                Assert.Equal(90, read.Speed, 3);
                Assert.Equal(4, read.Gear);
                Assert.Equal(40, read.Fuel, 3);
                Assert.Equal(50, read.FuelPerc, 3);
                Assert.Equal(4.5, read.OilPressBar, 3);
                Assert.Equal(12, read.Cars);
                Assert.Equal(5, read.Position);
                Assert.True(read.SpeedLimiter && read.HeadLights && read.Pit);
                Assert.False(read.ABS);
                Assert.Equal(85, read.WheelRearRightTempCenter);
                // SimVersion reports the block's Version field as text.
                Assert.Equal("9", plugin.SimVersion);

                // A block of an older layout (version 5) is not read.
                Write(map, PCarsBlock(5));
                // With version 5 the values are not read (RPM 0), yet SimVersion still shows "5",
                // so the version is read before the layout is refused.
                Assert.Equal(0, plugin.Data.RPM);
                Assert.Equal("5", plugin.SimVersion);
            }
            plugin.OnDetach();
        }

        /// <summary>
        /// Each row names the single flag property expected true for that colour; a null name means
        /// no flag at all.
        /// </summary>
        [Theory]
        [InlineData((int)Plugins.AMS2.V8.Flags.FLAG_COLOUR_WHITE_FINAL_LAP, "WhiteFlag")]
        [InlineData((int)Plugins.AMS2.V8.Flags.FLAG_COLOUR_DOUBLE_YELLOW, "YellowFlag")]
        [InlineData((int)Plugins.AMS2.V8.Flags.FLAG_COLOUR_BLACK, "BlackFlag")]
        [InlineData((int)Plugins.AMS2.V8.Flags.FLAG_COLOUR_NONE, null)]
        public void Ams2RaisesTheFlagOfTheHighestFlagColour(int colour, string flag)
        {
            var data = PCarsBlock(9);
            data.HighestFlagColour = (uint)colour;
            DataInputPluginBase plugin = Start(typeof(Plugins.AMS2.AMS2Plugin));
            using (Game("$pcars2$", data))
            {
                BririRoData read = plugin.Data;
                // Every one of the six flag properties is checked by reflection, so a colour that
                // also raised another flag fails here.
                foreach (string name in new[] { "WhiteFlag", "YellowFlag", "BlackFlag", "GreenFlag", "BlueFlag", "RedFlag" })
                    Assert.Equal(name == flag, (bool)typeof(BririRoData).GetProperty(name).GetValue(read));
            }
            plugin.OnDetach();
        }
    
        [Theory]
        [InlineData(0.5f, true)]
        [InlineData(0.96f, false)]
        public void RFactor2ConvertsKelvinAndShowsFormationLapYellowWhileNotBraking(float brake, bool yellow)
        {
            // Temperatures are written in Kelvin: 353.15 K − 273.15 = 80 °C for the tyre, 773.15 K
            // − 273.15 = 500 °C for the brake. Speed 20 m/s × 3.6 = 72 km/h.
            var data = new Plugins.rFactor2.rFactorData
            {
                Speed = 20, Rpm = 9600, Pit = 1, Brake = brake, GamePhase = Plugins.rFactor2.PluginConstants.rF2GamePhase.FormationLap,
                WheelRL = new Plugins.rFactor2.WheelData { TempL = 353.15f, BrakeTemp = 773.15f },
            };
            DataInputPluginBase plugin = Start(typeof(Plugins.rFactor2.rFactor2Plugin));
            using (Game("$BririRo-rFactor2$", data))
            {
                BririRoData read = plugin.Data;
                Assert.Equal(72, read.Speed, 3);
                Assert.Equal(9600, read.RPM);
                // No MaxRpm is written, yet RPM 9600 lights the shift light; Pit = 1 turns into
                // true.
                Assert.True(read.ShiftLight && read.Pit);
                Assert.False(read.HeadLights);
                Assert.Equal(80, read.WheelRearLeftTempLeft, 3);
                Assert.Equal(500, read.WheelRearLeftTempBrake, 3);
                // During the formation lap the yellow flag shows at brake 0.5 and not at 0.96.
                Assert.Equal(yellow, read.YellowFlag);
            }
            plugin.OnDetach();
        }

        [Fact]
        public void EuroTruck2ReadsItsBlock()
        {
            // Worked values: 25 m/s × 3.6 = 90 km/h; 50 psi × 0.06895 ≈ 3.447 bar. Only the left
            // indicator is set, so TurnLightAny is true and TurnLightRight false.
            var data = new Plugins.EuroTruck2Sim.EuroTruck2SimData
            {
                Speed = 25, Rpm = 1500, Gear = 7, OilPressurePsi = 50, ParkingBrake = 1, TurningLightLeft = 1, CruiseControlSpeedMs = 22,
                RetarderLevel = 2, BeaconLights = true, AdBlueLiters = 40,
            };
            DataInputPluginBase plugin = Start(typeof(Plugins.EuroTruck2Sim.EuroTruck2SimPlugin));
            using (Game("$BririRo-EuroTruck2Sim$", data))
            {
                BririRoData read = plugin.Data;
                Assert.Equal(90, read.Speed, 3);
                Assert.Equal(1500, read.RPM);
                Assert.Equal(7, read.Gear);
                Assert.Equal(3.447, read.OilPressBar, 3);
                Assert.True(read.HandBrake && read.TurnLightAny && read.BeaconLights);
                Assert.False(read.TurnLightRight || read.ParkingLights || read.HeadLights);
                Assert.Equal(22, read.CruiseControlSpeedMs);
                // RetarderLevel compares as unsigned, hence 2u.
                Assert.Equal(2u, read.RetarderLevel);
                Assert.Equal(40, read.AdBlueLiters);
            }
            plugin.OnDetach();
        }
    
        /// <summary>
        /// The three games share the SimBin struct but each reads the block name given in its row.
        /// </summary>
        [Theory]
        [InlineData(typeof(Plugins.GTR2.GTR2Plugin), "$gtr2$")]
        [InlineData(typeof(Plugins.GTL.GTLPlugin), "$gtlegends$")]
        [InlineData(typeof(Plugins.Simulators.Race07.Race07Plugin), "$Race$")]
        public void SimBinGamesReadTheirOwnBlock(Type type, string memoryName)
        {
            var data = new Plugins.Simulators.Race07.SimBinData
            {
                Speed = 30, Rpm = 7700, MaxRpm = 8000, Gear = 5, Fuel = 42, LocalAccelerationX = -9.5f, InPits = 1,
                WheelFR = new Plugins.Simulators.Race07.SimBinWheelData { Pressure = 180, TempR = 75 },
            };
            DataInputPluginBase plugin = Start(type);
            using (Game(memoryName, data))
            {
                BririRoData read = plugin.Data;
                // 30 m/s × 3.6 = 108 km/h; 7700 of MaxRpm 8000 lights the shift light, and InPits
                // = 1 sets Pit.
                Assert.Equal(108, read.Speed, 3);
                Assert.Equal(7700, read.RPM);
                Assert.True(read.ShiftLight && read.Pit);
                Assert.False(read.ABS || read.SpeedLimiter);
                Assert.Equal(42, read.Fuel);
                // A negative lateral acceleration keeps its sign through the plugin.
                Assert.Equal(-9.5, read.LocalAcceleration.X, 3);
                Assert.Equal(180, read.WheelFrontRightPressure);
                Assert.Equal(75, read.WheelFrontRightTempRight);
            }
            plugin.OnDetach();
        }
    
        [Fact]
        public void RaceRoomConvertsEngineSpeedAndReadsItsFlags()
        {
            // Engine speed is written in radians per second: 6000 rpm × π / 30 ≈ 628.3 rad/s, and
            // the plugin turns it back with × 30 / π.
            var data = new R3E.Data.Shared
            {
                EngineRps = (float)(6000 * Math.PI / 30), MaxEngineRps = (float)(8000 * Math.PI / 30), UpshiftRps = 700, CarSpeed = 40,
                CompletedLaps = 2, FuelLeft = 30, FuelCapacity = 120, FlagBlue = 1, DrsEquipped = 1, TimeDeltaFront = 1.25f,
                TireRearLeft = new R3E.Data.TireData { TempCenter = 95, Wear = 0.8f },
            };
            DataInputPluginBase plugin = Start(typeof(Plugins.Simulators.R3E.R3EPlugin));
            using (MemoryMappedFile map = Game(R3E.Data.Constant.SharedMemoryName, data))
            {
                BririRoData read = plugin.Data;
                // A range, not an exact value, because the float round trip can land just under
                // 6000.
                Assert.InRange(read.RPM, 5999, 6000);
                Assert.InRange(read.MaxRPM, 7999, 8000);
                Assert.False(read.ShiftLight);
                // 40 m/s × 3.6 = 144 km/h. CurrentLap is CompletedLaps + 1 = 3, and FuelPerc is 30
                // / 120 = 25 percent.
                Assert.Equal(144, read.Speed, 3);
                Assert.Equal(3, read.CurrentLap);
                Assert.Equal(25, read.FuelPerc, 3);
                Assert.True(read.BlueFlag && read.DrsIsEquipped);
                Assert.False(read.YellowFlag || read.DrsIsActive || read.SpeedLimiter);
                Assert.Equal(1.25, read.GapFromNext, 3);
                Assert.Equal(95, read.WheelRearLeftTempCenter);

                // 710 rad/s is above UpshiftRps 700, while the first value, about 628, was below
                // it, so the shift light turns on only now.
                data.EngineRps = 710;
                Write(map, data);
                Assert.True(plugin.ShiftLight);
            }
            plugin.OnDetach();
        }
    
        [Fact]
        public void XSimScalesEachSlotBySettingsAndMapsGearCodes()
        {
            // Blank makes SlotData an array ready to index; the slots the settings do not name
            // stay 0.
            var data = Blank<Plugins.XSim.XSimData>();
            data.SlotData[3] = 75;
            data.SlotData[4] = 1200;
            data.SlotData[7] = 41;
            var plugin = (Plugins.XSim.XSimPlugin)Start(typeof(Plugins.XSim.XSimPlugin));
            // The plugin reads the program's settings.
            ConfigurationSettings.XSimPluginSettings settings = Configuration.Instance.ConfigurationSettings.XSimSettings;
            // Slot 3 holds 75; multiplying by 100 gives RPM 7500.
            settings.RpmSettings = new ConfigurationSettings.XSimDataItemSettings { SlotNumber = 3, DivideOrMultiply = false, MultiplyFactor = 100 };
            // Slot 4 holds 1200; dividing by 10 gives 120, and adding 5 gives speed 125.
            settings.SpeedSettings = new ConfigurationSettings.XSimDataItemSettings { SlotNumber = 4, DivideOrMultiply = true, MultiplyFactor = 10, AddFactor = 5 };
            settings.GearIndicatorSettings = new ConfigurationSettings.XSimDataItemSettings { SlotNumber = 7 };
            using (MemoryMappedFile map = Game("Global\\xsimgaugeslot", data))
            {
                BririRoData read = plugin.Data;
                Assert.Equal(7500, read.RPM);
                Assert.Equal(125, read.Speed, 3);
                // Gear slot 7 holds 41, which reads as gear 0; below, code 1 reads as −1 and code
                // 4 as 4.
                Assert.Equal(0, read.Gear);
                Assert.Equal(0, read.WaterTemp);

                data.SlotData[7] = 1;
                Write(map, data);
                Assert.Equal(-1, plugin.Gear);
                data.SlotData[7] = 4;
                Write(map, data);
                Assert.Equal(4, plugin.Gear);
            }
            plugin.OnDetach();
        }
    
        /// <summary>
        /// Through the plugin's form and its "..." button, picks a desktop folder holding the game's executable, which
        /// the label shows, then one without it, which is left unkept; saves with OK and gives the first folder.
        /// </summary>
        private static string PickGameFolder(DataInputPluginBase plugin, string executable)
        {
            // A fresh random name under the desktop, since the folder dialog answer walks the
            // desktop's child nodes.
            string game = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "game" + Guid.NewGuid().ToString("N"));
            string other = game + "other";
            Directory.CreateDirectory(game);
            Directory.CreateDirectory(other);
            // Only the first folder holds the executable, so only it may be taken as the game
            // folder.
            File.WriteAllText(Path.Combine(game, executable), "");
            try
            {
                using (BaseConfigForm form = plugin.PluginConfigForm)
                {
                    form.Show();
                    Control label = form.Controls.Find("label1", true).Single();
                    // The game folder is picked first and the other second; after both picks the
                    // label must still show the game folder, so a folder without the executable is
                    // not taken.
                    foreach (string folder in new[] { game, other })
                    {
                        // The dialog answer is armed before the click because the dialog blocks
                        // until it is closed.
                        AnswerFolderDialog(Path.GetFileName(folder));
                        ((Button)form.Controls.Find("btnFolder", true).Single()).PerformClick();
                        Assert.Contains(game, label.Text);
                        Assert.DoesNotContain(other, label.Text);
                    }
                    // OK is pressed while the folders still exist; they are deleted in finally,
                    // and the returned path is then checked against the reloaded settings.
                    Assert.True(form.OK());
                }
            }
            finally
            {
                Directory.Delete(game, true);
                Directory.Delete(other, true);
            }
            return game;
        }

        /// <summary>
        /// Picks the named folder under the desktop in the next folder dialog (Mono's own form), as a user does.
        /// </summary>
        private static void AnswerFolderDialog(string folder)
        {
            // A WinForms timer fires on the UI thread, and the modal dialog's message loop keeps
            // it ticking while PerformClick is blocked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Polls every 100 ms until a form titled "Browse For Folder" is open; earlier
                // ticks return and wait.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Browse For Folder");
                if (dialog == null)
                    return;
                // Disposed as soon as the dialog is found, so a later tick cannot answer a dialog
                // twice.
                timer.Dispose();
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                // The root node is expanded first so its child folders exist; Single then requires
                // exactly one child with the given name.
                tree.Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
        }

        /// <summary>
        /// The window's Settings -> Input Plugin...: the simulator's form from its PluginConfigForm, saved with OK.
        /// </summary>
        [Fact]
        public void ASimulatorsFormFromItsPluginSavesIntoThePluginAndTheSettingsFile()
        {
            // Builds the program's real list of input plugins, as the main window would, so each
            // form is reached through the plugin that owns it.
            IDataInputPlugin[] plugins = ActivePlugins.Initial(null, DllPluginFileType.Console, new IDataInputPlugin[0]).DataInputPluginsArray;
            var dirt3 = plugins.OfType<Plugins.Dirt3.Dirt3Plugin>().Single();
            using (BaseConfigForm form = dirt3.PluginConfigForm)
            {
                form.Show();
                // The form shows the default port 20777 before it is changed to 20999 and saved.
                Assert.Contains("port=\"20777\"", form.Controls.OfType<TextBox>().Single().Text);
                form.Controls.OfType<NumericUpDown>().Single().Value = 20999;
                Assert.True(form.OK());
            }

            var rFactor = plugins.OfType<Plugins.rFactor.rFactorPlugin>().Single();
            string game = PickGameFolder(rFactor, "rFactor.exe");
            var rFactor2 = plugins.OfType<Plugins.rFactor2.rFactor2Plugin>().Single();
            string game2 = PickGameFolder(rFactor2, "rFactor2.exe");
            var simraceway = plugins.OfType<Plugins.Simraceway.SimracewayPlugin>().Single();
            string simracewayGame = PickGameFolder(simraceway, "SimracewayGame.exe");
            // The ETS2 form shows an install notice whose path is built from the working
            // directory's Plugins folder.
            using (BaseConfigForm form = plugins.OfType<Plugins.EuroTruck2Sim.EuroTruck2SimPlugin>().Single().PluginConfigForm)
                Assert.StartsWith("Please install ETS2 plugin located in " + Path.Combine(Environment.CurrentDirectory, "Plugins") + "/ets2/", form.Controls.Find("label1", true).Single().Text);

            var xSim = plugins.OfType<Plugins.XSim.XSimPlugin>().Single();
            using (BaseConfigForm form = xSim.PluginConfigForm)
            {
                form.Show();
                // One row per DataItems value, found by control name.
                var rows = form.Controls.Find("SingleDataItemConfig", true).Cast<Plugins.Simulators.X_Sim.ConfigControls.SingleDataItemConfig>().ToList();
                Assert.Equal(Enum.GetValues(typeof(Plugins.Simulators.X_Sim.ConfigControls.DataItems)).Length, rows.Count);
                var rpm = rows.Single(r => r.DataItem == Plugins.Simulators.X_Sim.ConfigControls.DataItems.Rpm);
                ((ComboBox)rpm.Controls.Find("cmbSlot", true).Single()).SelectedIndex = 3;
                ((NumericUpDown)rpm.Controls.Find("numericAdd", true).Single()).Value = 0;
                Assert.True(form.OK());
            }

            // Reloading from the file shows that each value came from disk and not from the
            // objects the forms changed.
            Configuration.Instance.Load();
            Assert.Equal(20999, dirt3.Configuration.GetIntValue("Port", 0));
            Assert.Equal(game, rFactor.Configuration.GetValue("Folder", null));
            Assert.Equal(game2, rFactor2.Configuration.GetValue("Folder", null));
            Assert.Equal(simracewayGame, simraceway.Configuration.GetValue("Folder", null));
            var data = Blank<Plugins.XSim.XSimData>();
            // RPM reads 4200 from slot 3 with add 0, so the saved row reads that slot and leaves
            // its value unchanged.
            data.SlotData[3] = 4200;
            xSim.Start();
            using (Game("Global\\xsimgaugeslot", data))
                Assert.Equal(4200, xSim.RPM);
            xSim.OnDetach();

            using (BaseConfigForm form = plugins.OfType<Plugins.Simulators.Race07.Race07Plugin>().Single().PluginConfigForm)
            {
                form.Show();
                // The form's icon is 16 pixels wide.
                Assert.Equal(16, form.Icon.Width);
            }
        }

        [Theory]
        [InlineData(typeof(Plugins.rFactor.rFactorPlugin))]
        [InlineData(typeof(Plugins.rFactor2.rFactor2Plugin))]
        [InlineData(typeof(Plugins.Automobilista.AutomobilistaPlugin))]
        [InlineData(typeof(Plugins.Simraceway.SimracewayPlugin))]
        [InlineData(typeof(Plugins.EuroTruck2Sim.EuroTruck2SimPlugin))]
        [InlineData(typeof(Plugins.AMS2.AMS2Plugin))]
        [InlineData(typeof(Plugins.ProjectCars3.ProjectCars3Plugin))]
        [InlineData(typeof(Plugins.GTR2.GTR2Plugin))]
        [InlineData(typeof(Plugins.GTL.GTLPlugin))]
        [InlineData(typeof(Plugins.Simulators.Race07.Race07Plugin))]
        [InlineData(typeof(Plugins.Simulators.R3E.R3EPlugin))]
        [InlineData(typeof(Plugins.XSim.XSimPlugin))]
        public void WithNoGameRunningThePluginReportsNoData(Type type)
        {
            // No block is created, so each listed plugin runs with its game absent.
            DataInputPluginBase plugin = Start(type);
            // Every plugin must name the game process it looks for, even when nothing is running.
            Assert.NotEmpty(plugin.SimProcessName);
            BririRoData read = plugin.Data;
            Assert.Equal(0, read.RPM);
            Assert.Equal(0, read.Speed);
            plugin.OnDetach();
        }
    }
}
