/*
 * Presents and edits one ProShift unit's settings: a brightness slider, a scrolling panel with one
 * LedSettingControl row per LED, and buttons for Set ID, Demo, Import and Export. Initialize must
 * be called first: it records the serial and SMD flag, upgrades the setting object in place if
 * needed, and builds the rows from it. Slider moves go to the device at once through the plugin,
 * while LED rows and brightness reach a setting object only when Save is called. Import and Export
 * move the LED rows to and from a CSV file, one line per row.
 */
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common = BririRo.Common;

namespace BririRo.Plugins.ProShift
{
    internal class ControllerConfig : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelLedSettings;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.TrackBar trackBrightness;
        private System.Windows.Forms.Button btnSn;
        private System.Windows.Forms.Button btnDemo;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.OpenFileDialog ofd;

        public ControllerConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Can be replaced or set to null by the owner after Initialize; trackBrightness_Scroll is
        /// the handler that checks for null before calling it.
        /// </summary>
        public ProShiftPlugin ProShiftPlugin { get; set; }

        /// <summary>
        /// Set only by Initialize; every call to the plugin addresses the device by this value.
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Comes from the setting, not the device, and chooses which demo routine btnDemo_Click
        /// queues.
        /// </summary>
        public bool IsSmdVersion { get; private set; }

        /// <summary>
        /// The device supplies only its serial number; everything else shown is read from
        /// configuration, which LoadSettings may modify.
        /// </summary>
        public void Initialize(SpecifiedDevice device, ProShiftControllerSetting configuration, ProShiftPlugin plugin)
        {
            ProShiftPlugin = plugin;
            SerialNumber = device.SerialNumber;
            IsSmdVersion = configuration.IsSmdVersion;

            LoadSettings(configuration);
        }

        /// <summary>
        /// Rows are read in panel order, which matches the order they were added by LoadSettings or
        /// btnImport_Click. The clamps keep the byte cast within 0–100, so a slider at 45 stores
        /// Brightness 45.
        /// </summary>
        public void Save(ProShiftControllerSetting controllerSetting)
        {
            IsSmdVersion = controllerSetting.IsSmdVersion;
            controllerSetting.LedSettingList.SetLeds(panelLedSettings.Controls.OfType<LedSettingControl>().Select(lsc => lsc.Save()));
            if (trackBrightness.Value < 0) trackBrightness.Value = 0;
            if (trackBrightness.Value > 100) trackBrightness.Value = 100;
            controllerSetting.Brightness = (byte)trackBrightness.Value;
        }

        /// <summary>
        /// Replaces every existing row, so a second call does not add duplicates.
        /// </summary>
        private void LoadSettings(ProShiftControllerSetting configuration)
        {
            // Must run before Brightness is read, since the old format stores the LED count there.
            UpdateSettingsToNewFormat(configuration);
            // Assigning Value does not raise Scroll, so loading sends nothing to the device.
            trackBrightness.Value = configuration.Brightness;
            var selectedItems = configuration.LedSettingList.GetAllLeds().ToArray();

            panelLedSettings.Controls.Clear();
            for (var i = 0; i < selectedItems.Length; i++)
            {
                var ledSettingControl = new LedSettingControl();
                ledSettingControl.Initialize(selectedItems[i]);
                // One row under the other.
                ledSettingControl.Top = i * ledSettingControl.Height;
                panelLedSettings.Controls.Add(ledSettingControl);
                // Set on every second row (i = 1, 3, 5 …), giving alternating rows for the panel.
                ledSettingControl.Alternate = (i % 2 == 1);
            }
        }

        /// <summary>
        /// Called only for user moves. With SmallChange 5 and TickFrequency 10, keyboard steps
        /// already land on multiples of 5; mouse drags are snapped here.
        /// </summary>
        private void trackBrightness_Scroll(object sender, EventArgs e)
        {
            // Snaps to multiples of 5, e.g. 47 → 45. The device gets at least 5 while the slider
            // may stay at 0, and Save stores 0.
            trackBrightness.Value = trackBrightness.Value / 5 * 5;
            var brightness = trackBrightness.Value < 5 ? 5 : trackBrightness.Value;
            if (brightness > 100) brightness = 100;
            // Null for disconnected units, in which case nothing is sent.
            ProShiftPlugin?.UpdateProShiftBrightness(SerialNumber, brightness);
        }

        private void btnSetId_Click(object sender, EventArgs e)
        {
            // Resolved against the process's current directory, not the executable's folder.
            ProShiftPlugin.SetProShiftDeviceId(SerialNumber, Path.Combine(Environment.CurrentDirectory, "Plugins", "ProShift"));
        }

        private void btnDemo_Click(object sender, EventArgs e)
        {
            // Work runs on the thread pool so the UI stays responsive; only SMD units do anything,
            // since DoDemo is empty.
            if (IsSmdVersion)
            {
                ThreadPool.QueueUserWorkItem(DoDemoSmd);
            }
            else
            {
                ThreadPool.QueueUserWorkItem(DoDemo);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, so FlashDemo is called off the UI thread and must not
        /// touch controls.
        /// </summary>
        private void DoDemoSmd(object state)
        {
            ProShiftPlugin.FlashDemo(SerialNumber);
        }

        private void DoDemo(object state)
        {
        }

        /// <summary>
        /// The dialog opens in the plugin's path folder; a cancelled dialog writes nothing.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            sfd.InitialDirectory = ProShiftPlugin.path;
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // Aggregate without a seed throws when the panel has no rows. Lines are joined
                // with no separator, so each ToCsv result must end its own line for ReadAllLines
                // on import.
                var csv = panelLedSettings.Controls.OfType<LedSettingControl>()
                    .Select(c => c.Save())
                    .Select(ls => ls.ToCsv())
                    .Aggregate((s, line) => s + line);
                File.WriteAllText(sfd.FileName, csv);
            }
        }

