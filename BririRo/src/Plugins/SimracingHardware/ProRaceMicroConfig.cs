/*
 * A settings page for the ProRace Micro. It has a brightness slider and a speed-limiter box, a
 * shift-light strip whose LEDs can be recoloured by clicking, quick-config and clear buttons, XML
 * import and export, and buttons that walk the display's segments. Initialize must run first,
 * since it sets the plugin, device and settings object that every other member works on;
 * ConfigForm later calls Save with a new settings object to fill. The tests toggle bytes of a
 * shared 227-byte buffer on a worker task while a thread-pool timer sends that buffer to the
 * device every 500 ms, until Unload stops the timer.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.SimracingHardware;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// ConfigForm reaches it through IBaseControllerConfig in ReadConfiguration and as
    /// ProRaceMicroConfig in SaveConfiguration.
    /// </summary>
    internal class ProRaceMicroConfig : UserControl, IBaseControllerConfig
    {
        /// <summary>
        /// The settings object the page edits in place; LED clicks, quick config, delete and import
        /// all change it, and Save passes its LED data on.
        /// </summary>
        private ProRaceMicroSettings controllerSettings;
        private SimRacingHardwarePlugin hardwarePlugin;

        private SpecifiedDevice currentDevice;

        /// <summary>
        /// Created stopped; the test buttons start it and Unload stops it. Its callback runs on a
        /// thread-pool thread.
        /// </summary>
        private readonly System.Threading.Timer timer;

        /// <summary>
        /// Text for the LED under the pointer, such as "Led #7", empty when the pointer is off the
        /// strip or has left the panel.
        /// </summary>
        private string statusText = "";
        /// <summary>
        /// Index from GetLedHitShiftLights for the pointer position, 15 when no LED is under it.
        /// </summary>
        private int selectedIndex = 0;
        /// <summary>
        /// The frame the timer sends, the same 227 bytes the evaluator produces, three per RGB LED.
        /// </summary>
        private byte[] ledBuffer = new byte[227];

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBrightness;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.TabPage tabShiftLights;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.Button btnQuickConfig;
        private System.Windows.Forms.Button btnDeleteAll;
        private System.Windows.Forms.Button btnInport;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnExportSettings;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnTest2;
        private System.Windows.Forms.Button btnTest3;
        private System.Windows.Forms.CheckBox chkSpeedLimiter;

        /// <summary>
        /// Set in Initialize and null before it, so sending commands needs Initialize to have run.
        /// </summary>
        private SimRacingHardwarePlugin Plugin
        {
            get;
            set;
        }

        /// <summary>
        /// The device commands are sent to, also set in Initialize.
        /// </summary>
        private SpecifiedDevice specifiedDevice
        {
            get;
            set;
        }

        /// <summary>
        /// The name the page reports: the stored friendly name, or the device serial when none is
        /// stored. ConfigForm writes it back as SerialNumberFriendlyName.
        /// </summary>
        public string SerialNumber
        {
            get;
            private set;
        }

        public int ProductId
        {
            get;
            private set;
        }
        /// <summary>
        /// Exposes ledBuffer; replacing the array through the setter changes what the next timer
        /// tick sends.
        /// </summary>
        internal byte[] TempLedData { get => this.ledBuffer; set => this.ledBuffer = value; }

        public ProRaceMicroConfig()
        {
            this.InitializeComponent();
            // Infinite due time and period create the timer stopped.
            this.timer = new System.Threading.Timer(this.timer_callback, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// The cast throws for any other settings type. A null setting passes the cast and is
        /// replaced by the plugin's defaults for the device.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractControllerSettings controllerSetting, SimRacingHardwarePlugin plugin)
        {
            ProRaceMicroSettings proRaceMicroSettings = (ProRaceMicroSettings)controllerSetting;
            if (proRaceMicroSettings == null)
            {
                // The defaults the plugin gives the device.
                proRaceMicroSettings = (ProRaceMicroSettings)plugin?.GetSettings(device.SerialNumber, device.ProductId) ?? new ProRaceMicroSettings();
            }
            // Identity is overwritten on stored and default settings alike, so the object names
            // this device either way.
            proRaceMicroSettings.SerialNumber = device.SerialNumber;
            proRaceMicroSettings.ProductId = device.ProductId;
            SerialNumber = string.IsNullOrEmpty(proRaceMicroSettings.SerialNumberFriendlyName)
                ? device.SerialNumber
                : proRaceMicroSettings.SerialNumberFriendlyName;
            ProductId = device.ProductId;
            // LoadSettings makes this the object the page edits, so every later edit and Save
            // works from it.
            LoadSettings(proRaceMicroSettings);
            specifiedDevice = device;
            Plugin = plugin;
            chkSpeedLimiter.Checked = proRaceMicroSettings.ShowSpeedLimiterPattern;
        }

        /// <summary>
        /// Sends through the plugin to the device set in Initialize. It is called from the timer
        /// and the test tasks, so it runs off the UI thread.
        /// </summary>
        internal void PluginSendCommand(Command command, byte[] data)
        {
            Plugin.ConfigSendCommand(specifiedDevice, command, data);
        }

        /// <summary>
        /// Sends the whole buffer on every tick, in whatever state a running test has left it.
        /// </summary>
        private void timer_callback(object state)
        {
            PluginSendCommand(Command.LedControl, TempLedData);
        }

        /// <summary>
        /// The slider takes GlobalBrightness directly, so the value must lie within 0 to 62
        /// (Minimum defaults to 0, Maximum is 62) or the TrackBar throws.
        /// </summary>
        private void LoadSettings(ProRaceMicroSettings settings)
        {
            panelShiftLight.Refresh();
            trcBrightness.Value = settings.GlobalBrightness;
            chkSpeedLimiter.Checked = settings.ShowSpeedLimiterPattern;
            controllerSettings = settings;
        }

        /// <summary>
        /// Copies the slider and the limiter box, and keeps the LEDs. The caller fills the identity
        /// fields. The cast throws for other settings types.
        /// </summary>
        public void Save(AbstractControllerSettings abstractControllerSettings)
        {
            ProRaceMicroSettings proRaceMicroSettings = (ProRaceMicroSettings)abstractControllerSettings;
            // The slider range 0 to 62 fits in a byte, so the cast loses nothing.
            proRaceMicroSettings.GlobalBrightness = (byte)trcBrightness.Value;
            proRaceMicroSettings.ShowSpeedLimiterPattern = chkSpeedLimiter.Checked;
            // The LEDs are kept from the settings the page was given.
            proRaceMicroSettings.ProRaceMicroLedSettings = controllerSettings.ProRaceMicroLedSettings;
            // Like the LED array above, this is the page's own reference; for the array, that
            // means later edits here also show in the saved settings object.
            proRaceMicroSettings.ShiftLightSettings = controllerSettings.ShiftLightSettings;
        }

        /// <summary>
        /// Stops the periodic sends; a test task already running still finishes and makes its last
        /// send.
        /// </summary>
        public void Unload()
        {
            timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Writes a colour as the RGB triple at index * 3, the layout the evaluator produces; index
        /// 2 fills bytes 6, 7 and 8.
        /// </summary>
        private void SetColor(byte[] data, Color color, int index)
        {
            data[index * 3] = color.R;
            data[index * 3 + 1] = color.G;
            data[index * 3 + 2] = color.B;
        }

        /// <summary>
        /// Inverts the slider for the device: slider 0 gives 62 and 62 gives 0, so a slider value
        /// of 20 gives 42.
        /// </summary>
        internal byte CurrentBrightnessValue => (byte)(62 - trcBrightness.Value);

        /// <summary>
        /// Only the label follows the slider; the value reaches the settings when Save runs.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            lblBrightness.Text = this.trcBrightness.Value.ToString();
        }


        /// <summary>
        /// Maps a point on the 210 × 16 panel to an LED 15 pixels wide, so x from 0 to 209 gives 0
        /// to 13 (x = 100 gives 6). Any point outside returns 15, meaning no LED.
        /// </summary>
        private static int GetLedHitShiftLights(int x, int y)
        {
            if (y >= 0 && y <= 15 && x >= 0 && x <= 209)
            {
                return x / 15;
            }
            return 15;
        }
        private void panelShiftLight_MouseClick(object sender, MouseEventArgs e)
        {
            // Recolours the condition of the clicked LED that is tried first.
            int index = GetLedHitShiftLights(e.X, e.Y);
            // With no entry for the index, or no conditions on it, condition is null and the click
            // does nothing. The pointer off the strip gives 15, which quick config never creates.
            ProRaceMicroLedConditionSettings condition = controllerSettings?.ProRaceMicroLedSettings?.FirstOrDefault(ls => ls.LedIndex == index)?.Conditions.OrderByDescending(c => c.Order).FirstOrDefault();
            if (condition == null)
            {
                return;
            }
            // The dialog opens at the current colour; only the red, green and blue parts of the
            // choice are stored, so alpha is dropped.
            using (ColorDialog colorDialog = new ColorDialog { Color = Color.FromArgb(condition.Red, condition.Green, condition.Blue) })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    condition.Red = colorDialog.Color.R;
                    condition.Green = colorDialog.Color.G;
                    condition.Blue = colorDialog.Color.B;
                    panelShiftLight.Refresh();
                }
            }
        }

        private void panelShiftLight_MouseLeave(object sender, EventArgs e)
        {
            statusText = "";
        }

        private void panelShiftLight_MouseMove(object sender, MouseEventArgs e)
        {
            selectedIndex = GetLedHitShiftLights(e.X, e.Y);
            // Shown 1-based: index 6 reads "Led #7".
            statusText = selectedIndex < 15 ? string.Format("Led #{0}", selectedIndex + 1) : "";
        }

        /// <summary>
        /// Replaces any existing LED entries outright, each with a single condition whose Order is
        /// left at its default.
        /// </summary>
        private void btnQuickConfig_Click(object sender, EventArgs e)
        {
            // Rev lights: the 14 LEDs light green, yellow then red from 50% to 95% of the rpm range.
            controllerSettings.ProRaceMicroLedSettings = Enumerable.Range(0, 14).Select(i => new ProRaceMicroLedSettings
            {
                LedIndex = (byte)i,
                Conditions =
                {
                    new ProRaceMicroLedConditionSettings
                    {
                        // The threshold is 50 + 45 * i / 14: i = 0 gives 50, i = 7 gives 72.5 and
                        // i = 13 about 91.8. Indices 0 to 4 are green, 5 to 9 get red and green,
                        // and 10 to 13 red; blue stays 0. Conditions = { ... } adds to the list
                        // the new entry already holds rather than assigning a new one.
                        Condition = new ConditionSRH { AlwaysTrue = false, DataItem = BririRo.ConfigurationSettings.DataItemSRH.RpmPerc, Criteria1 = CriteriaSRH.GreaterThanEqual, CriteriaValue1 = 50 + 45.0 * i / 14 },
                        Red = (byte)(i < 5 ? 0 : 255),
                        Green = (byte)(i < 10 ? 255 : 0)
                    }
                }
            }).ToArray();
            panelShiftLight.Refresh();
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // Leaves an empty array rather than null, so the evaluator's loop and the click lookup
            // simply find nothing.
            controllerSettings.ProRaceMicroLedSettings = new ProRaceMicroLedSettings[0];
            panelShiftLight.Refresh();
        }

        private void btnInport_Click(object sender, EventArgs e)
        {
            // Only the four fields below are taken from the file; the page's serial, product id
            // and friendly name stay as they are.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                ProRaceMicroSettings importController;
                var serializer = new XmlSerializer(typeof(ProRaceMicroSettings));
                using (var sr = new StreamReader(ofd.FileName))
                using (var xr = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    importController = (ProRaceMicroSettings)serializer.Deserialize(xr);
                }
                controllerSettings.ProRaceMicroLedSettings = importController.ProRaceMicroLedSettings;
                controllerSettings.ShiftLightSettings = importController.ShiftLightSettings;
                controllerSettings.GlobalBrightness = importController.GlobalBrightness;
                controllerSettings.ShowSpeedLimiterPattern = importController.ShowSpeedLimiterPattern;
                // Reloads the slider and box from the imported values; the imported brightness
                // must be 0 to 62 for the slider to accept it.
                LoadSettings(controllerSettings);
            }
        }

        /// <summary>
        /// Writes the whole settings object, identity fields included. GlobalBrightness is the last
        /// loaded or imported value, since slider moves only reach the settings through Save.
        /// </summary>
        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                var serializer = new XmlSerializer(typeof(ProRaceMicroSettings));
                using (var sw = new StreamWriter(sfd.FileName))
                {
                    serializer.Serialize(sw, controllerSettings);
                }
            }
        }


        /// <summary>
        /// Runs on a task thread. For digit d it lights bytes 7d + 1 to 7d + 7 one at a time for
        /// 500 ms each, so digit 0 covers bytes 1 to 7 and digit 2 covers 15 to 21, about 3.5
        /// seconds in all. The timer's sends carry each step to the device, and a final send
        /// follows once all seven bytes are cleared.
        /// </summary>
        private void TestDisplay(object obj)
        {

            int digit = (int)obj;

            //Left 7seg
            if (digit == 0)
            {
                //Top
                TempLedData[1] = 0xff;
                // A 500 ms hold equals the timer period, so each lit byte gets about one tick.
                Thread.Sleep(500);
                TempLedData[1] = 0x00;

                //TOP Left
                TempLedData[2] = 0xff;

                Thread.Sleep(500);  
                TempLedData[2] = 0x00;

                //TOP RIGHT
                TempLedData[3] = 0xff;
                Thread.Sleep(500);  
                TempLedData[3] = 0x00;

                //Middle
                TempLedData[4] = 0xff;
                Thread.Sleep(500);
                TempLedData[4] = 0x00;

                //Bottom left
                TempLedData[5] = 0xff;

                Thread.Sleep(500);
                TempLedData[5] = 0x00;

                //Bottom RIGHT
                TempLedData[6] = 0xff;
                Thread.Sleep(500);
                TempLedData[6] = 0x00;

                //Bottom
                TempLedData[7] = 0xff;
                Thread.Sleep(500);  
                TempLedData[7] = 0x00;
                
                // The timer keeps running after this; only Unload stops it.
                PluginSendCommand(Command.LedControl, TempLedData);
            }
            // middle
            else if (digit == 1)
            {
                // Top
                TempLedData[8] = 0xff;
                Thread.Sleep(500);
                TempLedData[8] = 0x00;

                //TOP Left
                TempLedData[9] = 0xff;

                Thread.Sleep(500);
                TempLedData[9] = 0x00;

                //TOP RIGHT
                TempLedData[10] = 0xff;
                Thread.Sleep(500);
                TempLedData[10] = 0x00;

                //Middle
                TempLedData[11] = 0xff;
                Thread.Sleep(500);
                TempLedData[11] = 0x00;

                //Bottom left
                TempLedData[12] = 0xff;

                Thread.Sleep(500);
                TempLedData[12] = 0x00;

                //Bottom RIGHT
                TempLedData[13] = 0xff;
                Thread.Sleep(500);
                TempLedData[13] = 0x00;

                //Bottom
                TempLedData[14] = 0xff;
                Thread.Sleep(500);
                TempLedData[14] = 0x00;
                PluginSendCommand(Command.LedControl, TempLedData);
            }
            else if (digit == 2)
            {
                //Top
                TempLedData[15] = 0xff;
                Thread.Sleep(500);
               TempLedData[15] = 0x00;

                //TOP Left
                TempLedData[16] = 0xff;

                Thread.Sleep(500);  
                TempLedData[16] = 0x00;

                //TOP RIGHT
                TempLedData[17] = 0xff;
                Thread.Sleep(500); 
                TempLedData[17] = 0x00;

                //Middle
                TempLedData[18] = 0xff;
                Thread.Sleep(500);
                TempLedData[18] = 0x00;

                //Bottom left
                TempLedData[19] = 0xff;

                Thread.Sleep(500);
                TempLedData[19] = 0x00;

                //Bottom RIGHT
                TempLedData[20] = 0xff;
                Thread.Sleep(500);
                TempLedData[20] = 0x00;

                //Bottom
                TempLedData[21] = 0xff;
                Thread.Sleep(500); 
                TempLedData[21] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
           else if (digit == 3)
            {
                // Top
                TempLedData[22] = 0xff;
                Thread.Sleep(500);
                TempLedData[22] = 0x00;

                //TOP Left
                TempLedData[23] = 0xff;

                Thread.Sleep(500);
                TempLedData[23] = 0x00;

                //TOP RIGHT
                TempLedData[24] = 0xff;
                Thread.Sleep(500);
                TempLedData[24] = 0x00;

                //Middle
                TempLedData[25] = 0xff;
                Thread.Sleep(500);
                TempLedData[25] = 0x00;

                //Bottom left
                TempLedData[26] = 0xff;

                Thread.Sleep(500);
                TempLedData[26] = 0x00;

                //Bottom RIGHT
                TempLedData[27] = 0xff;
                Thread.Sleep(500);
                TempLedData[27] = 0x00;

                //Bottom
                TempLedData[28] = 0xff;
                Thread.Sleep(500);
                TempLedData[28] = 0x00;
                PluginSendCommand(Command.LedControl, TempLedData);
            }
            else if (digit == 4)
            {
                //Top
                TempLedData[29] = 0xff;
                Thread.Sleep(500);
                TempLedData[29] = 0x00;

                //TOP Left
                TempLedData[30] = 0xff;

                Thread.Sleep(500);
                TempLedData[30] = 0x00;

                //TOP RIGHT
                TempLedData[31] = 0xff;
                Thread.Sleep(500);
                TempLedData[31] = 0x00;

                //Middle
                TempLedData[32] = 0xff;
                Thread.Sleep(500);
                TempLedData[32] = 0x00;

                //Bottom left
                TempLedData[33] = 0xff;

                Thread.Sleep(500);
                TempLedData[33] = 0x00;

                //Bottom RIGHT
                TempLedData[34] = 0xff;
                Thread.Sleep(500);
                TempLedData[34] = 0x00;

                //Bottom
                TempLedData[35] = 0xff;
                Thread.Sleep(500);
                TempLedData[35] = 0x00;
                PluginSendCommand(Command.LedControl, TempLedData);
            }
            else if (digit == 5)
            {
                //Top
                TempLedData[36] = 0xff;
                Thread.Sleep(500);
                TempLedData[36] = 0x00;

                //TOP Left
                TempLedData[37] = 0xff;

                Thread.Sleep(500);
                TempLedData[37] = 0x00;

                //TOP RIGHT
                TempLedData[38] = 0xff;
                Thread.Sleep(500);
                TempLedData[38] = 0x00;

                //Middle
                TempLedData[39] = 0xff;
                Thread.Sleep(500);
                TempLedData[39] = 0x00;

                //Bottom left
                TempLedData[40] = 0xff;

                Thread.Sleep(500);
                TempLedData[40] = 0x00;

                //Bottom RIGHT
                TempLedData[41] = 0xff;
                Thread.Sleep(500);
                TempLedData[41] = 0x00;

                //Bottom
                TempLedData[42] = 0xff;
                Thread.Sleep(500);
                TempLedData[42] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
        }

        /// <summary>
        /// Indices 10 to 13 light byte 49 + (index - 10), bytes 49 to 52, for 500 ms each and then
        /// send; any other index does nothing.
        /// </summary>
        private void TestDisplay3(object obj)
        {

            int testIndex = (int)obj;


           if (testIndex == 10)
            {
                //DP 0
                TempLedData[49] = 0xff;
                Thread.Sleep(500);
                TempLedData[49] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
            if (testIndex == 11)
            {
                //DP  1
                TempLedData[50] = 0xff;
                Thread.Sleep(500);
                TempLedData[50] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
            if (testIndex == 12)
            {
                //COL 0
                TempLedData[51] = 0xff;
                Thread.Sleep(500);
                TempLedData[51] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
            if (testIndex == 13)
            {
                //COL 1
                TempLedData[52] = 0xff;
                Thread.Sleep(500);
                TempLedData[52] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
        }

        /// <summary>
        /// LEDs 6 to 9 map to RGB triples starting at byte 53 + 3 * (led - 6), so LED 8 uses bytes
        /// 59 to 61. Each channel is lit alone for 500 ms, then the frame is sent once; other
        /// values do nothing.
        /// </summary>
        private void TestDisplay2(object obj)
        {

            int led = (int)obj;

            //Left 

            if (led == 6)
            {
                //R
                TempLedData[53] = 0xff;
                Thread.Sleep(500);
                TempLedData[53] = 0x00;

                //G
                TempLedData[54] = 0xff;
                Thread.Sleep(500);
                TempLedData[54] = 0x00;

                //B
                TempLedData[55] = 0xff;
                Thread.Sleep(500);
                TempLedData[55] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
            if (led == 7)
            {

                //R
                TempLedData[56] = 0xff;
                Thread.Sleep(500);
                TempLedData[56] = 0x00;

                //G
                TempLedData[57] = 0xff;
                Thread.Sleep(500);
                TempLedData[57] = 0x00;

                //B
                TempLedData[58] = 0xff;
                Thread.Sleep(500);
                TempLedData[58] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
            if (led == 8)
            {

                //R
                TempLedData[59] = 0xff;
                Thread.Sleep(500);
                TempLedData[59] = 0x00;

                //G
                TempLedData[60] = 0xff;
                Thread.Sleep(500);
                TempLedData[60] = 0x00;

                //B
                TempLedData[61] = 0xff;
                Thread.Sleep(500);
                TempLedData[61] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }
            if (led == 9)
            {

                //R
                TempLedData[62] = 0xff;
                Thread.Sleep(500);
                TempLedData[62] = 0x00;

                //G
                TempLedData[63] = 0xff;
                Thread.Sleep(500);
                TempLedData[63] = 0x00;

                //B
                TempLedData[64] = 0xff;
                Thread.Sleep(500);
                TempLedData[64] = 0x00;

                PluginSendCommand(Command.LedControl, TempLedData);
            }


          
        }
        //first display
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Due time 0 sends the buffer at once and then every 500 ms. The task gets the display
            // number boxed as its state, which TestDisplay unboxes. A second click while a test
            // runs starts another task on the same buffer.
            int display = 0;
            timer.Change(0, 500);

            Task.Factory.StartNew(this.TestDisplay,display);
        }
        //middle display
        private void btnTest2_Click(object sender, EventArgs e)
        {
            // Same steps with display 1, bytes 8 to 14.
            int display = 1;
            timer.Change(0, 500);

            Task.Factory.StartNew(this.TestDisplay, display);
        }
        //last display
        private void btnTest3_Click(object sender, EventArgs e)
        {
            // Same steps with display 2, bytes 15 to 21.
            int display = 2;
            timer.Change(0, 500);

            Task.Factory.StartNew(this.TestDisplay, display);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                // The timer is not in components, so it is disposed here.
                timer.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The slider's Maximum of 62 is the figure CurrentBrightnessValue subtracts from, and the
        /// 210 × 16 panel matches the bounds GetLedHitShiftLights tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBrightness = new System.Windows.Forms.TabPage();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.chkSpeedLimiter = new System.Windows.Forms.CheckBox();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.trcBrightness = new System.Windows.Forms.TrackBar();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnTest2 = new System.Windows.Forms.Button();
            this.btnTest3 = new System.Windows.Forms.Button();
            this.tabShiftLights = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.panelShiftLight = new System.Windows.Forms.Panel();
            this.btnQuickConfig = new System.Windows.Forms.Button();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.btnInport = new System.Windows.Forms.Button();
            this.btnExportSettings = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.tabControl.SuspendLayout();
            this.tabBrightness.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcBrightness)).BeginInit();
            this.tabShiftLights.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBrightness);
            this.tabControl.Controls.Add(this.tabShiftLights);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(600, 400);
            this.tabControl.TabIndex = 0;
            // 
            // tabBrightness
            // 
            this.tabBrightness.Controls.Add(this.grpBrightness);
            this.tabBrightness.Controls.Add(this.btnTest);
            this.tabBrightness.Controls.Add(this.btnTest2);
            this.tabBrightness.Controls.Add(this.btnTest3);
            this.tabBrightness.Location = new System.Drawing.Point(4, 22);
            this.tabBrightness.Name = "tabBrightness";
            this.tabBrightness.Padding = new System.Windows.Forms.Padding(3);
            this.tabBrightness.Size = new System.Drawing.Size(592, 374);
            this.tabBrightness.TabIndex = 0;
            this.tabBrightness.Text = "Brightness";
            this.tabBrightness.UseVisualStyleBackColor = true;
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.chkSpeedLimiter);
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.Controls.Add(this.trcBrightness);
            this.grpBrightness.Location = new System.Drawing.Point(6, 6);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(580, 110);
            this.grpBrightness.TabIndex = 0;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // chkSpeedLimiter
            // 
            this.chkSpeedLimiter.AutoSize = true;
            this.chkSpeedLimiter.Location = new System.Drawing.Point(10, 75);
            this.chkSpeedLimiter.Name = "chkSpeedLimiter";
            this.chkSpeedLimiter.Size = new System.Drawing.Size(90, 17);
            this.chkSpeedLimiter.TabIndex = 2;
            this.chkSpeedLimiter.Text = "Speed limiter";
            this.chkSpeedLimiter.UseVisualStyleBackColor = true;
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(530, 25);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(13, 13);
            this.lblBrightness.TabIndex = 1;
            this.lblBrightness.Text = "0";
            // 
            // trcBrightness
            // 
            this.trcBrightness.Location = new System.Drawing.Point(10, 20);
            this.trcBrightness.Maximum = 62;
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Size = new System.Drawing.Size(510, 45);
            this.trcBrightness.TabIndex = 0;
            this.trcBrightness.Scroll += new System.EventHandler(this.trcBrightness_Scroll);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(6, 125);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "Test display 1";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnTest2
            // 
            this.btnTest2.Location = new System.Drawing.Point(112, 125);
            this.btnTest2.Name = "btnTest2";
            this.btnTest2.Size = new System.Drawing.Size(100, 23);
            this.btnTest2.TabIndex = 2;
            this.btnTest2.Text = "Test display 2";
            this.btnTest2.UseVisualStyleBackColor = true;
            this.btnTest2.Click += new System.EventHandler(this.btnTest2_Click);
            // 
            // btnTest3
            // 
            this.btnTest3.Location = new System.Drawing.Point(218, 125);
            this.btnTest3.Name = "btnTest3";
            this.btnTest3.Size = new System.Drawing.Size(100, 23);
            this.btnTest3.TabIndex = 3;
            this.btnTest3.Text = "Test display 3";
            this.btnTest3.UseVisualStyleBackColor = true;
            this.btnTest3.Click += new System.EventHandler(this.btnTest3_Click);
            // 
            // tabShiftLights
            // 
            this.tabShiftLights.Controls.Add(this.label7);
            this.tabShiftLights.Controls.Add(this.panelShiftLight);
            this.tabShiftLights.Controls.Add(this.btnQuickConfig);
            this.tabShiftLights.Controls.Add(this.btnDeleteAll);
            this.tabShiftLights.Controls.Add(this.btnInport);
            this.tabShiftLights.Controls.Add(this.btnExportSettings);
            this.tabShiftLights.Location = new System.Drawing.Point(4, 22);
            this.tabShiftLights.Name = "tabShiftLights";
            this.tabShiftLights.Padding = new System.Windows.Forms.Padding(3);
            this.tabShiftLights.Size = new System.Drawing.Size(592, 374);
            this.tabShiftLights.TabIndex = 1;
            this.tabShiftLights.Text = "Shift lights";
            this.tabShiftLights.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Shift lights";
            // 
            // panelShiftLight
            // 
            this.panelShiftLight.Location = new System.Drawing.Point(6, 30);
            this.panelShiftLight.Name = "panelShiftLight";
            this.panelShiftLight.Size = new System.Drawing.Size(210, 16);
            this.panelShiftLight.TabIndex = 1;
            this.panelShiftLight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseClick);
            this.panelShiftLight.MouseLeave += new System.EventHandler(this.panelShiftLight_MouseLeave);
            this.panelShiftLight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseMove);
            // 
            // btnQuickConfig
            // 
            this.btnQuickConfig.Location = new System.Drawing.Point(6, 60);
            this.btnQuickConfig.Name = "btnQuickConfig";
            this.btnQuickConfig.Size = new System.Drawing.Size(100, 23);
            this.btnQuickConfig.TabIndex = 2;
            this.btnQuickConfig.Text = "Quick config";
            this.btnQuickConfig.UseVisualStyleBackColor = true;
            this.btnQuickConfig.Click += new System.EventHandler(this.btnQuickConfig_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(112, 60);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(100, 23);
            this.btnDeleteAll.TabIndex = 3;
            this.btnDeleteAll.Text = "Delete all";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnInport
            // 
            this.btnInport.Location = new System.Drawing.Point(218, 60);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(100, 23);
            this.btnInport.TabIndex = 4;
            this.btnInport.Text = "Import";
            this.btnInport.UseVisualStyleBackColor = true;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnExportSettings
            // 
            this.btnExportSettings.Location = new System.Drawing.Point(324, 60);
            this.btnExportSettings.Name = "btnExportSettings";
            this.btnExportSettings.Size = new System.Drawing.Size(100, 23);
            this.btnExportSettings.TabIndex = 5;
            this.btnExportSettings.Text = "Export";
            this.btnExportSettings.UseVisualStyleBackColor = true;
            this.btnExportSettings.Click += new System.EventHandler(this.btnExportSettings_Click);
            // 
            // ProRaceMicroConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "ProRaceMicroConfig";
            this.Size = new System.Drawing.Size(600, 400);
            this.tabControl.ResumeLayout(false);
            this.tabBrightness.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcBrightness)).EndInit();
            this.tabShiftLights.ResumeLayout(false);
            this.tabShiftLights.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
