namespace BririRo.Plugins.DDU
{
    partial class DduShiftLightWizard2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.pnlShiftLights = new System.Windows.Forms.Panel();
            this.grpShiftLights = new System.Windows.Forms.GroupBox();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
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
            this.lblInstructions = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlShiftLights
            // 
            this.pnlShiftLights.Name = "pnlShiftLights";
            this.pnlShiftLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShiftLights_Paint);
            this.pnlShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseClick);
            this.pnlShiftLights.MouseLeave += new System.EventHandler(this.pnlShiftLights_MouseLeave);
            this.pnlShiftLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseMove);
            // 
            // grpShiftLights
            // 
            this.grpShiftLights.Name = "grpShiftLights";
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.Name = "chkSymmetric";
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.CheckedChanged += new System.EventHandler(this.chkShiftLights_CheckedChanged);
            this.chkShiftPoint.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // cmbUnits
            // 
            this.cmbUnits.Name = "cmbUnits";
            // 
            // txtTo
            // 
            this.txtTo.Name = "txtTo";
            // 
            // lblTo
            // 
            this.lblTo.Name = "lblTo";
            // 
            // txtFrom
            // 
            this.txtFrom.Name = "txtFrom";
            // 
            // groupBox2
            // 
            this.groupBox2.Name = "groupBox2";
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.Name = "cmbUnits2";
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColorBlinking_MouseEnter);
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColorBlinking_MouseLeave);
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.Name = "txtBlinkValue";
            // 
            // chkShiftPoint
            // 
            this.chkShiftPoint.Name = "chkShiftPoint";
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Name = "lblInstructions";
            // 
            // DduShiftLightWizard2
            // 
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkShiftPoint);
            this.Controls.Add(this.txtBlinkValue);
            this.Controls.Add(this.lblBlinkingSpeed);
            this.Controls.Add(this.cmbBlinking);
            this.Controls.Add(this.lblBlinkingColor);
            this.Controls.Add(this.pnlColorBlinking);
            this.Controls.Add(this.cmbUnits2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txtFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.chkShiftLights);
            this.Controls.Add(this.chkSymmetric);
            this.Controls.Add(this.grpShiftLights);
            this.Controls.Add(this.pnlShiftLights);
            this.Name = "DduShiftLightWizard2";
            this.Load += new System.EventHandler(this.DduShiftLightWizard2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel pnlShiftLights;
        private System.Windows.Forms.GroupBox grpShiftLights;
        private System.Windows.Forms.CheckBox chkSymmetric;
        private System.Windows.Forms.CheckBox chkShiftLights;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbUnits2;
        private System.Windows.Forms.Panel pnlColorBlinking;
        private System.Windows.Forms.Label lblBlinkingColor;
        private System.Windows.Forms.ComboBox cmbBlinking;
        private System.Windows.Forms.Label lblBlinkingSpeed;
        private System.Windows.Forms.NumericUpDown txtBlinkValue;
        private System.Windows.Forms.CheckBox chkShiftPoint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblInstructions;
    }
}
