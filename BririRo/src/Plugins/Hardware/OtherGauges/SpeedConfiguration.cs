/*
 * A one-row speed editor whose box is fixed to the range 0 to 400 and tied to a four-step track
 * bar. A value picks a quarter step from 1 to 4, and moving the bar writes back the step times
 * 100. SetValue and typing both map through the same quarter thresholds, while SetSpeedValue fills
 * the box text directly. The Test button raises a bare TestClicked, so listeners read Percentage
 * from the sender.
 */
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.OtherGauges
{
    internal class SpeedConfiguration : UserControl
    {
        private byte percentage;
        public event EventHandler TestClicked;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblPerc;
        private TrackBar trackBar;
        private NumericUpDown txtValue;
        private Button btnTest;

        public SpeedConfiguration()
        {
            InitializeComponent();
        }

        public byte Percentage
        {
            get => (byte)(trackBar.Value % byte.MaxValue);
            set => lblPerc.Text = $"{value} %";
        }

        public int Value
        {
            get => (int)txtValue.Value;
        }

        public void SetValueBackColor(System.Drawing.Color color)
        {
            txtValue.BackColor = color;
        }

        public void SetValue(int valueToSet)
        {
            // Detached so this assignment does not run UpdateTrackbar as well; the step is mapped
            // below instead.
            txtValue.ValueChanged -= txtValue_ValueChanged;
            // The box throws ArgumentOutOfRangeException for values outside 0 to 400, before any
            // step is mapped.
            txtValue.Value = valueToSet;

            // Float division keeps the fraction against the box maximum of 400: 150 gives 37.5 %,
            // which is step 2. Anything above 75 % reaches the final else and gives step 4.
            float rpmPerc = (valueToSet * 100f) / (float)txtValue.Maximum;
            byte result;

            if (rpmPerc >= 0 && rpmPerc <= 25)
                result = 1;
            else if (rpmPerc > 25 && rpmPerc <= 50)
                result = 2;
            else if (rpmPerc > 50 && rpmPerc <= 75)
                result = 3;
            else
                result = 4;

            trackBar.Value = result;
            Percentage = result;
            lblPerc.Text = $"{result} %";

            txtValue.ValueChanged += txtValue_ValueChanged;

        }

        public void SetSpeedValue(int rpm, string unit)
        {
            // rpm times 100 is computed in integers and then divided as a float: rpm 250 gives
            // 62.5 %, which is step 3.
            float rpmPerc = (rpm * 100) / (float)txtValue.Maximum;
            byte result;

            if (rpmPerc >= 0 && rpmPerc <= 25)
                result = 1;
            else if (rpmPerc > 25 && rpmPerc <= 50)
                result = 2;
            else if (rpmPerc > 50 && rpmPerc <= 75)
                result = 3;
            else
                result = 4;

            txtValue.Text = rpm.ToString();
            trackBar.Value = result;
            Percentage = result;
            lblPerc.Text = $"{result} %";

        }

        private void UpdateTrackbar(uint value)
        {
            float rpmPerc = (value * 100f) / (float)txtValue.Maximum;
            byte result;

            if (rpmPerc >= 0 && rpmPerc <= 25)
                result = 1;
            else if (rpmPerc > 25 && rpmPerc <= 50)
                result = 2;
            else if (rpmPerc > 50 && rpmPerc <= 75)
                result = 3;
            else
                result = 4;

            trackBar.Value = result;
            Percentage = result;
            lblPerc.Text = $"{result} %";
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            var value = trackBar.Value;

            // With Maximum 400 this is the step times 100, so step 3 writes 300.
            float result = (float)(value * txtValue.Maximum) / 4;
            txtValue.Text = result.ToString();
            Percentage = (byte)value;
            lblPerc.Text = $"{value} %";
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            this.TestClicked?.Invoke(this, new EventArgs());
        }

        private void txtValue_ValueChanged(object sender, EventArgs e)
        {
            // Typed edits remap the step with the same thresholds as SetValue.
            this.UpdateTrackbar((uint)txtValue.Value);
        }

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
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.trackBar = new TrackBar();
            this.txtValue = new NumericUpDown();
            this.lblPerc = new Label();
            this.btnTest = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.trackBar.BeginInit();
            this.txtValue.BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.trackBar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblPerc, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnTest, 3, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 40);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // trackBar
            // 
            this.trackBar.Dock = DockStyle.Fill;
            this.trackBar.Maximum = 4;
            this.trackBar.Minimum = 1;
            this.trackBar.Name = "trackBar";
            this.trackBar.TabIndex = 0;
            this.trackBar.Value = 1;
            this.trackBar.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // txtValue
            // 
            this.txtValue.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtValue.Maximum = 400;
            this.txtValue.Name = "txtValue";
            this.txtValue.TabIndex = 1;
            this.txtValue.ValueChanged += new EventHandler(this.txtValue_ValueChanged);
            // 
            // lblPerc
            // 
            this.lblPerc.Anchor = AnchorStyles.Left;
            this.lblPerc.AutoSize = true;
            this.lblPerc.Name = "lblPerc";
            this.lblPerc.TabIndex = 2;
            this.lblPerc.Text = "1 %";
            // 
            // btnTest
            // 
            this.btnTest.Dock = DockStyle.Fill;
            this.btnTest.Name = "btnTest";
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // SpeedConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SpeedConfiguration";
            this.Size = new System.Drawing.Size(420, 40);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.trackBar.EndInit();
            this.txtValue.EndInit();
            this.ResumeLayout(false);
        }
    }
}
