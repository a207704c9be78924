namespace BririRo.Plugins.Simulators.X_Sim.ConfigControls
{
    partial class SingleDataItemConfig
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
            this.lblLine = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.cmbSlot = new System.Windows.Forms.ComboBox();
            this.numericMultiply = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericAdd = new System.Windows.Forms.NumericUpDown();
            this.btnExtra = new System.Windows.Forms.Button();
            this.cmbDivideMultiply = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericMultiply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = true;
            this.lblLine.Location = new System.Drawing.Point(4, 29);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(10, 13);
            this.lblLine.TabIndex = 2;
            this.lblLine.Text = "_";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            // 
            // cmbSlot
            // 
            this.cmbSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlot.FormattingEnabled = true;
            this.cmbSlot.Location = new System.Drawing.Point(227, 2);
            this.cmbSlot.Name = "cmbSlot";
            this.cmbSlot.Size = new System.Drawing.Size(110, 21);
            this.cmbSlot.TabIndex = 10;
            // 
            // numericMultiply
            // 
            this.numericMultiply.Location = new System.Drawing.Point(70, 28);
            this.numericMultiply.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericMultiply.Name = "numericMultiply";
            this.numericMultiply.Size = new System.Drawing.Size(110, 20);
            this.numericMultiply.TabIndex = 11;
            this.numericMultiply.ThousandsSeparator = true;
            this.numericMultiply.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(186, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "+/";
            // 
            // numericAdd
            // 
            this.numericAdd.Location = new System.Drawing.Point(227, 28);
            this.numericAdd.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericAdd.Name = "numericAdd";
            this.numericAdd.Size = new System.Drawing.Size(110, 20);
            this.numericAdd.TabIndex = 14;
            this.numericAdd.ThousandsSeparator = true;
            this.numericAdd.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            // 
            // btnExtra
            // 
            this.btnExtra.Location = new System.Drawing.Point(657, 1);
            this.btnExtra.Name = "btnExtra";
            this.btnExtra.Size = new System.Drawing.Size(41, 23);
            this.btnExtra.TabIndex = 17;
            this.btnExtra.Text = "Settings";
            this.btnExtra.UseVisualStyleBackColor = true;
            this.btnExtra.Click += new System.EventHandler(this.btnExtra_Click);
            // 
            // cmbDivideMultiply
            // 
            this.cmbDivideMultiply.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDivideMultiply.FormattingEnabled = true;
            this.cmbDivideMultiply.Items.AddRange(new object[] {
            "/",
            "*"});
            this.cmbDivideMultiply.Location = new System.Drawing.Point(180, 28);
            this.cmbDivideMultiply.Name = "cmbDivideMultiply";
            this.cmbDivideMultiply.Size = new System.Drawing.Size(40, 21);
            this.cmbDivideMultiply.TabIndex = 18;
            // 
            // SingleDataItemConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmbDivideMultiply);
            this.Controls.Add(this.btnExtra);
            this.Controls.Add(this.numericAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericMultiply);
            this.Controls.Add(this.cmbSlot);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblName);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SingleDataItemConfig";
            this.Size = new System.Drawing.Size(700, 54);
            ((System.ComponentModel.ISupportInitialize)(this.numericMultiply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAdd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cmbSlot;
        private System.Windows.Forms.NumericUpDown numericMultiply;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericAdd;
        private System.Windows.Forms.Button btnExtra;
        private System.Windows.Forms.ComboBox cmbDivideMultiply;
    }
}
