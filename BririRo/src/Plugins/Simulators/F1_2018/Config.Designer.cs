namespace BririRo.Plugins.Simulators.F1_2018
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lblWarning = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.NumericUpDown();
			this.txtText = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "UDP Port #";
			// 
			// lblWarning
			// 
			this.lblWarning.AutoSize = true;
			this.lblWarning.Location = new System.Drawing.Point(10, 64);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(352, 13);
			this.lblWarning.TabIndex = 20;
			this.lblWarning.Tag = "__logo";
			this.lblWarning.Text = "Please ensure you change all the necessary config options! Hit F1 for more info.";
			// 
			// txtPort
			// 
			this.txtPort.CausesValidation = false;
			this.txtPort.Location = new System.Drawing.Point(78, 9);
			this.txtPort.Maximum = new decimal(new int[] {
            49151,
            0,
            0,
            0});
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(48, 20);
			this.txtPort.TabIndex = 0;
			this.txtPort.ValueChanged += new System.EventHandler(this.txtPort_ValueChanged);
			// 
			// txtText
			// 
			this.txtText.BackColor = System.Drawing.SystemColors.Window;
			this.txtText.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtText.Location = new System.Drawing.Point(13, 103);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ReadOnly = true;
			this.txtText.Size = new System.Drawing.Size(436, 145);
			this.txtText.TabIndex = 21;
			// 
			// Config
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(871, 431);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.label1);
			this.Name = "Config";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Config_Load);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.lblWarning, 0);
			this.Controls.SetChildIndex(this.txtPort, 0);
			this.Controls.SetChildIndex(this.txtText, 0);
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.NumericUpDown txtPort;
		private System.Windows.Forms.TextBox txtText;
	}
}
