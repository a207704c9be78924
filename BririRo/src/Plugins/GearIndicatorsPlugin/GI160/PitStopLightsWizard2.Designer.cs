using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicatorsPlugin.GI160
{
    partial class PitStopLightsWizard2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdConfigurePitStopLightsIndividually = new System.Windows.Forms.RadioButton();
            this.rdDisablePitStopLights = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpPitStopLights.SuspendLayout();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLights
            // 
            this.grpPitStopLights.Controls.Add(this.lblInstructions);
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(12, 154);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(435, 186);
            this.grpPitStopLights.TabIndex = 0;
            this.grpPitStopLights.TabStop = false;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(126, 131);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(300, 56);
            this.lblInstructions.TabIndex = 2;
            this.lblInstructions.Text = "Click a LED to select it.  To change LED Colors, click the color box above (Color" +
    " 1 or Color 2), then click again on a LED or drag your mouse over several LEDs.";
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.Location = new System.Drawing.Point(2, 0);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(430, 127);
            this.pnlPitStopLights.TabIndex = 1;
            this.pnlPitStopLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(34, 49);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(383, 89);
            this.grpPitStopLightsAlternate.TabIndex = 60;
            this.grpPitStopLightsAlternate.TabStop = false;
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(19, 55);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(70, 13);
            this.lblSpeed.TabIndex = 65;
            this.lblSpeed.Text = "Blinking Speed";
            // 
            // pnlColor2
            // 
            this.pnlColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor2.Location = new System.Drawing.Point(340, 18);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(22, 22);
            this.pnlColor2.TabIndex = 64;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(187, 24);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(111, 13);
            this.lblColor2.TabIndex = 63;
            this.lblColor2.Text = "Alternating Blink (Color2)";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "Off",
            "500 milliseconds"});
            this.cmbSpeed.Location = new System.Drawing.Point(95, 51);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(84, 21);
            this.cmbSpeed.TabIndex = 62;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // pnlColor1
            // 
            this.pnlColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor1.Location = new System.Drawing.Point(96, 20);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(22, 22);
            this.pnlColor1.TabIndex = 61;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(28, 24);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(62, 13);
            this.lblColor1.TabIndex = 60;
            this.lblColor1.Text = "Solid (Color1)";
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(7, 47);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(187, 17);
            this.rdPitStopLightsAlternate.TabIndex = 2;
            this.rdPitStopLightsAlternate.TabStop = true;
            this.rdPitStopLightsAlternate.Text = "Use the same LEDs at the same time";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = true;
            this.rdPitStopLightsAlternate.CheckedChanged += new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Controls.Add(this.grpPitStopLightsAlternate);
            this.groupBox1.Controls.Add(this.rdPitStopLightsAlternate);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(435, 143);
            this.groupBox1.TabIndex = 64;
            this.groupBox1.TabStop = false;
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(7, 19);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(217, 17);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 63;
            this.rdConfigurePitStopLightsIndividually.TabStop = true;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure Pit Stop Lights LEDs Individually";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = true;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged += new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(7, 117);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(185, 17);
            this.rdDisablePitStopLights.TabIndex = 3;
            this.rdDisablePitStopLights.TabStop = true;
            this.rdDisablePitStopLights.Text = "Disable all Pit Stop Lights on the G160";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = true;
            this.rdDisablePitStopLights.CheckedChanged += new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(300, 153);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 26);
            this.btnCancel.TabIndex = 62;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(369, 153);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(58, 26);
            this.btnOk.TabIndex = 61;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // PitStopLightsWizard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 352);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpPitStopLights);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PitStopLightsWizard2";
            this.ShowInTaskbar = false;
            this.Text = "Pit Stop Lights Manager";
            this.Load += new System.EventHandler(this.PitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
