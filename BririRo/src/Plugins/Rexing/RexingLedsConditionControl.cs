using System;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.Rexing;

namespace BririRo.Plugins.Rexing
{
    /// <summary>
    /// One row of an LED's condition list: what the condition compares, the colour it gives, and
    /// buttons to edit, move, delete or copy it. The list acts on the buttons' events.
    /// </summary>
    internal class RexingLedsConditionControl : UserControl
    {
        private readonly Label lblCondition;
        private readonly Panel pnlColor;
        private readonly Button btnEdit;
        private readonly Button btnUp;
        private readonly Button btnDown;
        private readonly Button btnDelete;
        private readonly Button btnCopy;
        private RexingLedConditionSettings condition;

        internal event EventHandler EditClicked;
        internal event EventHandler MoveUpClicked;
        internal event EventHandler MoveDownClicked;
        internal event EventHandler DeleteClicked;

        public RexingLedsConditionControl()
        {
            lblCondition = new Label { Location = new Point(4, 6), Size = new Size(520, 16), Name = "lblCondition" };
            pnlColor = new Panel { Location = new Point(530, 5), Size = new Size(23, 15), BorderStyle = BorderStyle.FixedSingle };
            btnEdit = NewButton("Edit", 560, (sender, e) => EditClicked?.Invoke(this, e));
            btnUp = NewButton("Up", 620, (sender, e) => MoveUpClicked?.Invoke(this, e));
            btnDown = NewButton("Down", 680, (sender, e) => MoveDownClicked?.Invoke(this, e));
            btnDelete = NewButton("Delete", 740, (sender, e) => DeleteClicked?.Invoke(this, e));
            btnCopy = NewButton("Copy", 800, btnCopy_Click);
            Controls.AddRange(new Control[] { lblCondition, pnlColor, btnEdit, btnUp, btnDown, btnDelete, btnCopy });
            Size = new Size(856, 26);
        }

        private static Button NewButton(string text, int x, EventHandler click)
        {
            Button button = new Button { Text = text, Location = new Point(x, 1), Size = new Size(56, 22), FlatStyle = FlatStyle.Flat, Name = "btn" + text };
            button.Click += click;
            return button;
        }

        internal RexingLedConditionSettings Condition
        {
            get { return condition; }
            set
            {
                condition = value;
                lblCondition.Text = Describe(value);
                RexingRgbLedConditionSettings rgb = value as RexingRgbLedConditionSettings;
                pnlColor.BackColor = rgb != null ? Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue) : Color.FromArgb(value.Color, value.Color, value.Color);
            }
        }

        internal bool IsFirstElement
        {
            get { return !btnUp.Enabled; }
            set { btnUp.Enabled = !value; }
        }

        internal bool IsLastElement
        {
            get { return !btnDown.Enabled; }
            set { btnDown.Enabled = !value; }
        }

        internal RexingConfig ConfigScreen { get; set; }

        /// <summary>
        /// For example "Rpm >= 6000 Rpm And Abs = 0, blinking Fast".
        /// </summary>
        private static string Describe(RexingLedConditionSettings settings)
        {
            ConditionRexing c = settings.Condition;
            if (c == null)
                return "Always";
            string text = c.DataItem + " " + c.Criteria1 + " " + c.CriteriaValue1 + " " + c.Unit;
            if (c.LogicOperator != LogicOperatorRexing.None)
                text += " " + c.LogicOperator + " " + c.DataItem2 + " " + c.Criteria2 + " " + c.CriteriaValue2 + " " + c.Unit2;
            return settings.Blinking == BlinkingRexing.None ? text : text + ", blinking " + settings.Blinking;
        }

        /// <summary>
        /// Puts the condition on the clipboard, for the Paste of an LED's condition list.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetData(RexingConstants.CLIPBOARD_LED_CONDITIONS_KEY, new[] { condition });
        }
    }
}
