#region

using System.Collections.Generic;
using System.Windows.Forms;
#endregion 

namespace BririRo.Plugins.ZenteVel.DDUMAX {
    internal partial class DduShiftLightWizard2 {
        private static int SHIFT_LIGHT_RADIUS = 6;
        private static int NUMBER_SHIFT_LIGHTS = 15;
        private bool uploadLed;
        private List<LedData> shiftLightLedsData;
        internal DDUConfig DduConfigurationScreen { get; set; }
        internal ConfigurationSettings.PrecisionSimEngineering.AbstractPseControllerSettings Settings { get; set; }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpShiftLights = new System.Windows.Forms.GroupBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlShiftLights = new System.Windows.Forms.Panel();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            this.pnlColorBlinking = new System.Windows.Forms.Panel();
            this.lblBlinkingColor = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.lblBlinkingSpeed = new System.Windows.Forms.Label();
            this.txtBlinkValue = new System.Windows.Forms.NumericUpDown();
            this.chkShiftPoint = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpShiftLights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpShiftLights
            // 
            this.grpShiftLights.Controls.Add(this.cmbUnits);
            this.grpShiftLights.Controls.Add(this.txtTo);
            this.grpShiftLights.Controls.Add(this.lblTo);
            this.grpShiftLights.Controls.Add(this.txtFrom);
            this.grpShiftLights.Controls.Add(this.lblInstructions);
            this.grpShiftLights.Controls.Add(this.pnlShiftLights);
            this.grpShiftLights.Controls.Add(this.chkSymmetric);
            this.grpShiftLights.Controls.Add(this.chkShiftLights);
            this.grpShiftLights.Location = new System.Drawing.Point(16, 52);
            this.grpShiftLights.Name = "grpShiftLights";
            this.grpShiftLights.Size = new System.Drawing.Size(800, 208);
            this.grpShiftLights.TabIndex = 20;
            this.grpShiftLights.TabStop = false;
            this.grpShiftLights.Text = "Shift Lights";
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.Items.AddRange(new object[] {
            "MPH",
            "KMH"});
            this.cmbUnits.Location = new System.Drawing.Point(240, 56);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(64, 21);
            this.cmbUnits.TabIndex = 0;
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(120, 57);
            this.txtTo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(104, 20);
            this.txtTo.TabIndex = 1;
            // 
            // lblTo
            // 
            this.lblTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTo.Location = new System.Drawing.Point(104, 60);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 16);
            this.lblTo.TabIndex = 20;
            this.lblTo.Text = "To";
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(8, 57);
            this.txtFrom.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(88, 20);
            this.txtFrom.TabIndex = 0;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(8, 16);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(776, 40);
            this.lblInstructions.TabIndex = 20;
            this.lblInstructions.Text = "Think of each LED light as not all the lights are activated until you reach max v" +
    "elocity and then all the lights are activated. You can also indicate a specific " +
    "shift light only. Just left click the light below the one you don\'t want to be a" +
    "ctive.";
            // 
            // pnlShiftLights
            // 
            this.pnlShiftLights.Location = new System.Drawing.Point(8, 88);
            this.pnlShiftLights.Name = "pnlShiftLights";
            this.pnlShiftLights.Size = new System.Drawing.Size(784, 112);
            this.pnlShiftLights.TabIndex = 21;
            this.pnlShiftLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShiftLights_Paint);
            this.pnlShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseClick);
            this.pnlShiftLights.MouseLeave += new System.EventHandler(this.pnlShiftLights_MouseLeave);
            this.pnlShiftLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseMove);
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.Location = new System.Drawing.Point(360, 56);
            this.chkSymmetric.Name = "chkSymmetric";
            this.chkSymmetric.Size = new System.Drawing.Size(104, 24);
            this.chkSymmetric.TabIndex = 2;
            this.chkSymmetric.Text = "3, 7, 11";
            this.chkSymmetric.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkSymmetric.Visible = false;
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.Checked = true;
            this.chkShiftLights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShiftLights.Location = new System.Drawing.Point(488, 56);
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.Size = new System.Drawing.Size(72, 24);
            this.chkShiftLights.TabIndex = 3;
            this.chkShiftLights.Text = "Checkbox";
            this.chkShiftLights.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShiftLights.Visible = false;
            this.chkShiftLights.CheckedChanged += new System.EventHandler(this.chkShiftLights_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbUnits2);
            this.groupBox2.Controls.Add(this.pnlColorBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingColor);
            this.groupBox2.Controls.Add(this.cmbBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingSpeed);
            this.groupBox2.Controls.Add(this.txtBlinkValue);
            this.groupBox2.Controls.Add(this.chkShiftPoint);
            this.groupBox2.Location = new System.Drawing.Point(16, 280);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(686, 96);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Blinking - Shift Point Option";
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.Items.AddRange(new object[] {
            "MPH",
            "KMH"});
            this.cmbUnits2.Location = new System.Drawing.Point(216, 62);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits2.TabIndex = 8;
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.Location = new System.Drawing.Point(384, 64);
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.Size = new System.Drawing.Size(184, 16);
            this.pnlColorBlinking.TabIndex = 40;
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColorBlinking_MouseEnter);
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColorBlinking_MouseLeave);
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBlinkingColor.Location = new System.Drawing.Point(384, 40);
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            this.lblBlinkingColor.Size = new System.Drawing.Size(72, 16);
            this.lblBlinkingColor.TabIndex = 39;
            this.lblBlinkingColor.Text = "Color";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.Items.AddRange(new object[] {
            "Off",
            "Slow",
            "Med",
            "Fast"});
            this.cmbBlinking.Location = new System.Drawing.Point(280, 62);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(96, 21);
            this.cmbBlinking.TabIndex = 0;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.Location = new System.Drawing.Point(280, 40);
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            this.lblBlinkingSpeed.Size = new System.Drawing.Size(64, 24);
            this.lblBlinkingSpeed.TabIndex = 21;
            this.lblBlinkingSpeed.Text = "Blinking Speed";
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.Location = new System.Drawing.Point(96, 61);
            this.txtBlinkValue.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.txtBlinkValue.Name = "txtBlinkValue";
            this.txtBlinkValue.Size = new System.Drawing.Size(104, 20);
            this.txtBlinkValue.TabIndex = 4;
            // 
            // chkShiftPoint
            // 
            this.chkShiftPoint.Location = new System.Drawing.Point(8, 16);
            this.chkShiftPoint.Name = "chkShiftPoint";
            this.chkShiftPoint.Size = new System.Drawing.Size(104, 24);
            this.chkShiftPoint.TabIndex = 5;
            this.chkShiftPoint.Text = "Use Shift Point";
            this.chkShiftPoint.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(381, 383);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Back";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(709, 383);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(104, 24);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // DduShiftLightWizard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 421);
            this.Controls.Add(this.grpShiftLights);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Name = "DduShiftLightWizard2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shift Lights";
            this.Load += new System.EventHandler(this.DduShiftLightWizard2_Load);
            this.grpShiftLights.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlShiftLights;
        private GroupBox grpShiftLights;
        private CheckBox chkSymmetric;
        private CheckBox chkShiftLights;
        private ComboBox cmbUnits;
        private NumericUpDown txtTo;
        private Label lblTo;
        private NumericUpDown txtFrom;
        private GroupBox groupBox2;
        private ComboBox cmbUnits2;
        private Panel pnlColorBlinking;
        private Label lblBlinkingColor;
        private ComboBox cmbBlinking;
        private Label lblBlinkingSpeed;
        private NumericUpDown txtBlinkValue;
        private CheckBox chkShiftPoint;
        private Button btnCancel;
        private Button btnNext;
        private ErrorProvider errorProvider;
        private Label lblInstructions;
    }
}
