#region

using System.Collections.Generic;
using System.Windows.Forms;
#endregion 

namespace BririRo.Plugins.ZenteVel.DDUMAX {
    internal partial class DDUPitStopLightsWizard2 {
        private static int SHIFT_LIGHT_RADIUS = 6;
        internal DDUConfig DduConfigurationScreen { get; set; }
        internal ConfigurationSettings.PrecisionSimEngineering.AbstractPseControllerSettings Settings { get; set; }
        private bool uploadLed;
        private List<LedData> shiftLightLedsData;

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
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.rdConfigurePitStopLightsIndividually = new System.Windows.Forms.RadioButton();
            this.rdDisablePitStopLights = new System.Windows.Forms.RadioButton();
            this.grpPitStopLights.SuspendLayout();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLights
            // 
            this.grpPitStopLights.Controls.Add(this.lblInstructions);
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(12, 72);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(760, 192);
            this.grpPitStopLights.TabIndex = 1;
            this.grpPitStopLights.TabStop = false;
            this.grpPitStopLights.Text = "Pit Stop Lights Individual config";
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(9, 16);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(745, 48);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text =
                "There are a total of 30 LEDs. Select a LED to toggle it between Pitstop Request" +
                " LED On and Off.\r\nThe LEDs for a triggered pitstop request will blink.";
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.Location = new System.Drawing.Point(8, 64);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(744, 120);
            this.pnlPitStopLights.TabIndex = 0;
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            this.pnlPitStopLights.MouseClick +=
                new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove +=
                new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(13, 272);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(368, 112);
            this.grpPitStopLightsAlternate.TabIndex = 41;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Pit Stop Lights - Alternate Pattern";
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(136, 32);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(36, 13);
            this.lblColor1.TabIndex = 18;
            this.lblColor1.Text = "Color1";
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(288, 32);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(36, 13);
            this.lblColor2.TabIndex = 18;
            this.lblColor2.Text = "Color2";
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(8, 32);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 18;
            this.lblSpeed.Text = "Speed";
            // 
            // pnlColor1
            // 
            this.pnlColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor1.Location = new System.Drawing.Point(136, 48);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(32, 24);
            this.pnlColor1.TabIndex = 28;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // pnlColor2
            // 
            this.pnlColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor2.Location = new System.Drawing.Point(288, 48);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(32, 24);
            this.pnlColor2.TabIndex = 28;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.Items.AddRange(new object[] {
                "OFF",
                "SLOW",
                "MED",
                "FAST"
            });
            this.cmbSpeed.Location = new System.Drawing.Point(8, 48);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(120, 21);
            this.cmbSpeed.TabIndex = 16;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.Checked = true;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(400, 307);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(65, 17);
            this.rdPitStopLightsAlternate.TabIndex = 2;
            this.rdPitStopLightsAlternate.TabStop = true;
            this.rdPitStopLightsAlternate.Text = "Alternate";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = true;
            this.rdPitStopLightsAlternate.CheckedChanged +=
                new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Controls.Add(this.rdPitStopLightsAlternate);
            this.groupBox1.Location = new System.Drawing.Point(12, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(760, 392);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(181, 357);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(469, 358);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Save";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(31, 49);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(171, 17);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 2;
            this.rdConfigurePitStopLightsIndividually.TabStop = true;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure Pit Stop Lights Individually";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = true;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged +=
                new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(31, 17);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(121, 17);
            this.rdDisablePitStopLights.TabIndex = 2;
            this.rdDisablePitStopLights.Text = "Disable Pit Stop Lights";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = true;
            this.rdDisablePitStopLights.CheckedChanged +=
                new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // DDUPitStopLightsWizard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(786, 415);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.grpPitStopLights);
            this.Controls.Add(this.groupBox1);
            this.Name = "DDUPitStopLightsWizard2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pit Stop Lights";
            this.Load += new System.EventHandler(this.DDUPitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox grpPitStopLights;
        private Panel pnlPitStopLights;
        private GroupBox grpPitStopLightsAlternate;
        private RadioButton rdPitStopLightsAlternate;
        private GroupBox groupBox1;
        private RadioButton rdConfigurePitStopLightsIndividually;
        private RadioButton rdDisablePitStopLights;
        private Panel pnlColor1;
        private Label lblColor1;
        private Label lblColor2;
        private Label lblSpeed;
        private Panel pnlColor2;
        private ComboBox cmbSpeed;
        private Button btnCancel;
        private Button btnOk;
        private Label lblInstructions;
    }
}
