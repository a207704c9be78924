using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Settings screen for one DDU-R unit. tabLeds ends up holding nine DDULedConfiguration forms,
    /// and the other handlers find them by position in tabLeds.Controls.
    /// </summary>
    internal class DDUConfig : UserControl, IBaseControllerConfig
    {
        #region Fields
        private DduRSettings controllerSettings;

        /// <summary>
        /// Sends the periodic brightness frame. btnTest_Click pauses it during a test run and
        /// restarts it afterwards with a 1000 ms period.
        /// </summary>
        private readonly System.Threading.Timer timer;
        #endregion

        #region Properties
        private PrecisionSimEngineeringPlugin Plugin { get; set; }
        private SpecifiedDevice specifiedDevice { get; set; }
        public string SerialNumber { get; private set; }
        public int ProductId { get; private set; }
        /// <summary>
        /// Clipboard shared by every condition row on this screen. DDULedCondition's copy button
        /// sets it when its LedIndex is 3, and reads it for LedIndex 0 to 2.
        /// </summary>
        internal DduLedConditionSettings CopiedLedCondition { get; set; } = null;
        /// <summary>
        /// Last frame sent to each shift group, kept by PluginSendCommand. Brightness and All
        /// frames are not kept here.
        /// </summary>
        internal byte[] TempLedData1 { get; set; }
        internal byte[] TempLedData2 { get; set; }
        internal byte[] TempLedData3 { get; set; }
        #endregion

        #region Ctor
        public DDUConfig() => this.InitializeComponent();
        #endregion

        #region Methods

        /// <summary>
        /// The "as" casts give null when the arguments are of another type, and later members then
        /// fail when they use these fields.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractPseControllerSettings controllerSetting, PrecisionSimEngineeringPlugin plugin)
        {
            this.controllerSettings = controllerSetting as DduRSettings;
            this.Plugin = plugin;
            this.specifiedDevice = device as SpecifiedDevice;
        }

        /// <summary>
        /// The trackbar range is 1 to 10, so the result is always 1 to 10.
        /// </summary>
        internal byte CurrentBrightnessValue() => (byte)(this.trcBrightness.Value == 0 ? 0 : this.trcBrightness.Value);

        /// <summary>
        /// The frame goes to the device before it is recorded. Only ShiftLeds1 to ShiftLeds3 are
        /// recorded; other groups are sent and then dropped.
        /// </summary>
        internal void PluginSendCommand(LedsGroups ledsGroup, byte[] data)
        {
            this.specifiedDevice.SendData(data);
            Debug.Print(BitConverter.ToString(data));
            switch (ledsGroup)
            {
                case LedsGroups.ShiftLeds1:
                    {
                        this.TempLedData1 = data;
                        return;
                    }
                case LedsGroups.ShiftLeds2:
                    {
                        this.TempLedData2 = data;
                        return;
                    }
                case LedsGroups.ShiftLeds3:
                    {
                        this.TempLedData3 = data;
                        return;
                    }
            }
        }

        /// <summary>
        /// Four-byte brightness frame: 0xFF, 20, then the trackbar value (1 to 10), then 0. It is
        /// raised on a thread-pool thread, not the UI thread.
        /// </summary>
        private void timer_callback(object state) => this.PluginSendCommand(LedsGroups.Brightness, new byte[4]
        {
            byte.MaxValue,
            (byte) 20,
            this.CurrentBrightnessValue(),
            (byte) 0
        });

        /// <summary>
        /// Runs nine times: index 0, 3, ..., 24 gives index/3 = 0 to 8. So settings.Leds must hold
        /// at least nine entries, or the indexer throws.
        /// </summary>
        private void LoadSettings(DduRSettings settings)
        {
            this.trcBrightness.Value = (int)settings.Brightness;
            // Clearing also removes the designer buttons and the preview panel. This leaves only
            // the forms at Controls[0..8], which Save and the button handlers rely on.
            this.tabLeds.Controls.Clear();
            for (int index = 0; index < 27; index += 3)
            {
                // A Form must have TopLevel false before it can be added to another control's
                // Controls, or WinForms throws ArgumentException.
                DDULedConfiguration control = new DDULedConfiguration()
                {
                    LedSettings = settings.Leds[index / 3],
                    DduConfigScreen = this,
                    Dock = DockStyle.Bottom,
                    TopLevel = false
                };
                this.tabLeds.Controls.Add((Control)control);
            }
        }

        #endregion

        #region File Methods
        /// <summary>
        /// Salvar Alterações
        /// </summary>
        public void Save(AbstractPseControllerSettings abstractControllerSettings)
        {
            // A direct cast, so any other settings type throws InvalidCastException. Leds is
            // rebuilt in tab order and shares the LedSettings objects held by the forms.
            DduRSettings controllerSettings = (DduRSettings)abstractControllerSettings;
            controllerSettings.Brightness = (byte)this.trcBrightness.Value;
            controllerSettings.Leds.Clear();
            for (int index = 0; index < 27; index += 3)
            {
                DDULedConfiguration tabLed = (DDULedConfiguration)this.tabLeds.Controls[index / 3];
                controllerSettings.Leds.Add(tabLed.LedSettings);
            }
        }

        #endregion

        #region Unload
        public void Unload()
        {

        }
        #endregion

        #region Led Color
        /// <summary>
        /// Writes the RGB bytes at offsets 12+index to 14+index. A colour that is not black gets
        /// 128 - brightness*10 added to each channel, clamped at 255. Example: R=200 at brightness
        /// 5 gives 200+78 = 278, clamped to 255. Brightness 10 adds 28.
        /// </summary>
        private void SetColor(byte[] data, Color color, int index)
        {
            data[12 + index] = color.R;
            data[13 + index] = color.G;
            data[14 + index] = color.B;
            // Black stays black, so an off LED is not lit by the boost.
            if ((color.R == (byte)0 && color.G == (byte)0 && color.B == (byte)0) || this.trcBrightness.Value == 0)
                return;
            data[12 + index] = (byte)Math.Min(255, (int)data[12 + index] + (int)(byte)(128 - (int)(byte)this.trcBrightness.Value * 10));
            data[13 + index] = (byte)Math.Min(255, (int)data[13 + index] + (int)(byte)(128 - (int)(byte)this.trcBrightness.Value * 10));
            data[14 + index] = (byte)Math.Min(255, (int)data[14 + index] + (int)(byte)(128 - (int)(byte)this.trcBrightness.Value * 10));
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Resends the stored commands of the first three forms only. No brightness frame is sent
        /// from here.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            DDULedConfiguration control = (DDULedConfiguration)this.tabLeds.Controls[0];
            this.PluginSendCommand(LedsGroups.ShiftLeds1, control.LedSettings.GetCommand());
            control = (DDULedConfiguration)this.tabLeds.Controls[1];
            this.PluginSendCommand(LedsGroups.ShiftLeds2, control.LedSettings.GetCommand());
            control = (DDULedConfiguration)this.tabLeds.Controls[2];
            this.PluginSendCommand(LedsGroups.ShiftLeds3, control.LedSettings.GetCommand());
        }
        /// <summary>
        /// Hit box is x 320 to 394. Rows are 75 px tall with 10 px gaps, starting at y=35: 35..109
        /// gives 10, 120..194 gives 20, 205..279 gives 0, 290..364 gives 30, 375..449 gives 40,
        /// 460..534 gives 50, 545..619 gives 7. Anything else gives -1.
        /// </summary>
        private static int GetLedHit(int x, int y)
        {
            int num1 = 300;
            int num2 = 10;
            int num3 = 35;
            int num4 = 75;
            if (x >= num1 + num2 * 2 + num4 || x < num1 + num2 * 2)
                return -1;
            if (y >= num3 && y < num3 + num4)
                return 10;
            if (y >= num3 + num4 + num2 && y < num3 + num4 * 2 + num2)
                return 20;
            if (y >= num3 + num4 * 2 + num2 * 2 && y < num3 + num4 * 3 + num2 * 2)
                return 0;
            if (y >= num3 + num4 * 3 + num2 * 3 && y < num3 + num4 * 4 + num2 * 3)
                return 30;
            if (y >= num3 + num4 * 4 + num2 * 4 && y < num3 + num4 * 5 + num2 * 4)
                return 40;
            if (y >= num3 + num4 * 5 + num2 * 5 && y < num3 + num4 * 6 + num2 * 5)
                return 50;
            return y >= num3 + num4 * 6 + num2 * 6 && y < num3 + num4 * 7 + num2 * 6 ? 7 : -1;
        }
        /// <summary>
        /// A miss selects every form in turn. Every click ends with a repaint of the preview.
        /// </summary>
        private void panelShiftLight_MouseClick(object sender, MouseEventArgs e)
        {
            int indexClickedLed = DDUConfig.GetLedHit(e.X, e.Y);
            if (indexClickedLed == -1)
            {
                foreach (Control tabPage in this.tabLeds.Controls)
                    ((DDULedConfiguration)tabPage).Select();
            }
            else
            {
                foreach (Control tabPage in this.tabLeds.Controls)
                    ((DDULedConfiguration)tabPage).LedSettings.Conditions.FindIndex((Predicate<DduLedConditionSettings>)(ls => ls.LedIndex == indexClickedLed));
            }
            this.panelShiftLight.Invalidate();
        }
        private void panelShiftLight_MouseLeave(object sender, EventArgs e) => this.panelShiftLight.Invalidate();
        private void panelShiftLight_MouseMove(object sender, MouseEventArgs e) => this.panelShiftLight.Cursor = DDUConfig.GetLedHit(e.X, e.Y) != -1 ? Cursors.Hand : Cursors.Default;
        /// <summary>
        /// The StreamReader detects the encoding from the byte order mark. The reader rejects a DTD
        /// and resolves no external resources. Any failure or a null result leaves the current
        /// settings in place, and no message is shown.
        /// </summary>
        private void btnInport_Click(object sender, EventArgs e)
        {
            if (this.ofd.ShowDialog((IWin32Window)this) != DialogResult.OK)
                return;
            DduRSettings settings = (DduRSettings)null;
            using (StreamReader streamReader = new StreamReader(this.ofd.FileName, true))
            {
                try
                {
                    settings = (DduRSettings)new XmlSerializer(typeof(DduRSettings)).Deserialize(XmlReader.Create((TextReader)streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                }
                catch (Exception ex)
                {
                    return;
                }
                finally
                {
                    streamReader.Close();
                }
            }
            if (settings == null)
                return;
            this.controllerSettings = settings;
            this.LoadSettings(this.controllerSettings);
        }

        /// <summary>
        /// Works on a clone, because Save clears and refills Leds and must not touch the live
        /// controllerSettings. FileMode.Create overwrites an existing file.
        /// </summary>
        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            if (this.sfd.ShowDialog((IWin32Window)this) != DialogResult.OK)
                return;
            DduRSettings controllerSettings = (DduRSettings)this.controllerSettings.Clone();
            this.Save((AbstractPseControllerSettings)controllerSettings);
            try
            {
                using (FileStream fileStream = new FileStream(this.sfd.FileName, FileMode.Create))
                {
                    new XmlSerializer(typeof(DduRSettings)).Serialize((Stream)fileStream, (object)controllerSettings);
                }
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show("File save failed!");
            }
        }
        private void TestDisplay(object obj) => this.PluginSendCommand(LedsGroups.All, (byte[])obj);
        /// <summary>
        /// Stops the timer (-1 is Timeout.Infinite) so brightness frames do not mix with the test
        /// frames. Runs on the UI thread and sleeps 500 ms per condition, so 9 conditions block the
        /// screen for 4.5 s.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            this.timer.Change(-1, -1);
            for (int index = 0; index < 27; index += 3)
            {
                DDULedConfiguration tabLed = (DDULedConfiguration)this.tabLeds.Controls[index / 3];
                foreach (DduLedConditionSettings condition in tabLed.LedSettings.Conditions)
                {
                    TestDisplay((object)condition.GetCommand(tabLed.LedSettings.DefaultColor));
                    Thread.Sleep(500);
                }
            }
            this.timer.Change(1000, 1000);
        }
        private void btnDeleteAllLedsSettings_Click(object sender, EventArgs e)
        {
            for (int index = 0; index < 27; index += 3)
            {
                DDULedConfiguration tabLed = (DDULedConfiguration)this.tabLeds.Controls[index / 3];
                // ToList takes a snapshot; removing from the list while enumerating it would throw
                // InvalidOperationException.
                foreach (DduLedConditionSettings condition in tabLed.LedSettings.Conditions.ToList())
                    tabLed.LedSettings.Conditions.Remove(condition);
            }
        }

        /// <summary>
        /// Preset of three groups. The LedIndex values 0/10/20, 30/40/50 and 7 are the same ones
        /// GetLedHit returns. Each condition gets its own pair of trigger values.
        /// </summary>
        private void btnLedsQuickConfig_Click(object sender, EventArgs e)
        {
            this.LoadSettings(new DduRSettings()
            {
                Brightness = (byte)this.trcBrightness.Value,
                Leds = new List<DduLedSettings>()
        {
          new DduLedSettings(Color.FromArgb((int) byte.MaxValue, (int) byte.MaxValue, 0))
          {
            Conditions = {
              new DduLedConditionSettings(0)
              {
                TriggerValue1 = 0.0f,
                TriggerValue2 = 0.0f
              },
              new DduLedConditionSettings(10)
              {
                TriggerValue1 = new float?(4f),
                TriggerValue2 = new float?(5f)
              },
              new DduLedConditionSettings(20)
              {
                TriggerValue1 = new float?(28f),
                TriggerValue2 = new float?(29f)
              }
            }
          },
          new DduLedSettings(Color.FromArgb(0, (int) byte.MaxValue, 0))
          {
            Conditions = {
              new DduLedConditionSettings(30)
              {
                TriggerValue1 = new float?(8f),
                TriggerValue2 = new float?(9f)
              },
              new DduLedConditionSettings(40)
              {
                TriggerValue1 = new float?(12f),
                TriggerValue2 = new float?(13f)
              },
              new DduLedConditionSettings(50)
              {
                TriggerValue1 = new float?(16f),
                TriggerValue2 = new float?(17f)
              }
            }
          },
          new DduLedSettings(Color.FromArgb(0, 128, byte.MaxValue))
          {
            Conditions = {
              new DduLedConditionSettings(7)
              {
                TriggerValue1 = new float?(21f),
                TriggerValue2 = new float?(27f)
              }
            }
          }
        }
            });
        }
        /// <summary>
        /// Preset of alternating patterns on the first group only; the other two groups have no
        /// conditions.
        /// </summary>
        private void btnSpeedLimiterAlternatePattern_Click(object sender, EventArgs e)
        {
            DduRSettings settings = new DduRSettings()
            {
                Brightness = (byte)this.trcBrightness.Value,
                Leds = new List<DduLedSettings>()
                {
          new DduLedSettings(Color.FromArgb((int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue))
          {
            Conditions = {
              new DduLedConditionSettings(7)
              {
                Alternate = true,
                FlashingRate = (byte) 4,
                TriggerValue1 = new float?(21f),
                TriggerValue2 = new float?(27f),
                Red = (byte) 200,
                Green = (byte) 200,
                Blue = (byte) 200
              },
              new DduLedConditionSettings(15)
              {
                Alternate = true,
                FlashingRate = (byte) 10,
                TriggerValue1 = new float?(26f),
                TriggerValue2 = new float?(27f)
              }
            }
          },
          new DduLedSettings(Color.FromArgb(0, (int) byte.MaxValue, 0)),
          new DduLedSettings(Color.FromArgb(0, 128, byte.MaxValue))
                }
            };

            // Same steps as LoadSettings, so the same nine-entry rule on Leds applies.
            this.trcBrightness.Value = (int)settings.Brightness;
            this.tabLeds.Controls.Clear();
            for (int index = 0; index < 27; index += 3)
            {
                DDULedConfiguration control = new DDULedConfiguration()
                {
                    LedSettings = settings.Leds[index / 3],
                    DduConfigScreen = this,
                    Dock = DockStyle.Bottom,
                    TopLevel = false
                };
                this.tabLeds.Controls.Add((Control)control);
            }
        }
        #endregion
        #region Components
        /// <summary> 
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBrightness = new System.Windows.Forms.TabPage();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.trcBrightness = new System.Windows.Forms.TrackBar();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.tabLeds = new System.Windows.Forms.TabPage();
            this.btnSpeedLimiterAlternatePattern = new System.Windows.Forms.Button();
            this.btnLedsQuickConfig = new System.Windows.Forms.Button();
            this.btnClearAllLedsSettings = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.panelShiftLight = new System.Windows.Forms.Panel();
            this.btnExportSettings = new System.Windows.Forms.Button();
            this.btnInport = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.btnTest = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabBrightness.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.trcBrightness).BeginInit();
            this.tabLeds.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBrightness);
            this.tabControl.Controls.Add(this.tabLeds);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(726, 545);
            this.tabControl.TabIndex = 6;
            // 
            // tabBrightness
            // 
            this.tabBrightness.AutoScroll = true;
            this.tabBrightness.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.tabBrightness.BackColor = System.Drawing.Color.Black;
            this.tabBrightness.Controls.Add(this.grpBrightness);
            this.tabBrightness.Location = new System.Drawing.Point(4, 22);
            this.tabBrightness.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabBrightness.Name = "tabBrightness";
            this.tabBrightness.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabBrightness.Size = new System.Drawing.Size(718, 519);
            this.tabBrightness.TabIndex = 0;
            this.tabBrightness.Text = "Brightness";
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.trcBrightness);
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.ForeColor = System.Drawing.Color.White;
            this.grpBrightness.Location = new System.Drawing.Point(6, 3);
            this.grpBrightness.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.grpBrightness.Size = new System.Drawing.Size(149, 336);
            this.grpBrightness.TabIndex = 0;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // trcBrightness
            // 
            this.trcBrightness.LargeChange = 2;
            this.trcBrightness.Location = new System.Drawing.Point(99, 23);
            this.trcBrightness.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.trcBrightness.Maximum = 10;
            this.trcBrightness.Minimum = 1;
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trcBrightness.Size = new System.Drawing.Size(36, 308);
            this.trcBrightness.TabIndex = 2;
            this.trcBrightness.TickFrequency = 2;
            this.trcBrightness.Value = 5;
            this.trcBrightness.Scroll += new System.EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(11, 19);
            this.lblBrightness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(54, 13);
            this.lblBrightness.TabIndex = 0;
            this.lblBrightness.Text = "Brightness";
            // 
            // tabLeds
            // 
            this.tabLeds.AutoScroll = true;
            this.tabLeds.BackColor = System.Drawing.Color.Black;
            this.tabLeds.Controls.Add(this.btnSpeedLimiterAlternatePattern);
            this.tabLeds.Controls.Add(this.btnLedsQuickConfig);
            this.tabLeds.Controls.Add(this.btnClearAllLedsSettings);
            this.tabLeds.Controls.Add(this.label7);
            this.tabLeds.Controls.Add(this.panelShiftLight);
            this.tabLeds.Location = new System.Drawing.Point(4, 22);
            this.tabLeds.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabLeds.Name = "tabLeds";
            this.tabLeds.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabLeds.Size = new System.Drawing.Size(718, 519);
            this.tabLeds.TabIndex = 1;
            this.tabLeds.Text = "Leds";
            // 
            // btnSpeedLimiterAlternatePattern
            // 
            this.btnSpeedLimiterAlternatePattern.BackColor = System.Drawing.Color.White;
            this.btnSpeedLimiterAlternatePattern.Location = new System.Drawing.Point(4, 56);
            this.btnSpeedLimiterAlternatePattern.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnSpeedLimiterAlternatePattern.Name = "btnSpeedLimiterAlternatePattern";
            this.btnSpeedLimiterAlternatePattern.Size = new System.Drawing.Size(215, 34);
            this.btnSpeedLimiterAlternatePattern.TabIndex = 195;
            this.btnSpeedLimiterAlternatePattern.Text = "Speed Limiter Alternate Pattern";
            this.btnSpeedLimiterAlternatePattern.UseVisualStyleBackColor = false;
            this.btnSpeedLimiterAlternatePattern.Click += new System.EventHandler(this.btnSpeedLimiterAlternatePattern_Click);
            // 
            // btnLedsQuickConfig
            // 
            this.btnLedsQuickConfig.BackColor = System.Drawing.Color.White;
            this.btnLedsQuickConfig.Location = new System.Drawing.Point(224, 14);
            this.btnLedsQuickConfig.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnLedsQuickConfig.Name = "btnLedsQuickConfig";
            this.btnLedsQuickConfig.Size = new System.Drawing.Size(214, 38);
            this.btnLedsQuickConfig.TabIndex = 194;
            this.btnLedsQuickConfig.Text = "Leds Quick Config";
            this.btnLedsQuickConfig.UseVisualStyleBackColor = false;
            this.btnLedsQuickConfig.Click += new System.EventHandler(this.btnLedsQuickConfig_Click);
            // 
            // btnClearAllLedsSettings
            // 
            this.btnClearAllLedsSettings.BackColor = System.Drawing.Color.White;
            this.btnClearAllLedsSettings.Location = new System.Drawing.Point(4, 14);
            this.btnClearAllLedsSettings.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnClearAllLedsSettings.Name = "btnClearAllLedsSettings";
            this.btnClearAllLedsSettings.Size = new System.Drawing.Size(215, 38);
            this.btnClearAllLedsSettings.TabIndex = 192;
            this.btnClearAllLedsSettings.Text = "Delete All Leds";
            this.btnClearAllLedsSettings.UseVisualStyleBackColor = false;
            this.btnClearAllLedsSettings.Click += new System.EventHandler(this.btnDeleteAllLedsSettings_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(368, 276);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 59;
            this.label7.Text = "Preview";
            // 
            // panelShiftLight
            // 
            this.panelShiftLight.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelShiftLight.Location = new System.Drawing.Point(318, 32);
            this.panelShiftLight.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.panelShiftLight.Name = "panelShiftLight";
            this.panelShiftLight.Size = new System.Drawing.Size(171, 223);
            this.panelShiftLight.TabIndex = 0;
            this.panelShiftLight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseClick);
            this.panelShiftLight.MouseLeave += new System.EventHandler(this.panelShiftLight_MouseLeave);
            this.panelShiftLight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseMove);
            // 
            // btnExportSettings
            // 
            this.btnExportSettings.BackColor = System.Drawing.Color.White;
            this.btnExportSettings.Location = new System.Drawing.Point(590, 559);
            this.btnExportSettings.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnExportSettings.Name = "btnExportSettings";
            this.btnExportSettings.Size = new System.Drawing.Size(132, 33);
            this.btnExportSettings.TabIndex = 132;
            this.btnExportSettings.Text = "Export";
            this.btnExportSettings.UseVisualStyleBackColor = false;
            this.btnExportSettings.Click += new System.EventHandler(this.btnExportSettings_Click);
            // 
            // btnInport
            // 
            this.btnInport.BackColor = System.Drawing.Color.White;
            this.btnInport.Location = new System.Drawing.Point(452, 559);
            this.btnInport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(132, 33);
            this.btnInport.TabIndex = 131;
            this.btnInport.Text = "Import";
            this.btnInport.UseVisualStyleBackColor = false;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(0, 599);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(108, 47);
            this.btnTest.TabIndex = 133;
            this.btnTest.Text = "Test Leds";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // DDUConfig
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnExportSettings);
            this.Controls.Add(this.btnInport);
            this.Controls.Add(this.btnTest);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "DDUConfig";
            this.Size = new System.Drawing.Size(726, 645);
            this.tabControl.ResumeLayout(false);
            this.tabBrightness.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.trcBrightness).EndInit();
            this.tabLeds.ResumeLayout(false);
            this.tabLeds.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBrightness;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.TabPage tabLeds;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnExportSettings;
        private System.Windows.Forms.Button btnInport;
        private System.Windows.Forms.Button btnClearAllLedsSettings;
        private System.Windows.Forms.Button btnLedsQuickConfig;
        private System.Windows.Forms.Button btnSpeedLimiterAlternatePattern;

        /// <summary>
        /// Gives the same value as CurrentBrightnessValue, always 1 to 10.
        /// </summary>
        private byte GetBrightnessByte()
        {
            return (byte)(this.trcBrightness.Value == 0 ? 0U : ((uint)this.trcBrightness.Value));
        }
        #endregion
    }
}
