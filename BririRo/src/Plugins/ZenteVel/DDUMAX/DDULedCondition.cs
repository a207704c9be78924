/*
 * A single row that shows one LED condition and passes its buttons up to the form that holds it.
 * Move up, move down, edit and delete clicks raise matching events with this control as sender, so
 * the holder finds the condition through LedCondition and changes its own list. The test and copy
 * buttons build a four-byte LED frame from the condition's left and right results and push it
 * through DduConfigScreen's output helper. Disposing blanks that output again.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.Plugins.ZenteVel.DDUMAX
{
    internal partial class DDULedCondition : UserControl
    {
        /// <summary>
        /// Raised by btnUp; the sender is this row, whose LedCondition tells the handler which
        /// entry to move.
        /// </summary>
        public event EventHandler MoveUpClicked;

        public event EventHandler MoveDownClicked;

        public event EventHandler DeleteClicked;

        public event EventHandler EditClicked;

        private DduLedConditionSettings ledCondition;
        /// <summary>
        /// Chooses the background restored when the pointer leaves btnUp: true gives White, false
        /// gives WhiteSmoke.
        /// </summary>
        private bool alternate;
        private bool showMoveUpButton;
        private bool showMoveDownButton;

        public DduLedConditionSettings LedCondition
        {
            get => this.ledCondition;
            set
            {
                this.ledCondition = value;
            }
        }

        public DDUConfig DduConfigScreen { get; set; }
        public byte LedIndex { get; set; }

        public bool Alternate
        {
            get => this.alternate;
            set => this.alternate = value;
        }

        public DDULedCondition()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the flag and mirrors it onto btnUp; the holding form hides the button on the
        /// first row.
        /// </summary>
        public bool ShowMoveUpButton
        {
            get
            {
                return this.showMoveUpButton;
            }
            set
            {
                this.showMoveUpButton = value;
                if (this.showMoveUpButton != this.btnUp.Visible)
                {
                    this.btnUp.Visible = value;
                }
            }
        }

        /// <summary>
        /// Stores the flag and mirrors it onto btnDown; the holding form hides the button on the
        /// last row.
        /// </summary>
        public bool ShowMoveDownButton
        {
            get
            {
                return this.showMoveDownButton;
            }
            set
            {
                this.showMoveDownButton = value;
                if (this.showMoveDownButton != this.btnDown.Visible)
                {
                    this.btnDown.Visible = value;
                }
            }
        }

        /// <summary>
        /// Swaps in the condition to show and requests a repaint; the holder calls it before
        /// setting the button flags and DduConfigScreen.
        /// </summary>
        public void Initialize(DduLedConditionSettings ledConfiguration)
        {
            this.LedCondition = ledConfiguration;
            this.Invalidate();
        }

        private void btnUp_MouseEnter(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.Gainsboro;
        }

        private void btnUp_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = this.alternate ? Color.White : Color.WhiteSmoke;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            this.MoveUpClicked?.Invoke(this, new EventArgs());
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            this.MoveDownClicked?.Invoke(this, new EventArgs());
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.EditClicked?.Invoke(this, new EventArgs());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DeleteClicked?.Invoke(this, new EventArgs());
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            this.UpdateLed();
        }

        /// <summary>
        /// Starts from an all-zero frame, so only LEDs whose conditions hold are lit in the
        /// preview. Each side is set only if it is enabled and its condition holds. The left side
        /// uses LedIndex as given.
        /// </summary>
        private void UpdateLed()
        {
            var ledConfiguration = new byte[4];

            if (this.LedCondition.LeftLedEnabled)
            {
                if (this.LedCondition.IsLeftLedConditionTrue())
                {
                    this.DduConfigScreen.OutputHelper.SetLedValueForIndex(ref ledConfiguration, (byte)LedIndex);
                }
            }

            if (this.LedCondition.RightLedEnabled)
            {
                if (this.LedCondition.IsRightLedConditionTrue())
                {
                    // The right side mirrors the index across 8: LedIndex 11 sets index 3,
                    // LedIndex 3 sets index 11, and LedIndex 8 sets index 16.
                    if ((byte)LedIndex > 8)
                    {
                        this.DduConfigScreen.OutputHelper.SetLedValueForIndex(ref ledConfiguration, (byte)(LedIndex - 8));
                    }
                    else
                    {
                        this.DduConfigScreen.OutputHelper.SetLedValueForIndex(ref ledConfiguration, (byte)(LedIndex + 8));
                    }
                }
            }

            this.DduConfigScreen.OutputHelper.RPM = ledConfiguration;
            this.DduConfigScreen.OutputHelper.Update();
        }

        private void DDULedCondition_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The copy dialog is modal and gets this condition and the LED index; the preview is
        /// refreshed only after it closes with OK.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            var customCopyDialog = new CustomCopyDialog(this.ledCondition, this.LedIndex);
            customCopyDialog.ShowDialog(this);
            if (customCopyDialog.DialogResult == DialogResult.OK)
            {
                this.UpdateLed();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Blanks the device so a test preview does not stay lit. Skipped when no
            // DduConfigScreen is assigned or when called from the finalizer.
            if (disposing && this.DduConfigScreen != null)
            {
                this.DduConfigScreen.OutputHelper.SetBlank();
            }

            base.Dispose(disposing);
        }
    }
}
