/*
 * Configuration panel for one board with buttons. Initialize binds it to a device and loads the
 * board's settings, or builds defaults for it. The settings go into the brightness bar, 32 toggle
 * boxes, 16 encoder boxes, the polling list and the display-group list. Initialize then saves them
 * back and subscribes to the process-wide button event. Save is the one write path: it registers
 * serial and product id with the plugin, copies brightness and button masks from the controls into
 * the settings object, and has the plugin persist it. CurrentProfile, the display-group buttons
 * and Initialize all go through Save. Most members rely on fields that only Initialize sets, so it
 * must run first, and Unload must follow it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.UsbLibrary;
using BririRo.Common.Framework.Keys;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal partial class ControllerConfigForm : UserControl
    {
        #region Variable declarations
        /// <summary>
        /// The one settings object this panel edits. Initialize sets it, and every later Save,
        /// including those from CurrentProfile and the display-group buttons, writes the controls
        /// into this same instance.
        /// </summary>
        NordaNorControllerSettings controllerSettings;
        /// <summary>
        /// Set only by Initialize. Save, NotifyChangesToDisplays and DoTestDisplay call through it,
        /// so they throw NullReferenceException if they run before Initialize.
        /// </summary>
        NordaNorControllerPlugin plugin;
        private readonly System.Threading.Timer timer;
        /// <summary>
        /// Key for this panel: only button presses whose device serial equals this value are
        /// handled, and the test display looks the board up by it.
        /// </summary>
        String serialNumber;
        /// <summary>
        /// Copied from the device in Initialize. Save puts it into the device map entry, and Export
        /// writes it into the file's brightness entry. It stays 0 before Initialize.
        /// </summary>
        int productId;
        #endregion

        #region Properties

        private NordaNorControllerPlugin Plugin
        {
            get
            {
                return this.plugin;
            }
            set
            {
                this.plugin = value;
            }
        }

        /// <summary>
        /// Null until Initialize copies the device serial in; the private setter is never used,
        /// Initialize writes the field directly.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            private set
            {
                this.serialNumber = value;
            }
        }

        public int ProductId
        {
            get
            {
                return this.productId;
            }
            private set
            {
                this.productId = value;
            }
        }

        #endregion

        #region Special methods

        /// <summary>
        /// Only builds the controls. The panel has no board, settings or plugin until Initialize
        /// runs.
        /// </summary>
        public ControllerConfigForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Binds the panel to one board. Order matters here: the polling list is filled before its
        /// text is set, the settings are read or defaulted before the brightness bar is set, and
        /// Save runs before the button event is subscribed. Every call must be paired with Unload.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractNordaNorControllerSettings controllerSetting, NordaNorControllerPlugin plugin)
        {
            // Colors come from application-wide constants. Only the panel itself and its three tab
            // pages are set; child controls take these colors through WinForms ambient inheritance
            // unless they set their own.
            this.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;
            this.tabPageBrigtness.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.tabPageBrigtness.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;
            this.tabPageButtons.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.tabPageButtons.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;
            this.tabPageData.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.tabPageData.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;

            // The list always holds "10ms" to "100ms" in steps of 10.
            this.cmbPollingInverval.Items.Clear();
            for (int i = 10; i <= 100; i += 10)
            {
                this.cmbPollingInverval.Items.Add("" + i + "ms");
            }
            // The text can hold a saved interval that is not in the list. It must keep the form
            // "<number>ms", because the publish interval below is parsed back from it by stripping
            // "ms".
            this.cmbPollingInverval.Text = "" + ((controllerSetting as NordaNorControllerSettings)?.PollingInterval ?? 0) + "ms";

            // `as` gives null for any other settings type, including the no-buttons kind. Defaults
            // are then built for this serial and product id.
            NordaNorControllerSettings settings = controllerSetting as NordaNorControllerSettings;
            // Plugin must be set before the Save call below, which registers the device and
            // persists settings through it.
            this.Plugin = plugin;

            // Both values must be set before Save, which builds the device map entry from them.
            serialNumber = device.SerialNumber;
            productId = device.ProductId;
            
            if (settings == null)
            {
                // The direct cast throws InvalidCastException if CreateInstance returns another
                // settings type for this product id.
                settings = (NordaNorControllerSettings)AbstractNordaNorControllerSettings.CreateInstance(productId, serialNumber);
            }
            // Kept for CurrentProfile and the New, Edit and Delete buttons, which all save into
            // this same object.
            this.controllerSettings = settings;

            // LoadSettings runs before the brightness block below. Any level it took from
            // BrightnessSettings is then overwritten by settings.Brightness, or by 1 when that
            // level is out of range.
            this.LoadSettings(settings);
            // settings is never null at this point, so the display-group list and its button panel
            // come out enabled.
            this.LoadDisplayGroups(settings);

            // The range is set before Value is assigned; TrackBar throws
            // ArgumentOutOfRangeException for a value outside Minimum..Maximum.
            this.trcBrightness.Enabled = true;
            this.trcBrightness.Minimum = 1;
            this.trcBrightness.Maximum = 8;
            // Levels of 0 or less, or above 8, fall back to 1 instead of reaching the TrackBar.
            if ( settings.Brightness > 0 && settings.Brightness <= 8 )
            {
                this.trcBrightness.Value = settings.Brightness; 
                this.trcBrightness.Value = settings.Brightness;
                this.lblBrightness.Text = trcBrightness.Value.ToString();
            }
            else
            {
                this.trcBrightness.Value = 1;
                this.trcBrightness.Value = 1;
                this.lblBrightness.Text = trcBrightness.Value.ToString();
            }

            // The settings are written straight back, so opening the panel for a board without
            // settings persists the defaults.
            this.Save(settings);

            Logger.SingleInstance.Debug("LED.Initialize - Subscribing to: " + device.SerialNumber);
            // Process-wide event: the server keeps a reference to this panel until Unload removes
            // the handler, and every open panel receives every press.
            GlobalNotificationServer.SingleInstance.ButtonPressed += new Common.Framework.Keys.ButtonPressedEventHandler(NotificationServer_ButtonPressed);
            // publishInterval is static on the server type, so the panel initialized last sets the
            // interval for all boards. For example, "30ms" becomes 30.
            GlobalNotificationServer.publishInterval = System.Convert.ToInt32(cmbPollingInverval.Text.Replace("ms", ""));
            // Runs after LoadSettings and Save, so the first log line lists the boxes as the
            // settings checked them, together with the stored polling interval.
            UpdateButtonDataDisplay(settings);
            Logger.SingleInstance.Debug("LED.Initialized - Plugin: " + plugin.Name + " is subscribed -  " + device.SerialNumber);
        }
        
        /// <summary>
        /// Removing a handler that was never added has no effect, so calling this more than once
        /// does no harm.
        /// </summary>
        public void Unload()
        {
            Logger.SingleInstance.Debug("Unsubscribing");
            GlobalNotificationServer.SingleInstance.ButtonPressed -= NotificationServer_ButtonPressed;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Only writes a debug line and changes no state.
        /// </summary>
        private void timer_callback(Object state)
        {
            Logger.SingleInstance.Debug("LED.timer_callback");
        }

        /// <summary>
        /// Runs on the notification server's thread. Invoke moves the work onto the UI thread and
        /// blocks the caller until the delegate finishes.
        /// </summary>
        private void NotificationServer_ButtonPressed(object sender, ButtonData buttonData)
        {
            // Invoke on a disposed control throws ObjectDisposedException.
            if (!this.IsDisposed)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Presses from other boards are dropped here, because all panels share the one
                    // event. The comparison is case-sensitive.
                    if (buttonData.SpecifiedDevice != null && String.Compare(serialNumber, buttonData.SpecifiedDevice.SerialNumber) == 0 )
                    {
                        // Process the moving average button press computation
                        PluginUtilities.ProcessButtonStateAndMovingAverage(buttonData);
                        // One line per press, for example ButtonNumber 5, Status true and
                        // EventInterval 12.4 give "Button 5 on, 12 ms". The "0" format rounds the
                        // interval to a whole number. The line is built after
                        // ProcessButtonStateAndMovingAverage, so it shows buttonData as that call
                        // leaves it.
                        this.txtButtonsLog.AppendText("Button " + buttonData.ButtonNumber + (buttonData.Status ? " on" : " off") + ", " + buttonData.EventInterval.ToString("0") + " ms" + Environment.NewLine);

                        // Logging errors are swallowed so that a malformed button record does not
                        // throw out of Invoke into the server's thread. The return only ends this
                        // delegate.
                        try
                        {
                            // SpecifiedDevice is already known to be non-null from the outer
                            // check. The empty test keeps records without a serial out of the
                            // debug log.
                            if (!String.IsNullOrEmpty(buttonData.SpecifiedDevice.SerialNumber))
                            {
                                // The timestamp uses a 12-hour hour field and ten-thousandths of a
                                // second, for example 03:07:15.1234.
                                Logger.SingleInstance.Debug(DateTime.Now.ToString("hh:mm:ss.ffff") + ": " + buttonData.SpecifiedDevice.SerialNumber + " - ButtonPressed interval : " + buttonData.EventInterval + " : " + buttonData.InButtons.ToString() + " : Status = " + buttonData.Status);
                            }
                        }
                        catch (Exception)
                        {
                            return;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Registers serial and product id with the plugin, then fills the settings object.
        /// SaveLeds and SaveButtons must run before SaveSettings so that what they store is what
        /// gets persisted.
        /// </summary>
        public void Save(NordaNorControllerSettings controllerSettings)
        {
            // A fresh device record that carries only serial and product id; its other members
            // keep their defaults.
            SpecifiedDevice spec = new SpecifiedDevice();
            spec.SerialNumber = serialNumber;
            spec.ProductId = productId;
            // No local named plugin exists here, so the field is passed: the plugin receives
            // itself as the second argument.
            this.Plugin.SetDeviceMapAndProductID(spec, plugin);
            this.SaveLeds(controllerSettings);
            this.SaveButtons(controllerSettings);
            this.Plugin.SaveSettings(controllerSettings);
        }

        /// <summary>
        /// The board's settings with what the panel shows written into them.
        /// </summary>
        public NordaNorControllerSettings CurrentProfile
        {
            get
            {
                // Reading this property persists the settings and re-registers the device map
                // entry each time. Two reads in a row save twice.
                this.Save(this.controllerSettings);
                return this.controllerSettings;
            }
        }

        private void SaveLeds(NordaNorControllerSettings settings)
        {
            // The bar range is 1..8, so the byte cast keeps the value. This is the field
            // Initialize reads back into the bar.
            settings.Brightness = (byte)this.trcBrightness.Value;
        }

        /// <summary>
        /// Toggle box i is bit i%8 of toggle row i/8+1; encoder box k takes inputs 2k+1 and 2k+2,
        /// bits 2k and 2k+1 of the encoder rows. The polling interval is the list's "<number>ms".
        /// </summary>
        private void SaveButtons(NordaNorControllerSettings settings)
        {
            // BitConverter.GetBytes uses the machine byte order. On a little-endian machine a mask
            // of 0x00000201 (boxes 01 and 10) gives Row1 0x01 and Row2 0x02. LoadSettings rebuilds
            // the word with BitConverter.ToUInt32 in the same order, so a save and load round trip
            // restores the boxes.
            byte[] toggles = BitConverter.GetBytes(PluginUtilities.Mask(this.ToggleBoxes));
            // Each checked encoder box sets two adjacent bits. For example, box 03-04 (k = 1) sets
            // bits 2 and 3, so RotaryEncodersRow1 gets 0x0C.
            byte[] encoders = BitConverter.GetBytes(PluginUtilities.EncoderInputs(PluginUtilities.Mask(this.EncoderBoxes)));
            settings.ToggleSwitchesRow1 = toggles[0];
            settings.ToggleSwitchesRow2 = toggles[1];
            settings.ToggleSwitchesRow3 = toggles[2];
            settings.ToggleSwitchesRow4 = toggles[3];
            settings.RotaryEncodersRow1 = encoders[0];
            settings.RotaryEncodersRow2 = encoders[1];
            settings.RotaryEncodersRow3 = encoders[2];
            settings.RotaryEncodersRow4 = encoders[3];
            int pollingInterval;
            // Text that does not parse, such as "fast" or an empty box, leaves PollingInterval as
            // it was.
            if (int.TryParse(this.cmbPollingInverval.Text.Replace("ms", ""), out pollingInterval))
            {
                // The byte cast keeps only the low 8 bits, so "300ms" is stored as 44 and negative
                // numbers wrap as well.
                settings.PollingInterval = (byte)pollingInterval;
            }
        }

        /// <summary>
        /// The buttons log starts with the board's button configuration.
        /// </summary>
        private void UpdateButtonDataDisplay(NordaNorControllerSettings settings)
        {
            // Uses each checked box's Text, for example "Toggle switches: 01, 05; rotary encoders:
            // 03-04; polling 30 ms". An empty selection leaves an empty list between the labels.
            this.txtButtonsLog.AppendText("Toggle switches: " + string.Join(", ", this.ToggleBoxes.Where(box => box.Checked).Select(box => box.Text))
                + "; rotary encoders: " + string.Join(", ", this.EncoderBoxes.Where(box => box.Checked).Select(box => box.Text))
                + "; polling " + settings.PollingInterval + " ms" + Environment.NewLine);
        }

        /// <summary>
        /// A new array is built on each access, in input order 01..32. Index i matches bit i of the
        /// toggle word in LoadSettings and SaveButtons.
        /// </summary>
        private CheckBox[] ToggleBoxes => new[] { chkToggle01, chkToggle02, chkToggle03, chkToggle04, chkToggle05, chkToggle06, chkToggle07, chkToggle08, chkToggle09, chkToggle10, chkToggle11, chkToggle12, chkToggle13, chkToggle14, chkToggle15, chkToggle16, chkToggle17, chkToggle18, chkToggle19, chkToggle20, chkToggle21, chkToggle22, chkToggle23, chkToggle24, chkToggle25, chkToggle26, chkToggle27, chkToggle28, chkToggle29, chkToggle30, chkToggle31, chkToggle32 };

        /// <summary>
        /// Also rebuilt on each access. Index k covers inputs 2k+1 and 2k+2, and bits 2k and 2k+1
        /// of the encoder word.
        /// </summary>
        private CheckBox[] EncoderBoxes => new[] { chkRotaryEncoder0102, chkRotaryEncoder0304, chkRotaryEncoder0506, chkRotaryEncoder0708, chkRotaryEncoder0910, chkRotaryEncoder1112, chkRotaryEncoder1314, chkRotaryEncoder1516, chkRotaryEncoder1718, chkRotaryEncoder1920, chkRotaryEncoder2122, chkRotaryEncoder2324, chkRotaryEncoder2526, chkRotaryEncoder2728, chkRotaryEncoder2930, chkRotaryEncoder3132 };

        #endregion Event handlers


        /// <summary>
        /// The checkbox arguments run in input order: 32 single toggles, then 16 encoder boxes,
        /// each covering a pair of inputs. The boxes then show the settings' button rows.
        /// </summary>
        private void LoadSettings(NordaNorControllerSettings settings)
        {
            // The boxes are passed by ref, so the helper can replace the field instances.
            // ToggleBoxes and EncoderBoxes read the fields afresh and see any replacement.
            PluginUtilities.PopulateToggleButtonNumbers(ref chkToggle01, ref chkToggle02, ref chkToggle03, ref chkToggle04, ref chkToggle05, ref chkToggle06, ref chkToggle07, ref chkToggle08, ref chkToggle09, ref chkToggle10, ref chkToggle11, ref chkToggle12, ref chkToggle13, ref chkToggle14, ref chkToggle15, ref chkToggle16, ref chkToggle17, ref chkToggle18, ref chkToggle19, ref chkToggle20, ref chkToggle21, ref chkToggle22, ref chkToggle23, ref chkToggle24, ref chkToggle25, ref chkToggle26, ref chkToggle27, ref chkToggle28, ref chkToggle29, ref chkToggle30, ref chkToggle31, ref chkToggle32);

            PluginUtilities.PopulateRotaryEncoderButtonNumbers(ref chkRotaryEncoder0102, ref chkRotaryEncoder0304, ref chkRotaryEncoder0506, ref chkRotaryEncoder0708, ref chkRotaryEncoder0910, ref chkRotaryEncoder1112, ref chkRotaryEncoder1314, ref chkRotaryEncoder1516, ref chkRotaryEncoder1718, ref chkRotaryEncoder1920, ref chkRotaryEncoder2122, ref chkRotaryEncoder2324, ref chkRotaryEncoder2526, ref chkRotaryEncoder2728, ref chkRotaryEncoder2930, ref chkRotaryEncoder3132);

            // The toggle and encoder boxes show the board's button configuration.
            uint toggles = BitConverter.ToUInt32(new[] { settings.ToggleSwitchesRow1, settings.ToggleSwitchesRow2, settings.ToggleSwitchesRow3, settings.ToggleSwitchesRow4 }, 0);
            // Both words are assembled with Row1 as the lowest byte on a little-endian machine,
            // matching the split in SaveButtons.
            uint encoders = BitConverter.ToUInt32(new[] { settings.RotaryEncodersRow1, settings.RotaryEncodersRow2, settings.RotaryEncodersRow3, settings.RotaryEncodersRow4 }, 0);
            CheckBox[] toggleBoxes = this.ToggleBoxes;
            for (int i = 0; i < toggleBoxes.Length; i++)
            {
                // For example, Row1 0x05 sets bits 0 and 2, which checks boxes 01 and 03. Setting
                // Checked raises CheckedChanged only when the state changes, so the shared toggle
                // handler runs once for each box that flips.
                toggleBoxes[i].Checked = (toggles & (1u << i)) != 0;
            }
            CheckBox[] encoderBoxes = this.EncoderBoxes;
            for (int i = 0; i < encoderBoxes.Length; i++)
            {
                // An encoder box is checked when either of its two bits is set. With encoders
                // 0x04, box 03-04 (i = 1, mask 0x0C) is checked and box 01-02 (mask 0x03) is not.
                encoderBoxes[i].Checked = (encoders & (3u << (2 * i))) != 0;
            }

            // An imported file carries a board's brightness.
            ledBrightness brightness = settings.BrightnessSettings.FirstOrDefault();
            // FirstOrDefault takes the first entry whatever its serial or product id. A level
            // outside 1..8 leaves the bar as it was.
            if (brightness != null && brightness.Brightness >= 1 && brightness.Brightness <= 8)
            {
                this.trcBrightness.Value = brightness.Brightness;
                this.lblBrightness.Text = trcBrightness.Value.ToString();
            }
        }

        private void display_SomethingChanged(object sender, EventArgs e)
        {
            this.NotifyChangesToDisplays();
        }

        #region Controller test button

        /// <summary>
        /// The test runs on a thread-pool thread so device I/O does not block the UI. DoTestDisplay
        /// therefore must not touch any control.
        /// </summary>
        private void control_TestButtonClicked(object sender, NordaNorTestClickedEventArgs e)
        {
            // The handler returns at once. DoTestDisplay ignores the state argument and looks the
            // board up by this panel's serialNumber.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoTestDisplay), e.Device);
        }

        /// <summary>
        /// Does nothing when the board is not in LedDevices, has no open device, or is not a NordaNor
        /// product.
        /// </summary>
        private void DoTestDisplay(object state)
        {
            // A null entry passes the cast and is caught by the check below. An entry of another
            // type throws InvalidCastException on the pool thread.
            ledDevice nordaNorController = (ledDevice)this.Plugin.LedDevices[serialNumber];

            if (nordaNorController != null && nordaNorController.Device != null)
            {
                if ( nordaNorController.ProductID == NordaNorControllerPlugin.PRODUCT_ID )
                {
                    nordaNorController.Device.RunMatrixTest(0, 1);
                }
            }
        }

        #endregion

        #region Controller's data items

        /// <summary>
        /// Null settings disable both the list and the button panel and leave the list empty.
        /// </summary>
        private void LoadDisplayGroups(NordaNorControllerSettings controllerSettings)
        {
            this.panelDisplaysSettings.Enabled = (controllerSettings != null);

            // The list is rebuilt from scratch on each call, so changes made through New, Edit or
            // Delete appear only after this reload.
            this.listDisplayGroups.SelectedItems.Clear();
            this.listDisplayGroups.Items.Clear();
            this.listDisplayGroups.Enabled = (controllerSettings != null);

            if (controllerSettings != null)
            {
                // DisplayGroups must not be null; foreach over a null collection throws
                // NullReferenceException.
                foreach (var displayGroup in controllerSettings.DisplayGroups)
                {
                    this.listDisplayGroups.Items.Add(this.CreateListViewItem(displayGroup));
                }

                // The first item is selected after sorting, so it is the first in sort order, not
                // the first in DisplayGroups.
                this.listDisplayGroups.Sort();
                if (this.listDisplayGroups.Items.Count > 0)
                {
                    // Selecting the item raises SelectedIndexChanged, which enables Edit and
                    // Delete. An empty list leaves them as they were.
                    this.listDisplayGroups.Items[0].Selected = true;
                }
            }
        }

        private ListViewItem CreateListViewItem(DisplayGroupSettingsNordaNor displayGroup)
        {
            var lvItem = new ListViewItem();
            lvItem.Text = displayGroup.Name;
            // Tag carries the settings object itself, so the item can be mapped back to its
            // display group.
            lvItem.Tag = displayGroup;

            // A report time or brightness of zero or less shows as an empty cell, not as "0ms" or
            // "0".
            lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, (displayGroup.ReportTime > 0) ? ("" + displayGroup.ReportTime + "ms") : ""));
            lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, displayGroup.BrightnessLevel > 0 ? displayGroup.BrightnessLevel.ToString() : ""));

            lvItem.ImageIndex = 0;

            // Three lines: name, media names, button id. The tooltip only shows because
            // ShowItemToolTips is enabled in the designer.
            lvItem.ToolTipText = String.Format("{0}{1}Media name: {2}{3}Buttons ID: {4}",
                displayGroup.Name, Environment.NewLine,
                displayGroup.MediaNames, Environment.NewLine,
                displayGroup.ButtonID);

            return lvItem;
        }

        #endregion

        #region Settings of button's leds

        /// <summary>
        /// One handler is shared by all 16 encoder boxes; sender tells which one changed.
        /// </summary>
        private void chkRotaryEncoder_CheckedChanged(object sender, EventArgs e)
        {
            // All 16 encoder boxes go by ref in input order, so the helper can read and change any
            // of them while it handles sender.
            PluginUtilities.chkRotaryEncoder_CheckedChanged(sender, ref chkRotaryEncoder0102, ref chkRotaryEncoder0304, ref chkRotaryEncoder0506, ref chkRotaryEncoder0708, ref chkRotaryEncoder0910, ref chkRotaryEncoder1112, ref chkRotaryEncoder1314, ref chkRotaryEncoder1516, ref chkRotaryEncoder1718, ref chkRotaryEncoder1920, ref chkRotaryEncoder2122, ref chkRotaryEncoder2324, ref chkRotaryEncoder2526, ref chkRotaryEncoder2728, ref chkRotaryEncoder2930, ref chkRotaryEncoder3132);
        }

        /// <summary>
        /// One handler is shared by all 32 toggle boxes; sender tells which one changed.
        /// </summary>
        private void chkToggle_CheckedChanged(object sender, EventArgs e)
        {
            // All 32 toggle boxes go by ref in input order, so the helper can read and change any
            // of them while it handles sender.
            PluginUtilities.chkToggle_CheckedChanged(sender, ref chkToggle01, ref chkToggle02, ref chkToggle03, ref chkToggle04, ref chkToggle05, ref chkToggle06, ref chkToggle07, ref chkToggle08, ref chkToggle09, ref chkToggle10, ref chkToggle11, ref chkToggle12, ref chkToggle13, ref chkToggle14, ref chkToggle15, ref chkToggle16, ref chkToggle17, ref chkToggle18, ref chkToggle19, ref chkToggle20, ref chkToggle21, ref chkToggle22, ref chkToggle23, ref chkToggle24, ref chkToggle25, ref chkToggle26, ref chkToggle27, ref chkToggle28, ref chkToggle29, ref chkToggle30, ref chkToggle31, ref chkToggle32);
        }

        /// <summary>
        /// Lights the board serial as digits on the LED arrays. The arrays and toggle lists are
        /// static on PluginUtilities, so this overwrites whatever any other panel placed there.
        /// </summary>
        private void btnSerialNumber_Click(object sender, EventArgs e)
        {
            // Every byte of all 16 arrays starts as 0x80. A byte keeps that value only if no
            // serial character reaches it.
            for (int i = 0; i < 8; i++)
            {
                PluginUtilities.ledArray0102[i] = 0x80;
                PluginUtilities.ledArray0304[i] = 0x80;
                PluginUtilities.ledArray0506[i] = 0x80;
                PluginUtilities.ledArray0708[i] = 0x80;
                PluginUtilities.ledArray0910[i] = 0x80;
                PluginUtilities.ledArray1112[i] = 0x80;
                PluginUtilities.ledArray1314[i] = 0x80;
                PluginUtilities.ledArray1516[i] = 0x80;
                PluginUtilities.ledArray1718[i] = 0x80;
                PluginUtilities.ledArray1920[i] = 0x80;
                PluginUtilities.ledArray2122[i] = 0x80;
                PluginUtilities.ledArray2324[i] = 0x80;
                PluginUtilities.ledArray2526[i] = 0x80;
                PluginUtilities.ledArray2728[i] = 0x80;
                PluginUtilities.ledArray2930[i] = 0x80;
                PluginUtilities.ledArray3132[i] = 0x80;
            }
            // Toggle states are cleared so they cannot mix with the serial pattern.
            PluginUtilities.ledEvenToggle.Clear();
            PluginUtilities.ledOddToggle.Clear();

            // A null serial throws ArgumentNullException here. An empty serial leaves only the
            // 0x80 preset.
            byte[] b = System.Text.Encoding.UTF8.GetBytes(serialNumber);

            // For a serial of odd length, the last byte's low nibble stays 0. For example, "123"
            // ends with byte 1 = 0x30, because the high-nibble write masks off the 0x80 preset and
            // no odd character follows.
            for ( int i = 0; i < b.Length; i++ )
            {
                // Subtracting 0x30 turns '0'..'9' into 0..9. Other characters wrap around in the
                // byte cast: '-' gives 0xFD and 'A' gives 0x11, which is not a single digit.
                byte bb = (byte) (b[i] - (byte) 0x30);
                // Two characters share one byte and each array holds 8 bytes, so each array takes
                // 16 characters. For example, character 19 gives ledarray 9, which is
                // ledArray0304[1], low nibble.
                int ledarray = i / 2;

                // Each later branch subtracts its starting index (8, 16, … 120) to get a 0..7
                // position. Characters from index 256 on reach no branch and are dropped.
                if (ledarray < 8)
                {
                    // Even positions go to the high nibble and odd positions to the low nibble.
                    // The even character must be written first, because the odd write only ORs
                    // into the byte.
                    if (i % 2 == 0)
                    {
                        // The high nibble is replaced, so the 0x80 preset is cleared. With serial
                        // "1234", byte 0 becomes 0x10 here and then 0x12 after '2'.
                        PluginUtilities.ledArray0102[ledarray] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray0102[ledarray] & 0x0F));
                    }
                    else
                    {
                        // A plain OR. A value above 9 also sets bits in the high nibble.
                        PluginUtilities.ledArray0102[ledarray] = (byte)(PluginUtilities.ledArray0102[ledarray] | bb);
                    }
                }
                else if (ledarray < 16)
                {
                    // The same nibble packing as in the first array, offset by 8 so that
                    // characters 16 to 31 land in bytes 0..7.
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray0304[ledarray - 8] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray0304[ledarray - 8] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray0304[ledarray - 8] = (byte)(PluginUtilities.ledArray0304[ledarray - 8] | bb);
                    }
                }
                else if (ledarray < 24)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray0506[ledarray - 16] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray0506[ledarray - 16] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray0506[ledarray - 16] = (byte)(PluginUtilities.ledArray0506[ledarray - 16] | bb);
                    }
                }
                else if (ledarray < 32)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray0708[ledarray - 24] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray0708[ledarray - 24] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray0708[ledarray - 24] = (byte)(PluginUtilities.ledArray0708[ledarray - 24] | bb);
                    }
                }
                else if (ledarray < 40)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray0910[ledarray - 32] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray0910[ledarray - 32] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray0910[ledarray - 32] = (byte)(PluginUtilities.ledArray0910[ledarray - 32] | bb);
                    }
                }
                else if (ledarray < 48)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray1112[ledarray - 40] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray1112[ledarray - 40] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray1112[ledarray - 40] = (byte)(PluginUtilities.ledArray1112[ledarray - 40] | bb);
                    }
                }
                else if (ledarray < 56)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray1314[ledarray - 48] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray1314[ledarray - 48] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray1314[ledarray - 48] = (byte)(PluginUtilities.ledArray1314[ledarray - 48] | bb);
                    }
                }
                else if (ledarray < 64)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray1516[ledarray - 56] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray1516[ledarray - 56] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray1516[ledarray - 56] = (byte)(PluginUtilities.ledArray1516[ledarray - 56] | bb);
                    }
                }
                else if (ledarray < 72)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray1718[ledarray - 64] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray1718[ledarray - 64] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray1718[ledarray - 64] = (byte)(PluginUtilities.ledArray1718[ledarray - 64] | bb);
                    }
                }
                else if (ledarray < 80)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray1920[ledarray - 72] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray1920[ledarray - 72] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray1920[ledarray - 72] = (byte)(PluginUtilities.ledArray1920[ledarray - 72] | bb);
                    }
                }
                else if (ledarray < 88)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray2122[ledarray - 80] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray2122[ledarray - 80] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray2122[ledarray - 80] = (byte)(PluginUtilities.ledArray2122[ledarray - 80] | bb);
                    }
                }
                else if (ledarray < 96)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray2324[ledarray - 88] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray2324[ledarray - 88] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray2324[ledarray - 88] = (byte)(PluginUtilities.ledArray2324[ledarray - 88] | bb);
                    }
                }
                else if (ledarray < 104)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray2526[ledarray - 96] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray2526[ledarray - 96] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray2526[ledarray - 96] = (byte)(PluginUtilities.ledArray2526[ledarray - 96] | bb);
                    }
                }
                else if (ledarray < 112)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray2728[ledarray - 104] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray2728[ledarray - 104] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray2728[ledarray - 104] = (byte)(PluginUtilities.ledArray2728[ledarray - 104] | bb);
                    }
                }
                else if (ledarray < 120)
                {
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray2930[ledarray - 112] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray2930[ledarray - 112] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray2930[ledarray - 112] = (byte)(PluginUtilities.ledArray2930[ledarray - 112] | bb);
                    }
                }
                else if (ledarray < 128)
                {
                    // The last array, holding characters 240 to 255.
                    if (i % 2 == 0)
                    {
                        PluginUtilities.ledArray3132[ledarray - 120] = (byte)(((bb << 4) & 0xF0) | (PluginUtilities.ledArray3132[ledarray - 120] & 0x0F));
                    }
                    else
                    {
                        PluginUtilities.ledArray3132[ledarray - 120] = (byte)(PluginUtilities.ledArray3132[ledarray - 120] | bb);
                    }
                }
            }

        }
        /// <summary>
        /// Both buttons follow the selection. MultiSelect is off in the designer, so at most one
        /// item can be selected.
        /// </summary>
        private void listDisplayGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnEdit.Enabled = this.btnDelete.Enabled = this.listDisplayGroups.SelectedItems.Count > 0;
        }
        #endregion

        private void btnNew_Click(object sender, EventArgs e)
        {
            // A null result means no group was created. Nothing is then reloaded, saved or
            // cleared.
            if (PluginUtilities.NewDisplayGroup(this.controllerSettings, serialNumber) != null)
            {
                this.LoadDisplayGroups(this.controllerSettings);
                this.NotifyChangesToDisplays();
            }
        }

        /// <summary>
        /// The plugin keeps the changed settings and draws the board anew.
        /// </summary>
        private void NotifyChangesToDisplays()
        {
            // Save runs before ClearCache, so the persisted settings already hold the changed
            // groups when the plugin drops its cache.
            this.Save(this.controllerSettings);
            this.Plugin.ClearCache();
        }

        /// <summary>
        /// Scroll fires only on user moves, not when Value is set in code, which is why Initialize
        /// updates the label itself.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            lblBrightness.Text = trcBrightness.Value.ToString();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Tag holds the group object itself, so the helper receives the instance stored in
            // controllerSettings. A false result skips the reload and the save.
            if (this.listDisplayGroups.SelectedItems.Count > 0 && PluginUtilities.EditDisplayGroup(this.controllerSettings, (DisplayGroupSettingsNordaNor)this.listDisplayGroups.SelectedItems[0].Tag, serialNumber))
            {
                this.LoadDisplayGroups(this.controllerSettings);
                this.NotifyChangesToDisplays();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.listDisplayGroups.SelectedItems.Count > 0)
            {
                // No result is checked, so the reload and the save always follow the call.
                PluginUtilities.DeleteDisplayGroup(this.controllerSettings, (DisplayGroupSettingsNordaNor)this.listDisplayGroups.SelectedItems[0].Tag);
                this.LoadDisplayGroups(this.controllerSettings);
                this.NotifyChangesToDisplays();
            }
        }

        /// <summary>
        /// Only refreshes the checkboxes through LoadSettings. Save is not called, so the plugin's
        /// stored settings stay as they were.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Cancel, or a name that does not exist, does nothing.
            if (this.ofd.ShowDialog() == DialogResult.OK && File.Exists(ofd.FileName))
            {
                var _settings = new NordaNorControllerSettings();
                _settings.Read(ofd.FileName);
                // The imported values live only in the controls until the next Save, from
                // CurrentProfile or a display-group change, copies them into the plugin's
                // settings.
                this.LoadSettings(_settings);
            }
        }

        /// <summary>
        /// The exported file holds a fresh settings object with a single brightness entry for this
        /// board.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.sfd.ShowDialog() == DialogResult.OK)
            {
                var _settings = new NordaNorControllerSettings();
                var ledbrightness2 = new ledBrightness();

                // Serial and product id tie the entry to this board. On import, LoadSettings
                // ignores them and uses the first entry.
                ledbrightness2.SerialNumber = serialNumber;
                ledbrightness2.ProductID = productId;
                // The bar range is 1..8, so the cast to byte cannot overflow.
                ledbrightness2.Brightness = (byte)trcBrightness.Value;

                _settings.BrightnessSettings.Add(ledbrightness2);

                _settings.Write(this.sfd.FileName);
            }
        }


        #region Dispose methods

        /// <summary>
        /// The ButtonPressed handler is not removed here; only Unload removes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage tabPageBrigtness;
        private GroupBox grpBrightness;
        private Label lblBrightness;
        /// <summary>
        /// The 1..8 range and the start value of 1 are set here, before Initialize sets them again.
        /// </summary>
        private TrackBar trcBrightness;
        private TabPage tabPageButtons;
        private GroupBox groupBox1;
        private CheckBox chkRotaryEncoder1516;
        private CheckBox chkRotaryEncoder1314;
        private CheckBox chkRotaryEncoder1112;
        private CheckBox chkRotaryEncoder0910;
        private CheckBox chkRotaryEncoder0708;
        private CheckBox chkRotaryEncoder0506;
        private CheckBox chkRotaryEncoder0304;
        private CheckBox chkRotaryEncoder0102;
        private GroupBox groupBox4;
        private CheckBox chkToggle16;
        private CheckBox chkToggle15;
        private CheckBox chkToggle14;
        private CheckBox chkToggle13;
        private CheckBox chkToggle12;
        private CheckBox chkToggle11;
        private CheckBox chkToggle10;
        private CheckBox chkToggle09;
        private CheckBox chkToggle08;
        private CheckBox chkToggle07;
        private CheckBox chkToggle06;
        private CheckBox chkToggle05;
        private CheckBox chkToggle04;
        private CheckBox chkToggle03;
        private CheckBox chkToggle02;
        private CheckBox chkToggle01;
        private GroupBox groupBox3;
        /// <summary>
        /// The default DropDown style makes the list editable, so its text can be any string.
        /// Initialize and SaveButtons both parse it after stripping "ms".
        /// </summary>
        private ComboBox cmbPollingInverval;
        private Label label13;
        private GroupBox groupBox9;
        private Label label14;
        /// <summary>
        /// Read-only and multi-line. It is filled only by AppendText, from Initialize and from
        /// button presses.
        /// </summary>
        private TextBox txtButtonsLog;
        private CheckBox chkRotaryEncoder1920;
        private CheckBox chkRotaryEncoder1718;
        private CheckBox chkRotaryEncoder3132;
        private CheckBox chkRotaryEncoder2122;
        private CheckBox chkRotaryEncoder2930;
        private CheckBox chkRotaryEncoder2728;
        private CheckBox chkRotaryEncoder2526;
        private CheckBox chkRotaryEncoder2324;
        private CheckBox chkToggle29;
        private CheckBox chkToggle22;
        private CheckBox chkToggle20;
        private CheckBox chkToggle19;
        private CheckBox chkToggle18;
        private CheckBox chkToggle17;
        private CheckBox chkToggle32;
        private CheckBox chkToggle31;
        private CheckBox chkToggle30;
        private CheckBox chkToggle28;
        private CheckBox chkToggle27;
        private CheckBox chkToggle26;
        private CheckBox chkToggle25;
        private CheckBox chkToggle24;
        private CheckBox chkToggle23;
        private CheckBox chkToggle21;
        private Button btnSerialNumber;
        private TabPage tabPageData;
        private ListView listDisplayGroups;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnNew;
        private Panel panelDisplaysSettings;
        private Button btnExport;
        private Button btnImport;
        private OpenFileDialog ofd;
        private SaveFileDialog sfd;

        /// <summary>
        /// All toggle boxes share one CheckedChanged handler and all encoder boxes share another.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tabPageBrigtness = new TabPage();
            this.grpBrightness = new GroupBox();
            this.lblBrightness = new Label();
            this.trcBrightness = new TrackBar();
            this.tabPageButtons = new TabPage();
            this.groupBox1 = new GroupBox();
            this.chkRotaryEncoder0102 = new CheckBox();
            this.chkRotaryEncoder0304 = new CheckBox();
            this.chkRotaryEncoder0506 = new CheckBox();
            this.chkRotaryEncoder0708 = new CheckBox();
            this.chkRotaryEncoder0910 = new CheckBox();
            this.chkRotaryEncoder1112 = new CheckBox();
            this.chkRotaryEncoder1314 = new CheckBox();
            this.chkRotaryEncoder1516 = new CheckBox();
            this.chkRotaryEncoder1718 = new CheckBox();
            this.chkRotaryEncoder1920 = new CheckBox();
            this.chkRotaryEncoder2122 = new CheckBox();
            this.chkRotaryEncoder2324 = new CheckBox();
            this.chkRotaryEncoder2526 = new CheckBox();
            this.chkRotaryEncoder2728 = new CheckBox();
            this.chkRotaryEncoder2930 = new CheckBox();
            this.chkRotaryEncoder3132 = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.chkToggle01 = new CheckBox();
            this.chkToggle02 = new CheckBox();
            this.chkToggle03 = new CheckBox();
            this.chkToggle04 = new CheckBox();
            this.chkToggle05 = new CheckBox();
            this.chkToggle06 = new CheckBox();
            this.chkToggle07 = new CheckBox();
            this.chkToggle08 = new CheckBox();
            this.chkToggle09 = new CheckBox();
            this.chkToggle10 = new CheckBox();
            this.chkToggle11 = new CheckBox();
            this.chkToggle12 = new CheckBox();
            this.chkToggle13 = new CheckBox();
            this.chkToggle14 = new CheckBox();
            this.chkToggle15 = new CheckBox();
            this.chkToggle16 = new CheckBox();
            this.chkToggle17 = new CheckBox();
            this.chkToggle18 = new CheckBox();
            this.chkToggle19 = new CheckBox();
            this.chkToggle20 = new CheckBox();
            this.chkToggle21 = new CheckBox();
            this.chkToggle22 = new CheckBox();
            this.chkToggle23 = new CheckBox();
            this.chkToggle24 = new CheckBox();
            this.chkToggle25 = new CheckBox();
            this.chkToggle26 = new CheckBox();
            this.chkToggle27 = new CheckBox();
            this.chkToggle28 = new CheckBox();
            this.chkToggle29 = new CheckBox();
            this.chkToggle30 = new CheckBox();
            this.chkToggle31 = new CheckBox();
            this.chkToggle32 = new CheckBox();
            this.groupBox3 = new GroupBox();
            this.cmbPollingInverval = new ComboBox();
            this.label13 = new Label();
            this.groupBox9 = new GroupBox();
            this.label14 = new Label();
            this.txtButtonsLog = new TextBox();
            this.btnSerialNumber = new Button();
            this.tabPageData = new TabPage();
            this.listDisplayGroups = new ListView();
            this.panelDisplaysSettings = new Panel();
            this.btnNew = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnImport = new Button();
            this.btnExport = new Button();
            this.ofd = new OpenFileDialog();
            this.sfd = new SaveFileDialog();
            this.tabControl.SuspendLayout();
            this.tabPageBrigtness.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            this.tabPageButtons.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.panelDisplaysSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageBrigtness);
            this.tabControl.Controls.Add(this.tabPageButtons);
            this.tabControl.Controls.Add(this.tabPageData);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(590, 440);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageBrigtness
            // 
            this.tabPageBrigtness.Controls.Add(this.grpBrightness);
            this.tabPageBrigtness.Location = new System.Drawing.Point(4, 22);
            this.tabPageBrigtness.Name = "tabPageBrigtness";
            this.tabPageBrigtness.Padding = new Padding(3);
            this.tabPageBrigtness.Size = new System.Drawing.Size(582, 414);
            this.tabPageBrigtness.TabIndex = 0;
            this.tabPageBrigtness.Text = "Brightness";
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.trcBrightness);
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.Location = new System.Drawing.Point(6, 6);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(300, 70);
            this.grpBrightness.TabIndex = 0;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // trcBrightness
            // 
            this.trcBrightness.Location = new System.Drawing.Point(6, 19);
            this.trcBrightness.Maximum = 8;
            this.trcBrightness.Minimum = 1;
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Size = new System.Drawing.Size(240, 45);
            this.trcBrightness.TabIndex = 0;
            this.trcBrightness.Value = 1;
            this.trcBrightness.Scroll += new EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(252, 25);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(13, 13);
            this.lblBrightness.TabIndex = 1;
            this.lblBrightness.Text = "1";
            // 
            // tabPageButtons
            // 
            this.tabPageButtons.Controls.Add(this.groupBox4);
            this.tabPageButtons.Controls.Add(this.groupBox1);
            this.tabPageButtons.Controls.Add(this.groupBox3);
            this.tabPageButtons.Controls.Add(this.btnSerialNumber);
            this.tabPageButtons.Controls.Add(this.groupBox9);
            this.tabPageButtons.Location = new System.Drawing.Point(4, 22);
            this.tabPageButtons.Name = "tabPageButtons";
            this.tabPageButtons.Padding = new Padding(3);
            this.tabPageButtons.Size = new System.Drawing.Size(582, 414);
            this.tabPageButtons.TabIndex = 1;
            this.tabPageButtons.Text = "Buttons";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkToggle01);
            this.groupBox4.Controls.Add(this.chkToggle02);
            this.groupBox4.Controls.Add(this.chkToggle03);
            this.groupBox4.Controls.Add(this.chkToggle04);
            this.groupBox4.Controls.Add(this.chkToggle05);
            this.groupBox4.Controls.Add(this.chkToggle06);
            this.groupBox4.Controls.Add(this.chkToggle07);
            this.groupBox4.Controls.Add(this.chkToggle08);
            this.groupBox4.Controls.Add(this.chkToggle09);
            this.groupBox4.Controls.Add(this.chkToggle10);
            this.groupBox4.Controls.Add(this.chkToggle11);
            this.groupBox4.Controls.Add(this.chkToggle12);
            this.groupBox4.Controls.Add(this.chkToggle13);
            this.groupBox4.Controls.Add(this.chkToggle14);
            this.groupBox4.Controls.Add(this.chkToggle15);
            this.groupBox4.Controls.Add(this.chkToggle16);
            this.groupBox4.Controls.Add(this.chkToggle17);
            this.groupBox4.Controls.Add(this.chkToggle18);
            this.groupBox4.Controls.Add(this.chkToggle19);
            this.groupBox4.Controls.Add(this.chkToggle20);
            this.groupBox4.Controls.Add(this.chkToggle21);
            this.groupBox4.Controls.Add(this.chkToggle22);
            this.groupBox4.Controls.Add(this.chkToggle23);
            this.groupBox4.Controls.Add(this.chkToggle24);
            this.groupBox4.Controls.Add(this.chkToggle25);
            this.groupBox4.Controls.Add(this.chkToggle26);
            this.groupBox4.Controls.Add(this.chkToggle27);
            this.groupBox4.Controls.Add(this.chkToggle28);
            this.groupBox4.Controls.Add(this.chkToggle29);
            this.groupBox4.Controls.Add(this.chkToggle30);
            this.groupBox4.Controls.Add(this.chkToggle31);
            this.groupBox4.Controls.Add(this.chkToggle32);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(560, 70);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Toggle buttons";
            // 
            // chkToggle01 .. chkToggle32
            // 
            this.chkToggle01.AutoSize = true;
            this.chkToggle01.Location = new System.Drawing.Point(6, 19);
            this.chkToggle01.Name = "chkToggle01";
            this.chkToggle01.Text = "01";
            this.chkToggle01.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle02.AutoSize = true;
            this.chkToggle02.Location = new System.Drawing.Point(40, 19);
            this.chkToggle02.Name = "chkToggle02";
            this.chkToggle02.Text = "02";
            this.chkToggle02.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle03.AutoSize = true;
            this.chkToggle03.Location = new System.Drawing.Point(74, 19);
            this.chkToggle03.Name = "chkToggle03";
            this.chkToggle03.Text = "03";
            this.chkToggle03.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle04.AutoSize = true;
            this.chkToggle04.Location = new System.Drawing.Point(108, 19);
            this.chkToggle04.Name = "chkToggle04";
            this.chkToggle04.Text = "04";
            this.chkToggle04.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle05.AutoSize = true;
            this.chkToggle05.Location = new System.Drawing.Point(142, 19);
            this.chkToggle05.Name = "chkToggle05";
            this.chkToggle05.Text = "05";
            this.chkToggle05.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle06.AutoSize = true;
            this.chkToggle06.Location = new System.Drawing.Point(176, 19);
            this.chkToggle06.Name = "chkToggle06";
            this.chkToggle06.Text = "06";
            this.chkToggle06.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle07.AutoSize = true;
            this.chkToggle07.Location = new System.Drawing.Point(210, 19);
            this.chkToggle07.Name = "chkToggle07";
            this.chkToggle07.Text = "07";
            this.chkToggle07.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle08.AutoSize = true;
            this.chkToggle08.Location = new System.Drawing.Point(244, 19);
            this.chkToggle08.Name = "chkToggle08";
            this.chkToggle08.Text = "08";
            this.chkToggle08.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle09.AutoSize = true;
            this.chkToggle09.Location = new System.Drawing.Point(278, 19);
            this.chkToggle09.Name = "chkToggle09";
            this.chkToggle09.Text = "09";
            this.chkToggle09.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle10.AutoSize = true;
            this.chkToggle10.Location = new System.Drawing.Point(312, 19);
            this.chkToggle10.Name = "chkToggle10";
            this.chkToggle10.Text = "10";
            this.chkToggle10.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle11.AutoSize = true;
            this.chkToggle11.Location = new System.Drawing.Point(346, 19);
            this.chkToggle11.Name = "chkToggle11";
            this.chkToggle11.Text = "11";
            this.chkToggle11.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle12.AutoSize = true;
            this.chkToggle12.Location = new System.Drawing.Point(380, 19);
            this.chkToggle12.Name = "chkToggle12";
            this.chkToggle12.Text = "12";
            this.chkToggle12.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle13.AutoSize = true;
            this.chkToggle13.Location = new System.Drawing.Point(414, 19);
            this.chkToggle13.Name = "chkToggle13";
            this.chkToggle13.Text = "13";
            this.chkToggle13.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle14.AutoSize = true;
            this.chkToggle14.Location = new System.Drawing.Point(448, 19);
            this.chkToggle14.Name = "chkToggle14";
            this.chkToggle14.Text = "14";
            this.chkToggle14.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle15.AutoSize = true;
            this.chkToggle15.Location = new System.Drawing.Point(482, 19);
            this.chkToggle15.Name = "chkToggle15";
            this.chkToggle15.Text = "15";
            this.chkToggle15.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle16.AutoSize = true;
            this.chkToggle16.Location = new System.Drawing.Point(516, 19);
            this.chkToggle16.Name = "chkToggle16";
            this.chkToggle16.Text = "16";
            this.chkToggle16.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle17.AutoSize = true;
            this.chkToggle17.Location = new System.Drawing.Point(6, 42);
            this.chkToggle17.Name = "chkToggle17";
            this.chkToggle17.Text = "17";
            this.chkToggle17.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle18.AutoSize = true;
            this.chkToggle18.Location = new System.Drawing.Point(40, 42);
            this.chkToggle18.Name = "chkToggle18";
            this.chkToggle18.Text = "18";
            this.chkToggle18.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle19.AutoSize = true;
            this.chkToggle19.Location = new System.Drawing.Point(74, 42);
            this.chkToggle19.Name = "chkToggle19";
            this.chkToggle19.Text = "19";
            this.chkToggle19.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle20.AutoSize = true;
            this.chkToggle20.Location = new System.Drawing.Point(108, 42);
            this.chkToggle20.Name = "chkToggle20";
            this.chkToggle20.Text = "20";
            this.chkToggle20.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle21.AutoSize = true;
            this.chkToggle21.Location = new System.Drawing.Point(142, 42);
            this.chkToggle21.Name = "chkToggle21";
            this.chkToggle21.Text = "21";
            this.chkToggle21.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle22.AutoSize = true;
            this.chkToggle22.Location = new System.Drawing.Point(176, 42);
            this.chkToggle22.Name = "chkToggle22";
            this.chkToggle22.Text = "22";
            this.chkToggle22.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle23.AutoSize = true;
            this.chkToggle23.Location = new System.Drawing.Point(210, 42);
            this.chkToggle23.Name = "chkToggle23";
            this.chkToggle23.Text = "23";
            this.chkToggle23.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle24.AutoSize = true;
            this.chkToggle24.Location = new System.Drawing.Point(244, 42);
            this.chkToggle24.Name = "chkToggle24";
            this.chkToggle24.Text = "24";
            this.chkToggle24.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle25.AutoSize = true;
            this.chkToggle25.Location = new System.Drawing.Point(278, 42);
            this.chkToggle25.Name = "chkToggle25";
            this.chkToggle25.Text = "25";
            this.chkToggle25.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle26.AutoSize = true;
            this.chkToggle26.Location = new System.Drawing.Point(312, 42);
            this.chkToggle26.Name = "chkToggle26";
            this.chkToggle26.Text = "26";
            this.chkToggle26.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle27.AutoSize = true;
            this.chkToggle27.Location = new System.Drawing.Point(346, 42);
            this.chkToggle27.Name = "chkToggle27";
            this.chkToggle27.Text = "27";
            this.chkToggle27.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle28.AutoSize = true;
            this.chkToggle28.Location = new System.Drawing.Point(380, 42);
            this.chkToggle28.Name = "chkToggle28";
            this.chkToggle28.Text = "28";
            this.chkToggle28.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle29.AutoSize = true;
            this.chkToggle29.Location = new System.Drawing.Point(414, 42);
            this.chkToggle29.Name = "chkToggle29";
            this.chkToggle29.Text = "29";
            this.chkToggle29.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle30.AutoSize = true;
            this.chkToggle30.Location = new System.Drawing.Point(448, 42);
            this.chkToggle30.Name = "chkToggle30";
            this.chkToggle30.Text = "30";
            this.chkToggle30.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle31.AutoSize = true;
            this.chkToggle31.Location = new System.Drawing.Point(482, 42);
            this.chkToggle31.Name = "chkToggle31";
            this.chkToggle31.Text = "31";
            this.chkToggle31.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            this.chkToggle32.AutoSize = true;
            this.chkToggle32.Location = new System.Drawing.Point(516, 42);
            this.chkToggle32.Name = "chkToggle32";
            this.chkToggle32.Text = "32";
            this.chkToggle32.CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0102);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0304);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0506);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0708);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder0910);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1112);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1314);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1516);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1718);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder1920);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder2122);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder2324);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder2526);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder2728);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder2930);
            this.groupBox1.Controls.Add(this.chkRotaryEncoder3132);
            this.groupBox1.Location = new System.Drawing.Point(6, 82);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 70);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rotary encoders";
            // 
            // chkRotaryEncoder0102 .. chkRotaryEncoder3132
            // 
            this.chkRotaryEncoder0102.AutoSize = true;
            this.chkRotaryEncoder0102.Location = new System.Drawing.Point(6, 19);
            this.chkRotaryEncoder0102.Name = "chkRotaryEncoder0102";
            this.chkRotaryEncoder0102.Text = "01-02";
            this.chkRotaryEncoder0102.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder0304.AutoSize = true;
            this.chkRotaryEncoder0304.Location = new System.Drawing.Point(74, 19);
            this.chkRotaryEncoder0304.Name = "chkRotaryEncoder0304";
            this.chkRotaryEncoder0304.Text = "03-04";
            this.chkRotaryEncoder0304.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder0506.AutoSize = true;
            this.chkRotaryEncoder0506.Location = new System.Drawing.Point(142, 19);
            this.chkRotaryEncoder0506.Name = "chkRotaryEncoder0506";
            this.chkRotaryEncoder0506.Text = "05-06";
            this.chkRotaryEncoder0506.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder0708.AutoSize = true;
            this.chkRotaryEncoder0708.Location = new System.Drawing.Point(210, 19);
            this.chkRotaryEncoder0708.Name = "chkRotaryEncoder0708";
            this.chkRotaryEncoder0708.Text = "07-08";
            this.chkRotaryEncoder0708.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder0910.AutoSize = true;
            this.chkRotaryEncoder0910.Location = new System.Drawing.Point(278, 19);
            this.chkRotaryEncoder0910.Name = "chkRotaryEncoder0910";
            this.chkRotaryEncoder0910.Text = "09-10";
            this.chkRotaryEncoder0910.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder1112.AutoSize = true;
            this.chkRotaryEncoder1112.Location = new System.Drawing.Point(346, 19);
            this.chkRotaryEncoder1112.Name = "chkRotaryEncoder1112";
            this.chkRotaryEncoder1112.Text = "11-12";
            this.chkRotaryEncoder1112.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder1314.AutoSize = true;
            this.chkRotaryEncoder1314.Location = new System.Drawing.Point(414, 19);
            this.chkRotaryEncoder1314.Name = "chkRotaryEncoder1314";
            this.chkRotaryEncoder1314.Text = "13-14";
            this.chkRotaryEncoder1314.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder1516.AutoSize = true;
            this.chkRotaryEncoder1516.Location = new System.Drawing.Point(482, 19);
            this.chkRotaryEncoder1516.Name = "chkRotaryEncoder1516";
            this.chkRotaryEncoder1516.Text = "15-16";
            this.chkRotaryEncoder1516.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder1718.AutoSize = true;
            this.chkRotaryEncoder1718.Location = new System.Drawing.Point(6, 42);
            this.chkRotaryEncoder1718.Name = "chkRotaryEncoder1718";
            this.chkRotaryEncoder1718.Text = "17-18";
            this.chkRotaryEncoder1718.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder1920.AutoSize = true;
            this.chkRotaryEncoder1920.Location = new System.Drawing.Point(74, 42);
            this.chkRotaryEncoder1920.Name = "chkRotaryEncoder1920";
            this.chkRotaryEncoder1920.Text = "19-20";
            this.chkRotaryEncoder1920.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder2122.AutoSize = true;
            this.chkRotaryEncoder2122.Location = new System.Drawing.Point(142, 42);
            this.chkRotaryEncoder2122.Name = "chkRotaryEncoder2122";
            this.chkRotaryEncoder2122.Text = "21-22";
            this.chkRotaryEncoder2122.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder2324.AutoSize = true;
            this.chkRotaryEncoder2324.Location = new System.Drawing.Point(210, 42);
            this.chkRotaryEncoder2324.Name = "chkRotaryEncoder2324";
            this.chkRotaryEncoder2324.Text = "23-24";
            this.chkRotaryEncoder2324.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder2526.AutoSize = true;
            this.chkRotaryEncoder2526.Location = new System.Drawing.Point(278, 42);
            this.chkRotaryEncoder2526.Name = "chkRotaryEncoder2526";
            this.chkRotaryEncoder2526.Text = "25-26";
            this.chkRotaryEncoder2526.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder2728.AutoSize = true;
            this.chkRotaryEncoder2728.Location = new System.Drawing.Point(346, 42);
            this.chkRotaryEncoder2728.Name = "chkRotaryEncoder2728";
            this.chkRotaryEncoder2728.Text = "27-28";
            this.chkRotaryEncoder2728.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder2930.AutoSize = true;
            this.chkRotaryEncoder2930.Location = new System.Drawing.Point(414, 42);
            this.chkRotaryEncoder2930.Name = "chkRotaryEncoder2930";
            this.chkRotaryEncoder2930.Text = "29-30";
            this.chkRotaryEncoder2930.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            this.chkRotaryEncoder3132.AutoSize = true;
            this.chkRotaryEncoder3132.Location = new System.Drawing.Point(482, 42);
            this.chkRotaryEncoder3132.Name = "chkRotaryEncoder3132";
            this.chkRotaryEncoder3132.Text = "31-32";
            this.chkRotaryEncoder3132.CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.cmbPollingInverval);
            this.groupBox3.Location = new System.Drawing.Point(6, 158);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(275, 50);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Polling";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 22);
            this.label13.Name = "label13";
            this.label13.Text = "Polling interval:";
            // 
            // cmbPollingInverval
            // 
            this.cmbPollingInverval.FormattingEnabled = true;
            this.cmbPollingInverval.Location = new System.Drawing.Point(100, 19);
            this.cmbPollingInverval.Name = "cmbPollingInverval";
            this.cmbPollingInverval.Size = new System.Drawing.Size(100, 21);
            this.cmbPollingInverval.TabIndex = 0;
            // 
            // btnSerialNumber
            // 
            this.btnSerialNumber.Location = new System.Drawing.Point(290, 173);
            this.btnSerialNumber.Name = "btnSerialNumber";
            this.btnSerialNumber.Size = new System.Drawing.Size(100, 23);
            this.btnSerialNumber.TabIndex = 3;
            this.btnSerialNumber.Text = "Serial number";
            this.btnSerialNumber.UseVisualStyleBackColor = true;
            this.btnSerialNumber.Click += new EventHandler(this.btnSerialNumber_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.txtButtonsLog);
            this.groupBox9.Location = new System.Drawing.Point(6, 214);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(560, 190);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Buttons";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 16);
            this.label14.Name = "label14";
            this.label14.Text = "Buttons log";
            // 
            // txtButtonsLog
            // 
            this.txtButtonsLog.Location = new System.Drawing.Point(6, 32);
            this.txtButtonsLog.Multiline = true;
            this.txtButtonsLog.Name = "txtButtonsLog";
            this.txtButtonsLog.ReadOnly = true;
            this.txtButtonsLog.ScrollBars = ScrollBars.Vertical;
            this.txtButtonsLog.Size = new System.Drawing.Size(548, 150);
            this.txtButtonsLog.TabIndex = 0;
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.listDisplayGroups);
            this.tabPageData.Controls.Add(this.panelDisplaysSettings);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new Padding(3);
            this.tabPageData.Size = new System.Drawing.Size(582, 414);
            this.tabPageData.TabIndex = 2;
            this.tabPageData.Text = "Data";
            // 
            // listDisplayGroups
            // 
            this.listDisplayGroups.HideSelection = false;
            this.listDisplayGroups.Location = new System.Drawing.Point(6, 6);
            this.listDisplayGroups.MultiSelect = false;
            this.listDisplayGroups.Name = "listDisplayGroups";
            this.listDisplayGroups.ShowItemToolTips = true;
            this.listDisplayGroups.Size = new System.Drawing.Size(450, 400);
            this.listDisplayGroups.TabIndex = 0;
            this.listDisplayGroups.UseCompatibleStateImageBehavior = false;
            this.listDisplayGroups.SelectedIndexChanged += new EventHandler(this.listDisplayGroups_SelectedIndexChanged);
            // 
            // panelDisplaysSettings
            // 
            this.panelDisplaysSettings.Controls.Add(this.btnNew);
            this.panelDisplaysSettings.Controls.Add(this.btnEdit);
            this.panelDisplaysSettings.Controls.Add(this.btnDelete);
            this.panelDisplaysSettings.Controls.Add(this.btnImport);
            this.panelDisplaysSettings.Controls.Add(this.btnExport);
            this.panelDisplaysSettings.Location = new System.Drawing.Point(462, 6);
            this.panelDisplaysSettings.Name = "panelDisplaysSettings";
            this.panelDisplaysSettings.Size = new System.Drawing.Size(110, 400);
            this.panelDisplaysSettings.TabIndex = 1;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(100, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(0, 29);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(100, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(0, 58);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(0, 116);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(0, 145);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 23);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // ControllerConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "ControllerConfigForm";
            this.Size = new System.Drawing.Size(590, 440);
            this.tabControl.ResumeLayout(false);
            this.tabPageBrigtness.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            this.tabPageButtons.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPageData.ResumeLayout(false);
            this.panelDisplaysSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
