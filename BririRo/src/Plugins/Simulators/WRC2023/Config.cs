/*
 * Lets the user choose the UDP port for WRC2023 telemetry, kept as the "Port" setting, and checks
 * whether the game's config.json sends an enabled packet to that port. ReadConfiguration loads the
 * port and then runs the check. Each later port change reruns it with a fresh read of the file.
 * SaveConfiguration writes the port back as text, and the button opens the game's telemetry folder
 * when it exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace BririRo.Plugins.Simulators.WRC2023
{
    /// <summary>
    /// Settings form for the WRC2023 plugin. It holds the listening port and a button for locating
    /// the game's telemetry configuration.
    /// </summary>
    class Config : BririRo.Common.BaseConfigForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblWarning;
        /// <summary>
        /// A NumericUpDown keeps the port numeric and within the control's Minimum and Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnFolder;
        /// <summary>
        /// Holds the outcome of the config.json check and has no text until the check first runs.
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Where the game keeps its telemetry configuration, config.json.
        /// </summary>
        private static readonly string TelemetryFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "My Games", "WRC", "telemetry");

        public Config()
        {
            InitializeComponent();
        }

        protected override void ReadConfiguration()
        {
            // Falls back to 20777 when no port is stored.
            txtPort.Value = Configuration.HasValue("Port") ? Convert.ToInt32(Configuration.GetValue("Port", 20777)) : 20777;
            // Assigning the stored port raises ValueChanged only when it differs from the
            // designer's 20777, so this call makes the check run on open too.
            txtPort_ValueChanged(this, EventArgs.Empty);
        }

        protected override bool SaveConfiguration()
        {
            // Saved as text, e.g. "20777", which ReadConfiguration turns back into a number with
            // Convert.ToInt32.
            Configuration.SetValue("Port", txtPort.Value.ToString());
            return true;
        }

        #region Event handlers

        /// <summary>
        /// Tells whether the game's config.json has an enabled packet sent to the port shown.
        /// </summary>
        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            if (!ConfigFileExists())
            {
                label3.Text = "config.json was not found in " + TelemetryFolder;
                return;
            }
            // The file is read again on every call, so edits made to the game's config show up at
            // the next port change.
            WRC2023Configuration configuration = JsonConvert.DeserializeObject<WRC2023Configuration>(File.ReadAllText(Path.Combine(TelemetryFolder, "config.json")));
            // The ?. chain yields null when the result or its udp or packets part is missing, and
            // == true turns that into false; with one enabled packet on 20777 and 20777 shown,
            // sent is true, and with that packet disabled it is false.
            bool sent = configuration?.udp?.packets?.Any(packet => packet.bEnabled && packet.port == (int)txtPort.Value) == true;
            label3.Text = sent ? "The game sends a telemetry packet to this port." : "No enabled packet of the game's config.json goes to this port.";
        }

        private bool ConfigFileExists()
        {
            return File.Exists(Path.Combine(TelemetryFolder, "config.json"));
        }
        private void btnFolder_Click(object sender, EventArgs e)
        {
            // When the folder is missing the click does nothing.
            if (Directory.Exists(TelemetryFolder))
                Process.Start(TelemetryFolder);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFolder = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The port to use:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(110, 12);
            this.txtPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.txtPort.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(90, 20);
            this.txtPort.TabIndex = 1;
            this.txtPort.Value = new decimal(new int[] {
            20777,
            0,
            0,
            0});
            this.txtPort.ValueChanged += new System.EventHandler(this.txtPort_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 45);
            this.label2.TabIndex = 2;
            this.label2.Text = "In the game's telemetry configuration (config.json), enable a UDP packet sent to ip " +
    "127.0.0.1 and the port above.";
            // 
            // btnFolder
            // 
            this.btnFolder.Location = new System.Drawing.Point(12, 95);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(180, 23);
            this.btnFolder.TabIndex = 3;
            this.btnFolder.Text = "Open the telemetry folder";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(460, 30);
            this.label3.TabIndex = 4;
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(12, 160);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(400, 26);
            this.lblWarning.TabIndex = 5;
            this.lblWarning.Text = "Once configuration is complete, you must restart this plugin (Disable, then re-en" +
    "able from Tools -> Data Input Plugins)";
            // 
            // Config
            // 
            this.ClientSize = new System.Drawing.Size(484, 240);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.label1);
            this.Name = "Config";
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
