namespace BririRo.Plugins.RelayController
{
    partial class BlinkingRelayWithCriteria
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
            this.components = new System.ComponentModel.Container();
            this.rdNorm = new System.Windows.Forms.RadioButton();
            this.rdSlow = new System.Windows.Forms.RadioButton();
            this.rdNever = new System.Windows.Forms.RadioButton();
            this.rdCondition = new System.Windows.Forms.RadioButton();
            this.grpSlow = new System.Windows.Forms.GroupBox();
            this.chkNeverSlowSpeed = new System.Windows.Forms.CheckBox();
            this.lblMessage1Slow = new System.Windows.Forms.Label();
            this.cmbCriteria1Slow = new System.Windows.Forms.ComboBox();
            this.txtCriteria1ValueSlow = new System.Windows.Forms.NumericUpDown();
            this.cmbLogicOpSlow = new System.Windows.Forms.ComboBox();
            this.txtCriteria2ValueSlow = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria2Slow = new System.Windows.Forms.ComboBox();
            this.grpNorm = new System.Windows.Forms.GroupBox();
            this.txtCriteria2ValueNorm = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria2Norm = new System.Windows.Forms.ComboBox();
            this.cmbLogicOpNorm = new System.Windows.Forms.ComboBox();
            this.txtCriteria1ValueNorm = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria1Norm = new System.Windows.Forms.ComboBox();
            this.lblMessage1Norm = new System.Windows.Forms.Label();
            this.chkNeverNormSpeed = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmbUnitsSlow = new System.Windows.Forms.ComboBox();
            this.cmbUnitsNorm = new System.Windows.Forms.ComboBox();
            this.grpSlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueSlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueSlow)).BeginInit();
            this.grpNorm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rdNorm
            // 
            this.rdNorm.AutoSize = true;
            this.rdNorm.Location = new System.Drawing.Point(20, 52);
            this.rdNorm.Name = "rdNorm";
            this.rdNorm.Size = new System.Drawing.Size(89, 17);
            this.rdNorm.TabIndex = 1;
            this.rdNorm.TabStop = true;
            this.rdNorm.Text = "Normal blinking";
            this.rdNorm.UseVisualStyleBackColor = true;
            this.rdNorm.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdSlow
            // 
            this.rdSlow.AutoSize = true;
            this.rdSlow.Location = new System.Drawing.Point(20, 73);
            this.rdSlow.Name = "rdSlow";
            this.rdSlow.Size = new System.Drawing.Size(82, 17);
            this.rdSlow.TabIndex = 2;
            this.rdSlow.TabStop = true;
            this.rdSlow.Text = "Slow blinking";
            this.rdSlow.UseVisualStyleBackColor = true;
            this.rdSlow.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdNever
            // 
            this.rdNever.AutoSize = true;
            this.rdNever.Location = new System.Drawing.Point(20, 31);
            this.rdNever.Name = "rdNever";
            this.rdNever.Size = new System.Drawing.Size(70, 17);
            this.rdNever.TabIndex = 0;
            this.rdNever.TabStop = true;
            this.rdNever.Text = "No blinking";
            this.rdNever.UseVisualStyleBackColor = true;
            this.rdNever.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdCondition
            // 
            this.rdCondition.AutoSize = true;
            this.rdCondition.Location = new System.Drawing.Point(20, 94);
            this.rdCondition.Name = "rdCondition";
            this.rdCondition.Size = new System.Drawing.Size(191, 17);
            this.rdCondition.TabIndex = 3;
            this.rdCondition.TabStop = true;
            this.rdCondition.Text = "Base normal blinking on criterias";
            this.rdCondition.UseVisualStyleBackColor = true;
            this.rdCondition.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // grpSlow
            // 
            this.grpSlow.Controls.Add(this.cmbUnitsSlow);
            this.grpSlow.Controls.Add(this.chkNeverSlowSpeed);
            this.grpSlow.Controls.Add(this.lblMessage1Slow);
            this.grpSlow.Controls.Add(this.cmbCriteria1Slow);
            this.grpSlow.Controls.Add(this.txtCriteria1ValueSlow);
            this.grpSlow.Controls.Add(this.cmbLogicOpSlow);
            this.grpSlow.Controls.Add(this.txtCriteria2ValueSlow);
            this.grpSlow.Controls.Add(this.cmbCriteria2Slow);
            this.grpSlow.Location = new System.Drawing.Point(15, 14);
            this.grpSlow.Name = "grpSlow";
            this.grpSlow.Size = new System.Drawing.Size(320, 110);
            this.grpSlow.TabIndex = 9;
            this.grpSlow.TabStop = false;
            this.grpSlow.Text = "Slow blinking";
            // 
            // chkNeverSlowSpeed
            // 
            this.chkNeverSlowSpeed.AutoSize = true;
            this.chkNeverSlowSpeed.Location = new System.Drawing.Point(16, 81);
            this.chkNeverSlowSpeed.Name = "chkNeverSlowSpeed";
            this.chkNeverSlowSpeed.Size = new System.Drawing.Size(258, 17);
            this.chkNeverSlowSpeed.TabIndex = 7;
            this.chkNeverSlowSpeed.Text = "Never blink, regardles of the selected option above";
            this.chkNeverSlowSpeed.UseVisualStyleBackColor = true;
            this.chkNeverSlowSpeed.CheckedChanged += new System.EventHandler(this.chkNeverSlowSpeed_CheckedChanged);
            // 
            // lblMessage1Slow
            // 
            this.lblMessage1Slow.AutoSize = true;
            this.lblMessage1Slow.Location = new System.Drawing.Point(13, 24);
            this.lblMessage1Slow.Name = "lblMessage1Slow";
            this.lblMessage1Slow.Size = new System.Drawing.Size(281, 13);
            this.lblMessage1Slow.TabIndex = 0;
            this.lblMessage1Slow.Text = "The display will blink at Slow speed when the language is:";
            // 
            // cmbCriteria1Slow
            // 
            this.cmbCriteria1Slow.FormattingEnabled = true;
            this.cmbCriteria1Slow.Location = new System.Drawing.Point(13, 42);
            this.cmbCriteria1Slow.Name = "cmbCriteria1Slow";
            this.cmbCriteria1Slow.Size = new System.Drawing.Size(102, 21);
            this.cmbCriteria1Slow.TabIndex = 1;
            // 
            // txtCriteria1ValueSlow
            // 
            this.txtCriteria1ValueSlow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCriteria1ValueSlow.Location = new System.Drawing.Point(187, 42);
            this.txtCriteria1ValueSlow.Name = "txtCriteria1ValueSlow";
            this.txtCriteria1ValueSlow.Size = new System.Drawing.Size(56, 20);
            this.txtCriteria1ValueSlow.TabIndex = 3;
            // 
            // cmbLogicOpSlow
            // 
            this.cmbLogicOpSlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbLogicOpSlow.FormattingEnabled = true;
            this.cmbLogicOpSlow.Items.AddRange(new object[] {
            "None",
            "AND",
            "OR"});
            this.cmbLogicOpSlow.Location = new System.Drawing.Point(118, 62);
            this.cmbLogicOpSlow.Name = "cmbLogicOpSlow";
            this.cmbLogicOpSlow.Size = new System.Drawing.Size(102, 21);
            this.cmbLogicOpSlow.TabIndex = 5;
            this.cmbLogicOpSlow.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOpSlow_SelectedIndexChanged);
            // 
            // txtCriteria2ValueSlow
            // 
            this.txtCriteria2ValueSlow.Location = new System.Drawing.Point(187, 18);
            this.txtCriteria2ValueSlow.Name = "txtCriteria2ValueSlow";
            this.txtCriteria2ValueSlow.Size = new System.Drawing.Size(56, 20);
            this.txtCriteria2ValueSlow.TabIndex = 7;
            // 
            // cmbCriteria2Slow
            // 
            this.cmbCriteria2Slow.FormattingEnabled = true;
            this.cmbCriteria2Slow.Location = new System.Drawing.Point(13, 18);
            this.cmbCriteria2Slow.Name = "cmbCriteria2Slow";
            this.cmbCriteria2Slow.Size = new System.Drawing.Size(102, 21);
            this.cmbCriteria2Slow.TabIndex = 6;
            // 
            // grpNorm
            // 
            this.grpNorm.Controls.Add(this.txtCriteria2ValueNorm);
            this.grpNorm.Controls.Add(this.cmbCriteria2Norm);
            this.grpNorm.Controls.Add(this.cmbLogicOpNorm);
            this.grpNorm.Controls.Add(this.cmbUnitsNorm);
            this.grpNorm.Controls.Add(this.txtCriteria1ValueNorm);
            this.grpNorm.Controls.Add(this.cmbCriteria1Norm);
            this.grpNorm.Controls.Add(this.lblMessage1Norm);
            this.grpNorm.Controls.Add(this.chkNeverNormSpeed);
            this.grpNorm.Location = new System.Drawing.Point(15, 130);
            this.grpNorm.Name = "grpNorm";
            this.grpNorm.Size = new System.Drawing.Size(320, 105);
            this.grpNorm.TabIndex = 8;
            this.grpNorm.TabStop = false;
            this.grpNorm.Text = "Blinking at Norm Speed";
            // 
            // txtCriteria2ValueNorm
            // 
            this.txtCriteria2ValueNorm.Location = new System.Drawing.Point(187, 18);
            this.txtCriteria2ValueNorm.Name = "txtCriteria2ValueNorm";
            this.txtCriteria2ValueNorm.Size = new System.Drawing.Size(56, 20);
            this.txtCriteria2ValueNorm.TabIndex = 7;
            // 
            // cmbCriteria2Norm
            // 
            this.cmbCriteria2Norm.FormattingEnabled = true;
            this.cmbCriteria2Norm.Location = new System.Drawing.Point(13, 18);
            this.cmbCriteria2Norm.Name = "cmbCriteria2Norm";
            this.cmbCriteria2Norm.Size = new System.Drawing.Size(102, 21);
            this.cmbCriteria2Norm.TabIndex = 6;
            // 
            // cmbLogicOpNorm
            // 
            this.cmbLogicOpNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbLogicOpNorm.FormattingEnabled = true;
            this.cmbLogicOpNorm.Items.AddRange(new object[] {
            "None",
            "AND",
            "OR"});
            this.cmbLogicOpNorm.Location = new System.Drawing.Point(118, 42);
            this.cmbLogicOpNorm.Name = "cmbLogicOpNorm";
            this.cmbLogicOpNorm.Size = new System.Drawing.Size(102, 21);
            this.cmbLogicOpNorm.TabIndex = 5;
            this.cmbLogicOpNorm.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOpNorm_SelectedIndexChanged);
            // 
            // txtCriteria1ValueNorm
            // 
            this.txtCriteria1ValueNorm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCriteria1ValueNorm.Location = new System.Drawing.Point(187, 62);
            this.txtCriteria1ValueNorm.Name = "txtCriteria1ValueNorm";
            this.txtCriteria1ValueNorm.Size = new System.Drawing.Size(56, 20);
            this.txtCriteria1ValueNorm.TabIndex = 3;
            // 
            // cmbCriteria1Norm
            // 
            this.cmbCriteria1Norm.FormattingEnabled = true;
            this.cmbCriteria1Norm.Location = new System.Drawing.Point(13, 62);
            this.cmbCriteria1Norm.Name = "cmbCriteria1Norm";
            this.cmbCriteria1Norm.Size = new System.Drawing.Size(102, 21);
            this.cmbCriteria1Norm.TabIndex = 1;
            // 
            // lblMessage1Norm
            // 
            this.lblMessage1Norm.AutoSize = true;
            this.lblMessage1Norm.Location = new System.Drawing.Point(13, 84);
            this.lblMessage1Norm.Name = "lblMessage1Norm";
            this.lblMessage1Norm.Size = new System.Drawing.Size(79, 13);
            this.lblMessage1Norm.TabIndex = 0;
            this.lblMessage1Norm.Text = "Blink at Norm is:";
            // 
            // chkNeverNormSpeed
            // 
            this.chkNeverNormSpeed.AutoSize = true;
            this.chkNeverNormSpeed.Location = new System.Drawing.Point(16, 101);
            this.chkNeverNormSpeed.Name = "chkNeverNormSpeed";
            this.chkNeverNormSpeed.Size = new System.Drawing.Size(258, 17);
            this.chkNeverNormSpeed.TabIndex = 7;
            this.chkNeverNormSpeed.Text = "Never blink, regardles of the selected option above";
            this.chkNeverNormSpeed.UseVisualStyleBackColor = true;
            this.chkNeverNormSpeed.CheckedChanged += new System.EventHandler(this.chkNeverNormSpeed_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(81, 241);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(174, 241);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 23);
            this.btnOK.TabIndex = 26;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.DataMember = "OK";
            // 
            // cmbUnitsSlow
            // 
            this.cmbUnitsSlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbUnitsSlow.FormattingEnabled = true;
            this.cmbUnitsSlow.Location = new System.Drawing.Point(249, 42);
            this.cmbUnitsSlow.Name = "cmbUnitsSlow";
            this.cmbUnitsSlow.Size = new System.Drawing.Size(57, 21);
            this.cmbUnitsSlow.TabIndex = 11;
            // 
            // cmbUnitsNorm
            // 
            this.cmbUnitsNorm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbUnitsNorm.FormattingEnabled = true;
            this.cmbUnitsNorm.Location = new System.Drawing.Point(249, 62);
            this.cmbUnitsNorm.Name = "cmbUnitsNorm";
            this.cmbUnitsNorm.Size = new System.Drawing.Size(57, 21);
            this.cmbUnitsNorm.TabIndex = 6;
            // 
            // BlinkingRelayWithCriteria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 276);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpNorm);
            this.Controls.Add(this.grpSlow);
            this.Controls.Add(this.rdCondition);
            this.Controls.Add(this.rdNever);
            this.Controls.Add(this.rdSlow);
            this.Controls.Add(this.rdNorm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlinkingRelayWithCriteria";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Relay setting";
            this.Load += new System.EventHandler(this.BlinkingRelayWithCriteria_Load);
            this.grpSlow.ResumeLayout(false);
            this.grpSlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueSlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueSlow)).EndInit();
            this.grpNorm.ResumeLayout(false);
            this.grpNorm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdNorm;
        private System.Windows.Forms.RadioButton rdSlow;
        private System.Windows.Forms.RadioButton rdNever;
        private System.Windows.Forms.RadioButton rdCondition;
        private System.Windows.Forms.GroupBox grpSlow;
        private System.Windows.Forms.CheckBox chkNeverSlowSpeed;
        private System.Windows.Forms.Label lblMessage1Slow;
        private System.Windows.Forms.ComboBox cmbCriteria1Slow;
        private System.Windows.Forms.NumericUpDown txtCriteria1ValueSlow;
        private System.Windows.Forms.ComboBox cmbLogicOpSlow;
        private System.Windows.Forms.NumericUpDown txtCriteria2ValueSlow;
        private System.Windows.Forms.ComboBox cmbCriteria2Slow;
        private System.Windows.Forms.GroupBox grpNorm;
        private System.Windows.Forms.NumericUpDown txtCriteria2ValueNorm;
        private System.Windows.Forms.ComboBox cmbCriteria2Norm;
        private System.Windows.Forms.ComboBox cmbLogicOpNorm;
        private System.Windows.Forms.NumericUpDown txtCriteria1ValueNorm;
        private System.Windows.Forms.ComboBox cmbCriteria1Norm;
        private System.Windows.Forms.Label lblMessage1Norm;
        private System.Windows.Forms.CheckBox chkNeverNormSpeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ComboBox cmbUnitsSlow;
        private System.Windows.Forms.ComboBox cmbUnitsNorm;
    }
}
