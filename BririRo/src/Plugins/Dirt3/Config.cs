/*
 * Lets the user choose a UDP port and shows the settings-file edit that points the game at it.
 * ReadConfiguration loads the stored "Port" into the numeric box. The box's ValueChanged handler
 * formats that port into the read-only instructions text. SaveConfiguration writes the box value
 * back under the same key. InitializeComponent must run before any of these, because they use the
 * controls it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.Dirt3
{
    /// <summary>
    /// Settings form for the port. The plugin reads it only on attach, hence the warning to restart
    /// the plugin.
    /// </summary>
    class Config : Common.BaseConfigForm
    {
        #region Instructions
        /// <summary>
        /// string.Format puts the port in place of {0}, so any other literal brace added to this
        /// text must be doubled. Each doubled quote in the verbatim string yields one quote.
        /// </summary>
        private const string INSTRUCTIONS = @"Edit file:

Documents\Dirt3\hardwaresettings\hardware_settings_config.xml
and change this line:
<motion enabled=""false"" ip=""dbox"" port=""20777"" delay=""1"" extradata=""0"" />
to:
<motion enabled=""true"" ip=""127.0.0.1"" port=""{0}"" delay=""1"" extradata=""1"" />";
        #endregion

        private System.ComponentModel.IContainer components;

        #region Constructors
        public Config()
        {
            InitializeComponent();
        }
        #endregion

        #region Configuration
        /// <summary>
        /// A stored port outside the box's 1024 to 65535 range makes the Value assignment throw,
        /// because NumericUpDown rejects values beyond its Minimum and Maximum.
        /// </summary>
        protected override void ReadConfiguration()
        {
            // Uses 20777 when nothing is stored. The instructions are filled in directly, as
            // assigning the value the designer already holds raises no ValueChanged.
            txtPort.Value = base.Configuration.HasValue("Port") ?
                Convert.ToInt32(base.Configuration.GetValue("Port", 20777)) :
                20777;
            txtPort_ValueChanged(this, EventArgs.Empty);
        }

        protected override bool SaveConfiguration()
        {
            // A whole-number port such as 20777 is saved as the text "20777". The box's bounds
            // already limit the value, so this always reports success.
            base.Configuration.SetValue("Port", txtPort.Value.ToString());
            return true;
        }

        private void txtPort_ValueChanged(object sender, EventArgs e)
        {
            // For example, port 20900 makes the second line read port="20900".
            txtText.Text = string.Format(INSTRUCTIONS, (int)txtPort.Value);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.lblWarning.Location = new System.Drawing.Point(12, 121);
            this.lblWarning.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(529, 137);
            this.lblWarning.TabIndex = 10;
            this.lblWarning.Text = "Once configuration is complete, you must restart this plugin (Disable, then re-en" +
    "able from Tools -> Data Input Plugins)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "The port to use:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(202, 12);
            this.txtPort.Margin = new System.Windows.Forms.Padding(6);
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
            this.txtPort.Size = new System.Drawing.Size(151, 35);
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
            this.txtText.Location = new System.Drawing.Point(12, 55);
            this.txtText.Margin = new System.Windows.Forms.Padding(6);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size(340, 56);
            this.txtText.TabIndex = 8;
            // 
            // Config
            // 
            this.ClientSize = new System.Drawing.Size(776, 392);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtText);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "Config";
            this.Controls.SetChildIndex(this.txtText, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.lblWarning, 0);
            this.Controls.SetChildIndex(this.txtPort, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label lblWarning;
        private Label label1;
        private NumericUpDown txtPort;
        private TextBox txtText;
        #endregion
    }
}
