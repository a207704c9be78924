/*
 * Edits the relay settings of one controller board as the body of a tab page. It shows one row
 * control per relay, a button that shows the serial number and starts identification, and buttons
 * that export and import settings as JSON. Initialize must run first: it records the serial number
 * and plugin that the buttons and Save use to find this board's entry in the plugin's
 * ControllerSetting list. LoadSettings builds the rows from a RelayControllerSetting, and Save
 * copies the rows' values back into such a setting. Import changes the plugin's stored setting
 * directly and then rebuilds the rows from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.RelayController
{
    internal class ControllerConfig : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The plugin shared with every row. Rows use it for the Test button, and this control uses
        /// it for lookups, identification and import.
        /// </summary>
        RelayControllerPlugin _Plugin;
        /// <summary>
        /// Serial number of the board being edited. It keys every ControllerSetting lookup in this
        /// control and in its rows.
        /// </summary>
        string _SerialNumber;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelRelaySettings;
        private System.Windows.Forms.Button btnSn;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.OpenFileDialog ofd;

        public ControllerConfig()
            : base()
        {
            InitializeComponent();
        }

        public RelayControllerPlugin RelayControllerPlugin
        {
            get { return _Plugin; }
            set { _Plugin = value; }
        }

        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            private set
            {
                _SerialNumber = value;
            }
        }

        public void Initialize(SpecifiedDevice device, RelayControllerSetting configuration, RelayControllerPlugin plugin)
        {
            _SerialNumber = configuration.SerialNumber;
            // The plugin must be stored before LoadSettings runs, because each row created there
            // takes this control's RelayControllerPlugin.
            _Plugin = plugin;

            LoadSettings(configuration);
        }

        /// <summary>
        /// Copies each row's edits into the stored setting. Rows are found by name, which
        /// LoadSettings sets to the relay's number (Order). OutputState and RelayOutput are not taken
        /// from the rows and keep their stored values.
        /// </summary>
        public void Save(RelayControllerSetting controllerSetting)
        {
            if (controllerSetting != null)
            {
                foreach (RelaySetting ls in controllerSetting.RelaySettings)
                {
                    // The indexer finds a row by its Name and returns null when none matches.
                    // Every stored relay therefore needs a row, which holds when Save receives the
                    // same setting the rows were built from.
                    RelaySettingControl ctrl = (RelaySettingControl)panelRelaySettings.Controls[ls.Order.ToString()];
                    // Each ctrl.Save() call builds a new RelaySetting from the row's current
                    // control values, so every field here reflects what is on screen at the moment
                    // of saving.
                    ls.MonitorAcc = ctrl.Save().MonitorAcc;
                    ls.Criteria = ctrl.Save().Criteria;
                    ls.DisplayedUnit = ctrl.Save().DisplayedUnit;
                    ls.Data = ctrl.Save().Data;
                    ls.CriteriaValue = ctrl.Save().CriteriaValue;
                    ls.Operator = ctrl.Save().Operator;
                    ls.Criteria2 = ctrl.Save().Criteria2;
                    ls.CriteriaValue2 = ctrl.Save().CriteriaValue2;
                    ls.RelayHoldHighMs = ctrl.Save().RelayHoldHighMs;
                    ls.Name = ctrl.Save().Name;
                    ls.TuneOptions = ctrl.Save().TuneOptions;
                    ls.AdjustOptions = ctrl.Save().AdjustOptions;
                    ls.Adjust2Options = ctrl.Save().Adjust2Options;
                }

                UpdateSettingsToNewFormat(controllerSetting);
            }
        }

        private void LoadSettings(RelayControllerSetting configuration)
        {
            panelRelaySettings.Controls.Clear();

            if (configuration != null)
            {
                // When the global HideConfigSerialNumber option is set, the button shows a mask
                // instead of the serial number.
                btnSn.Text = Configuration.Instance.HideConfigSerialNumber ? btnSn.Text = "????????" : btnSn.Text = configuration.SerialNumber;

                foreach (RelaySetting ls in configuration.RelaySettings)
                {
                    RelaySettingControl settingControl = new RelaySettingControl();
                    // The row's Name is its relay number, which Save uses to find the row again in
                    // the panel's Controls.
                    settingControl.Name = ls.Order.ToString();
                    settingControl.RelayControllerPlugin = this.RelayControllerPlugin;
                    settingControl.SerialNumber = _SerialNumber;
                    settingControl.Initialize(ls);

                    panelRelaySettings.Controls.Add(settingControl);
                    // WinForms docks controls in reverse z-order. Bringing each new Top-docked row
                    // to the front therefore places it below the rows added before it, so the rows
                    // appear in RelaySettings order.
                    settingControl.Dock = DockStyle.Top;
                    settingControl.BringToFront();
                }
            }
        }

        private void btnSetId_Click(object sender, EventArgs e)
        {
            // Both branches of the conditional also assign btnSn.Text, so every click refreshes
            // the caption to the mask or the serial number and passes the same text to StartId.
            var label = Configuration.Instance.HideConfigSerialNumber ? btnSn.Text = "????????" : btnSn.Text = this.SerialNumber;
            this.RelayControllerPlugin.StartId(this.SerialNumber, label);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export writes the plugin's stored setting for this board, not the rows on screen, so
            // edits not yet saved with OK are left out of the file.
            DialogResult dr = sfd.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                var controllerSetting = this.RelayControllerPlugin.ControllerSetting.First(cs => cs.SerialNumber == this.SerialNumber);
                File.WriteAllText(sfd.FileName, JsonConvert.SerializeObject(controllerSetting, Formatting.Indented));
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            DialogResult dr = ofd.ShowDialog();
            // Cancelling the dialog leaves this empty array, which takes the same "no files" path
            // as selecting nothing.
            var allFiles = new string[0];
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                allFiles = ofd.FileNames;
            }
            if (allFiles.Length == 0)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("No files selected to import.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var successfulFileCount = 0;
            // Files are applied in order. A missing file is reported and skipped, and a file whose
            // JSON deserializes to null is skipped silently. Neither is counted in the final
            // success message.
            for (var i = 0; i < allFiles.Length; i++)
            {
                var file = allFiles[i];

                if (!File.Exists(file))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show($"File \"{Path.GetFileName(file)}\" does not exist.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                // DeserializeObject throws on malformed JSON. The exception leaves this handler,
                // so the files after it are not read and no summary message is shown.
                var importedSettings = JsonConvert.DeserializeObject<RelayControllerSetting>(File.ReadAllText(file));
                if (importedSettings == null) continue;
                var currentSetting = this.RelayControllerPlugin.ControllerSetting.First(cs => cs.SerialNumber == this.SerialNumber);
                foreach (var importedRelaySetting in importedSettings.RelaySettings)
                {
                    // Every imported relay number (Order) must exist on this board. First throws
                    // otherwise.
                    var current = currentSetting.RelaySettings.First(setting => setting.Order == importedRelaySetting.Order);
                    // Unlike Save, import also copies OutputState and RelayOutput, and it writes
                    // straight into the plugin's stored setting. DisplayedUnit, AdjustOptions and
                    // Adjust2Options keep their stored values.
                    current.Operator = importedRelaySetting.Operator;
                    current.Criteria = importedRelaySetting.Criteria;
                    current.Criteria2 = importedRelaySetting.Criteria2;
                    current.Data = importedRelaySetting.Data;
                    current.CriteriaValue = importedRelaySetting.CriteriaValue;
                    current.CriteriaValue2 = importedRelaySetting.CriteriaValue2;
                    current.RelayHoldHighMs = importedRelaySetting.RelayHoldHighMs;
                    current.MonitorAcc = importedRelaySetting.MonitorAcc;
                    current.Name = importedRelaySetting.Name;
                    current.TuneOptions = importedRelaySetting.TuneOptions;
                    current.OutputState = importedRelaySetting.OutputState;
                    current.RelayOutput = importedRelaySetting.RelayOutput;
                }
                // The rows are rebuilt after each file. A later file therefore overrides any relay
                // numbers an earlier file set.
                LoadSettings(currentSetting);
                successfulFileCount++;
            }
            // This runs once after the loop, even when every file was skipped.
            this.RelayControllerPlugin.RestoreOutputStates();
            Cursor.Current = Cursors.Default;
            MessageBox.Show($"{successfulFileCount.ToString()} of {allFiles.Length.ToString()} file(s) imported successfully.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void UpdateSettingsToNewFormat(RelayControllerSetting controllerSetting)
        {
        }

        #region Default Windows form Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelRelaySettings = new System.Windows.Forms.Panel();
            this.btnSn = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.btnImport = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            //
            // btnSn
            //
            this.btnSn.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSn.Location = new System.Drawing.Point(0, 0);
            this.btnSn.Name = "btnSn";
            this.btnSn.Size = new System.Drawing.Size(793, 23);
            this.btnSn.TabIndex = 4;
            this.btnSn.Click += new System.EventHandler(this.btnSetId_Click);
            //
            // btnExport
            //
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(3, 456);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(93, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export Settings";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            //
            // sfd
            //
            this.sfd.Filter = "Settings file (*.json)|*.json";
            this.sfd.FilterIndex = 0;
            this.sfd.RestoreDirectory = true;
            this.sfd.Title = "Save Computer File";
            //
            // btnImport
            //
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImport.Location = new System.Drawing.Point(2, 485);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(94, 23);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "Import Settings";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            //
            // ofd
            //
            this.ofd.Filter = "Settings file (*.json)|*.json";
            this.ofd.Multiselect = true;
            this.ofd.RestoreDirectory = true;
            //
            // panelRelaySettings
            //
            this.panelRelaySettings.AutoScroll = true;
            this.panelRelaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRelaySettings.Location = new System.Drawing.Point(0, 29);
            this.panelRelaySettings.Name = "panelRelaySettings";
            this.panelRelaySettings.Size = new System.Drawing.Size(793, 483);
            this.panelRelaySettings.TabIndex = 1;
            // 
            // ControllerConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ControllerConfig";
            this.Size = new System.Drawing.Size(793, 512);
            this.Controls.Add(this.btnSn);
            this.Controls.Add(this.panelRelaySettings);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnImport);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
