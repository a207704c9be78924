namespace BririRo.Plugins.DDU
{
    partial class DDUPitStopLightsWizard2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DDUPitStopLightsWizard2));
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdConfigurePitStopLightsIndividually = new System.Windows.Forms.RadioButton();
            this.rdDisablePitStopLights = new System.Windows.Forms.RadioButton();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpPitStopLights.SuspendLayout();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLights
            // 
            this.grpPitStopLights.BackColor = System.Drawing.Color.White;
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(30, 166);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(339, 113);
            this.grpPitStopLights.TabIndex = 24;
            this.grpPitStopLights.TabStop = false;
            this.grpPitStopLights.Text = "Pit lights color";
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlPitStopLights.Location = new System.Drawing.Point(10, 23);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(320, 83);
            this.pnlPitStopLights.TabIndex = 0;
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            this.pnlPitStopLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.BackColor = System.Drawing.Color.White;
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Enabled = false;
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(24, 362);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(352, 112);
            this.grpPitStopLightsAlternate.TabIndex = 25;
            this.grpPitStopLightsAlternate.TabStop = false;
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.BackColor = System.Drawing.Color.White;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(22, 323);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(148, 25);
            this.rdPitStopLightsAlternate.TabIndex = 26;
            this.rdPitStopLightsAlternate.TabStop = true;
            this.rdPitStopLightsAlternate.Text = "Blinking speed";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = false;
            this.rdPitStopLightsAlternate.CheckedChanged += new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Location = new System.Drawing.Point(30, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(339, 81);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pit lights";
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.BackColor = System.Drawing.Color.White;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(6, 20);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(218, 25);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 1;
            this.rdConfigurePitStopLightsIndividually.TabStop = true;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure pit lights one color";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = false;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged += new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.BackColor = System.Drawing.Color.White;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(6, 45);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(131, 25);
            this.rdDisablePitStopLights.TabIndex = 1;
            this.rdDisablePitStopLights.TabStop = true;
            this.rdDisablePitStopLights.Text = "Disable pit lights";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = false;
            this.rdDisablePitStopLights.CheckedChanged += new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // pnlColor1
            // 
            this.pnlColor1.BackColor = System.Drawing.Color.White;
            this.pnlColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor1.Location = new System.Drawing.Point(125, 21);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(30, 30);
            this.pnlColor1.TabIndex = 1;
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(7, 28);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(117, 21);
            this.lblColor1.TabIndex = 0;
            this.lblColor1.Text = "Blinking color";
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(163, 28);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(98, 21);
            this.lblColor2.TabIndex = 0;
            this.lblColor2.Text = "Static color";
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(9, 72);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(77, 21);
            this.lblSpeed.TabIndex = 0;
            this.lblSpeed.Text = "Duration";
            // 
            // pnlColor2
            // 
            this.pnlColor2.BackColor = System.Drawing.Color.White;
            this.pnlColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor2.ForeColor = System.Drawing.Color.White;
            this.pnlColor2.Location = new System.Drawing.Point(275, 21);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(30, 30);
            this.pnlColor2.TabIndex = 1;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.BackColor = System.Drawing.Color.White;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "Fast",
            "Medium",
            "Slow"});
            this.cmbSpeed.Location = new System.Drawing.Point(92, 69);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(240, 28);
            this.cmbSpeed.TabIndex = 27;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(138, 608);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 37);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(261, 608);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 37);
            this.btnOk.TabIndex = 27;
            this.btnOk.Text = "Done";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(117, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(176, 42);
            this.lblInstructions.TabIndex = 28;
            this.lblInstructions.Text = "Click on each pit light and\r\n choose your desired color.";
            // 
            // DDUPitStopLightsWizard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 657);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rdPitStopLightsAlternate);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpPitStopLights);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DDUPitStopLightsWizard2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DDU Pit Stop Lights";
            this.Load += new System.EventHandler(this.DDUPitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox grpPitStopLights;
        private System.Windows.Forms.Panel pnlPitStopLights;
        private System.Windows.Forms.GroupBox grpPitStopLightsAlternate;
        private System.Windows.Forms.RadioButton rdPitStopLightsAlternate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdConfigurePitStopLightsIndividually;
        private System.Windows.Forms.RadioButton rdDisablePitStopLights;
        private System.Windows.Forms.Panel pnlColor1;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Panel pnlColor2;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblInstructions;
    }
}
