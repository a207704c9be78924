namespace BririRo.Plugins.ZenteVel.DDUMAX
{
    partial class DDULedConfigurationEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "IF \r\n";
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new System.Drawing.Point(57, 17);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(290, 28);
            this.cmbData.TabIndex = 0;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // lblIs
            // 
            this.lblIs.AutoSize = true;
            this.lblIs.Location = new System.Drawing.Point(117, 17);
            this.lblIs.Name = "lblIs";
            this.lblIs.Size = new System.Drawing.Size(19, 20);
            this.lblIs.TabIndex = 6;
            this.lblIs.Text = "Is";
            // 
            // cmbCriteria1
            // 
            this.cmbCriteria1.DisplayMember = "Display";
            this.cmbCriteria1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1.FormattingEnabled = true;
            this.cmbCriteria1.Items.AddRange(new object[] {
            "GreaterThan",
            "LessThan",
            "GreaterOrEqualTo",
            "LessOrEqualTo",
            "EqualTo"});
            this.cmbCriteria1.Location = new System.Drawing.Point(141, 17);
            this.cmbCriteria1.Name = "cmbCriteria1";
            this.cmbCriteria1.Size = new System.Drawing.Size(119, 28);
            this.cmbCriteria1.TabIndex = 1;
            this.cmbCriteria1.ValueMember = "Value";
            this.cmbCriteria1.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // numCriteriaValue1
            // 
            this.numCriteriaValue1.DecimalPlaces = 3;
            this.numCriteriaValue1.Location = new System.Drawing.Point(266, 17);
            this.numCriteriaValue1.Maximum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.numCriteriaValue1.Minimum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            -2147483648});
            this.numCriteriaValue1.Name = "numCriteriaValue1";
            this.numCriteriaValue1.Size = new System.Drawing.Size(100, 27);
            this.numCriteriaValue1.TabIndex = 2;
            this.numCriteriaValue1.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(372, 17);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(91, 28);
            this.cmbUnits.TabIndex = 3;
            // 
            // cmbCriteria2
            // 
            this.cmbCriteria2.DisplayMember = "Display";
            this.cmbCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2.FormattingEnabled = true;
            this.cmbCriteria2.Items.AddRange(new object[] {
            "GreaterThan",
            "LessThan",
            "GreaterOrEqualTo",
            "LessOrEqualTo",
            "EqualTo",
            "Between"});
            this.cmbCriteria2.Location = new System.Drawing.Point(141, 51);
            this.cmbCriteria2.Name = "cmbCriteria2";
            this.cmbCriteria2.Size = new System.Drawing.Size(119, 28);
            this.cmbCriteria2.TabIndex = 6;
            this.cmbCriteria2.ValueMember = "Value";
            this.cmbCriteria2.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // numCriteriaValue2
            // 
            this.numCriteriaValue2.DecimalPlaces = 3;
            this.numCriteriaValue2.Location = new System.Drawing.Point(266, 51);
            this.numCriteriaValue2.Maximum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            0});
            this.numCriteriaValue2.Minimum = new decimal(new int[] {
            1316134911,
            2328,
            0,
            -2147483648});
            this.numCriteriaValue2.Name = "numCriteriaValue2";
            this.numCriteriaValue2.Size = new System.Drawing.Size(100, 27);
            this.numCriteriaValue2.TabIndex = 7;
            this.numCriteriaValue2.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // cmbLogicOp
            // 
            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.FormattingEnabled = true;
            this.cmbLogicOp.Items.AddRange(new object[] {
            "AND",
            "AND NOT",
            "OR",
            "OR NOT",
            "XOR",
            "XOR NOT"});
            this.cmbLogicOp.Location = new System.Drawing.Point(57, 51);
            this.cmbLogicOp.Name = "cmbLogicOp";
            this.cmbLogicOp.Size = new System.Drawing.Size(62, 28);
            this.cmbLogicOp.TabIndex = 5;
            this.cmbLogicOp.Visible = false;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.BackgroundImage = global::BririRo.Properties.Resources.Verify;
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(372, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(32, 32);
            this.btnOk.TabIndex = 13;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::BririRo.Properties.Resources.Cancel;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(420, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(32, 32);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(15, 85);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(41, 20);
            this.lblColor.TabIndex = 52;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.Green;
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor.Location = new System.Drawing.Point(58, 85);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(39, 20);
            this.pnlColor.TabIndex = 4;
            this.pnlColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblBlinking
            // 
            this.lblBlinking.AutoSize = true;
            this.lblBlinking.Location = new System.Drawing.Point(120, 85);
            this.lblBlinking.Name = "lblBlinking";
            this.lblBlinking.Size = new System.Drawing.Size(21, 20);
            this.lblBlinking.TabIndex = 62;
            this.lblBlinking.Text = "IS";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Items.AddRange(new object[] {
            "Solid",
            "Blinking"});
            this.cmbBlinking.Location = new System.Drawing.Point(142, 85);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(118, 28);
            this.cmbBlinking.TabIndex = 9;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // cmbData2
            // 
            this.cmbData2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData2.FormattingEnabled = true;
            this.cmbData2.Location = new System.Drawing.Point(15, 51);
            this.cmbData2.Name = "cmbData2";
            this.cmbData2.Size = new System.Drawing.Size(32, 28);
            this.cmbData2.TabIndex = 4;
            this.cmbData2.Visible = false;
            this.cmbData2.SelectedIndexChanged += new System.EventHandler(this.cmbData2_SelectedIndexChanged);
            // 
            // lblIs2
            // 
            this.lblIs2.AutoSize = true;
            this.lblIs2.Location = new System.Drawing.Point(120, 51);
            this.lblIs2.Name = "lblIs2";
            this.lblIs2.Size = new System.Drawing.Size(19, 20);
            this.lblIs2.TabIndex = 63;
            this.lblIs2.Text = "Is";
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Location = new System.Drawing.Point(372, 51);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(91, 28);
            this.cmbUnits2.TabIndex = 8;
            // 
            // DDULedConfigurationEdit
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(473, 175);
            this.Controls.Add(this.cmbUnits2);
            this.Controls.Add(this.cmbData2);
            this.Controls.Add(this.lblIs2);
            this.Controls.Add(this.cmbBlinking);
            this.Controls.Add(this.lblBlinking);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbLogicOp);
            this.Controls.Add(this.numCriteriaValue2);
            this.Controls.Add(this.cmbCriteria2);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.numCriteriaValue1);
            this.Controls.Add(this.cmbCriteria1);
            this.Controls.Add(this.lblIs);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DDULedConfigurationEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DDU LED Condition";
            this.Load += new System.EventHandler(this.DDULedConfigurationEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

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
        private System.Windows.Forms.ComboBox cmbData2;
        private System.Windows.Forms.Label lblIs2;
        private System.Windows.Forms.ComboBox cmbUnits2;
    }
}
