namespace BririRo.Plugins.DDU
{
    partial class SpeedLimiterAlternatePattern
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
            this.lbklDesc = new System.Windows.Forms.Label();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbklDesc
            // 
            this.lbklDesc.Name = "lbklDesc";
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // lblSpeed
            // 
            this.lblSpeed.Name = "lblSpeed";
            // 
            // pnlColor2
            // 
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            // 
            // lblColor2
            // 
            this.lblColor2.Name = "lblColor2";
            // 
            // lblColor1
            // 
            this.lblColor1.Name = "lblColor1";
            // 
            // pnlColor1
            // 
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor1_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor1_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor1_MouseLeave);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SpeedLimiterAlternatePattern
            // 
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlColor1);
            this.Controls.Add(this.lblColor1);
            this.Controls.Add(this.lblColor2);
            this.Controls.Add(this.pnlColor2);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.cmbSpeed);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.lbklDesc);
            this.Name = "SpeedLimiterAlternatePattern";
            this.Load += new System.EventHandler(this.SpeedLimiterAlternatePattern_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbklDesc;
        private System.Windows.Forms.GroupBox grpPitStopLightsAlternate;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Panel pnlColor2;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Panel pnlColor1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
    }
}
