/*
 * A dialog for the DDU pit stop lights. The user either configures the lights individually or
 * disables them; the dialog also shows two colour swatches and a speed list, and OK asks the DDU
 * configuration screen to prepare and upload its settings. On Load the mode radios are set from
 * whether the first entry of DduConfigurationScreen.Config.Settings is null, and a list of ten
 * LedData entries is built for hit-testing points on the lights panel. The radio and speed
 * handlers share the enabling of the lights panel and the OK button, so the order in which Load
 * changes the radios matters.
 */
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.ZenteVel.GPX
{
    class DDUPitStopLightsWizard2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hit-test threshold in pixels: a point counts as on a light when its rounded distance
        /// from that light is below 6.
        /// </summary>
        private static int SHIFT_LIGHT_RADIUS = 6;

        /// <summary>
        /// Must be set before Load, which reads Config.Settings[0], and before OK, which uploads
        /// through it.
        /// </summary>
        private DDUConfig dduConfigurationScreen;
        private AbstractPseControllerSettings settings;
        private bool uploadLed;

        private List<LedData> shiftLightLedsData;

        public DDUPitStopLightsWizard2()
        {
            InitializeComponent();
        }

        internal DDUConfig DduConfigurationScreen { get { return dduConfigurationScreen; } set { dduConfigurationScreen = value; } }
        internal AbstractPseControllerSettings Settings { get { return settings; } set { settings = value; } }

        private void PreLoadShiftLightLedIcons()
        {
        }

        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Returns the index of the first entry whose X, Y lies within SHIFT_LIGHT_RADIUS of the
        /// point, or -1 if none does. A distance of 5.4 rounds to 5 and hits, while 5.6 rounds to 6
        /// and misses. Where lights overlap, the lower index wins.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            for (int i = 0; i < shiftLightLedsData.Count; i++)
            {
                LedData led = shiftLightLedsData[i];
                int d = (int)Math.Round(Math.Sqrt(Math.Pow(x - led.X, 2) + Math.Pow(y - led.Y, 2)));
                if (d < SHIFT_LIGHT_RADIUS)
                    return i;
            }
            return -1;
        }

        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e)
        {
            DrawLights(e.Graphics);
        }

        private void DrawLights(System.Drawing.Graphics g)
        {
        }

        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only pnlColor1 uses this pair of handlers: the raised border marks hover, and
        /// FixedSingle restores the designer's border.
        /// </summary>
        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            pnlColor1.BorderStyle = BorderStyle.Fixed3D;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            pnlColor1.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
        }

        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void UpdateShiftLight(List<LedData> ledsData)
        {
        }

        private void DDUPitStopLightsWizard2_Load(object sender, EventArgs e)
        {
            PreLoadShiftLightLedIcons();

            // Checking this radio fires its CheckedChanged handler, which enables the lights panel
            // and OK through cmbSpeed_SelectedIndexChanged.
            rdConfigurePitStopLightsIndividually.Checked = true;
            if (dduConfigurationScreen.Config.Settings[0] == null)
            {
                // Checking Disable unchecks the other radio, whose handler enables the panel and
                // OK again, so the two disabling lines must stay after this one.
                rdDisablePitStopLights.Checked = true;
                btnOk.Enabled = false;
                pnlPitStopLights.Enabled = false;
            }

            // Ten LED slots. The list built from them is what GetShiftLightsIndex scans and
            // UpdateShiftLight receives.
            LedData[] ledData = new LedData[10];

            shiftLightLedsData = ledData.ToList();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer gives neither button a DialogResult, so the handlers set it. When the
            // form is shown with ShowDialog, setting it closes the form.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Replaces the target's conditions with the non-null Condition1 to Condition7 of ledData,
        /// in that order. If none are set, the list ends up empty. The Order values of the
        /// conditions are left unchanged.
        /// </summary>
        private void SaveLedSettings(LedData ledData, DduLedSettings ledSettings)
        {
            ledSettings.Conditions.Clear();

            if (ledData.Condition1 != null)
                ledSettings.Conditions.Add(ledData.Condition1);

            if (ledData.Condition2 != null)
                ledSettings.Conditions.Add(ledData.Condition2);

            if (ledData.Condition3 != null)
                ledSettings.Conditions.Add(ledData.Condition3);

            if (ledData.Condition4 != null)
                ledSettings.Conditions.Add(ledData.Condition4);

            if (ledData.Condition5 != null)
                ledSettings.Conditions.Add(ledData.Condition5);

            if (ledData.Condition6 != null)
                ledSettings.Conditions.Add(ledData.Condition6);

            if (ledData.Condition7 != null)
                ledSettings.Conditions.Add(ledData.Condition7);
        }

        private void SaveWizardSettings(GpxSettings dduSettings)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The upload runs before the result is set, so the dialog closes only after
            // PrepareAndUploadSettings returns.
            dduConfigurationScreen.PrepareAndUploadSettings();
            DialogResult = DialogResult.OK;
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e)
        {
            pnlColor2.BorderStyle = BorderStyle.Fixed3D;
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e)
        {
            pnlColor2.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Fires on both check and uncheck, so it runs on any mode change. Calling the speed
        /// handler directly reuses its enabling of the panel and OK.
        /// </summary>
        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e)
        {
            UpdateShiftLight(shiftLightLedsData);
            cmbSpeed_SelectedIndexChanged(cmbSpeed, e);
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables the panel and OK whatever index is selected and whichever mode radio is checked.
        /// </summary>
        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPitStopLights.Enabled = true;

            btnOk.Enabled = true;
        }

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
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdConfigurePitStopLightsIndividually = new System.Windows.Forms.RadioButton();
            this.rdDisablePitStopLights = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpPitStopLights.SuspendLayout();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLights
            // 
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(12, 12);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(460, 120);
            this.grpPitStopLights.TabIndex = 0;
            this.grpPitStopLights.TabStop = false;
            this.grpPitStopLights.Text = "Pit Stop Lights";
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.Location = new System.Drawing.Point(6, 19);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(448, 95);
            this.pnlPitStopLights.TabIndex = 0;
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            this.pnlPitStopLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.rdPitStopLightsAlternate);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(12, 138);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(460, 80);
            this.grpPitStopLightsAlternate.TabIndex = 1;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Alternate";
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(10, 20);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(100, 17);
            this.rdPitStopLightsAlternate.TabIndex = 0;
            this.rdPitStopLightsAlternate.Text = "Alternate colors";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = true;
            this.rdPitStopLightsAlternate.CheckedChanged += new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(10, 50);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(40, 13);
            this.lblColor1.TabIndex = 1;
            this.lblColor1.Text = "Color 1";
            // 
            // pnlColor1
            // 
            this.pnlColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor1.Location = new System.Drawing.Point(56, 45);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(24, 24);
            this.pnlColor1.TabIndex = 2;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(100, 50);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(40, 13);
            this.lblColor2.TabIndex = 3;
            this.lblColor2.Text = "Color 2";
            // 
            // pnlColor2
            // 
            this.pnlColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor2.Location = new System.Drawing.Point(146, 45);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(24, 24);
            this.pnlColor2.TabIndex = 4;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(190, 50);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 5;
            this.lblSpeed.Text = "Speed";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Location = new System.Drawing.Point(234, 46);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(200, 21);
            this.cmbSpeed.TabIndex = 6;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Location = new System.Drawing.Point(12, 224);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 70);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mode";
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(10, 20);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(200, 17);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 0;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure pit stop lights individually";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = true;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged += new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(10, 43);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(140, 17);
            this.rdDisablePitStopLights.TabIndex = 1;
            this.rdDisablePitStopLights.Text = "Disable pit stop lights";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = true;
            this.rdDisablePitStopLights.CheckedChanged += new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(12, 302);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(200, 13);
            this.lblInstructions.TabIndex = 3;
            this.lblInstructions.Text = "Click a light to configure it.";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(166, 326);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 25);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(322, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DDUPitStopLightsWizard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.grpPitStopLights);
            this.Name = "DDUPitStopLightsWizard2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pit Stop Lights";
            this.Load += new System.EventHandler(this.DDUPitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpPitStopLights;
        private System.Windows.Forms.Panel pnlPitStopLights;
        private System.Windows.Forms.GroupBox grpPitStopLightsAlternate;
        private System.Windows.Forms.RadioButton rdPitStopLightsAlternate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdConfigurePitStopLightsIndividually;
        private System.Windows.Forms.RadioButton rdDisablePitStopLights;
        private System.Windows.Forms.Panel pnlColor1;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Panel pnlColor2;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblInstructions;
    }
}
