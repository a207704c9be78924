namespace BririRo.Plugins.ProShift
{
    internal partial class BlinkingLed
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
            this.rdNever = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdFast = new System.Windows.Forms.RadioButton();
            this.rdNorm = new System.Windows.Forms.RadioButton();
            this.rdSlow = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdNever
            // 
            this.rdNever.AutoSize = true;
            this.rdNever.Location = new System.Drawing.Point(15, 94);
            this.rdNever.Name = "rdNever";
            this.rdNever.Text = "Never";
            this.rdNever.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdFast);
            this.groupBox1.Controls.Add(this.rdNorm);
            this.groupBox1.Controls.Add(this.rdSlow);
            this.groupBox1.Controls.Add(this.rdNever);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 125);
            this.groupBox1.Text = "Blink Rate";
            // 
            // rdFast
            // 
            this.rdFast.AutoSize = true;
            this.rdFast.Location = new System.Drawing.Point(15, 22);
            this.rdFast.Name = "rdFast";
            this.rdFast.Text = "Fast";
            this.rdFast.UseVisualStyleBackColor = true;
            // 
            // rdNorm
            // 
            this.rdNorm.AutoSize = true;
            this.rdNorm.Location = new System.Drawing.Point(15, 46);
            this.rdNorm.Name = "rdNorm";
            this.rdNorm.Text = "Normal";
            this.rdNorm.UseVisualStyleBackColor = true;
            // 
            // rdSlow
            // 
            this.rdSlow.AutoSize = true;
            this.rdSlow.Location = new System.Drawing.Point(15, 70);
            this.rdSlow.Name = "rdSlow";
            this.rdSlow.Text = "Slow";
            this.rdSlow.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(157, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(76, 147);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BlinkingLed
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 182);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlinkingLed";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Blinking LED";
            this.Load += new System.EventHandler(this.BlinkingLed_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton rdNever;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdFast;
        private System.Windows.Forms.RadioButton rdNorm;
        private System.Windows.Forms.RadioButton rdSlow;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
