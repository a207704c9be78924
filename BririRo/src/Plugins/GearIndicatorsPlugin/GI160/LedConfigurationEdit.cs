/*
 * Lets the user edit one colour condition of a GI160 LED and writes it into a
 * GILedConditionSettings. On Load the boxes are filled from LedCondition's Condition, or from a
 * fresh ConditionGI with red and steady when LedCondition is null. Each data box keeps a unit box
 * beside it, and the logic operator box decides whether the second comparison is shown. OK creates
 * LedCondition if needed, copies every control into it through SaveSettings and closes with
 * DialogResult.OK, so the caller reads LedCondition back only after that result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.GearIndicators;

namespace BririRo.Plugins.GearIndicatorsPlugin.GI160
{
    /// <summary>
    /// Edits one condition of a GI160 LED: when the data items compare as chosen, the LED shows the
    /// colour, steady or blinking. Without LedCondition set, OK builds a new condition there.
    /// </summary>
    internal partial class LedConfigurationEdit : Form
    {
        /// <summary>
        /// Null until the caller sets LedCondition or OK is pressed; btnOk_Click fills this object
        /// in place, so a caller that passed its own settings sees them changed.
        /// </summary>
        private GILedConditionSettings ledCondition;
        /// <summary>
        /// Read only by SaveSettings, which writes it to Order.
        /// </summary>
        private byte ledIndex;

        public GILedConditionSettings LedCondition { get { return ledCondition; } set { ledCondition = value; } }

        /// <summary>
        /// The condition's place in its LED's list (its Order).
        /// </summary>
        public byte LedIndex { get { return ledIndex; } set { ledIndex = value; } }

        public LedConfigurationEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text an enum value shows: its Description, else its name.
        /// </summary>
        private static string DisplayText(object value)
        {
            // The attribute sits on the public static field named by ToString; a combined flags
            // value such as "A, B" has no such field, so GetField returns null and the name is
            // shown.
            var description = value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }

        /// <summary>
        /// The unit the evaluator compares an item in; flags and "Never" have none.
        /// </summary>
        private static string UnitOf(DataItemGI dataItem)
        {
            // The units match the numbers typed in the value boxes; every other item, None
            // included, gets an empty string, which ShowUnit still adds as a one-item list.
            switch (dataItem)
            {
                case DataItemGI.Rpm: return "RPM";
                case DataItemGI.RpmPerc:
                case DataItemGI.Throttle:
                case DataItemGI.Brake:
                case DataItemGI.Clutch: return "%";
                case DataItemGI.Speed: return "km/h";
                case DataItemGI.Coolant: return "°C";
                default: return "";
            }
        }

        private static void Fill(ComboBox comboBox, Type enumType, object selected)
        {
            // Format changes only the text shown, so SelectedItem stays the boxed enum value that
            // SaveSettings casts back.
            comboBox.Format += (sender, e) => e.Value = DisplayText(e.ListItem);
            foreach (var value in Enum.GetValues(enumType))
                comboBox.Items.Add(value);
            comboBox.SelectedItem = selected;
        }

        private void LedConfigurationEdit_Load(object sender, EventArgs e)
        {
            // A null LedCondition, or one without a Condition, loads the ConditionGI defaults so
            // the boxes still start filled.
            var condition = ledCondition?.Condition ?? new ConditionGI();
            // The ranges must be widened before Value is set: NumericUpDown throws
            // ArgumentOutOfRangeException outside Minimum..Maximum, and its default range of 0 to
            // 100 would reject a stored 7500 rpm or a negative value.
            numCriteriaValue1.Minimum = numCriteriaValue2.Minimum = -1000000;
            numCriteriaValue1.Maximum = numCriteriaValue2.Maximum = 1000000;

            Fill(cmbData, typeof(DataItemGI), condition.DataItem);
            Fill(cmbData2, typeof(DataItemGI), condition.DataItem2);
            Fill(cmbCriteria1, typeof(CriteriaGI), condition.Criteria1);
            Fill(cmbCriteria2, typeof(CriteriaGI), condition.Criteria2);
            Fill(cmbLogicOp, typeof(LogicOperatorGI), condition.LogicOperator);
            numCriteriaValue1.Value = (decimal)condition.CriteriaValue1;
            numCriteriaValue2.Value = (decimal)condition.CriteriaValue2;

            // New conditions start red; stored ones rebuild the colour from their three bytes with
            // alpha 255.
            pnlColor.BackColor = ledCondition == null ? Color.Red : Color.FromArgb(ledCondition.Red, ledCondition.Green, ledCondition.Blue);
            // Index 0 is steady and 1 is blinking; SaveSettings reads the same indexes back.
            cmbBlinking.SelectedIndex = ledCondition != null && ledCondition.Blinking ? 1 : 0;
            // Called here as well as from the operator handler so the second row's visibility
            // matches the loaded operator from the start.
            ShowOrHideControls();
        }

        /// <summary>
        /// Writes the controls into the condition.
        /// </summary>
        public void SaveSettings(GILedConditionSettings settings)
        {
            // A settings object without a Condition gets one created and attached before any field
            // is written.
            var condition = settings.Condition ?? (settings.Condition = new ConditionGI());
            // Each box with no selection falls back to a default (None, Equals) instead of
            // unboxing null.
            condition.DataItem = (DataItemGI)(cmbData.SelectedItem ?? DataItemGI.None);
            condition.Criteria1 = (CriteriaGI)(cmbCriteria1.SelectedItem ?? CriteriaGI.Equals);
            condition.CriteriaValue1 = (double)numCriteriaValue1.Value;
            // Stored as text from the box ShowUnit filled; with no data item chosen that box is
            // empty and Unit becomes null.
            condition.Unit = cmbUnits.SelectedItem as string;
            condition.LogicOperator = (LogicOperatorGI)(cmbLogicOp.SelectedItem ?? LogicOperatorGI.None);
            condition.DataItem2 = (DataItemGI)(cmbData2.SelectedItem ?? DataItemGI.None);
            condition.Criteria2 = (CriteriaGI)(cmbCriteria2.SelectedItem ?? CriteriaGI.Equals);
            condition.CriteriaValue2 = (double)numCriteriaValue2.Value;
            condition.Unit2 = cmbUnits2.SelectedItem as string;

            // Only the RGB channels are kept; the colour's alpha is dropped.
            settings.Red = pnlColor.BackColor.R;
            settings.Green = pnlColor.BackColor.G;
            settings.Blue = pnlColor.BackColor.B;
            settings.Blinking = cmbBlinking.SelectedIndex == 1;
            // LedIndex is written on every save, so an edited condition also takes the caller's
            // current index.
            settings.Order = ledIndex;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ledCondition == null)
                ledCondition = new GILedConditionSettings();
            SaveSettings(ledCondition);
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The second comparison shows while an operator joins it to the first.
        /// </summary>
        private void ShowOrHideControls()
        {
            // A missing selection counts as None, so the second comparison stays hidden.
            var second = cmbLogicOp.SelectedItem != null && (LogicOperatorGI)cmbLogicOp.SelectedItem != LogicOperatorGI.None;
            lblIs2.Visible = second;
            cmbData2.Visible = second;
            cmbCriteria2.Visible = second;
            cmbUnits2.Visible = second;
            numCriteriaValue2.Visible = second;
        }

        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowOrHideControls();
        }

        private static void ShowUnit(ComboBox data, ComboBox units)
        {
            // Rebuilt from scratch so the box holds exactly the unit of the chosen item, or
            // nothing.
            units.Items.Clear();
            if (data.SelectedItem != null)
                units.Items.Add(UnitOf((DataItemGI)data.SelectedItem));
            // One item gives index 0 and selects it; an empty list gives -1 and clears the
            // selection. Example: choosing Speed adds "km/h" and selects it.
            units.SelectedIndex = units.Items.Count - 1;
        }

        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowUnit(cmbData, cmbUnits);
        }

        private void cmbData2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowUnit(cmbData2, cmbUnits2);
        }

        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            pnlColor.BorderStyle = BorderStyle.Fixed3D;
            pnlColor.Cursor = Cursors.Hand;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            pnlColor.BorderStyle = BorderStyle.FixedSingle;
            pnlColor.Cursor = Cursors.Default;
        }

        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
            // The dialog opens on the current colour; Cancel leaves the panel unchanged, and using
            // disposes the dialog once it closes.
            using (var colorDialog = new ColorDialog { Color = pnlColor.BackColor })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    pnlColor.BackColor = colorDialog.Color;
            }
        }
    }
}
