/*
 * Lets the user view and edit a relay's blink mode and, for normal and slow frequency, the
 * criteria that decide blinking. The caller sets RelaySettings, Units and Data before the form is
 * shown. Load fills the unit combos, copies the settings into the controls section by section, and
 * enables the group boxes that suit the checked mode. The shared radio button handler recomputes
 * which groups are enabled. On OK, ValidateInput checks the operator rule; only if it passes does
 * SetSettings write every control value back into the same settings object, and otherwise the
 * dialog stays open.
 */
using BririRo.ConfigurationSettings;
using System;
using System.Linq;
using System.Windows.Forms;
using static BririRo.Plugins.RelayController.BlinkCriteriaItems;

namespace BririRo.Plugins.RelayController
{
    internal partial class BlinkingRelayWithCriteria : Form
    {
        /// <summary>
        /// Edited in place by SetSettings. This, Units and Data must all be set before Load, which
        /// dereferences them.
        /// </summary>
        private RelaySetting settings;
        /// <summary>
        /// Unit strings stored in the settings. The unit combos only show fixed labels, so a combo
        /// position picks the string that SetSettings saves, and LoadSettings maps a saved string
        /// back to a position with Array.IndexOf.
        /// </summary>
        string[] resUnits;
        /// <summary>
        /// Its DataItems dictionary, keyed by item name, supplies the entries of all four criteria
        /// combos and the Min, Max and DecimalPositions of the value boxes.
        /// </summary>
        DataItemsRelayController dataItems;

        public BlinkingRelayWithCriteria()
        {
            // Creates the designer controls; the combos stay empty until the Load handler fills
            // them.
            InitializeComponent();
        }

