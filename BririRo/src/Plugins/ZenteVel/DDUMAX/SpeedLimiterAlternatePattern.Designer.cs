#region

using System.Windows.Forms;
#endregion 

namespace BririRo.Plugins.ZenteVel.DDUMAX {

    partial class SpeedLimiterAlternatePattern {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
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
            this.components = new System.ComponentModel.Container();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lbklDesc = new System.Windows.Forms.Label();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(9, 36);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(368, 112);
            this.grpPitStopLightsAlternate.TabIndex = 42;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Pit Stop Lights - Alternate Pattern";
            // 
            // pnlColor1
            // 
            this.pnlColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor1.Location = new System.Drawing.Point(136, 48);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(32, 24);
            this.pnlColor1.TabIndex = 29;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor1_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor1_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor1_MouseLeave);
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(136, 32);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(36, 13);
            this.lblColor1.TabIndex = 18;
            this.lblColor1.Text = "Color1";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.Items.AddRange(new object[] {
            "OFF",
            "SLOW",
            "MED",
            "FAST"});
            this.cmbSpeed.Location = new System.Drawing.Point(8, 48);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(120, 21);
            this.cmbSpeed.TabIndex = 16;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(8, 32);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 18;
            this.lblSpeed.Text = "Speed";
            // 
            // pnlColor2
            // 
            this.pnlColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor2.Location = new System.Drawing.Point(288, 48);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(32, 24);
            this.pnlColor2.TabIndex = 29;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(288, 32);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(36, 13);
            this.lblColor2.TabIndex = 18;
            this.lblColor2.Text = "Color2";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(176, 179);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(464, 179);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lbklDesc
            // 
            this.lbklDesc.Location = new System.Drawing.Point(8, 8);
            this.lbklDesc.Name = "lbklDesc";
            this.lbklDesc.Size = new System.Drawing.Size(608, 32);
            this.lbklDesc.TabIndex = 25;
            this.lbklDesc.Text = "Choose the speed and colors that will be used in the alternate pattern. This alter" +
    "nate pattern will be used if you choose the alternate option. This pattern will " +
    "be active whenever you are pitting under the speed limit.";
            // 
            // SpeedLimiterAlternatedPattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 212);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lbklDesc);
            this.Name = "SpeedLimiterAlternatedPattern";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DduSpeedLimiterAlternatedPattern";
            this.Load += new System.EventHandler(this.SpeedLimiterAlternatePattern_Load);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Label lbklDesc;
        private GroupBox grpPitStopLightsAlternate;
        private ComboBox cmbSpeed;
        private Label lblSpeed;
        private Panel pnlColor2;
        private Label lblColor2;
        private Label lblColor1;
        private Panel pnlColor1;
        private Button btnCancel;
        private Button btnSave;
    }
}
