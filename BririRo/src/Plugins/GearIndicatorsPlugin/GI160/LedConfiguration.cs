using System;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicatorsPlugin.GI160
{
    /// <summary>
    /// Lists the conditions of one GI160 LED in their order, one row each: the row opens the
    /// condition, its "X" deletes it, New adds one. The LED's settings change at once.
    /// </summary>
    internal partial class LedConfiguration : Form
    {
        /// <summary>
        /// Must be set before the form loads.
        /// </summary>
        public GILedSettings LedSettings { get; set; }

        public LedConfiguration()
        {
            InitializeComponent();
            // As in the other LED lists, nothing copies a condition to paste.
            btnPaste.Enabled = false;
        }

        private void LedConfiguration_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// The text of a row: the comparisons, then the colour and the blinking.
        /// </summary>
        private static string Describe(GILedConditionSettings ledCondition)
        {
            var condition = ledCondition.Condition ?? new ConditionGI();
            var text = string.Format("{0} {1} {2}", condition.DataItem, condition.Criteria1, condition.CriteriaValue1);
            if (condition.LogicOperator != LogicOperatorGI.None)
                text += string.Format(" {0} {1} {2} {3}", condition.LogicOperator, condition.DataItem2, condition.Criteria2, condition.CriteriaValue2);
            return text + string.Format(": RGB {0},{1},{2}{3}", ledCondition.Red, ledCondition.Green, ledCondition.Blue, ledCondition.Blinking ? ", blinking" : "");
        }

        private void LoadSettings()
        {
            pnlConditions.Controls.Clear();
            LedSettings.Conditions.Sort((c1, c2) => c1.Order.CompareTo(c2.Order));

            int y = 0;
            foreach (var condition in LedSettings.Conditions)
            {
                var edit = new Button { Text = Describe(condition), Tag = condition, Location = new Point(0, y), Size = new Size(pnlConditions.Width - 30, 20), TextAlign = ContentAlignment.MiddleLeft };
                edit.Click += ledConfiguration_EditClicked;
                var delete = new Button { Text = "X", Tag = condition, Location = new Point(pnlConditions.Width - 28, y), Size = new Size(24, 20) };
                delete.Click += ledConfiguration_DeleteClicked;
                pnlConditions.Controls.Add(edit);
                pnlConditions.Controls.Add(delete);
                y += 20;
            }
            pnlConditions.AutoScroll = true;
        }

        private void ledConfiguration_EditClicked(object sender, EventArgs e)
        {
            var condition = (GILedConditionSettings)((Button)sender).Tag;
            using (var edit = new LedConfigurationEdit { LedCondition = condition, LedIndex = (byte)condition.Order })
            {
                if (edit.ShowDialog(this) == DialogResult.OK)
                    LoadSettings();
            }
        }

        private void ledConfiguration_DeleteClicked(object sender, EventArgs e)
        {
            LedSettings.Conditions.Remove((GILedConditionSettings)((Button)sender).Tag);
            LoadSettings();
        }

        /// <summary>
        /// A new condition goes last.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var order = LedSettings.Conditions.Count == 0 ? 0 : LedSettings.Conditions[LedSettings.Conditions.Count - 1].Order + 1;
            using (var edit = new LedConfigurationEdit { LedIndex = (byte)order })
            {
                if (edit.ShowDialog(this) == DialogResult.OK)
                {
                    LedSettings.Conditions.Add(edit.LedCondition);
                    LoadSettings();
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {

        }
    }
}
