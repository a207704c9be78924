/*
 * A settings form that shows and edits the remote plugin's address and port and displays whether
 * its notification server is connected. ReadConfiguration fills the fields from the plugin's
 * settings, subscribes to the server's connection-state event and shows the current state.
 * SaveConfiguration writes the trimmed address and port back. Dispose removes the subscription.
 */
using System;
using System.Windows.Forms;
using BririRo.Common;

namespace BririRo.Plugins.RemoteBririRo
{
    internal class Config : BaseConfigForm
    {
        private System.ComponentModel.IContainer components;
        private NumericUpDown txtPort;
        private Label label1;
        private Label label2;
        private TextBox txtIp;
        private Label lblMessage;

        public Config()
        {
            InitializeComponent();
            BringToFront();
        }

        private RemoteBririRoPlugin RemotePlugin => (RemoteBririRoPlugin)Plugin;

        /// <summary>
        /// Shows the plugin's address and port and follows its connection state.
        /// </summary>
        protected override void ReadConfiguration()
        {
            txtIp.Text = RemotePlugin.Settings.ipAddress;
            // Clamped because a NumericUpDown throws on a value outside Minimum..Maximum; a stored
            // 70000 shows as 65535.
            txtPort.Value = Math.Max(txtPort.Minimum, Math.Min(txtPort.Maximum, RemotePlugin.Settings.port));
            RemotePlugin.NotificationServer.ConnectionStateChanged += NotificationServerOnConnectionStateChanged;
            UpdateState();
        }

        protected override bool SaveConfiguration()
        {
            RemotePlugin.Settings.ipAddress = txtIp.Text.Trim();
            // The control's Maximum of 65535 keeps the cast within int.
            RemotePlugin.Settings.port = (int)txtPort.Value;
            return true;
        }

        private void NotificationServerOnConnectionStateChanged(object sender, EventArgs eventArgs)
        {
            UpdateState();
        }

        /// <summary>
        /// Raised on the connection's thread, so it is handed to the form's thread.
        /// </summary>
        private void UpdateState()
        {
            if (InvokeRequired)
            {
                // Queues the call on the form's thread without blocking the caller; there
                // InvokeRequired is false.
                BeginInvoke(new Action(UpdateState));
                return;
            }
            lblMessage.Text = RemotePlugin.NotificationServer.IsConnected ? "Connected" : "Not connected";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without a plugin, RemotePlugin is null, and reaching NotificationServer would
                // throw.
                if (Plugin != null)
                    RemotePlugin.NotificationServer.ConnectionStateChanged -= NotificationServerOnConnectionStateChanged;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        
#region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtIp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.NumericUpDown();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Remote BririRo address";
            // 
            // txtIp
            // 
            this.txtIp.Location = new System.Drawing.Point(150, 12);
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new System.Drawing.Size(130, 20);
            this.txtIp.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Port";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(150, 38);
            this.txtPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(80, 20);
            this.txtPort.TabIndex = 1;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 70);
            this.lblMessage.Name = "lblMessage";
            // 
            // Config
            // 
            this.ClientSize = new System.Drawing.Size(300, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblMessage);
            this.Name = "Config";
            this.Text = "Remote BririRo";
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion
    }
}
