using System;
using System.Windows.Forms;

namespace BririRo.Plugins.RevBurnerProto
{
    partial class ConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private GroupBox groupBox1;
        private DataGridView dtgValues;
        private DataGridViewTextBoxColumn Percent;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewButtonColumn Column1;
        private Common.Controls.Led led1;
        private ErrorProvider errorProvider;
        private Button btnExport;
        private Button btnImport;
        private OpenFileDialog ofd;
        private SaveFileDialog sfd;
        private Button btnCalc;
        private NumericUpDown txtMaxRpm;
        private Label label1;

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
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0071:Semplifica l'interpolazione", Justification = "<in sospeso>")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCalc = new System.Windows.Forms.Button();
            this.dtgValues = new System.Windows.Forms.DataGridView();
            this.Percent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.led1 = new BririRo.Common.Controls.Led();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.txtMaxRpm = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxRpm)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCalc);
            this.groupBox1.Controls.Add(this.dtgValues);
            this.groupBox1.Controls.Add(this.btnExport);
            this.groupBox1.Controls.Add(this.btnImport);
            this.groupBox1.Location = new System.Drawing.Point(9, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(568, 319);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tachometer Settings";
            // 
            // btnCalc
            // 
            this.btnCalc.Location = new System.Drawing.Point(481, 159);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(81, 23);
            this.btnCalc.TabIndex = 8;
            this.btnCalc.Text = "Calculate";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // dtgValues
            // 
            this.dtgValues.AllowUserToAddRows = false;
            this.dtgValues.AllowUserToDeleteRows = false;
            this.dtgValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dtgValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtgValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Percent,
            this.Value,
            this.Column1});
            this.dtgValues.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dtgValues.Location = new System.Drawing.Point(12, 21);
            this.dtgValues.Name = "dtgValues";
            this.dtgValues.RowHeadersVisible = false;
            this.dtgValues.Size = new System.Drawing.Size(462, 272);
            this.dtgValues.TabIndex = 7;
            this.dtgValues.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgValues_CellContentClick);
            this.dtgValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgValues_CellEndEdit);
            this.dtgValues.SelectionChanged += new System.EventHandler(this.dtgValues_SelectionChanged);
            // 
            // Percent
            // 
            this.Percent.HeaderText = "Percent";
            this.Percent.Name = "Percent";
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Send";
            this.Column1.Name = "Column1";
            this.Column1.Text = "Send";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(481, 79);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(81, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Export Values";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(481, 50);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(81, 23);
            this.btnImport.TabIndex = 6;
            this.btnImport.Text = "Import Values";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // led1
            // 
            this.led1.Location = new System.Drawing.Point(8, 330);
            this.led1.Name = "led1";
            this.led1.On = false;
            this.led1.Size = new System.Drawing.Size(10, 10);
            this.led1.TabIndex = 3;
            // 
            // ofd
            // 
            this.ofd.FileName = "openFileDialog1";
            // 
            // txtMaxRpm
            // 
            this.txtMaxRpm.DecimalPlaces = 2;
            this.txtMaxRpm.Location = new System.Drawing.Point(153, 330);
            this.txtMaxRpm.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.txtMaxRpm.Name = "txtMaxRpm";
            this.txtMaxRpm.Size = new System.Drawing.Size(58, 20);
            this.txtMaxRpm.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(106, 332);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Max Rpm";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 424);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtMaxRpm);
            this.Controls.Add(this.led1);
            this.Controls.Add(this.groupBox1);
            this.MaximumSize = new System.Drawing.Size(600, 2000);
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "ConfigForm";
            this.Text = "Rev Burner (Proto) tachometer Plugin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.led1, 0);
            this.Controls.SetChildIndex(this.txtMaxRpm, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtgValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxRpm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
