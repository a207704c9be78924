using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicatorsPlugin.GI160
{
    partial class LedConfigurationEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.Label lblIs;
        private System.Windows.Forms.ComboBox cmbCriteria1;
        private System.Windows.Forms.NumericUpDown numCriteriaValue1;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.ComboBox cmbCriteria2;
        private System.Windows.Forms.NumericUpDown numCriteriaValue2;
        private System.Windows.Forms.ComboBox cmbLogicOp;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label lblBlinking;
        private System.Windows.Forms.ComboBox cmbBlinking;
        private ComboBox cmbData2;
        private Label lblIs2;
        private ComboBox cmbUnits2;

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
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.lblIs = new System.Windows.Forms.Label();
            this.cmbCriteria1 = new System.Windows.Forms.ComboBox();
            this.numCriteriaValue1 = new System.Windows.Forms.NumericUpDown();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.cmbCriteria2 = new System.Windows.Forms.ComboBox();
            this.numCriteriaValue2 = new System.Windows.Forms.NumericUpDown();
            this.cmbLogicOp = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblBlinking = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.cmbData2 = new System.Windows.Forms.ComboBox();
            this.lblIs2 = new System.Windows.Forms.Label();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "When";
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new System.Drawing.Point(88, 42);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(271, 21);
            this.cmbData.TabIndex = 41;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // lblIs
            // 
            this.lblIs.AutoSize = true;
            this.lblIs.Location = new System.Drawing.Point(371, 46);
            this.lblIs.Name = "lblIs";
            this.lblIs.Size = new System.Drawing.Size(16, 13);
            this.lblIs.TabIndex = 38;
            this.lblIs.Text = "is";
            // 
            // cmbCriteria1
            // 
            this.cmbCriteria1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1.FormattingEnabled = true;
            this.cmbCriteria1.Location = new System.Drawing.Point(401, 42);
            this.cmbCriteria1.Name = "cmbCriteria1";
            this.cmbCriteria1.Size = new System.Drawing.Size(71, 21);
            this.cmbCriteria1.TabIndex = 43;
            // 
            // numCriteriaValue1
            // 
            this.numCriteriaValue1.Location = new System.Drawing.Point(482, 43);
            this.numCriteriaValue1.Name = "numCriteriaValue1";
            this.numCriteriaValue1.Size = new System.Drawing.Size(76, 20);
            this.numCriteriaValue1.TabIndex = 44;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(562, 43);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(83, 21);
            this.cmbUnits.TabIndex = 45;
            // 
            // cmbCriteria2
            // 
            this.cmbCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2.FormattingEnabled = true;
            this.cmbCriteria2.Location = new System.Drawing.Point(400, 90);
            this.cmbCriteria2.Name = "cmbCriteria2";
            this.cmbCriteria2.Size = new System.Drawing.Size(71, 21);
            this.cmbCriteria2.TabIndex = 54;
            this.cmbCriteria2.Visible = false;
            // 
            // numCriteriaValue2
            // 
            this.numCriteriaValue2.Location = new System.Drawing.Point(481, 91);
            this.numCriteriaValue2.Name = "numCriteriaValue2";
            this.numCriteriaValue2.Size = new System.Drawing.Size(76, 20);
            this.numCriteriaValue2.TabIndex = 55;
            this.numCriteriaValue2.Visible = false;
            // 
            // cmbLogicOp
            // 
            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.FormattingEnabled = true;
            this.cmbLogicOp.Location = new System.Drawing.Point(371, 90);
            this.cmbLogicOp.Name = "cmbLogicOp";
            this.cmbLogicOp.Size = new System.Drawing.Size(68, 21);
            this.cmbLogicOp.TabIndex = 52;
            this.cmbLogicOp.Visible = false;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(593, 167);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(58, 26);
            this.btnOk.TabIndex = 60;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(525, 167);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 26);
            this.btnCancel.TabIndex = 59;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(10, 128);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(128, 13);
            this.lblColor.TabIndex = 56;
            this.lblColor.Text = "... turn LED this color ...";
            // 
            // pnlColor
            // 
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Location = new System.Drawing.Point(142, 124);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(22, 22);
            this.pnlColor.TabIndex = 57;
            this.pnlColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblBlinking
            // 
            this.lblBlinking.AutoSize = true;
            this.lblBlinking.Location = new System.Drawing.Point(170, 128);
            this.lblBlinking.Name = "lblBlinking";
            this.lblBlinking.Size = new System.Drawing.Size(51, 13);
            this.lblBlinking.TabIndex = 58;
            this.lblBlinking.Text = "Blinking ";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Items.AddRange(new object[] {
            "Off",
            "500 milliseconds"});
            this.cmbBlinking.Location = new System.Drawing.Point(221, 124);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(112, 21);
            this.cmbBlinking.TabIndex = 61;
            // 
            // cmbData2
            // 
            this.cmbData2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData2.FormattingEnabled = true;
            this.cmbData2.Location = new System.Drawing.Point(88, 90);
            this.cmbData2.Name = "cmbData2";
            this.cmbData2.Size = new System.Drawing.Size(271, 21);
            this.cmbData2.TabIndex = 62;
            this.cmbData2.Visible = false;
            this.cmbData2.SelectedIndexChanged += new System.EventHandler(this.cmbData2_SelectedIndexChanged);
            // 
            // lblIs2
            // 
            this.lblIs2.AutoSize = true;
            this.lblIs2.Location = new System.Drawing.Point(371, 94);
            this.lblIs2.Name = "lblIs2";
            this.lblIs2.Size = new System.Drawing.Size(16, 13);
            this.lblIs2.TabIndex = 61;
            this.lblIs2.Text = "is";
            this.lblIs2.Visible = false;
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Location = new System.Drawing.Point(562, 89);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(83, 21);
            this.cmbUnits2.TabIndex = 63;
            this.cmbUnits2.Visible = false;
            // 
            // LedConfigurationEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 205);
            this.ControlBox = false;
            this.Controls.Add(this.cmbUnits2);
            this.Controls.Add(this.lblIs2);
            this.Controls.Add(this.cmbData2);
            this.Controls.Add(this.cmbBlinking);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbLogicOp);
            this.Controls.Add(this.cmbCriteria2);
            this.Controls.Add(this.numCriteriaValue2);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.cmbCriteria1);
            this.Controls.Add(this.numCriteriaValue1);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.lblBlinking);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblIs);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LedConfigurationEdit";
            this.ShowInTaskbar = false;
            this.Text = "LED Condition";
            this.Load += new System.EventHandler(this.LedConfigurationEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
