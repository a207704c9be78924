/*
 * Previews and edits the speed limiter alternate pattern on a wheel's shift lights. On load, the
 * saved pattern is copied into a working copy, and the two panels show its colours. A thread-pool
 * worker then sends one colour's frame, waits half the period, and switches to the other until its
 * token is cancelled. Each start cancels any earlier worker and suspends the plugin's live data
 * send, and each stop resumes it. A speed change restarts the worker, colour clicks edit the
 * working copy, and Save copies speed and colours into Settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.Rexing;
using static System.Net.Mime.MediaTypeNames;
using System.Threading;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// Picks two colours and the alternating speed and plays the pattern live on the wheel's shift
    /// lights from a thread-pool worker. Nothing reaches Settings until Save.
    /// </summary>
    internal class SpeedLimiterAlternatePattern : Form
    {
        private RexingConfig config;
        private RexingWheelSettings settings;
        /// <summary>
        /// Null whenever no preview runs, so a second stop finds nothing to cancel and does
        /// nothing.
        /// </summary>
        internal CancellationTokenSource cts;
        /// <summary>
        /// Null until the first start. Afterwards it holds the picks being edited and is shared
        /// with the worker thread, which writes the speed into it.
        /// </summary>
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
            // Closing by any route, including the title bar, stops the preview. After Save or
            // Cancel, cts is already null, so this call does nothing.
            this.FormClosed += (sender, e) => StopSpeedLimiterAlternatedPattern();
        }
        /// <summary>
        /// Config and Settings must be set before the form loads, because Load starts the preview,
        /// which reads Settings for the pattern and uses Config's plugin.
        /// </summary>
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
            BlinkingRexing speed = testSpeedLimiterAlternatedPatternSettings.AlternatingSpeed;
            // The list holds only Fast, Normal and Slow, so a saved None shows as Normal. Setting
            // SelectedItem raises SelectedIndexChanged, whose restart cancels the worker started
            // just above and queues one that sees this speed.
            this.cmbSpeed.SelectedItem = speed == BlinkingRexing.None ? BlinkingRexing.Normal : speed;
        }
        internal void StartSpeedLimiterAlternatedPattern()
        {
            // A restart after a speed change keeps the user's picks. On the first start, the saved
            // pattern is copied.
            testSpeedLimiterAlternatedPatternSettings = testSpeedLimiterAlternatedPatternSettings ?? Settings.SpeedLimiterAlternatePatternSettings.GetPattern();

            Color c = testSpeedLimiterAlternatedPatternSettings.Color1RGB.ColorFromRGBString();
            this.pnlColor1.BackColor = c;
            c = testSpeedLimiterAlternatedPatternSettings.Color2RGB.ColorFromRGBString();
            this.pnlColor2.BackColor = c;
            // Only one worker should write the pattern at a time. Cancel only signals, so the old
            // worker can still finish its current pass.
            if (cts != null)
                StopSpeedLimiterAlternatedPattern();
            cts = new CancellationTokenSource();
            // The live LEDs wait while the pattern plays.
            Config.Plugin.SuspendDataSend = true;
            // The token travels as the state object and is unboxed in the worker.
            ThreadPool.QueueUserWorkItem(SpeedLimiterAlternatedPatterThread, cts.Token);
        }
        internal void StopSpeedLimiterAlternatedPattern()
        {
            if (cts != null)
            {
                cts.Cancel();
                cts = null;
                // Resumes the live LED data. When a start follows at once, as on a speed change,
                // it is switched straight back off.
                Config.Plugin.SuspendDataSend = false;
            }
        }
        internal void SpeedLimiterAlternatedPatterThread(object obj)
        {
            CancellationToken token = (CancellationToken)obj;
            // With no selection the worker exits at once, so no preview runs until a speed is
            // chosen.
            object selectedItem = cmbSpeed.SelectedItem;
            if (selectedItem == null)
                return;
            // The speed goes into the working copy, but Save reads the combo box rather than this
            // field.
            testSpeedLimiterAlternatedPatternSettings.AlternatingSpeed = (BlinkingRexing)selectedItem;

            // The shift lights take colour 1 for half the period, then colour 2.
            for (bool first = true; !token.IsCancellationRequested; first = !first)
            {
                // Colours are reread on each pass, so a pick made while the preview runs shows at
                // the next switch.
                Color color = (first ? testSpeedLimiterAlternatedPatternSettings.Color1RGB : testSpeedLimiterAlternatedPatternSettings.Color2RGB).ColorFromRGBString();
                byte[] frame = new byte[Config.RgbFrameLength];
                // Bytes 0 to 8 stay zero, and from byte 9 each triple gets R, G and B; a tail
                // shorter than three bytes stays zero. With a 24-byte frame, triples start at 9,
                // 12, 15, 18 and 21.
                for (int index = 9; index + 2 < frame.Length; index += 3)
                {
                    frame[index] = color.R;
                    frame[index + 1] = color.G;
                    frame[index + 2] = color.B;
                }
                Config.PluginSendCommand(Command.SetRgbLeds, frame);
                // Cancelling sets the token's wait handle, so the wait ends early and the loop
                // test then exits. A period of 800 ms would show each colour for 400 ms.
                token.WaitHandle.WaitOne(RexingWheelEvaluator.PeriodMs((BlinkingRexing)selectedItem) / 2);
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
            // Colour 2 is stored and shown in the same way as colour 1.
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
                Settings.SpeedLimiterAlternatePatternSettings.AlternatingSpeed = (BlinkingRexing)cmbSpeed.SelectedItem;
            Settings.SpeedLimiterAlternatePatternSettings.Color1RGB = testSpeedLimiterAlternatedPatternSettings.Color1RGB;
            Settings.SpeedLimiterAlternatePatternSettings.Color2RGB = testSpeedLimiterAlternatedPatternSettings.Color2RGB;
            // A caller using ShowDialog sees OK, which tells it that Settings now hold the new
            // pattern.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Colours picked so far are not copied to Settings.
            this.StopSpeedLimiterAlternatedPattern();
            // The designer gives this button DialogResult.Cancel, so a modal caller sees Cancel.
            this.Hide();
            this.Close();
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The worker reads the speed only once, so a new selection needs a restart.
            StopSpeedLimiterAlternatedPattern();
            StartSpeedLimiterAlternatedPattern();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the preview is stopped by the
            // FormClosed handler.
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The speed list uses DropDownList style and holds no None entry, so SelectedItem is
        /// either null or one of the three listed values.
        /// </summary>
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
            this.cmbSpeed.Items.AddRange(new object[3]
            {
        BlinkingRexing.Fast,
        BlinkingRexing.Normal,
        BlinkingRexing.Slow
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
            this.lblSpeed.Text = "Alternating speed";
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
            this.lblColor2.Text = "Color 2";
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new Point(10, 37);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new Size(128, 13);
            this.lblColor1.TabIndex = 2;
            this.lblColor1.Text = "Color 1";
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
