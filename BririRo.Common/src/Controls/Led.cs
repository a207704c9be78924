/*
 * Shows a status light: a 16×16 picture box coloured red, green or yellow beside an auto-sized
 * label with the message set for that colour. SetStatus alone stores the status and repaints both
 * child controls, and On maps true and false onto green and red through it. The label copies a
 * message only when SetStatus runs, so later changes to the message properties show up on the next
 * call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Common.Controls
{
    class Led : UserControl
    {
        public enum LedStatus
        {
            Red = 0,
            Green = 1,
            Yellow = 2
        }

        /// <summary>
        /// Starts red, yet nothing is painted until SetStatus first runs.
        /// </summary>
        LedStatus status = LedStatus.Red;

        private IContainer components = null;
        private PictureBox pic;
        private Label lbl;

        public String RedMessage { get; set; }
        public String GreenMessage { get; set; }
        public String YellowMessage { get; set; }

        public Led()
        {
            InitializeComponent();
        }

        public LedStatus GetStatus()
        {
            return status;
        }

        /// <summary>
        /// On shows green, off red.
        /// </summary>
        public bool On
        {
            get { return status == LedStatus.Green; }
            set { SetStatus(value ? LedStatus.Green : LedStatus.Red); }
        }

        private void Led_Load(object sender, EventArgs e)
        {

        }

        public void SetStatus(LedStatus value)
        {
            status = value;
            switch (value)
            {
                case LedStatus.Green:
                    pic.BackColor = Color.Green;
                    lbl.Text = GreenMessage;
                    break;
                case LedStatus.Yellow:
                    pic.BackColor = Color.Yellow;
                    lbl.Text = YellowMessage;
                    break;
                // Red and any undefined cast value end up here.
                default:
                    pic.BackColor = Color.Red;
                    lbl.Text = RedMessage;
                    break;
            }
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
            this.pic = new PictureBox();
            this.lbl = new Label();
            ((ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // pic
            // 
            this.pic.Location = new Point(3, 3);
            this.pic.Name = "pic";
            this.pic.Size = new Size(16, 16);
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new Point(25, 5);
            this.lbl.Name = "lbl";
            this.lbl.Size = new Size(0, 13);
            this.lbl.TabIndex = 1;
            // 
            // Led
            // 
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.pic);
            this.Name = "Led";
            this.Size = new Size(200, 22);
            this.Load += new EventHandler(this.Led_Load);
            ((ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
