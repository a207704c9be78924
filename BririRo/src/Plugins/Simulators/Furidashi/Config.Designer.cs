namespace BririRo.Plugins.Simulators.Furidashi
{
    partial class Config
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWarning = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.NumericUpDown();
            this.txtText = new System.Windows.Forms.TextBox();
            this.picStep1 = new System.Windows.Forms.PictureBox();
            this.picStep2 = new System.Windows.Forms.PictureBox();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWarning
            // 
            this.lblWarning.BackColor = System.Drawing.Color.CornflowerBlue;
            this.lblWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWarning.Location = new System.Drawing.Point(0, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(704, 49);
            this.lblWarning.TabIndex = 19;
            this.lblWarning.Text = "WARNING! THIS IS AN UNSUPPORTED SIM, THE SETTINGS MAY NOT WORK.\r\n\r\nI have been u" +
    "nable to find a way of accessing telemetry data for this game. I will keep this p" +
    "lugin in, should a method of accessing data be found.";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "UDP Port No.";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(83, 57);
            this.txtPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(89, 20);
            this.txtPort.TabIndex = 18;
            this.txtPort.Value = new decimal(new int[] {
            20782,
            0,
            0,
            0});
            this.txtPort.ValueChanged += new System.EventHandler(this.txtPort_ValueChanged);
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(7, 117);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ReadOnly = true;
            this.txtText.Size = new System.Drawing.Size(181, 75);
            this.txtText.TabIndex = 21;
            // 
            // picStep1
            // 
            this.picStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStep1.Location = new System.Drawing.Point(234, 87);
            this.picStep1.Name = "picStep1";
            this.picStep1.Size = new System.Drawing.Size(257, 105);
            this.picStep1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep1.TabIndex = 22;
            this.picStep1.TabStop = false;
            this.toolTip.SetToolTip(this.picStep1, "Click the image to view full size");
            this.picStep1.Click += new System.EventHandler(this.picStep_Click);
            // 
            // picStep2
            // 
            this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStep2.Location = new System.Drawing.Point(503, 87);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new System.Drawing.Size(193, 105);
            this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep2.TabIndex = 24;
            this.picStep2.TabStop = false;
            this.toolTip.SetToolTip(this.picStep2, "Click the image to view full size");
            this.picStep2.Click += new System.EventHandler(this.picStep_Click);
            // 
            // lblStep1
            // 
            this.lblStep1.AutoSize = true;
            this.lblStep1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.lblStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStep1.Location = new System.Drawing.Point(234, 68);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(42, 15);
            this.lblStep1.TabIndex = 23;
            this.lblStep1.Text = "Step 1";
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.lblStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStep2.Location = new System.Drawing.Point(503, 68);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(42, 15);
            this.lblStep2.TabIndex = 25;
            this.lblStep2.Text = "Step 2";
            // 
            // toolTip
            // 
            this.toolTip.ToolTipTitle = "Furidashi";
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 194);
            this.Controls.Add(this.lblStep2);
            this.Controls.Add(this.picStep2);
            this.Controls.Add(this.lblStep1);
            this.Controls.Add(this.picStep1);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblWarning);
            this.Name = "Config";
            this.Controls.SetChildIndex(this.lblWarning, 0);
            this.Controls.SetChildIndex(this.txtPort, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtText, 0);
            this.Controls.SetChildIndex(this.picStep1, 0);
            this.Controls.SetChildIndex(this.lblStep1, 0);
            this.Controls.SetChildIndex(this.picStep2, 0);
            this.Controls.SetChildIndex(this.lblStep2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown txtPort;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.PictureBox picStep1;
        private System.Windows.Forms.PictureBox picStep2;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
