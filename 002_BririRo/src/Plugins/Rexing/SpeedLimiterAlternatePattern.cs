using iRacingSdkWrapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.Rexing;
using BririRo.GameAdapter;
using BririRo.Serial;
using static System.Net.Mime.MediaTypeNames;
using System.Threading;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Picks two colours and a spacing and plays the pattern live on the wheel from a thread-pool
    /// worker. Nothing reaches Settings until Save.
    /// </summary>
    internal class SpeedLimiterAlternatePattern : Form
    {
        private RexingConfig config;
        private RexingWheelSettings settings;
        internal CancellationTokenSource cts;
        internal SpeedLimiterAlternatePatternSettingsRexing testSpeedLimiterAlternatedPatternSettings;

        private IContainer components=null;
        private Label lbklDesc;
        private GroupBox grpPitStopLightsAlternate;
        private ComboBox cmbSpeed;
        private Label lblSpeed;
        private Panel pnlColor2;
        private Label lblColor2;
        private Label lblColor1;
        private Panel pnlColor1;
        private Button btnCancel;
        private Button btnSave;

        public SpeedLimiterAlternatePattern()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.SpeedLimiterAlternatePattern_Load);
        }
        public RexingConfig Config
        {
            get { return this.config; }
            set { this.config = value; }
        }
        public RexingWheelSettings Settings
        {
            get { return this.settings; }
            set { this.settings = value; }
        }

        private void SpeedLimiterAlternatePattern_Load(object sender, EventArgs e)
        {
            StartSpeedLimiterAlternatedPattern();
        }
        internal void StartSpeedLimiterAlternatedPattern()
        {
            // The current colours are passed back so that a restart after a speed change keeps the
            // user's picks. On the first start, the transparent colour is passed for both.
            testSpeedLimiterAlternatedPatternSettings = Settings.SpeedLimiterAlternatePatternConditions.GetPattern(Config.Data.SpeedLimiter.SpeedLimiterCars,
                "Speed Limiter", testSpeedLimiterAlternatedPatternSettings == null ? RexingColors.transparentColorHTML : testSpeedLimiterAlternatedPatternSettings.Color1RGB, testSpeedLimiterAlternatedPatternSettings == null ? RexingColors.transparentColorHTML : testSpeedLimiterAlternatedPatternSettings.Color2RGB);

            Color c = testSpeedLimiterAlternatedPatternSettings.Color1RGB.ColorFromRGBString();
            this.pnlColor1.BackColor = c;
            c = testSpeedLimiterAlternatedPatternSettings.Color2RGB.ColorFromRGBString();
            this.pnlColor2.BackColor = c;
            // Only one worker should write the pattern at a time. Cancel only signals, so the old
            // worker can still finish its current pass.
            if (cts != null)
                StopSpeedLimiterAlternatedPattern();
            cts = new CancellationTokenSource();
            // The token travels as the state object and is unboxed in the worker.
            ThreadPool.QueueUserWorkItem(SpeedLimiterAlternatedPatterThread, cts.Token);
        }
        internal void StopSpeedLimiterAlternatedPattern()
        {
            if (cts != null)
            {
                cts.Cancel();
                cts = null;
            }
        }
        internal void SpeedLimiterAlternatedPatterThread(object obj)
        {
            CancellationToken token = (CancellationToken)obj;
            // With no selection the worker exits at once. Nothing shown sets a selection, so no
            // preview runs until a speed is chosen.
            object selectedItem = cmbSpeed.SelectedItem;
            if (selectedItem == null)
                return;
            // An item "N/M" gives numerator N and denominator M; a lone "x" is read as "1/x". For
            // "1/4", one LED gets Color1 and three get Color2 per block.
            string[] array = selectedItem.ToString().ToLower().Replace(" ", string.Empty).Split("/".ToCharArray());
            if (array.Length == 1)
            {
                array = new[] { "1", array[0] };
            }
            int numerator = int.Parse(array[0]),
                denominator = int.Parse(array[1]);
            // When numerator ≥ denominator, difference is zero or negative and the Color2 loop
            // sets nothing.
            int difference = denominator - numerator;

            // The running LED index wraps only after a whole block. With "12/1" the fifth pass
            // sets 48 to 59 before the index resets.
            int value = 0;
            while (!token.IsCancellationRequested)
            {
                for (int i = 0; i < numerator; ++i)
                {
                    testSpeedLimiterAlternatedPatternSettings.Pattern.SetLed(value++, testSpeedLimiterAlternatedPatternSettings.Color1);
                }
                for (int i = 0; i < difference; ++i)
                {
                    testSpeedLimiterAlternatedPatternSettings.Pattern.SetLed(value++, testSpeedLimiterAlternatedPatternSettings.Color2);
                }
                if (value >= 50)
                    value = 0;
                Settings.SpeedLimiterAlternatePatternConditions.Apply(testSpeedLimiterAlternatedPatternSettings.Pattern);
                // 150 ms between frames sets both the animation speed and how quickly a cancel is
                // noticed.
                Thread.Sleep(150);
            }
        }

        private void pnlColor1_MouseEnter(object sender, EventArgs e)
        {
            this.pnlColor1.Cursor = Cursors.Hand;
        }
        private void pnlColor1_MouseLeave(object sender, EventArgs e)
        {
            this.pnlColor1.Cursor = Cursors.Default;
        }
        private void pnlColor1_MouseClick(object sender, MouseEventArgs e)
        {
            // The colour is kept only in the preview settings until Save.
            testSpeedLimiterAlternatedPatternSettings.Color1RGB = RexingColors.BlindColorChooser(testSpeedLimiterAlternatedPatternSettings.Color1RGB);
            Color c = testSpeedLimiterAlternatedPatternSettings.Color1RGB.ColorFromRGBString();
            this.pnlColor1.BackColor = c;
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            testSpeedLimiterAlternatedPatternSettings.Color2RGB = RexingColors.BlindColorChooser(testSpeedLimiterAlternatedPatternSettings.Color2RGB);
            Color c = testSpeedLimiterAlternatedPatternSettings.Color2RGB.ColorFromRGBString();
            this.pnlColor2.BackColor = c;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The preview is stopped before the pattern settings are overwritten.
            if (cts != null)
                StopSpeedLimiterAlternatedPattern();
            // The stored speed value is left unchanged when nothing is selected.
            if (cmbSpeed.SelectedItem != null)
                Settings.SpeedLimiterAlternatePatternConditions.SpeedLimiterDiffConditionValue = cmbSpeed.SelectedItem.ToString().ToLower();
            Settings.SpeedLimiterAlternatePatternConditions.SpeedLimiterPatternColor1 = testSpeedLimiterAlternatedPatternSettings.Color1RGB;
            Settings.SpeedLimiterAlternatePatternConditions.SpeedLimiterPatternColor2 = testSpeedLimiterAlternatedPatternSettings.Color2RGB;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Colours picked so far are not copied to Settings.
            this.StopSpeedLimiterAlternatedPattern();
            this.Hide();
            this.Close();
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The worker reads the spacing only once, so a new selection needs a restart.
            StopSpeedLimiterAlternatedPattern();
            StartSpeedLimiterAlternatedPattern();
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpeedLimiterAlternatePattern));
            this.lbklDesc = new Label();
            this.grpPitStopLightsAlternate = new GroupBox();
            this.cmbSpeed = new ComboBox();
            this.lblSpeed = new Label();
            this.pnlColor2 = new Panel();
            this.lblColor2 = new Label();
            this.lblColor1 = new Label();
            this.pnlColor1 = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.SuspendLayout();
            this.lbklDesc.ForeColor = SystemColors.ControlLight;
            this.lbklDesc.Location = new Point(3, 6);
            this.lbklDesc.Name = "lbklDesc";
            this.lbklDesc.Size = new Size(480, 65);
            this.lbklDesc.TabIndex = 7;
            this.lbklDesc.Text = resources.GetString("label1.Text");
            this.lbklDesc.TextAlign = ContentAlignment.MiddleLeft;
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.ForeColor = SystemColors.ControlLightLight;
            this.grpPitStopLightsAlternate.Location = new Point(3, 81);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new Size(480, 170);
            this.grpPitStopLightsAlternate.TabIndex = 8;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Speed limiter pattern";
            this.cmbSpeed.BackColor = Color.FromArgb(51, 51, 51);
            this.cmbSpeed.Cursor = Cursors.Hand;
            this.cmbSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[7]
            {
        "3/1",
        "5/1",
        "7/1",
        "9/1",
        "12/1",
        "16/1",
        "50/1"
            });
            this.cmbSpeed.Location = new Point(197, 122);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new Size(57, 21);
            this.cmbSpeed.TabIndex = 9;
            this.cmbSpeed.SelectedIndexChanged += new EventHandler(this.cmbSpeed_SelectedIndexChanged);
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new Point(10, 122);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new Size(132, 13);
            this.lblSpeed.TabIndex = 8;
            this.lblSpeed.Text = "Speed difference (0=0%)";
            this.pnlColor2.BackColor = Color.Transparent;
            this.pnlColor2.Cursor = Cursors.Hand;
            this.pnlColor2.Location = new Point(197, 69);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new Size(23, 15);
            this.pnlColor2.TabIndex = 7;
            this.pnlColor2.MouseClick += new MouseEventHandler(this.pnlColor2_MouseClick);
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new Point(10, 69);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new Size(125, 13);
            this.lblColor2.TabIndex = 3;
            this.lblColor2.Text = "Color 2 (above speed)";
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new Point(10, 37);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new Size(128, 13);
            this.lblColor1.TabIndex = 2;
            this.lblColor1.Text = "Color 1 (below speed)";
            this.pnlColor1.BackColor = Color.Transparent;
            this.pnlColor1.Cursor = Cursors.Hand;
            this.pnlColor1.Location = new Point(197, 37);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new Size(23, 15);
            this.pnlColor1.TabIndex = 6;
            this.pnlColor1.MouseClick += new MouseEventHandler(this.pnlColor1_MouseClick);
            this.pnlColor1.MouseEnter += new EventHandler(this.pnlColor1_MouseEnter);
            this.pnlColor1.MouseLeave += new EventHandler(this.pnlColor1_MouseLeave);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(369, 259);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(108, 32);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Location = new Point(255, 259);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(108, 32);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(51, 51, 51);
            this.ClientSize = new Size(484, 301);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.lbklDesc);
            this.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = SystemColors.ControlLightLight;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpeedLimiterAlternatePattern";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dash LEDs - Speed limiter pattern";
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
