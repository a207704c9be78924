namespace BririRo.Plugins.ZenteVel
{
    partial class SpeedLimiterAlternatePattern
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lbklDesc;
        private System.Windows.Forms.GroupBox grpPitStopLightsAlternate;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Panel pnlColor2;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Panel pnlColor1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;

        #pragma warning disable S4457
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #pragma warning restore

        private void InitializeComponent()
        {
            this.lbklDesc = new System.Windows.Forms.Label();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.SuspendLayout();
            //
            // lbklDesc
            //
            this.lbklDesc.Location = new System.Drawing.Point(15, 20);
            this.lbklDesc.Name = "lbklDesc";
            this.lbklDesc.Size = new System.Drawing.Size(355, 110);
            this.lbklDesc.TabIndex = 0;
            this.lbklDesc.Text = "This function will start flashing leds once the set rpms have been reached. The s" +
    "peed will make the dash flash once per Rpm.";
            //
            // grpPitStopLightsAlternate
            //
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(15, 90);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(355, 161);
            this.grpPitStopLightsAlternate.TabIndex = 1;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Usage";
            //
            // cmbSpeed
            //
            this.cmbSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbSpeed.Location = new System.Drawing.Point(94, 118);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(140, 21);
            this.cmbSpeed.TabIndex = 6;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            //
            // lblSpeed
            //
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(18, 52);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 5;
            this.lblSpeed.Text = "Speed";
            //
            // pnlColor2
            //
            this.pnlColor2.BackColor = System.Drawing.Color.White;
            this.pnlColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor2.Location = new System.Drawing.Point(94, 82);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(40, 20);
            this.pnlColor2.TabIndex = 4;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            //
            // lblColor2
            //
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(18, 87);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(34, 13);
            this.lblColor2.TabIndex = 3;
            this.lblColor2.Text = "Color";
            //
            // lblColor1
            //
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(18, 20);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(34, 13);
            this.lblColor1.TabIndex = 1;
            this.lblColor1.Text = "Color";
            //
            // pnlColor1
            //
            this.pnlColor1.BackColor = System.Drawing.Color.White;
            this.pnlColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor1.Location = new System.Drawing.Point(94, 20);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(40, 20);
            this.pnlColor1.TabIndex = 2;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor1_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor1_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor1_MouseLeave);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(184, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(90, 276);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // SpeedLimiterAlternatePattern
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 316);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.lbklDesc);
            this.Name = "SpeedLimiterAlternatePattern";
            this.Text = "Speed Limiter Alternated Pattern";
            this.Load += new System.EventHandler(this.SpeedLimiterAlternatePattern_Load);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
