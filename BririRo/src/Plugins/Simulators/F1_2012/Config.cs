/*
 * Edits one stored setting, "Port", through a NumericUpDown limited to 1024–65535, and shows the
 * line to change in the game's hardware settings file with that port filled in. ReadConfiguration
 * loads the port, txtPort_ValueChanged keeps the read-only instructions in step, and
 * SaveConfiguration writes the port back as text.
 */
using System;
using BririRo.Common;
using System.Windows.Forms;
using System.ComponentModel;


namespace BririRo.Plugins.Simulators.F1_2012
{
    internal class Config : BaseConfigForm
    {
        /// <summary>
        /// Composite format string with {0} as its only placeholder, which takes the port. Any
        /// literal brace added to the text must be doubled, or string.Format throws
        /// FormatException. Lines end in \r\n because a multiline Windows Forms TextBox breaks
        /// lines only on that pair.
        /// </summary>
        private const string INSTRUCTIONS = "Edit file:\r\n\r\nDocuments\\F1-2012\\hardwaresettings\\hardware_settings_config.xml\r\nand change this line:\r\n<motion enabled=\"false\" ip=\"dbox\" port=\"20777\" delay=\"1\" extradata=\"0\" />\r\nto:\r\n<motion enabled=\"true\" ip=\"dbox\" port=\"{0}\" delay=\"1\" extradata=\"1\" />";
        private IContainer components;
        private Label label1;
        private Label lblWarning;
        /// <summary>
        /// NumericUpDown.Value is a decimal, so convert it before using it as a port number.
        /// </summary>
        private NumericUpDown txtPort;
        private TextBox txtText;
        public Config()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A stored port outside 1024–65535 makes the Value assignment throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected override void ReadConfiguration()
        {
            // Falls back to 20777 when no port is stored. Assigning Value raises ValueChanged,
            // which fills in the instructions.
            txtPort.Value = base.Configuration.HasValue("Port") ?
                Convert.ToInt32(base.Configuration.GetValue("Port", 20777)) :
                20777;
            // Still needed because NumericUpDown raises ValueChanged only when the value differs,
            // so a stored 20777 that matches the designer default would leave the instructions box
            // empty.
            txtText.Text = string.Format(INSTRUCTIONS, (int)txtPort.Value);
        }

        protected override bool SaveConfiguration()
        {
            // Saved as text such as "20900", which ReadConfiguration turns back into a number with
            // Convert.ToInt32.
            base.Configuration.SetValue("Port", txtPort.Value.ToString());
            return true;
        }

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            // For example, port 20900 makes the second line read port="20900".
            txtText.Text = string.Format(INSTRUCTIONS, (int)txtPort.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Value is set to 20777 before ValueChanged is hooked up, so building the form fills in no
        /// instructions.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWarning = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.NumericUpDown();
            this.txtText = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(12, 200);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(400, 26);
            this.lblWarning.TabIndex = 10;
            this.lblWarning.Text = "Once configuration is complete, you must restart this plugin (Disable, then re-en" +
    "able from Tools -> Data Input Plugins)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 9;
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
            this.txtPort.TabIndex = 11;
            this.txtPort.Value = new decimal(new int[] {
            20777,
            0,
            0,
            0});
            this.txtPort.ValueChanged += new System.EventHandler(this.txtPort_ValueChanged);
            // 
            // txtText
            // 
            this.txtText.BackColor = System.Drawing.SystemColors.Control;
            this.txtText.Location = new System.Drawing.Point(12, 45);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size(560, 145);
            this.txtText.TabIndex = 8;
            // 
            // Config
            // 
            this.ClientSize = new System.Drawing.Size(584, 280);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtText);
            this.Name = "Config";
            this.Controls.SetChildIndex(this.txtText, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblWarning, 0);
            this.Controls.SetChildIndex(this.txtPort, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
