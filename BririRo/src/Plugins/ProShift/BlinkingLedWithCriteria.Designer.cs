namespace BririRo.Plugins.ProShift
{
    internal partial class BlinkingLedWithCriteria
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdFast = new System.Windows.Forms.RadioButton();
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
            this.cmbUnitsSlow = new System.Windows.Forms.ComboBox();
            this.grpNorm = new System.Windows.Forms.GroupBox();
            this.txtCriteria2ValueNorm = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria2Norm = new System.Windows.Forms.ComboBox();
            this.cmbLogicOpNorm = new System.Windows.Forms.ComboBox();
            this.txtCriteria1ValueNorm = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria1Norm = new System.Windows.Forms.ComboBox();
            this.lblMessage1Norm = new System.Windows.Forms.Label();
            this.chkNeverNormSpeed = new System.Windows.Forms.CheckBox();
            this.cmbUnitsNorm = new System.Windows.Forms.ComboBox();
            this.grpFast = new System.Windows.Forms.GroupBox();
            this.txtCriteria2ValueFast = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria2Fast = new System.Windows.Forms.ComboBox();
            this.cmbLogicOpFast = new System.Windows.Forms.ComboBox();
            this.txtCriteria1ValueFast = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria1Fast = new System.Windows.Forms.ComboBox();
            this.lblMessage1Fast = new System.Windows.Forms.Label();
            this.chkNeverFastSpeed = new System.Windows.Forms.CheckBox();
            this.cmbUnitsFast = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpSlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueSlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueSlow)).BeginInit();
            this.grpNorm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueNorm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueNorm)).BeginInit();
            this.grpFast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueFast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueFast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rdFast
            // 
            this.rdFast.AutoSize = true;
            this.rdFast.Location = new System.Drawing.Point(12, 12);
            this.rdFast.Name = "rdFast";
            this.rdFast.Text = "Always blink fast";
            this.rdFast.UseVisualStyleBackColor = true;
            this.rdFast.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdNorm
            // 
            this.rdNorm.AutoSize = true;
            this.rdNorm.Location = new System.Drawing.Point(12, 35);
            this.rdNorm.Name = "rdNorm";
            this.rdNorm.Text = "Always blink normal";
            this.rdNorm.UseVisualStyleBackColor = true;
            this.rdNorm.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdSlow
            // 
            this.rdSlow.AutoSize = true;
            this.rdSlow.Location = new System.Drawing.Point(12, 58);
            this.rdSlow.Name = "rdSlow";
            this.rdSlow.Text = "Always blink slow";
            this.rdSlow.UseVisualStyleBackColor = true;
            this.rdSlow.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdNever
            // 
            this.rdNever.AutoSize = true;
            this.rdNever.Location = new System.Drawing.Point(12, 81);
            this.rdNever.Name = "rdNever";
            this.rdNever.Text = "Never blink";
            this.rdNever.UseVisualStyleBackColor = true;
            this.rdNever.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdCondition
            // 
            this.rdCondition.AutoSize = true;
            this.rdCondition.Location = new System.Drawing.Point(12, 104);
            this.rdCondition.Name = "rdCondition";
            this.rdCondition.Text = "Blink based on conditions";
            this.rdCondition.UseVisualStyleBackColor = true;
            this.rdCondition.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // grpFast
            // 
            this.grpFast.Controls.Add(this.chkNeverFastSpeed);
            this.grpFast.Controls.Add(this.lblMessage1Fast);
            this.grpFast.Controls.Add(this.cmbCriteria1Fast);
            this.grpFast.Controls.Add(this.txtCriteria1ValueFast);
            this.grpFast.Controls.Add(this.cmbUnitsFast);
            this.grpFast.Controls.Add(this.cmbLogicOpFast);
            this.grpFast.Controls.Add(this.cmbCriteria2Fast);
            this.grpFast.Controls.Add(this.txtCriteria2ValueFast);
            this.grpFast.Location = new System.Drawing.Point(12, 135);
            this.grpFast.Name = "grpFast";
            this.grpFast.Size = new System.Drawing.Size(500, 80);
            this.grpFast.Text = "Fast";
            // 
            // chkNeverFastSpeed
            // 
            this.chkNeverFastSpeed.AutoSize = true;
            this.chkNeverFastSpeed.Location = new System.Drawing.Point(10, 22);
            this.chkNeverFastSpeed.Name = "chkNeverFastSpeed";
            this.chkNeverFastSpeed.Text = "Never";
            this.chkNeverFastSpeed.UseVisualStyleBackColor = true;
            this.chkNeverFastSpeed.CheckedChanged += new System.EventHandler(this.chkNeverFastSpeed_CheckedChanged);
            // 
            // lblMessage1Fast
            // 
            this.lblMessage1Fast.AutoSize = true;
            this.lblMessage1Fast.Location = new System.Drawing.Point(75, 24);
            this.lblMessage1Fast.Name = "lblMessage1Fast";
            this.lblMessage1Fast.Text = "Blink when";
            // 
            // cmbCriteria1Fast
            // 
            this.cmbCriteria1Fast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1Fast.Location = new System.Drawing.Point(150, 20);
            this.cmbCriteria1Fast.Name = "cmbCriteria1Fast";
            this.cmbCriteria1Fast.Size = new System.Drawing.Size(130, 21);
            // 
            // txtCriteria1ValueFast
            // 
            this.txtCriteria1ValueFast.Location = new System.Drawing.Point(290, 20);
            this.txtCriteria1ValueFast.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtCriteria1ValueFast.Name = "txtCriteria1ValueFast";
            this.txtCriteria1ValueFast.Size = new System.Drawing.Size(80, 20);
            // 
            // cmbUnitsFast
            // 
            this.cmbUnitsFast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitsFast.Location = new System.Drawing.Point(380, 20);
            this.cmbUnitsFast.Name = "cmbUnitsFast";
            this.cmbUnitsFast.Size = new System.Drawing.Size(100, 21);
            // 
            // cmbLogicOpFast
            // 
            this.cmbLogicOpFast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOpFast.Items.AddRange(new object[] { "None", "And", "Or" });
            this.cmbLogicOpFast.Location = new System.Drawing.Point(75, 48);
            this.cmbLogicOpFast.Name = "cmbLogicOpFast";
            this.cmbLogicOpFast.Size = new System.Drawing.Size(65, 21);
            this.cmbLogicOpFast.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOpFast_SelectedIndexChanged);
            // 
            // cmbCriteria2Fast
            // 
            this.cmbCriteria2Fast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2Fast.Location = new System.Drawing.Point(150, 48);
            this.cmbCriteria2Fast.Name = "cmbCriteria2Fast";
            this.cmbCriteria2Fast.Size = new System.Drawing.Size(130, 21);
            // 
            // txtCriteria2ValueFast
            // 
            this.txtCriteria2ValueFast.Location = new System.Drawing.Point(290, 48);
            this.txtCriteria2ValueFast.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtCriteria2ValueFast.Name = "txtCriteria2ValueFast";
            this.txtCriteria2ValueFast.Size = new System.Drawing.Size(80, 20);
            // 
            // grpNorm
            // 
            this.grpNorm.Controls.Add(this.chkNeverNormSpeed);
            this.grpNorm.Controls.Add(this.lblMessage1Norm);
            this.grpNorm.Controls.Add(this.cmbCriteria1Norm);
            this.grpNorm.Controls.Add(this.txtCriteria1ValueNorm);
            this.grpNorm.Controls.Add(this.cmbUnitsNorm);
            this.grpNorm.Controls.Add(this.cmbLogicOpNorm);
            this.grpNorm.Controls.Add(this.cmbCriteria2Norm);
            this.grpNorm.Controls.Add(this.txtCriteria2ValueNorm);
            this.grpNorm.Location = new System.Drawing.Point(12, 221);
            this.grpNorm.Name = "grpNorm";
            this.grpNorm.Size = new System.Drawing.Size(500, 80);
            this.grpNorm.Text = "Normal";
            // 
            // chkNeverNormSpeed
            // 
            this.chkNeverNormSpeed.AutoSize = true;
            this.chkNeverNormSpeed.Location = new System.Drawing.Point(10, 22);
            this.chkNeverNormSpeed.Name = "chkNeverNormSpeed";
            this.chkNeverNormSpeed.Text = "Never";
            this.chkNeverNormSpeed.UseVisualStyleBackColor = true;
            this.chkNeverNormSpeed.CheckedChanged += new System.EventHandler(this.chkNeverNormSpeed_CheckedChanged);
            // 
            // lblMessage1Norm
            // 
            this.lblMessage1Norm.AutoSize = true;
            this.lblMessage1Norm.Location = new System.Drawing.Point(75, 24);
            this.lblMessage1Norm.Name = "lblMessage1Norm";
            this.lblMessage1Norm.Text = "Blink when";
            // 
            // cmbCriteria1Norm
            // 
            this.cmbCriteria1Norm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1Norm.Location = new System.Drawing.Point(150, 20);
            this.cmbCriteria1Norm.Name = "cmbCriteria1Norm";
            this.cmbCriteria1Norm.Size = new System.Drawing.Size(130, 21);
            // 
            // txtCriteria1ValueNorm
            // 
            this.txtCriteria1ValueNorm.Location = new System.Drawing.Point(290, 20);
            this.txtCriteria1ValueNorm.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtCriteria1ValueNorm.Name = "txtCriteria1ValueNorm";
            this.txtCriteria1ValueNorm.Size = new System.Drawing.Size(80, 20);
            // 
            // cmbUnitsNorm
            // 
            this.cmbUnitsNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitsNorm.Location = new System.Drawing.Point(380, 20);
            this.cmbUnitsNorm.Name = "cmbUnitsNorm";
            this.cmbUnitsNorm.Size = new System.Drawing.Size(100, 21);
            // 
            // cmbLogicOpNorm
            // 
            this.cmbLogicOpNorm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOpNorm.Items.AddRange(new object[] { "None", "And", "Or" });
            this.cmbLogicOpNorm.Location = new System.Drawing.Point(75, 48);
            this.cmbLogicOpNorm.Name = "cmbLogicOpNorm";
            this.cmbLogicOpNorm.Size = new System.Drawing.Size(65, 21);
            this.cmbLogicOpNorm.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOpNorm_SelectedIndexChanged);
            // 
            // cmbCriteria2Norm
            // 
            this.cmbCriteria2Norm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2Norm.Location = new System.Drawing.Point(150, 48);
            this.cmbCriteria2Norm.Name = "cmbCriteria2Norm";
            this.cmbCriteria2Norm.Size = new System.Drawing.Size(130, 21);
            // 
            // txtCriteria2ValueNorm
            // 
            this.txtCriteria2ValueNorm.Location = new System.Drawing.Point(290, 48);
            this.txtCriteria2ValueNorm.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtCriteria2ValueNorm.Name = "txtCriteria2ValueNorm";
            this.txtCriteria2ValueNorm.Size = new System.Drawing.Size(80, 20);
            // 
            // grpSlow
            // 
            this.grpSlow.Controls.Add(this.chkNeverSlowSpeed);
            this.grpSlow.Controls.Add(this.lblMessage1Slow);
            this.grpSlow.Controls.Add(this.cmbCriteria1Slow);
            this.grpSlow.Controls.Add(this.txtCriteria1ValueSlow);
            this.grpSlow.Controls.Add(this.cmbUnitsSlow);
            this.grpSlow.Controls.Add(this.cmbLogicOpSlow);
            this.grpSlow.Controls.Add(this.cmbCriteria2Slow);
            this.grpSlow.Controls.Add(this.txtCriteria2ValueSlow);
            this.grpSlow.Location = new System.Drawing.Point(12, 307);
            this.grpSlow.Name = "grpSlow";
            this.grpSlow.Size = new System.Drawing.Size(500, 80);
            this.grpSlow.Text = "Slow";
            // 
            // chkNeverSlowSpeed
            // 
            this.chkNeverSlowSpeed.AutoSize = true;
            this.chkNeverSlowSpeed.Location = new System.Drawing.Point(10, 22);
            this.chkNeverSlowSpeed.Name = "chkNeverSlowSpeed";
            this.chkNeverSlowSpeed.Text = "Never";
            this.chkNeverSlowSpeed.UseVisualStyleBackColor = true;
            this.chkNeverSlowSpeed.CheckedChanged += new System.EventHandler(this.chkNeverSlowSpeed_CheckedChanged);
            // 
            // lblMessage1Slow
            // 
            this.lblMessage1Slow.AutoSize = true;
            this.lblMessage1Slow.Location = new System.Drawing.Point(75, 24);
            this.lblMessage1Slow.Name = "lblMessage1Slow";
            this.lblMessage1Slow.Text = "Blink when";
            // 
            // cmbCriteria1Slow
            // 
            this.cmbCriteria1Slow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1Slow.Location = new System.Drawing.Point(150, 20);
            this.cmbCriteria1Slow.Name = "cmbCriteria1Slow";
            this.cmbCriteria1Slow.Size = new System.Drawing.Size(130, 21);
            // 
            // txtCriteria1ValueSlow
            // 
            this.txtCriteria1ValueSlow.Location = new System.Drawing.Point(290, 20);
            this.txtCriteria1ValueSlow.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtCriteria1ValueSlow.Name = "txtCriteria1ValueSlow";
            this.txtCriteria1ValueSlow.Size = new System.Drawing.Size(80, 20);
            // 
            // cmbUnitsSlow
            // 
            this.cmbUnitsSlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitsSlow.Location = new System.Drawing.Point(380, 20);
            this.cmbUnitsSlow.Name = "cmbUnitsSlow";
            this.cmbUnitsSlow.Size = new System.Drawing.Size(100, 21);
            // 
            // cmbLogicOpSlow
            // 
            this.cmbLogicOpSlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOpSlow.Items.AddRange(new object[] { "None", "And", "Or" });
            this.cmbLogicOpSlow.Location = new System.Drawing.Point(75, 48);
            this.cmbLogicOpSlow.Name = "cmbLogicOpSlow";
            this.cmbLogicOpSlow.Size = new System.Drawing.Size(65, 21);
            this.cmbLogicOpSlow.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOpSlow_SelectedIndexChanged);
            // 
            // cmbCriteria2Slow
            // 
            this.cmbCriteria2Slow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2Slow.Location = new System.Drawing.Point(150, 48);
            this.cmbCriteria2Slow.Name = "cmbCriteria2Slow";
            this.cmbCriteria2Slow.Size = new System.Drawing.Size(130, 21);
            // 
            // txtCriteria2ValueSlow
            // 
            this.txtCriteria2ValueSlow.Location = new System.Drawing.Point(290, 48);
            this.txtCriteria2ValueSlow.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.txtCriteria2ValueSlow.Name = "txtCriteria2ValueSlow";
            this.txtCriteria2ValueSlow.Size = new System.Drawing.Size(80, 20);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(437, 397);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(356, 397);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // BlinkingLedWithCriteria
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(524, 432);
            this.Controls.Add(this.rdFast);
            this.Controls.Add(this.rdNorm);
            this.Controls.Add(this.rdSlow);
            this.Controls.Add(this.rdNever);
            this.Controls.Add(this.rdCondition);
            this.Controls.Add(this.grpFast);
            this.Controls.Add(this.grpNorm);
            this.Controls.Add(this.grpSlow);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlinkingLedWithCriteria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Blinking LED";
            this.Load += new System.EventHandler(this.BlinkingLedWithCriteria_Load);
            this.grpSlow.ResumeLayout(false);
            this.grpSlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueSlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueSlow)).EndInit();
            this.grpNorm.ResumeLayout(false);
            this.grpNorm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueNorm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueNorm)).EndInit();
            this.grpFast.ResumeLayout(false);
            this.grpFast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria2ValueFast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteria1ValueFast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rdFast;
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
        private System.Windows.Forms.GroupBox grpFast;
        private System.Windows.Forms.NumericUpDown txtCriteria2ValueFast;
        private System.Windows.Forms.ComboBox cmbCriteria2Fast;
        private System.Windows.Forms.ComboBox cmbLogicOpFast;
        private System.Windows.Forms.NumericUpDown txtCriteria1ValueFast;
        private System.Windows.Forms.ComboBox cmbCriteria1Fast;
        private System.Windows.Forms.Label lblMessage1Fast;
        private System.Windows.Forms.CheckBox chkNeverFastSpeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ComboBox cmbUnitsSlow;
        private System.Windows.Forms.ComboBox cmbUnitsNorm;
        private System.Windows.Forms.ComboBox cmbUnitsFast;
    }
}
