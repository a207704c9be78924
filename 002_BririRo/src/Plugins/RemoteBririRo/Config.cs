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

        /// <summary>
        /// Reads nothing, so txtIp and txtPort show only what InitializeComponent sets up.
        /// </summary>
        protected override void ReadConfiguration()
        {
        }

        /// <summary>
        /// Reports success on every call without storing the address or port entered.
        /// </summary>
        protected override bool SaveConfiguration()
        {
            return true;
        }

        private void NotificationServerOnConnectionStateChanged(object sender, EventArgs eventArgs)
        {
            UpdateState();
        }

        private void UpdateState()
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        
#region Component Designer generated code

        private void InitializeComponent()
        {
        }

#endregion
    }
}