        /// <summary>
        /// After OK passes validation, this returns the object SetSettings updated, since the form
        /// edits that object rather than replacing it.
        /// </summary>
        public RelaySetting RelaySettings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
            }
        }

        /// <summary>
        /// Also read when saving: SetSettings indexes it by unit combo position and falls back to
        /// entry 0 when no unit is selected.
        /// </summary>
        public string[] Units
        {
            get
            {
                return resUnits;
            }
            set
            {
                resUnits = value;
            }
        }

        /// <summary>
        /// Only items whose Type is Double or Int reach the criteria combos; other item types are
        /// skipped when the lists are built.
        /// </summary>
        public DataItemsRelayController Data
        {
            get
            {
                return dataItems;
            }
            set
            {
                dataItems = value;
            }
        }

        private void BlinkingRelayWithCriteria_Load(object sender, EventArgs e)
        {
            // Combos are filled first, because LoadSettings sets SelectedIndex on them.
            LoadUnitComboboxes();
            LoadSettings();
        }

        /// <summary>
        /// Both combos get the same three labels. Clearing first keeps the lists from growing if
        /// this runs again. DropDownList stops typed text, so SelectedIndex is either -1 or a real
        /// position.
        /// </summary>
        private void LoadUnitComboboxes()
        {
            // Selection maps by position into Units, so Units must list at least these three
            // entries, in this order.
            var units =
            new string[]
            {
                "Kmh",
                "MPH",
                "MPS"
            };

            cmbUnitsNorm.Items.Clear();
            cmbUnitsNorm.Items.AddRange(units);
            cmbUnitsNorm.DropDownStyle = ComboBoxStyle.DropDownList;

            cmbUnitsSlow.Items.Clear();
            cmbUnitsSlow.Items.AddRange(units);
            cmbUnitsSlow.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// The enable helpers read the radio buttons, so the mode button is checked first and the
        /// helpers run last.
        /// </summary>
        private void LoadSettings()
        {
            switch (settings.Blinking)
            {
                case BlinkingEnum.BlinkAtLowFrequency:
                    rdSlow.Checked = true;
                    break;

                case BlinkingEnum.BlinkAtNormFrequency:
                    rdNorm.Checked = true;
                    break;

                case BlinkingEnum.BlinkDependingOnCriteria:
                    rdCondition.Checked = true;
                    break;

                // Unknown values fall through to NeverBlink, so some button is always checked.
                default:
                case BlinkingEnum.NeverBlink:
                    rdNever.Checked = true;
                    break;
            }

            // Each section reads only its own sub-settings, NormBlinkSettings or
            // SlowBlinkSettings, and neither call depends on the other.
            LoadNormBlinkingConditions();
            LoadSlowBlinkingConditions();

            // Called directly, because setting a button that is already checked raises no
            // CheckedChanged.
            EnableSlowBlinkControls();
            EnableNormBlinkControls();
        }

        /// <summary>
        /// Fills the normal section: two criteria combos, their value boxes, the unit, the operator
        /// and the never flag. The second criterion repeats the first one's steps with its own
        /// combo and value box, and the unit combo is set from the same saved Unit in both halves.
        /// </summary>
        private void LoadNormBlinkingConditions()
        {
            chkNeverNormSpeed.Checked = settings.NormBlinkSettings.BlinkNever;

            cmbCriteria1Norm.Items.Clear();
            // Index 0 is ItemNone, followed only by Double and Int items.
            cmbCriteria1Norm.Items.Add(ItemNone);
            // Keys follow ItemNone in the dictionary's enumeration order, so a combo position
            // depends on that order as well as on the type filter.
            foreach (var item in dataItems.DataItems)
            {
                if (item.Value.Type == BlinkCriteriaItemType.Double || item.Value.Type == BlinkCriteriaItemType.Int)
                {
                    cmbCriteria1Norm.Items.Add(item.Key);
                }
            }
            cmbCriteria1Norm.DropDownStyle = ComboBoxStyle.DropDownList;

            var index = cmbCriteria1Norm.Items.IndexOf(settings.NormBlinkSettings.Criteria1 == CriteriaRelayController.None ? ItemNone : dataItems.ToString());
            // A stored data item no longer offered falls back to ItemNone.
            if (index < 0)
            {
                index = 0;
            }
            cmbCriteria1Norm.SelectedIndex = index;

            // DataItems must contain an entry keyed by ItemNone's text, because index 0 is looked
            // up here.
            var max = dataItems.DataItems[cmbCriteria1Norm.Items[index].ToString()].Max;
            var min = dataItems.DataItems[cmbCriteria1Norm.Items[index].ToString()].Min;
            var decimals = dataItems.DataItems[cmbCriteria1Norm.Items[index].ToString()].DecimalPositions;

            // Limits and decimal places follow the item selected just above, so with ItemNone
            // selected the box takes ItemNone's own range.
            txtCriteria1ValueNorm.Minimum = min;
            txtCriteria1ValueNorm.Maximum = max;
            txtCriteria1ValueNorm.DecimalPlaces = decimals;

            chkNeverNormSpeed.Checked = settings.NormBlinkSettings.BlinkNever;

            index = Array.IndexOf(resUnits, settings.NormBlinkSettings.Unit);
            // A unit not found in Units falls back to the first unit.
            cmbUnitsNorm.SelectedIndex = index < 0 ? 0 : index;
            index = (int)settings.NormBlinkSettings.Criteria1;
            cmbLogicOpNorm.SelectedIndex = index < 0 ? 0 : index;
            txtCriteria1ValueNorm.Text = settings.NormBlinkSettings.CriteriaValue1.ToString();

            // Built with the same filter as the first list, so both criteria combos offer
            // identical choices at identical positions.
            cmbCriteria2Norm.Items.Clear();
            cmbCriteria2Norm.Items.Add(ItemNone);
            foreach (var item in dataItems.DataItems)
            {
                if (item.Value.Type == BlinkCriteriaItemType.Double || item.Value.Type == BlinkCriteriaItemType.Int)
                {
                    cmbCriteria2Norm.Items.Add(item.Key);
                }
            }
            cmbCriteria2Norm.DropDownStyle = ComboBoxStyle.DropDownList;

            index = cmbCriteria2Norm.Items.IndexOf(settings.NormBlinkSettings.Criteria2 == CriteriaRelayController.None ? ItemNone : dataItems.ToString());
            if (index < 0)
            {
                index = 0;
            }
            cmbCriteria2Norm.SelectedIndex = index;

            // These limits come from the item selected in the second combo, independent of the
            // first.
            max = dataItems.DataItems[cmbCriteria2Norm.Items[index].ToString()].Max;
            min = dataItems.DataItems[cmbCriteria2Norm.Items[index].ToString()].Min;
            decimals = dataItems.DataItems[cmbCriteria2Norm.Items[index].ToString()].DecimalPositions;

            txtCriteria2ValueNorm.Minimum = min;
            txtCriteria2ValueNorm.Maximum = max;
            txtCriteria2ValueNorm.DecimalPlaces = decimals;

            index = Array.IndexOf(resUnits, settings.NormBlinkSettings.Unit);
            cmbUnitsNorm.SelectedIndex = index < 0 ? 0 : index;
            txtCriteria2ValueNorm.Text = settings.NormBlinkSettings.CriteriaValue2.ToString();
            // The numeric value of Operator becomes the operator combo position; a negative value
            // falls back to 0.
            index = (int)settings.NormBlinkSettings.Operator;
            cmbLogicOpNorm.SelectedIndex = index < 0 ? 0 : index;
            index = (int)settings.NormBlinkSettings.Criteria2;
            cmbCriteria2Norm.SelectedIndex = index < 0 ? 0 : index;
        }

        /// <summary>
        /// Runs the same steps as the normal section on the slow controls. The difference is that
        /// two of the combo positions are shifted down by two from the stored enum value instead of
        /// being used directly.
        /// </summary>
        private void LoadSlowBlinkingConditions()
        {
            // All four criteria combos are built by the same Double-or-Int filter over DataItems,
            // so the slow lists match the normal ones.
            chkNeverSlowSpeed.Checked = settings.SlowBlinkSettings.BlinkNever;

            cmbCriteria1Slow.Items.Clear();
            cmbCriteria1Slow.Items.Add(ItemNone);
            foreach (var item in dataItems.DataItems)
            {
                if (item.Value.Type == BlinkCriteriaItemType.Double || item.Value.Type == BlinkCriteriaItemType.Int)
                {
                    cmbCriteria1Slow.Items.Add(item.Key);
                }
            }
            cmbCriteria1Slow.DropDownStyle = ComboBoxStyle.DropDownList;

            var index = cmbCriteria1Slow.Items.IndexOf(settings.SlowBlinkSettings.Criteria1 == CriteriaRelayController.None ? ItemNone : dataItems.ToString());
            if (index < 0)
            {
                index = 0;
            }
            cmbCriteria1Slow.SelectedIndex = index;

            var max = dataItems.DataItems[cmbCriteria1Slow.Items[index].ToString()].Max;
            var min = dataItems.DataItems[cmbCriteria1Slow.Items[index].ToString()].Min;
            var decimals = dataItems.DataItems[cmbCriteria1Slow.Items[index].ToString()].DecimalPositions;

            txtCriteria1ValueSlow.Minimum = min;
            txtCriteria1ValueSlow.Maximum = max;
            txtCriteria1ValueSlow.DecimalPlaces = decimals;

            chkNeverSlowSpeed.Checked = settings.SlowBlinkSettings.BlinkNever;

            index = Array.IndexOf(resUnits, settings.SlowBlinkSettings.Unit);
            cmbUnitsSlow.SelectedIndex = index < 0 ? 0 : index;
            index = (int)settings.SlowBlinkSettings.Criteria1;
            // Values below 2 select index 0; others shift down by two, e.g. 3 selects index 1. The
            // combo holds three items, so values above 4 are out of range.
            cmbLogicOpSlow.SelectedIndex = index < 2 ? 0 : index - 2;
            txtCriteria1ValueSlow.Text = settings.SlowBlinkSettings.CriteriaValue1.ToString();

            cmbCriteria2Slow.Items.Clear();
            cmbCriteria2Slow.Items.Add(ItemNone);
            foreach (var item in dataItems.DataItems)
            {
                if (item.Value.Type == BlinkCriteriaItemType.Double || item.Value.Type == BlinkCriteriaItemType.Int)
                {
                    cmbCriteria2Slow.Items.Add(item.Key);
                }
            }
            cmbCriteria2Slow.DropDownStyle = ComboBoxStyle.DropDownList;

            index = cmbCriteria2Slow.Items.IndexOf(settings.SlowBlinkSettings.Criteria2 == CriteriaRelayController.None ? ItemNone : dataItems.ToString());
            if (index < 0)
            {
                index = 0;
            }
            cmbCriteria2Slow.SelectedIndex = index;

            max = dataItems.DataItems[cmbCriteria2Slow.Items[index].ToString()].Max;
            min = dataItems.DataItems[cmbCriteria2Slow.Items[index].ToString()].Min;
            decimals = dataItems.DataItems[cmbCriteria2Slow.Items[index].ToString()].DecimalPositions;

            txtCriteria2ValueSlow.Minimum = min;
            txtCriteria2ValueSlow.Maximum = max;
            txtCriteria2ValueSlow.DecimalPlaces = decimals;

            index = Array.IndexOf(resUnits, settings.SlowBlinkSettings.Unit);
            cmbUnitsSlow.SelectedIndex = index < 0 ? 0 : index;
            txtCriteria2ValueSlow.Text = settings.SlowBlinkSettings.CriteriaValue2.ToString();
            index = (int)settings.SlowBlinkSettings.Operator;
            cmbLogicOpSlow.SelectedIndex = index < 0 ? 0 : index;
            index = (int)settings.SlowBlinkSettings.Criteria2;
            cmbCriteria2Slow.SelectedIndex = index < 2 ? 0 : index - 2;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the previous button raises this event too. Acting only on the newly
            // checked one updates the groups once.
            if (((RadioButton)sender).Checked == false)
            {
                return;
            }

            // Both groups are recomputed because one mode change can enable one and disable the
            // other; going from Slow to Norm, for example, disables grpSlow and enables grpNorm.
            EnableNormBlinkControls();
            EnableSlowBlinkControls();
        }

        /// <summary>
        /// Disabling a group box disables every control inside it, so the slow section is locked in
        /// Never and Norm modes while keeping the values it loaded.
        /// </summary>
        private void EnableSlowBlinkControls()
        {
            var isSlow = rdSlow.Checked;
            var isCondition = rdCondition.Checked;

            // Top section - Blink at Slow speed
            grpSlow.Enabled = isSlow || isCondition;
        }

        /// <summary>
        /// Same rule for the normal section: editable in Norm and Condition modes, locked in Never
        /// and Slow modes.
        /// </summary>
        private void EnableNormBlinkControls()
        {
            var isNorm = rdNorm.Checked;
            var isCondition = rdCondition.Checked;

            // Lower section - blink at Norm frequency or blink based on criterias
            grpNorm.Enabled = isNorm || isCondition;
        }

        #region OnChange handlers for checkBoxes

        /// <summary>
        /// Does nothing; the checkbox and combo values take effect only when SetSettings reads them
        /// on OK.
        /// </summary>
        private void chkNeverSlowSpeed_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cmbLogicOpSlow_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void chkNeverNormSpeed_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cmbLogicOpNorm_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The settings object changes only after validation passes, so a rejected OK leaves it
            // as the caller supplied it.
            if (ValidateInput())
            {
                SetSettings();
            }
            else
            {
                // Stops the OK button's DialogResult from closing the dialog, so the user can
                // correct the input.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Index 0 of a criteria combo is ItemNone, so "&gt; 0" means a real item is chosen.
        /// Example: normal criteria at positions 2 and 1 with the operator combo at 0 sets an error
        /// on cmbLogicOpNorm and returns false. If either criterion is at 0, the operator is not
        /// checked at all.
        /// </summary>
        private bool ValidateInput()
        {
            // Criteria are checked only in criteria mode. Choosing the other modes skips this
            // check, even though SetSettings still stores the criteria values.
            if (rdCondition.Checked)
            {
                // Normal Frequency

                if (cmbCriteria1Norm.SelectedIndex > 0 && cmbCriteria2Norm.SelectedIndex > 0)
                {
                    // if both criterias are set then we need a logic operator
                    if (cmbLogicOpNorm.SelectedIndex > 0)
                    {
                        // An empty message clears any error icon that a previous failed attempt
                        // left on the combo.
                        errorProvider.SetError(cmbLogicOpNorm, "");
                    }
                    else
                    {
                        errorProvider.SetError(cmbLogicOpNorm, "If both criterias are set the logic operation should be different from \"None\"");
                        // Returns on the first failing section, so the slow section's error is not
                        // refreshed while the normal one fails.
                        return false;
                    }
                }
                else
                {
                    errorProvider.SetError(cmbLogicOpNorm, "");
                }

                // Slow Frequency
                if (cmbCriteria1Slow.SelectedIndex > 0 && cmbCriteria2Slow.SelectedIndex > 0)
                {
                    // if both criterias are set then we need a logic operator
                    if (cmbLogicOpSlow.SelectedIndex > 0)
                    {
                        errorProvider.SetError(cmbLogicOpSlow, "");
                    }
                    else
                    {
                        errorProvider.SetError(cmbLogicOpSlow, "If both criterias are set the logic operation should be different from \"None\"");
                        return false;
                    }
                }
                else
                {
                    errorProvider.SetError(cmbLogicOpSlow, "");
                }
            }

            return true;
        }

        /// <summary>
        /// Writes every field of both sections whatever mode is chosen, so the values shown in a
        /// disabled group are saved as well.
        /// </summary>
        private void SetSettings()
        {
            // Falls back to NeverBlink when no button is checked.
            if (rdNorm.Checked)
            {
                settings.Blinking = BlinkingEnum.BlinkAtNormFrequency;
            }
            else if (rdSlow.Checked)
            {
                settings.Blinking = BlinkingEnum.BlinkAtLowFrequency;
            }
            else if (rdCondition.Checked)
            {
                settings.Blinking = BlinkingEnum.BlinkDependingOnCriteria;
            }
            else
            {
                settings.Blinking = BlinkingEnum.NeverBlink;
            }

            // settings for norm frequency blink condition
            settings.NormBlinkSettings.BlinkNever = chkNeverNormSpeed.Checked;
            // Each section has one unit combo, so both conditions in a section get the same unit.
            // With nothing selected, the first unit is used.
            settings.NormBlinkSettings.Unit = cmbUnitsNorm.SelectedIndex < 0 ? resUnits[0] : resUnits[cmbUnitsNorm.SelectedIndex];
            settings.NormBlinkSettings.Criteria1 = (CriteriaRelayController)cmbLogicOpNorm.SelectedIndex;
            settings.NormBlinkSettings.CriteriaValue1 = Convert.ToDouble(txtCriteria1ValueNorm.Text);
            // With ItemNone or nothing selected in the criteria combo, None replaces whatever was
            // assigned just above.
            if (cmbCriteria1Norm.SelectedIndex <= 0)
                settings.NormBlinkSettings.Criteria1 = CriteriaRelayController.None;

            // The cast relies on LogicOperator values matching the combo order None, AND, OR.
            settings.NormBlinkSettings.Operator = (LogicOperatorRelayController)cmbLogicOpNorm.SelectedIndex;
            settings.NormBlinkSettings.Unit = cmbUnitsNorm.SelectedIndex < 0 ? resUnits[0] : resUnits[cmbUnitsNorm.SelectedIndex];
            settings.NormBlinkSettings.Criteria2 = (CriteriaRelayController)cmbCriteria2Norm.SelectedIndex;
            settings.NormBlinkSettings.CriteriaValue2 = Convert.ToDouble(txtCriteria2ValueNorm.Text);
            if (cmbCriteria2Norm.SelectedIndex <= 0)
                settings.NormBlinkSettings.Criteria2 = CriteriaRelayController.None;

            // settings for slow frequency blink condition
            settings.SlowBlinkSettings.BlinkNever = chkNeverSlowSpeed.Checked;
            // The slow section is saved by the same sequence as the normal one, reading the slow
            // controls and the shared Units array.
            settings.SlowBlinkSettings.Unit = cmbUnitsSlow.SelectedIndex < 0 ? resUnits[0] : resUnits[cmbUnitsSlow.SelectedIndex];
            settings.SlowBlinkSettings.Criteria1 = (CriteriaRelayController)cmbLogicOpSlow.SelectedIndex;
            settings.SlowBlinkSettings.CriteriaValue1 = Convert.ToDouble(txtCriteria1ValueSlow.Text);
            if (cmbCriteria1Slow.SelectedIndex <= 0)
                settings.SlowBlinkSettings.Criteria1 = CriteriaRelayController.None;

            settings.SlowBlinkSettings.Operator = (LogicOperatorRelayController)cmbLogicOpSlow.SelectedIndex;
            settings.SlowBlinkSettings.Unit = cmbUnitsSlow.SelectedIndex < 0 ? resUnits[0] : resUnits[cmbUnitsSlow.SelectedIndex];
            settings.SlowBlinkSettings.Criteria2 = (CriteriaRelayController)cmbCriteria2Slow.SelectedIndex;
            settings.SlowBlinkSettings.CriteriaValue2 = Convert.ToDouble(txtCriteria2ValueSlow.Text);
            if (cmbCriteria2Slow.SelectedIndex <= 0)
                settings.SlowBlinkSettings.Criteria2 = CriteriaRelayController.None;
        }
    }
}
