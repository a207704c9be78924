/*
 * Configuration panel for the board model without buttons. It has four brightness banks, a
 * display-group list and import and export. Initialize loads the board's settings or builds
 * defaults for it, lets LoadSettings fill banks 2 to 4, sets and disables bar 1 from the saved
 * level, and then saves. Save copies the four bars into the settings and persists them through the
 * plugin. CurrentProfile and the display-group buttons call Save as well. Unlike the button panel,
 * Save registers no device map entry and nothing subscribes to button events. Initialize must run
 * before any other member.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.UsbLibrary;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal partial class ControllerNoButtonsConfigForm : UserControl
    {
        #region Variable declarations
        /// <summary>
        /// Set by Initialize. Every Save writes the four bank levels into this instance.
        /// </summary>
        NordaNorNoButtonsControllerSettings controllerSettings;
        private NordaNorControllerPlugin plugin;
        private readonly System.Threading.Timer timer;
        private SpecifiedDevice device;
        private String serialNumber;
        /// <summary>
        /// Used by CreateInstance and by Export. Save does not pass it to the plugin.
        /// </summary>
        private int productId;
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

        /// <summary>
        /// Only builds the controls. The panel has no board, settings or plugin until Initialize
        /// runs.
        /// </summary>
        public ControllerNoButtonsConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same setup as the button board, without polling or button events. Only bank 1 takes the
        /// saved level; banks 2 to 4 keep the designer value of 1.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractNordaNorControllerSettings controllerSetting, NordaNorControllerPlugin plugin)
        {
            this.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;
            this.tabPageBrigtness.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.tabPageBrigtness.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;
            this.tabPageData.BackColor = BririRoApplicationConstants.ColorUserControlsBackground;
            this.tabPageData.ForeColor = BririRoApplicationConstants.ColorUserControlsForeground;

            // `as` gives null for any other settings type. Defaults for this serial and product id
            // are then built.
            NordaNorNoButtonsControllerSettings settings = controllerSetting as NordaNorNoButtonsControllerSettings;
            // Set before the Save call at the end, which persists the settings through the plugin.
            this.Plugin = plugin;

            serialNumber = device.SerialNumber;
            productId = device.ProductId;

            if (settings == null)
            {
                // The direct cast throws InvalidCastException if CreateInstance returns another
                // settings type for this product id.
                settings = (NordaNorNoButtonsControllerSettings)AbstractNordaNorControllerSettings.CreateInstance(productId, serialNumber);
            }
            this.controllerSettings = settings;

            // LoadSettings sets bars 2 to 4 from BrightnessBank2..4 when those levels are 1..8, so
            // these bars can differ from 1 by the time the labels below copy them.
            this.LoadSettings(settings);
            this.LoadDisplayGroups(settings);
            // The bar is disabled, so the user cannot move it, although its Scroll handler stays
            // attached.
            this.trcBrightness1.Enabled = false ;
            // The range is set before Value is assigned; a value outside Minimum..Maximum throws
            // ArgumentOutOfRangeException.
            this.trcBrightness1.Minimum = 1;
            this.trcBrightness1.Maximum = 8;
            // Levels outside 1..8 fall back to 1.
            if (settings.Brightness > 0 && settings.Brightness <= 8)
            {
                this.trcBrightness1.Value = settings.Brightness;
                this.trcBrightness1.Value = settings.Brightness;
                this.lblBrightness1.Text = trcBrightness1.Value.ToString();
                // Labels 2 to 4 copy their bars' current values, which this method never changes.
                this.lblBrightness2.Text = trcBrightness2.Value.ToString();
                this.lblBrightness3.Text = trcBrightness3.Value.ToString();
                this.lblBrightness4.Text = trcBrightness4.Value.ToString();
            }
            else
            {
                this.trcBrightness1.Value = 1;
                this.trcBrightness1.Value = 1;
                this.lblBrightness1.Text = trcBrightness1.Value.ToString();
                this.lblBrightness2.Text = trcBrightness2.Value.ToString();
                this.lblBrightness3.Text = trcBrightness3.Value.ToString();
                this.lblBrightness4.Text = trcBrightness4.Value.ToString();
            }

            // Writes the settings back at once, so a board without saved settings gets the
            // defaults persisted.
            this.Save(settings);

            Logger.SingleInstance.Debug("LED.Initialized - Plugin: " + plugin.Name + " initialized -  " + device.SerialNumber);
        }

        /// <summary>
        /// Initialize subscribes to nothing, so there is nothing to release.
        /// </summary>
        public void Unload()
        {
        }
        #region Event handlers

        /// <summary>
        /// Only writes a debug line and changes no state.
        /// </summary>
        private void timer_callback(Object state)
        {
            Logger.SingleInstance.Debug("LED.timer_callback");
        }


        /// <summary>
        /// SaveNoButtonLeds must run before SaveSettings so that what it stores into the object is
        /// what gets persisted.
        /// </summary>
        public void Save(NordaNorNoButtonsControllerSettings savedControllerSettings)
        {
            // Unlike the button panel's Save, no device map entry is registered here.
            this.SaveNoButtonLeds(savedControllerSettings);
            this.Plugin.SaveSettings(savedControllerSettings);
        }

        /// <summary>
        /// The board's settings with what the panel shows written into them.
        /// </summary>
        public NordaNorNoButtonsControllerSettings CurrentProfile
        {
            get
            {
                // Each read also persists the settings through the plugin.
                this.Save(this.controllerSettings);
                return this.controllerSettings;
            }
        }

        private void SaveNoButtonLeds(NordaNorNoButtonsControllerSettings settings)
        {
            // Each bar range is 1..8, so the byte casts keep the values. Bank 1 goes to
            // Brightness, the field Initialize reads back into bar 1.
            settings.Brightness = (byte)trcBrightness1.Value;
            settings.BrightnessBank2 = (byte)trcBrightness2.Value;
            settings.BrightnessBank3 = (byte)trcBrightness3.Value;
            settings.BrightnessBank4 = (byte)trcBrightness4.Value;
        }

        #endregion Event handlers


        /// <summary>
        /// Banks 2 to 4 show their saved levels; an imported file carries all four. Levels outside
        /// 1..8 leave a bar as it is.
        /// </summary>
        private void LoadSettings(NordaNorNoButtonsControllerSettings settings)
        {
            // The first entry is taken whatever its serial or product id.
            ledNoButtonsBrightness imported = settings.NoButtonsBrightnessSettings.FirstOrDefault();
            // Without an imported entry, bank 1 gets 0, which fails the range check, so Initialize
            // sets bar 1 itself. For example, saved banks 5, 9 and 3 set bar 2 to 5 and bar 4 to
            // 3, and leave bar 3 unchanged.
            byte[] levels = imported != null
                ? new[] { imported.Brightness1, imported.Brightness2, imported.Brightness3, imported.Brightness4 }
                : new[] { (byte)0, settings.BrightnessBank2, settings.BrightnessBank3, settings.BrightnessBank4 };
            TrackBar[] bars = { trcBrightness1, trcBrightness2, trcBrightness3, trcBrightness4 };
            Label[] labels = { lblBrightness1, lblBrightness2, lblBrightness3, lblBrightness4 };
            for (int i = 0; i < bars.Length; i++)
            {
                if (levels[i] >= 1 && levels[i] <= 8)
                {
                    bars[i].Value = levels[i];
                    // The label is set here because a Value set in code raises no Scroll.
                    labels[i].Text = bars[i].Value.ToString();
                }
            }
        }

        private void display_SomethingChanged(object sender, EventArgs e)
        {
            this.NotifyChangesToDisplays();
        }

        #region Controller test button

        private void control_TestButtonClicked(object sender, NordaNorTestClickedEventArgs e)
        {
            // The handler returns at once. DoTestDisplay ignores the passed device and looks the
            // board up by serialNumber.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoTestDisplay), e.Device);
        }

        /// <summary>
        /// Runs on a thread-pool thread. It does nothing unless the board is in LedDevices, has an
        /// open device and is a NordaNor product.
        /// </summary>
        private void DoTestDisplay(object state)
        {
            // A null entry passes the cast and is caught below. An entry of another type throws
            // InvalidCastException on the pool thread.
            ledDevice nordaNorController = (ledDevice)this.Plugin.LedDevices[serialNumber];

            if (nordaNorController != null && nordaNorController.Device != null)
            {
                // Checks the no-buttons product id, where the button panel checks PRODUCT_ID.
                if (nordaNorController.ProductID == NordaNorControllerPlugin.PRODUCT_ID_NO_BUTTONS)
                {
                    nordaNorController.Device.RunMatrixTest(0, 1);
                }
            }
        }

        #endregion

        #region Controller's data items

        /// <summary>
        /// Null settings disable the list and buttons. After sorting, the first item in sort order
        /// is selected.
        /// </summary>
        private void LoadDisplayGroups(NordaNorNoButtonsControllerSettings controllerSettings)
        {
            this.panelDisplaysSettings.Enabled = (controllerSettings != null);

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

                this.listDisplayGroups.Sort();
                if (this.listDisplayGroups.Items.Count > 0)
                {
                    // Selecting the item raises SelectedIndexChanged, which enables Edit and
                    // Delete.
                    this.listDisplayGroups.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Tag holds the group itself. A report time or brightness of zero or less shows as an
        /// empty cell.
        /// </summary>
        private ListViewItem CreateListViewItem(DisplayGroupSettingsNordaNor displayGroup)
        {
            var lvItem = new ListViewItem();
            lvItem.Text = displayGroup.Name;
            lvItem.Tag = displayGroup;

            lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, (displayGroup.ReportTime > 0) ? ("" + displayGroup.ReportTime + "ms") : ""));
            lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, displayGroup.BrightnessLevel > 0 ? displayGroup.BrightnessLevel.ToString() : ""));

            lvItem.ImageIndex = 0;

            lvItem.ToolTipText = String.Format("{0}{1}Media name: {2}{3}Buttons ID: {4}",
                displayGroup.Name, Environment.NewLine,
                displayGroup.MediaNames, Environment.NewLine,
                displayGroup.ButtonID);

            return lvItem;
        }

        #endregion

        private void listDisplayGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so at most one item can be selected.
            this.btnEdit.Enabled = this.btnDelete.Enabled = this.listDisplayGroups.SelectedItems.Count > 0;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // A null result means no group was created. Nothing is reloaded or saved.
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
            // Save runs before ClearCache, so the persisted settings already hold the change when
            // the cache is dropped.
            this.Save(this.controllerSettings);
            this.Plugin.ClearCache();
        }

        /// <summary>
        /// Only trcBrightness1 is wired to this handler in the designer.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            // Bar 1 is disabled by Initialize, so a user cannot move it and this handler does not
            // run.
            lblBrightness1.Text = trcBrightness1.Value.ToString();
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
                // No result is checked, so the reload and the save always follow.
                PluginUtilities.DeleteDisplayGroup(this.controllerSettings, (DisplayGroupSettingsNordaNor)this.listDisplayGroups.SelectedItems[0].Tag);
                this.LoadDisplayGroups(this.controllerSettings);
                this.NotifyChangesToDisplays();
            }
        }

        /// <summary>
        /// Only calls LoadSettings; the plugin's stored settings stay unchanged.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (this.ofd.ShowDialog() == DialogResult.OK && File.Exists(ofd.FileName))
            {
                var _settings = new NordaNorNoButtonsControllerSettings();
                _settings.Read(ofd.FileName);
                // Import can set all four bars, including the disabled bar 1, from the file's
                // first entry. The next Save persists them.
                this.LoadSettings(_settings);
            }
        }

        /// <summary>
        /// Writes one entry holding all four bank levels for this board. Each level is 1..8, so it
        /// fits in a byte.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.sfd.ShowDialog() == DialogResult.OK)
            {
                var _settings = new NordaNorNoButtonsControllerSettings();
                var ledbrightness2 = new ledNoButtonsBrightness();

                // LoadSettings does not check this serial when the file is imported again.
                ledbrightness2.SerialNumber = serialNumber;
                ledbrightness2.ProductID = productId;
                ledbrightness2.Brightness1 = (byte)trcBrightness1.Value;
                ledbrightness2.Brightness2 = (byte)trcBrightness2.Value;
                ledbrightness2.Brightness3 = (byte)trcBrightness3.Value;
                ledbrightness2.Brightness4 = (byte)trcBrightness4.Value;

                _settings.NoButtonsBrightnessSettings.Add(ledbrightness2);

                _settings.Write(this.sfd.FileName);
            }
        }


        #region Dispose methods

        /// <summary>
        /// Initialize subscribes to nothing, so only the designer components need releasing.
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
        private GroupBox grpBrightnessBank1;
        private Label lblBrightness1;
        /// <summary>
        /// Disabled by Initialize. It is the only bar wired to trcBrightness_Scroll.
        /// </summary>
        private TrackBar trcBrightness1;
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
        private GroupBox grpBrightnessBank2;
        private Label lblBrightness2;
        /// <summary>
        /// The 1..8 range comes from the designer. Initialize changes neither the range nor Enabled
        /// for bars 2 to 4.
        /// </summary>
        private TrackBar trcBrightness2;
        private GroupBox grpBrightnessBank3;
        private Label lblBrightness3;
        private TrackBar trcBrightness3;
        private GroupBox grpBrightnessBank4;
        private Label lblBrightness4;
        private TrackBar trcBrightness4;

        /// <summary>
        /// Builds two tabs, four bank groups stacked 76 pixels apart, and the data list with its
        /// buttons. Only trcBrightness1 gets a Scroll handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tabPageBrigtness = new TabPage();
            this.grpBrightnessBank1 = new GroupBox();
            this.lblBrightness1 = new Label();
            this.trcBrightness1 = new TrackBar();
            this.grpBrightnessBank2 = new GroupBox();
            this.lblBrightness2 = new Label();
            this.trcBrightness2 = new TrackBar();
            this.grpBrightnessBank3 = new GroupBox();
            this.lblBrightness3 = new Label();
            this.trcBrightness3 = new TrackBar();
            this.grpBrightnessBank4 = new GroupBox();
            this.lblBrightness4 = new Label();
            this.trcBrightness4 = new TrackBar();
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
            this.grpBrightnessBank1.SuspendLayout();
            this.grpBrightnessBank2.SuspendLayout();
            this.grpBrightnessBank3.SuspendLayout();
            this.grpBrightnessBank4.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.panelDisplaysSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageBrigtness);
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
            this.tabPageBrigtness.Controls.Add(this.grpBrightnessBank1);
            this.tabPageBrigtness.Controls.Add(this.grpBrightnessBank2);
            this.tabPageBrigtness.Controls.Add(this.grpBrightnessBank3);
            this.tabPageBrigtness.Controls.Add(this.grpBrightnessBank4);
            this.tabPageBrigtness.Location = new System.Drawing.Point(4, 22);
            this.tabPageBrigtness.Name = "tabPageBrigtness";
            this.tabPageBrigtness.Padding = new Padding(3);
            this.tabPageBrigtness.Size = new System.Drawing.Size(582, 414);
            this.tabPageBrigtness.TabIndex = 0;
            this.tabPageBrigtness.Text = "Brightness";
            // 
            // grpBrightnessBank1
            // 
            this.grpBrightnessBank1.Controls.Add(this.trcBrightness1);
            this.grpBrightnessBank1.Controls.Add(this.lblBrightness1);
            this.grpBrightnessBank1.Location = new System.Drawing.Point(6, 6);
            this.grpBrightnessBank1.Name = "grpBrightnessBank1";
            this.grpBrightnessBank1.Size = new System.Drawing.Size(300, 70);
            this.grpBrightnessBank1.TabIndex = 0;
            this.grpBrightnessBank1.TabStop = false;
            this.grpBrightnessBank1.Text = "Bank 1";
            // 
            // trcBrightness1
            // 
            this.trcBrightness1.Location = new System.Drawing.Point(6, 19);
            this.trcBrightness1.Maximum = 8;
            this.trcBrightness1.Minimum = 1;
            this.trcBrightness1.Name = "trcBrightness1";
            this.trcBrightness1.Size = new System.Drawing.Size(240, 45);
            this.trcBrightness1.TabIndex = 0;
            this.trcBrightness1.Value = 1;
            this.trcBrightness1.Scroll += new EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness1
            // 
            this.lblBrightness1.AutoSize = true;
            this.lblBrightness1.Location = new System.Drawing.Point(252, 25);
            this.lblBrightness1.Name = "lblBrightness1";
            this.lblBrightness1.TabIndex = 1;
            this.lblBrightness1.Text = "1";
            // 
            // grpBrightnessBank2
            // 
            this.grpBrightnessBank2.Controls.Add(this.trcBrightness2);
            this.grpBrightnessBank2.Controls.Add(this.lblBrightness2);
            this.grpBrightnessBank2.Location = new System.Drawing.Point(6, 82);
            this.grpBrightnessBank2.Name = "grpBrightnessBank2";
            this.grpBrightnessBank2.Size = new System.Drawing.Size(300, 70);
            this.grpBrightnessBank2.TabIndex = 1;
            this.grpBrightnessBank2.TabStop = false;
            this.grpBrightnessBank2.Text = "Bank 2";
            // 
            // trcBrightness2
            // 
            this.trcBrightness2.Location = new System.Drawing.Point(6, 19);
            this.trcBrightness2.Maximum = 8;
            this.trcBrightness2.Minimum = 1;
            this.trcBrightness2.Name = "trcBrightness2";
            this.trcBrightness2.Size = new System.Drawing.Size(240, 45);
            this.trcBrightness2.TabIndex = 0;
            this.trcBrightness2.Value = 1;
            // 
            // lblBrightness2
            // 
            this.lblBrightness2.AutoSize = true;
            this.lblBrightness2.Location = new System.Drawing.Point(252, 25);
            this.lblBrightness2.Name = "lblBrightness2";
            this.lblBrightness2.TabIndex = 1;
            this.lblBrightness2.Text = "1";
            // 
            // grpBrightnessBank3
            // 
            this.grpBrightnessBank3.Controls.Add(this.trcBrightness3);
            this.grpBrightnessBank3.Controls.Add(this.lblBrightness3);
            this.grpBrightnessBank3.Location = new System.Drawing.Point(6, 158);
            this.grpBrightnessBank3.Name = "grpBrightnessBank3";
            this.grpBrightnessBank3.Size = new System.Drawing.Size(300, 70);
            this.grpBrightnessBank3.TabIndex = 2;
            this.grpBrightnessBank3.TabStop = false;
            this.grpBrightnessBank3.Text = "Bank 3";
            // 
            // trcBrightness3
            // 
            this.trcBrightness3.Location = new System.Drawing.Point(6, 19);
            this.trcBrightness3.Maximum = 8;
            this.trcBrightness3.Minimum = 1;
            this.trcBrightness3.Name = "trcBrightness3";
            this.trcBrightness3.Size = new System.Drawing.Size(240, 45);
            this.trcBrightness3.TabIndex = 0;
            this.trcBrightness3.Value = 1;
            // 
            // lblBrightness3
            // 
            this.lblBrightness3.AutoSize = true;
            this.lblBrightness3.Location = new System.Drawing.Point(252, 25);
            this.lblBrightness3.Name = "lblBrightness3";
            this.lblBrightness3.TabIndex = 1;
            this.lblBrightness3.Text = "1";
            // 
            // grpBrightnessBank4
            // 
            this.grpBrightnessBank4.Controls.Add(this.trcBrightness4);
            this.grpBrightnessBank4.Controls.Add(this.lblBrightness4);
            this.grpBrightnessBank4.Location = new System.Drawing.Point(6, 234);
            this.grpBrightnessBank4.Name = "grpBrightnessBank4";
            this.grpBrightnessBank4.Size = new System.Drawing.Size(300, 70);
            this.grpBrightnessBank4.TabIndex = 3;
            this.grpBrightnessBank4.TabStop = false;
            this.grpBrightnessBank4.Text = "Bank 4";
            // 
            // trcBrightness4
            // 
            this.trcBrightness4.Location = new System.Drawing.Point(6, 19);
            this.trcBrightness4.Maximum = 8;
            this.trcBrightness4.Minimum = 1;
            this.trcBrightness4.Name = "trcBrightness4";
            this.trcBrightness4.Size = new System.Drawing.Size(240, 45);
            this.trcBrightness4.TabIndex = 0;
            this.trcBrightness4.Value = 1;
            // 
            // lblBrightness4
            // 
            this.lblBrightness4.AutoSize = true;
            this.lblBrightness4.Location = new System.Drawing.Point(252, 25);
            this.lblBrightness4.Name = "lblBrightness4";
            this.lblBrightness4.TabIndex = 1;
            this.lblBrightness4.Text = "1";
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.listDisplayGroups);
            this.tabPageData.Controls.Add(this.panelDisplaysSettings);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new Padding(3);
            this.tabPageData.Size = new System.Drawing.Size(582, 414);
            this.tabPageData.TabIndex = 1;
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
            // ControllerNoButtonsConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "ControllerNoButtonsConfigForm";
            this.Size = new System.Drawing.Size(590, 440);
            this.tabControl.ResumeLayout(false);
            this.tabPageBrigtness.ResumeLayout(false);
            this.grpBrightnessBank1.ResumeLayout(false);
            this.grpBrightnessBank1.PerformLayout();
            this.grpBrightnessBank2.ResumeLayout(false);
            this.grpBrightnessBank2.PerformLayout();
            this.grpBrightnessBank3.ResumeLayout(false);
            this.grpBrightnessBank3.PerformLayout();
            this.grpBrightnessBank4.ResumeLayout(false);
            this.grpBrightnessBank4.PerformLayout();
            this.tabPageData.ResumeLayout(false);
            this.panelDisplaysSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