        /// <summary>
        /// Rows come only from the file, so the row count can differ from the LED count stored in
        /// the setting.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            ofd.InitialDirectory = ProShiftPlugin.path;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // Every line becomes one row, blank ones included. The file decides the row count,
                // and nothing is stored until the form is closed with OK.
                var ledSettings = File.ReadAllLines(ofd.FileName)
                    .Select(line => LedSetting.FromCsv(line))
                    .ToArray();
                // The old rows are removed before the new ones are added, so positions restart at
                // Top 0.
                panelLedSettings.Controls.Clear();
                for (var i = 0; i < ledSettings.Length; i++)
                {
                    var ledSettingControl = new LedSettingControl();
                    ledSettingControl.Initialize(ledSettings[i]);
                    ledSettingControl.Top = i * ledSettingControl.Height;
                    panelLedSettings.Controls.Add(ledSettingControl);

                    ledSettingControl.Alternate = (i % 2 == 1);
                }
            }
        }

        private void UpdateSettingsToNewFormat(ProShiftControllerSetting controllerSetting)
        {
            // LedCount 0 marks the old format, where Brightness held the LED count: Brightness 8
            // becomes LedCount 8 and Brightness 5. If both are 0, no list is built and this runs
            // again next load.
            if (controllerSetting.LedCount == 0)
            {
                controllerSetting.LedCount = controllerSetting.Brightness;
                controllerSetting.Brightness = 5;
                // A list that already exists is left alone, so only the LedCount and Brightness
                // rewrite happens in that case.
                if (controllerSetting.LedSettingList == null && controllerSetting.LedCount > 0)
                {
                    // This is an upgrade
                    controllerSetting.LedSettingList = new ProShiftLedSettingList(controllerSetting.LedCount, controllerSetting.IsSmdVersion);
                    // With no old shift lights the list starts empty, and only the blink and demo
                    // lights are passed on.
                    var oldLeds = controllerSetting.ShiftLights?.ToList() ?? new List<LedSetting>();
                    // Old blink and demo lights go after the shift lights, in that order.
                    oldLeds.Add(controllerSetting.BlinkLightOnerev);
                    oldLeds.Add(controllerSetting.DemoLight);

                    controllerSetting.LedSettingList.SetLeds(oldLeds);
                    // Clearing the old fields keeps the migration from being applied twice.
                    controllerSetting.ShiftLights = null;
                    controllerSetting.BlinkLightOnerev = null;
                    controllerSetting.DemoLight = null;
                }
            }
        }

        /// <summary>
        /// Unlike ConfigForm, no plugin event is subscribed here, so only the component container
        /// needs releasing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The slider range is 0 to 100, matching the clamps in Save and trackBrightness_Scroll.
        /// The panel anchors on all four sides and scrolls, so long LED lists stay reachable when
        /// the tab is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLedSettings = new System.Windows.Forms.Panel();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.trackBrightness = new System.Windows.Forms.TrackBar();
            this.btnSn = new System.Windows.Forms.Button();
            this.btnDemo = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.btnImport = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLedSettings
            // 
            this.panelLedSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLedSettings.AutoScroll = true;
            this.panelLedSettings.Location = new System.Drawing.Point(3, 72);
            this.panelLedSettings.Name = "panelLedSettings";
            this.panelLedSettings.Size = new System.Drawing.Size(516, 280);
            this.panelLedSettings.TabIndex = 5;
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.Controls.Add(this.trackBrightness);
            this.grpBrightness.Location = new System.Drawing.Point(3, 3);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(260, 63);
            this.grpBrightness.TabIndex = 0;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(6, 25);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(33, 13);
            this.lblBrightness.TabIndex = 0;
            this.lblBrightness.Text = "Level";
            // 
            // trackBrightness
            // 
            this.trackBrightness.LargeChange = 10;
            this.trackBrightness.Location = new System.Drawing.Point(50, 16);
            this.trackBrightness.Maximum = 100;
            this.trackBrightness.Name = "trackBrightness";
            this.trackBrightness.Size = new System.Drawing.Size(200, 45);
            this.trackBrightness.SmallChange = 5;
            this.trackBrightness.TabIndex = 1;
            this.trackBrightness.TickFrequency = 10;
            this.trackBrightness.Scroll += new System.EventHandler(this.trackBrightness_Scroll);
            // 
            // btnSn
            // 
            this.btnSn.Location = new System.Drawing.Point(269, 9);
            this.btnSn.Name = "btnSn";
            this.btnSn.Size = new System.Drawing.Size(75, 23);
            this.btnSn.TabIndex = 1;
            this.btnSn.Text = "Set ID";
            this.btnSn.UseVisualStyleBackColor = true;
            this.btnSn.Click += new System.EventHandler(this.btnSetId_Click);
            // 
            // btnDemo
            // 
            this.btnDemo.Location = new System.Drawing.Point(350, 9);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new System.Drawing.Size(75, 23);
            this.btnDemo.TabIndex = 2;
            this.btnDemo.Text = "Demo";
            this.btnDemo.UseVisualStyleBackColor = true;
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(350, 38);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // sfd
            // 
            this.sfd.DefaultExt = "csv";
            this.sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(269, 38);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // ofd
            // 
            this.ofd.DefaultExt = "csv";
            this.ofd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            // 
            // ControllerConfig
            // 
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnDemo);
            this.Controls.Add(this.btnSn);
            this.Controls.Add(this.grpBrightness);
            this.Controls.Add(this.panelLedSettings);
            this.Name = "ControllerConfig";
            this.Size = new System.Drawing.Size(522, 355);
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBrightness)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
