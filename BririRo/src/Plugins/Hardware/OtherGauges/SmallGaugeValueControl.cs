/*
 * A one-row editor, 420 by 40 pixels, that ties a numeric value from 0 to MaxValue to a four-step
 * track bar. A value picks a quarter step from 1 to 4, and moving the bar writes that quarter of
 * MaxValue back into the box. SetValue and typing into the box both go through UpdateTrackbar,
 * while SetRmpValue sets the box text and the step itself. The Test button raises TestClicked with
 * the current step. MaxValue must be set before any value is mapped, because each mapping divides
 * by it.
 */
using BririRo.Common.Framework.UI;
using System;
using System.Windows.Forms;

namespace BririRo.Plugins.Hardware.OtherGauges
{
    internal class SmallGaugeValueControl : UserControl
    {
        private int minValue;
        private int maxValue;
        public event EventHandler<TestClickedEventArgs> TestClicked;
        private byte percentage;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblPerc;
        private TrackBar trackBar;
        private Button btnTest;
        private NumericUpDown txtValue;

        /// <summary>
        /// Reads the track bar position, 1 to 4; writing only changes the label text.
        /// </summary>
        public byte Percentage
        {
            get => (byte)(trackBar.Value % byte.MaxValue);
            set => lblPerc.Text = $"{value} %";
        }

        public int MinValue
        {
            set
            {
                minValue = value;
                txtValue.Minimum = value;
            }
            get => minValue;
        }

        public int MaxValue
        {
            set
            {
                maxValue = value;
                txtValue.Maximum = value;
            }
            get => maxValue;
        }

        public int Value
        {
            get => (int)txtValue.Value;
        }

        public SmallGaugeValueControl()
        {
            InitializeComponent();
        }

        public void SetRmpValue(int rpm)
        {
            // The division is done in integers before the float conversion, so the fraction is
            // dropped: MaxValue 8000 and rpm 3000 give 300000 / 8000 = 37, which is step 2. A
            // MaxValue of 0 throws DivideByZeroException.
            float gearPercentage = (rpm * 100) / this.MaxValue;
            byte gear = 0;
            // Negative input matches no branch and leaves gear at 0, below the track bar minimum
            // of 1, which TrackBar rejects with ArgumentOutOfRangeException.
            if (gearPercentage >= 0d && gearPercentage <= 25d)
            {
                gear = 1;
            }
            else if (gearPercentage > 25d && gearPercentage <= 50d)
            {
                gear = 2;
            }
            else if (gearPercentage > 50d && gearPercentage <= 75d)
            {
                gear = 3;
            }
            else if (gearPercentage > 75d)
            {
                gear = 4;
            }

            txtValue.Text = rpm.ToString();
            trackBar.Value = gear;
            Percentage = gear;
            lblPerc.Text = $"{gear} %";
        }

        public void SetValueBackColor(System.Drawing.Color color)
        {
            txtValue.BackColor = color;
        }

        public void SetValue(ushort valueToSet)
        {
            // The handler is detached so this assignment does not call UpdateTrackbar a second
            // time; it is called once explicitly and then reattached.
            txtValue.ValueChanged -= txtValue_ValueChanged;
            txtValue.Value = valueToSet;
            this.UpdateTrackbar(valueToSet);
            txtValue.ValueChanged += txtValue_ValueChanged;
        }

        private void UpdateTrackbar(ushort value)
        {
            float gearPercentage = (value * 100) / this.MaxValue;
            byte gear = 0;
            if (gearPercentage >= 0d && gearPercentage <= 25d)
            {
                gear = 1;
            }
            else if (gearPercentage > 25d && gearPercentage <= 50d)
            {
                gear = 2;
            }
            else if (gearPercentage > 50d && gearPercentage <= 75d)
            {
                gear = 3;
            }
            else if (gearPercentage > 75d)
            {
                gear = 4;
            }


            trackBar.Value = gear;
            Percentage = gear;
            lblPerc.Text = $"{gear} %";
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            var value = trackBar.Value;

            // Turns the step back into a quarter of MaxValue: step 3 with MaxValue 8000 gives
            // 6000.
            float result = (float)(value * this.MaxValue) / 4;
            txtValue.Text = result.ToString();
            Percentage = (byte)value;
            lblPerc.Text = $"{value} %";
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Sends the track bar step, 1 to 4, as the percentage.
            this.TestClicked?.Invoke(this, new TestClickedEventArgs(Percentage));
        }

        private void txtValue_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateTrackbar((ushort)txtValue.Value);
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
            this.txtValue.Maximum = ushort.MaxValue;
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
            // SmallGaugeValueControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SmallGaugeValueControl";
            this.Size = new System.Drawing.Size(420, 40);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.trackBar.EndInit();
            this.txtValue.EndInit();
            this.ResumeLayout(false);
        }
    }
}
