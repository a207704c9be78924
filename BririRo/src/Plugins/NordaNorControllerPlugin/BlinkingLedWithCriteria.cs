/*
 * Runs a modal dialog that edits one LED's blink settings: which of the fast, normal or slow
 * speeds blinks, or none, and the one- or two-part value condition for it. The caller sets
 * LedSettings and Units before showing the form. Load fills the unit lists, checks a radio button
 * from the stored flags and restores the stored conditions into their groups. While the dialog is
 * open, radio button, NEVER box and operator events keep each group's controls enabled or
 * disabled. OK validates the checked group and writes the result into the caller's LedSettings
 * object. The three speed groups are parallel control sets that run through the same helpers, and
 * CriteriaTexts and OperatorTexts convert between combo strings and enum numbers.
 */
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Dialog that chooses one blink speed for an LED and the condition that triggers it.
    /// LedSettings and Units must be set before the form is shown, because Load reads both.
    /// </summary>
    internal class BlinkingLedWithCriteria : System.Windows.Forms.Form
    {
        /// <summary>
        /// SetSettings writes into this object's properties, so the caller's own instance is
        /// changed rather than a copy being returned.
        /// </summary>
        private LedSettingsNordaNor ledSettings;
        /// <summary>
        /// Unit names listed after "DEF" in each of the three unit combos; only LoadUnitComboboxes
        /// reads them.
        /// </summary>
        private string[] units;
        private DataItemsNordaNor data;
        /// <summary>
        /// Holds the ErrorProvider created in InitializeComponent and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdFast;
        private RadioButton rdNorm;
        private RadioButton rdSlow;
        private RadioButton rdNever;
        /// <summary>
        /// LoadSettings never checks this button. When the user checks it, all three speed groups
        /// are disabled and SetSettings leaves every speed not blinking.
        /// </summary>
        private RadioButton rdCondition;
        private GroupBox grpSlow;
        private CheckBox chkNeverSlowSpeed;
        private Label lblMessage1Slow;
        private ComboBox cmbCriteria1Slow;
        private NumericUpDown txtCriteria1ValueSlow;
        private ComboBox cmbLogicOpSlow;
        private NumericUpDown txtCriteria2ValueSlow;
        private ComboBox cmbCriteria2Slow;
        private GroupBox grpNorm;
        private NumericUpDown txtCriteria2ValueNorm;
        private ComboBox cmbCriteria2Norm;
        private ComboBox cmbLogicOpNorm;
        private NumericUpDown txtCriteria1ValueNorm;
        private ComboBox cmbCriteria1Norm;
        private Label lblMessage1Norm;
        private CheckBox chkNeverNormSpeed;
        private GroupBox grpFast;
        private NumericUpDown txtCriteria2ValueFast;
        private ComboBox cmbCriteria2Fast;
        private ComboBox cmbLogicOpFast;
        private NumericUpDown txtCriteria1ValueFast;
        private ComboBox cmbCriteria1Fast;
        private Label lblMessage1Fast;
        private CheckBox chkNeverFastSpeed;
        private Button btnCancel;
        private Button btnOK;
        /// <summary>
        /// Its icons are set only by ValidateInput, and are cleared there and by the enable
        /// cascades when a group's criteria are switched off.
        /// </summary>
        private ErrorProvider errorProvider;
        private ComboBox cmbUnitsSlow;
        private ComboBox cmbUnitsNorm;
        private ComboBox cmbUnitsFast;

        public BlinkingLedWithCriteria()
        {
            // Only builds and wires the controls; no settings are read until the Load event, so
            // the properties may be set after construction.
            InitializeComponent();
        }

        /// <summary>
        /// SetSettings changes this object in place. A null value makes Load throw as soon as
        /// LoadSettings reads its blink slots.
        /// </summary>
        public LedSettingsNordaNor LedSettings { get => ledSettings; set => ledSettings = value; }

        public string[] Units { get => units; set => units = value; }

        public DataItemsNordaNor Data { get => data; set => data = value; }

        /// <summary>
        /// Order matters here. The unit lists must be filled before the Load*BlinkingConditions
        /// calls try to select a saved unit. LoadSettings checks a radio button first, so its
        /// CheckedChanged handler has already set the enable state of each group.
        /// </summary>
        private void BlinkingLedWithCriteria_Load(object sender, EventArgs e)
        {
            LoadUnitComboboxes();
            LoadSettings();
            // Each of these restores its own speed whatever radio button LoadSettings checked, so
            // with two flags set both groups are filled, though only the checked group is enabled.
            LoadFastBlinkingConditions();
            LoadNormBlinkingConditions();
            LoadSlowBlinkingConditions();
        }

        /// <summary>
        /// "DEF" is added first and preselected in every list, so a unit is chosen even when
        /// nothing is restored. Units must not be null, because AddRange throws on a null array.
        /// </summary>
        private void LoadUnitComboboxes()
        {
            cmbUnitsFast.Items.Add("DEF");
            cmbUnitsFast.Items.AddRange(Units);
            // Setting SelectedItem to "DEF" selects the entry just added at index 0.
            cmbUnitsFast.SelectedItem = "DEF";

            cmbUnitsNorm.Items.Add("DEF");
            cmbUnitsNorm.Items.AddRange(Units);
            cmbUnitsNorm.SelectedItem = "DEF";

            cmbUnitsSlow.Items.Add("DEF");
            cmbUnitsSlow.Items.AddRange(Units);
            cmbUnitsSlow.SelectedItem = "DEF";
        }

        /// <summary>
        /// When more than one flag is set, fast wins over normal, and normal over slow. LedSettings
        /// must not be null.
        /// </summary>
        private void LoadSettings()
        {
            // Checking a radio button here raises radioButton_CheckedChanged before any condition
            // is restored, so each group's first enable state comes from the designer defaults of
            // its controls.
            if (Blinks(LedSettings.FastBlinkSettings, BlinkMode.BlinkFast))
            {
                rdFast.Checked = true;
            }
            else if (Blinks(LedSettings.NormBlinkSettings, BlinkMode.BlinkNormal))
            {
                rdNorm.Checked = true;
            }
            else if (Blinks(LedSettings.SlowBlinkSettings, BlinkMode.BlinkSlow))
            {
                rdSlow.Checked = true;
            }
            else
            {
                // rdNever also raises the cascade, which disables all three groups because none of
                // the speed buttons is checked.
                rdNever.Checked = true;
            }
        }

        /// <summary>
        /// A null slot, or a flag that belongs to another speed, counts as not blinking; for
        /// example, BlinkFast stored in NormBlinkSettings does not make the normal speed blink.
        /// </summary>
        private static bool Blinks(BlinkingSettings blinking, BlinkMode mode)
        {
            return blinking != null && blinking.BlinkMode == mode;
        }

        /// <summary>
        /// The comparison lists' texts by Criteria, the operator lists' by LogicOperator (blank is
        /// None); "NEVER" is BlinkNever.
        /// </summary>
        private static readonly string[] CriteriaTexts = { "=", "<", "<=", ">", ">=", "<>" };
        /// <summary>
        /// A text's position here is the LogicOperator number in both directions: ShowBlinking
        /// indexes this array with the enum, and ReadBlinking casts the found index back.
        /// </summary>
        private static readonly string[] OperatorTexts = { "", "OR", "AND" };

        /// <summary>
        /// Writes one stored condition into a group's controls. The object must not be null, and
        /// the numbers of Criteria1, Criteria2 and Operator must lie inside the text arrays, or the
        /// indexing throws.
        /// </summary>
        private static void ShowBlinking(BlinkingSettings blinking, CheckBox never, ComboBox criteria1, NumericUpDown value1, ComboBox logicOp, ComboBox criteria2, NumericUpDown value2, ComboBox units)
        {
            never.Checked = blinking.BlinkNever;
            criteria1.SelectedItem = CriteriaTexts[(int)blinking.Criteria1];
            value1.Text = blinking.CriteriaValue1.ToString();

            // The operator and second comparison are restored only with an operator, so a
            // single-condition setup leaves them blank.
            if (blinking.Operator != LogicOperator.None)
            {
                // When this changes the operator selection, its SelectedIndexChanged handler runs
                // the group's enable cascade again with the restored values.
                logicOp.SelectedItem = OperatorTexts[(int)blinking.Operator];
                criteria2.SelectedItem = CriteriaTexts[(int)blinking.Criteria2];
                value2.Text = blinking.CriteriaValue2.ToString();
            }
            // A non-null unit that is missing from the list leaves "DEF" selected; a null unit
            // clears the selection.
            units.SelectedItem = blinking.Unit;
        }

        /// <summary>
        /// Blank value text becomes 0. Otherwise the NumericUpDown text is parsed as an int; for
        /// example, "-250" gives -250. "NEVER" in the first comparison, like the NEVER box, never blinks.
        /// </summary>
        private static BlinkingSettings ReadBlinking(BlinkMode mode, CheckBox never, ComboBox criteria1, NumericUpDown value1, ComboBox logicOp, ComboBox criteria2, NumericUpDown value2, ComboBox units)
        {
            // IndexOf gives -1 when nothing is chosen or the text is not in CriteriaTexts. For
            // example, ">=" gives 4, so Criteria1 becomes (Criteria)4.
            int criteria1Index = Array.IndexOf(CriteriaTexts, criteria1.SelectedItem?.ToString());
            int criteria2Index = Array.IndexOf(CriteriaTexts, criteria2.SelectedItem?.ToString());
            int operatorIndex = Array.IndexOf(OperatorTexts, logicOp.SelectedItem?.ToString());
            // A new object is built each time. The caller stores it in the slot, so no field of
            // the previous object is carried over.
            return new BlinkingSettings
            {
                BlinkMode = mode,
                BlinkNever = never.Checked || criteria1Index < 0,
                Criteria1 = (Criteria)Math.Max(0, criteria1Index),
                CriteriaValue1 = string.IsNullOrWhiteSpace(value1.Text) ? 0 : int.Parse(value1.Text),
                Operator = criteria2Index < 0 ? LogicOperator.None : (LogicOperator)Math.Max(0, operatorIndex),
                Criteria2 = (Criteria)Math.Max(0, criteria2Index),
                CriteriaValue2 = string.IsNullOrWhiteSpace(value2.Text) ? 0 : int.Parse(value2.Text),
                Unit = units.SelectedItem?.ToString()
            };
        }

        private void LoadFastBlinkingConditions()
        {
            // Conditions are restored only for the speed whose flag is set and whose object
            // exists. Otherwise the controls keep their designer defaults.
            if (Blinks(LedSettings.FastBlinkSettings, BlinkMode.BlinkFast))
            {
                // ShowBlinking can raise the fast group's NEVER box and operator handlers while
                // Load is still running.
                ShowBlinking(LedSettings.FastBlinkSettings, chkNeverFastSpeed, cmbCriteria1Fast, txtCriteria1ValueFast, cmbLogicOpFast, cmbCriteria2Fast, txtCriteria2ValueFast, cmbUnitsFast);
            }
        }

        private void LoadNormBlinkingConditions()
        {
            if (Blinks(LedSettings.NormBlinkSettings, BlinkMode.BlinkNormal))
            {
                ShowBlinking(LedSettings.NormBlinkSettings, chkNeverNormSpeed, cmbCriteria1Norm, txtCriteria1ValueNorm, cmbLogicOpNorm, cmbCriteria2Norm, txtCriteria2ValueNorm, cmbUnitsNorm);
            }
        }

        private void LoadSlowBlinkingConditions()
        {
            if (Blinks(LedSettings.SlowBlinkSettings, BlinkMode.BlinkSlow))
            {
                // Same rule as the fast and normal restores: a missing slow object or a flag other
                // than BlinkSlow leaves the slow controls untouched.
                ShowBlinking(LedSettings.SlowBlinkSettings, chkNeverSlowSpeed, cmbCriteria1Slow, txtCriteria1ValueSlow, cmbLogicOpSlow, cmbCriteria2Slow, txtCriteria2ValueSlow, cmbUnitsSlow);
            }
        }

        /// <summary>
        /// Wired to all five radio buttons. Each switch raises it twice, once for the button that
        /// unchecks and once for the one that checks. The three updates read only current control
        /// state, so the second run repeats the first.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Each update reads only its own radio button, so the order of these three calls does
            // not change the result.
            EnableFastBlinkControls();
            EnableNormBlinkControls();
            EnableSlowBlinkControls();
        }

        /// <summary>
        /// Enable cascade for the slow group. The group, the NEVER box and the first comparison
        /// come first. Then the first value, the operator, the second comparison (only after a
        /// non-blank operator), and the second value unless the second comparison is NEVER. Error
        /// icons are cleared whenever the criteria are switched off.
        /// </summary>
        private void EnableSlowBlinkControls()
        {
            if (rdSlow.Checked)
            {
                grpSlow.Enabled = true;
                chkNeverSlowSpeed.Enabled = true;
                cmbCriteria1Slow.Enabled = true;

                if (!chkNeverSlowSpeed.Checked)
                {
                    // A first comparison with nothing chosen gives null, which is not "NEVER", so
                    // an untouched combo still enables the first value and the operator.
                    if (cmbCriteria1Slow.SelectedItem?.ToString() != "NEVER")
                    {
                        txtCriteria1ValueSlow.Enabled = true;
                    }

                    if (cmbCriteria1Slow.SelectedItem?.ToString() != "NEVER")
                    {
                        cmbLogicOpSlow.Enabled = true;
                        // The blank first operator entry means a single-criterion condition.
                        if (!string.IsNullOrWhiteSpace(cmbLogicOpSlow.SelectedItem?.ToString()))
                        {
                            cmbCriteria2Slow.Enabled = true;
                            // For example, operator "OR" with second comparison "NEVER" enables
                            // the second comparison but disables its value.
                            if (cmbCriteria2Slow.SelectedItem?.ToString() != "NEVER")
                            {
                                txtCriteria2ValueSlow.Enabled = true;
                            }
                            else
                            {
                                txtCriteria2ValueSlow.Enabled = false;
                            }
                        }
                        else
                        {
                            cmbCriteria2Slow.Enabled = false;
                            txtCriteria2ValueSlow.Enabled = false;
                        }
                    }
                    else
                    {
                        cmbLogicOpSlow.Enabled = false;
                        cmbCriteria2Slow.Enabled = false;
                        txtCriteria2ValueSlow.Enabled = false;
                        // Clearing the icons here removes a validation message once the criteria
                        // it pointed at are no longer in use.
                        errorProvider.SetError(cmbCriteria1Slow, null);
                        errorProvider.SetError(cmbCriteria2Slow, null);
                    }
                }
                else
                {
                    txtCriteria1ValueSlow.Enabled = false;
                    cmbLogicOpSlow.Enabled = false;
                    cmbCriteria2Slow.Enabled = false;
                    txtCriteria2ValueSlow.Enabled = false;
                    errorProvider.SetError(cmbCriteria1Slow, null);
                    errorProvider.SetError(cmbCriteria2Slow, null);
                }
            }
            else
            {
                // Disabling the group greys out all its children without changing their own
                // Enabled values. They are recomputed when the slow radio button is checked again.
                grpSlow.Enabled = false;
            }
        }

        /// <summary>
        /// Same cascade as EnableSlowBlinkControls, for the normal group.
        /// </summary>
        private void EnableNormBlinkControls()
        {
            if (rdNorm.Checked)
            {
                grpNorm.Enabled = true;
                chkNeverNormSpeed.Enabled = true;
                cmbCriteria1Norm.Enabled = true;

                if (!chkNeverNormSpeed.Checked)
                {
                    if (cmbCriteria1Norm.SelectedItem?.ToString() != "NEVER")
                    {
                        txtCriteria1ValueNorm.Enabled = true;
                    }

                    if (cmbCriteria1Norm.SelectedItem?.ToString() != "NEVER")
                    {
                        cmbLogicOpNorm.Enabled = true;
                        // A null operator (never chosen) counts as blank, so the second comparison
                        // stays disabled until the user picks AND or OR.
                        if (!string.IsNullOrWhiteSpace(cmbLogicOpNorm.SelectedItem?.ToString()))
                        {
                            cmbCriteria2Norm.Enabled = true;
                            if (cmbCriteria2Norm.SelectedItem?.ToString() != "NEVER")
                            {
                                txtCriteria2ValueNorm.Enabled = true;
                            }
                            else
                            {
                                txtCriteria2ValueNorm.Enabled = false;
                            }
                        }
                        else
                        {
                            cmbCriteria2Norm.Enabled = false;
                            txtCriteria2ValueNorm.Enabled = false;
                        }
                    }
                    else
                    {
                        cmbLogicOpNorm.Enabled = false;
                        cmbCriteria2Norm.Enabled = false;
                        txtCriteria2ValueNorm.Enabled = false;
                        errorProvider.SetError(cmbCriteria1Norm, null);
                        errorProvider.SetError(cmbCriteria2Norm, null);
                    }
                }
                else
                {
                    txtCriteria1ValueNorm.Enabled = false;
                    cmbLogicOpNorm.Enabled = false;
                    cmbCriteria2Norm.Enabled = false;
                    txtCriteria2ValueNorm.Enabled = false;
                    errorProvider.SetError(cmbCriteria1Norm, null);
                    errorProvider.SetError(cmbCriteria2Norm, null);
                }
            }
            else
            {
                grpNorm.Enabled = false;
            }
        }

        /// <summary>
        /// Same cascade as EnableSlowBlinkControls, for the fast group.
        /// </summary>
        private void EnableFastBlinkControls()
        {
            if (rdFast.Checked)
            {
                grpFast.Enabled = true;
                chkNeverFastSpeed.Enabled = true;
                cmbCriteria1Fast.Enabled = true;

                if (!chkNeverFastSpeed.Checked)
                {
                    if (cmbCriteria1Fast.SelectedItem?.ToString() != "NEVER")
                    {
                        txtCriteria1ValueFast.Enabled = true;
                    }

                    if (cmbCriteria1Fast.SelectedItem?.ToString() != "NEVER")
                    {
                        cmbLogicOpFast.Enabled = true;
                        // For example, first ">", operator "AND" and second "<" leave every
                        // control in the fast group enabled.
                        if (!string.IsNullOrWhiteSpace(cmbLogicOpFast.SelectedItem?.ToString()))
                        {
                            cmbCriteria2Fast.Enabled = true;
                            if (cmbCriteria2Fast.SelectedItem?.ToString() != "NEVER")
                            {
                                txtCriteria2ValueFast.Enabled = true;
                            }
                            else
                            {
                                txtCriteria2ValueFast.Enabled = false;
                            }
                        }
                        else
                        {
                            cmbCriteria2Fast.Enabled = false;
                            txtCriteria2ValueFast.Enabled = false;
                        }
                    }
                    else
                    {
                        cmbLogicOpFast.Enabled = false;
                        cmbCriteria2Fast.Enabled = false;
                        txtCriteria2ValueFast.Enabled = false;
                        errorProvider.SetError(cmbCriteria1Fast, null);
                        errorProvider.SetError(cmbCriteria2Fast, null);
                    }
                }
                else
                {
                    txtCriteria1ValueFast.Enabled = false;
                    cmbLogicOpFast.Enabled = false;
                    cmbCriteria2Fast.Enabled = false;
                    txtCriteria2ValueFast.Enabled = false;
                    errorProvider.SetError(cmbCriteria1Fast, null);
                    errorProvider.SetError(cmbCriteria2Fast, null);
                }
            }
            else
            {
                grpFast.Enabled = false;
            }
        }

        /// <summary>
        /// Unticking enables the first value, the operator and the second comparison directly. The
        /// second value stays as it was until the operator changes or a radio button switches and
        /// the full cascade runs.
        /// </summary>
        private void chkNeverSlowSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNeverSlowSpeed.Checked)
            {
                txtCriteria1ValueSlow.Enabled = false;
                cmbLogicOpSlow.Enabled = false;
                cmbCriteria2Slow.Enabled = false;
                txtCriteria2ValueSlow.Enabled = false;
            }
            else
            {
                txtCriteria1ValueSlow.Enabled = true;
                cmbLogicOpSlow.Enabled = true;
                cmbCriteria2Slow.Enabled = true;
            }
        }

        /// <summary>
        /// The comparison combos have no handler of their own. Only operator, NEVER box and radio
        /// button changes update the enable state.
        /// </summary>
        private void cmbLogicOpSlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also raised during Load when ShowBlinking restores an operator that changes the
            // selection.
            EnableSlowBlinkControls();
        }

        /// <summary>
        /// Normal-group copy of the slow NEVER box toggle. It also runs when ShowBlinking restores
        /// the box during Load, and controls it enables inside a disabled group still show greyed
        /// out.
        /// </summary>
        private void chkNeverNormSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNeverNormSpeed.Checked)
            {
                txtCriteria1ValueNorm.Enabled = false;
                cmbLogicOpNorm.Enabled = false;
                cmbCriteria2Norm.Enabled = false;
                txtCriteria2ValueNorm.Enabled = false;
            }
            else
            {
                txtCriteria1ValueNorm.Enabled = true;
                cmbLogicOpNorm.Enabled = true;
                cmbCriteria2Norm.Enabled = true;
            }
        }

        private void cmbLogicOpNorm_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableNormBlinkControls();
        }

        /// <summary>
        /// Fast-group copy of the NEVER box toggle. It does not check rdFast, so it can change the
        /// children's own Enabled values while the group itself is disabled.
        /// </summary>
        private void chkNeverFastSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNeverFastSpeed.Checked)
            {
                txtCriteria1ValueFast.Enabled = false;
                cmbLogicOpFast.Enabled = false;
                cmbCriteria2Fast.Enabled = false;
                txtCriteria2ValueFast.Enabled = false;
            }
            else
            {
                txtCriteria1ValueFast.Enabled = true;
                cmbLogicOpFast.Enabled = true;
                cmbCriteria2Fast.Enabled = true;
            }
        }

        private void cmbLogicOpFast_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableFastBlinkControls();
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so the form closes after this handler unless DialogResult
        /// is reset to None. Settings are written only after validation passes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK is also the AcceptButton, so pressing Enter takes this same path.
            if (!ValidateInput())
            {
                DialogResult = DialogResult.None;
            }
            else
            {
                // LedSettings is changed only here, so Cancel or closing the window leaves the
                // caller's object as it was.
                SetSettings();
            }
        }

        /// <summary>
        /// Only the group of the checked radio button is validated, in fast, normal, slow order.
        /// The first failure returns, so at most one error icon shows. Only the shape of the
        /// condition is checked; the values rely on the NumericUpDown range of -100000 to 100000.
        /// </summary>
        private bool ValidateInput()
        {
            /*
             * Fast blinking validation
             */
            cmbCriteria1Fast.BackColor = Color.White;
            // The colours and icons of each group are reset before its check, even when its radio
            // button is not checked.
            cmbCriteria2Fast.BackColor = Color.White;
            errorProvider.SetError(cmbCriteria1Fast, null);
            errorProvider.SetError(cmbCriteria2Fast, null);
            if (rdFast.Checked)
            {
                bool neverFlagFast = chkNeverFastSpeed.Checked;
                if (!neverFlagFast)
                {
                    // -1 means nothing is chosen. "NEVER" is a real item at index 0 and passes
                    // this check.
                    if (cmbCriteria1Fast.SelectedIndex == -1)
                    {
                        errorProvider.SetError(cmbCriteria1Fast, "Please select a criteria from above-mentioned, if you don't want to use the \"NEVER\" flag.");
                        return false;
                    }
                    else
                    {
                        // Any chosen second comparison, "NEVER" included, is non-blank and leads
                        // to the operator check. For example, first ">", second "=" and an
                        // untouched operator combo fail here.
                        if (!string.IsNullOrWhiteSpace(cmbCriteria2Fast.SelectedItem?.ToString()))
                        {
                            // The blank operator entry is index 0, so only an untouched operator
                            // combo fails here.
                            if (cmbLogicOpFast.SelectedIndex == -1)
                            {
                                errorProvider.SetError(cmbCriteria2Fast, "Please input a valid logic operator for hte second criteria.");
                                return false;
                            }
                        }
                    }
                }
            }

            /*
             * Normal blinking validation
             */
            cmbCriteria1Norm.BackColor = Color.White;
            cmbCriteria2Norm.BackColor = Color.White;
            errorProvider.SetError(cmbCriteria1Norm, null);
            errorProvider.SetError(cmbCriteria2Norm, null);
            // Reached only when the fast group passed or rdFast is unchecked, because a fast
            // failure has already returned.
            if (rdNorm.Checked)
            {
                bool neverFlagNorm = chkNeverNormSpeed.Checked;
                if (!neverFlagNorm)
                {
                    if (cmbCriteria1Norm.SelectedIndex == -1)
                    {
                        errorProvider.SetError(cmbCriteria1Norm, "Please select a criteria from above-mentioned, if you don't want to use the \"NEVER\" flag.");
                        return false;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(cmbCriteria2Norm.SelectedItem?.ToString()))
                        {
                            if (cmbLogicOpNorm.SelectedIndex == -1)
                            {
                                errorProvider.SetError(cmbLogicOpNorm, "Please input a valid logic operator for hte second criteria.");
                                return false;
                            }
                        }
                    }
                }
            }

            /*
             * Slow blinking validation
             */
            cmbCriteria1Slow.BackColor = Color.White;
            cmbCriteria2Slow.BackColor = Color.White;
            errorProvider.SetError(cmbCriteria1Slow, null);
            errorProvider.SetError(cmbCriteria2Slow, null);
            if (rdSlow.Checked)
            {
                bool neverFlagSlow = chkNeverSlowSpeed.Checked;
                if (!neverFlagSlow)
                {
                    if (cmbCriteria1Slow.SelectedIndex == -1)
                    {
                        errorProvider.SetError(cmbCriteria1Slow, "Please select a criteria from above-mentioned, if you don't want to use the \"NEVER\" flag.");
                        return false;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(cmbCriteria2Slow.SelectedItem?.ToString()))
                        {
                            if (cmbLogicOpSlow.SelectedIndex == -1)
                            {
                                errorProvider.SetError(cmbLogicOpSlow, "Please input a valid logic operator for hte second criteria.");
                                return false;
                            }
                        }
                    }
                }
            }

            // Also true when rdNever or rdCondition is checked, because then no group is checked.
            return true;
        }

        /// <summary>
        /// Every speed stops blinking first, so at most one blinks afterwards. Only the chosen
        /// speed's object is replaced; the other two keep their conditions. With rdCondition
        /// checked no branch runs, so none blinks.
        /// </summary>
        private void SetSettings()
        {
            // The array holds the same objects as the slots, so setting BlinkMode here changes the
            // stored objects themselves.
            foreach (BlinkingSettings blinking in new[] { LedSettings.FastBlinkSettings, LedSettings.NormBlinkSettings, LedSettings.SlowBlinkSettings })
            {
                if (blinking != null)
                {
                    blinking.BlinkMode = BlinkMode.DontBlink;
                }
            }

            // The DontBlink marks set above are discarded here, because all three slots get fresh
            // objects.
            if (rdNever.Checked == true)
            {
                // Never resets all three speeds to empty objects.
                LedSettings.FastBlinkSettings = new BlinkingSettings();
                LedSettings.NormBlinkSettings = new BlinkingSettings();
                LedSettings.SlowBlinkSettings = new BlinkingSettings();
            }

            if (rdFast.Checked == true)
            {
                LedSettings.FastBlinkSettings = ReadBlinking(BlinkMode.BlinkFast, chkNeverFastSpeed, cmbCriteria1Fast, txtCriteria1ValueFast, cmbLogicOpFast, cmbCriteria2Fast, txtCriteria2ValueFast, cmbUnitsFast);
            }

            if (rdNorm.Checked == true)
            {
                LedSettings.NormBlinkSettings = ReadBlinking(BlinkMode.BlinkNormal, chkNeverNormSpeed, cmbCriteria1Norm, txtCriteria1ValueNorm, cmbLogicOpNorm, cmbCriteria2Norm, txtCriteria2ValueNorm, cmbUnitsNorm);
            }

            // For example, if fast was blinking and the user picks slow, FastBlinkSettings keeps
            // its conditions with DontBlink, and SlowBlinkSettings gets a new object with
            // BlinkSlow.
            if (rdSlow.Checked == true)
            {
                LedSettings.SlowBlinkSettings = ReadBlinking(BlinkMode.BlinkSlow, chkNeverSlowSpeed, cmbCriteria1Slow, txtCriteria1ValueSlow, cmbLogicOpSlow, cmbCriteria2Slow, txtCriteria2ValueSlow, cmbUnitsSlow);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // When called with disposing false, only the base class runs and the component
            // container is not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The comparison lists start with "NEVER" and the operator lists start with a blank entry.
        /// The enable and validation code match these strings and indexes literally, so keep them
        /// in step.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdFast = new RadioButton();
            this.rdNorm = new RadioButton();
            this.rdSlow = new RadioButton();
            this.rdNever = new RadioButton();
            this.rdCondition = new RadioButton();
            this.grpSlow = new GroupBox();
            this.chkNeverSlowSpeed = new CheckBox();
            this.lblMessage1Slow = new Label();
            this.cmbCriteria1Slow = new ComboBox();
            this.txtCriteria1ValueSlow = new NumericUpDown();
            this.cmbLogicOpSlow = new ComboBox();
            this.cmbCriteria2Slow = new ComboBox();
            this.txtCriteria2ValueSlow = new NumericUpDown();
            this.cmbUnitsSlow = new ComboBox();
            this.grpNorm = new GroupBox();
            this.chkNeverNormSpeed = new CheckBox();
            this.lblMessage1Norm = new Label();
            this.cmbCriteria1Norm = new ComboBox();
            this.txtCriteria1ValueNorm = new NumericUpDown();
            this.cmbLogicOpNorm = new ComboBox();
            this.cmbCriteria2Norm = new ComboBox();
            this.txtCriteria2ValueNorm = new NumericUpDown();
            this.cmbUnitsNorm = new ComboBox();
            this.grpFast = new GroupBox();
            this.chkNeverFastSpeed = new CheckBox();
            this.lblMessage1Fast = new Label();
            this.cmbCriteria1Fast = new ComboBox();
            this.txtCriteria1ValueFast = new NumericUpDown();
            this.cmbLogicOpFast = new ComboBox();
            this.cmbCriteria2Fast = new ComboBox();
            this.txtCriteria2ValueFast = new NumericUpDown();
            this.cmbUnitsFast = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.errorProvider = new ErrorProvider(this.components);
            this.grpSlow.SuspendLayout();
            this.grpNorm.SuspendLayout();
            this.grpFast.SuspendLayout();
            this.SuspendLayout();

            this.rdNever.AutoSize = true;
            this.rdNever.Location = new Point(12, 12);
            this.rdNever.Name = "rdNever";
            this.rdNever.Text = "Never";
            this.rdNever.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            this.rdCondition.AutoSize = true;
            this.rdCondition.Location = new Point(100, 12);
            this.rdCondition.Name = "rdCondition";
            this.rdCondition.Text = "Condition";
            this.rdCondition.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            this.rdSlow.AutoSize = true;
            this.rdSlow.Location = new Point(200, 12);
            this.rdSlow.Name = "rdSlow";
            this.rdSlow.Text = "Slow";
            this.rdSlow.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            this.rdNorm.AutoSize = true;
            this.rdNorm.Location = new Point(290, 12);
            this.rdNorm.Name = "rdNorm";
            this.rdNorm.Text = "Normal";
            this.rdNorm.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            this.rdFast.AutoSize = true;
            this.rdFast.Location = new Point(380, 12);
            this.rdFast.Name = "rdFast";
            this.rdFast.Text = "Fast";
            this.rdFast.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);

            this.grpSlow.Controls.Add(this.chkNeverSlowSpeed);
            this.grpSlow.Controls.Add(this.lblMessage1Slow);
            this.grpSlow.Controls.Add(this.cmbCriteria1Slow);
            this.grpSlow.Controls.Add(this.txtCriteria1ValueSlow);
            this.grpSlow.Controls.Add(this.cmbLogicOpSlow);
            this.grpSlow.Controls.Add(this.cmbCriteria2Slow);
            this.grpSlow.Controls.Add(this.txtCriteria2ValueSlow);
            this.grpSlow.Controls.Add(this.cmbUnitsSlow);
            this.grpSlow.Location = new Point(12, 40);
            this.grpSlow.Name = "grpSlow";
            this.grpSlow.Size = new Size(500, 100);
            this.grpSlow.Text = "Slow blinking";

            this.chkNeverSlowSpeed.AutoSize = true;
            this.chkNeverSlowSpeed.Location = new Point(6, 19);
            this.chkNeverSlowSpeed.Name = "chkNeverSlowSpeed";
            this.chkNeverSlowSpeed.Text = "NEVER";
            this.chkNeverSlowSpeed.CheckedChanged += new EventHandler(this.chkNeverSlowSpeed_CheckedChanged);

            this.lblMessage1Slow.AutoSize = true;
            this.lblMessage1Slow.Location = new Point(6, 45);
            this.lblMessage1Slow.Name = "lblMessage1Slow";
            this.lblMessage1Slow.Text = "Blink when value is";

            this.cmbCriteria1Slow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCriteria1Slow.Items.AddRange(new object[] { "NEVER", "=", "<>", ">", ">=", "<", "<=" });
            this.cmbCriteria1Slow.Location = new Point(6, 64);
            this.cmbCriteria1Slow.Name = "cmbCriteria1Slow";
            this.cmbCriteria1Slow.Size = new Size(80, 21);

            this.txtCriteria1ValueSlow.Location = new Point(92, 64);
            this.txtCriteria1ValueSlow.Maximum = 100000;
            this.txtCriteria1ValueSlow.Minimum = -100000;
            this.txtCriteria1ValueSlow.Name = "txtCriteria1ValueSlow";
            this.txtCriteria1ValueSlow.Size = new Size(80, 20);

            this.cmbLogicOpSlow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogicOpSlow.Items.AddRange(new object[] { "", "AND", "OR" });
            this.cmbLogicOpSlow.Location = new Point(178, 64);
            this.cmbLogicOpSlow.Name = "cmbLogicOpSlow";
            this.cmbLogicOpSlow.Size = new Size(60, 21);
            this.cmbLogicOpSlow.SelectedIndexChanged += new EventHandler(this.cmbLogicOpSlow_SelectedIndexChanged);

            this.cmbCriteria2Slow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCriteria2Slow.Items.AddRange(new object[] { "NEVER", "=", "<>", ">", ">=", "<", "<=" });
            this.cmbCriteria2Slow.Location = new Point(244, 64);
            this.cmbCriteria2Slow.Name = "cmbCriteria2Slow";
            this.cmbCriteria2Slow.Size = new Size(80, 21);

            this.txtCriteria2ValueSlow.Location = new Point(330, 64);
            this.txtCriteria2ValueSlow.Maximum = 100000;
            this.txtCriteria2ValueSlow.Minimum = -100000;
            this.txtCriteria2ValueSlow.Name = "txtCriteria2ValueSlow";
            this.txtCriteria2ValueSlow.Size = new Size(80, 20);

            this.cmbUnitsSlow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnitsSlow.Location = new Point(416, 64);
            this.cmbUnitsSlow.Name = "cmbUnitsSlow";
            this.cmbUnitsSlow.Size = new Size(70, 21);

            this.grpNorm.Controls.Add(this.chkNeverNormSpeed);
            this.grpNorm.Controls.Add(this.lblMessage1Norm);
            this.grpNorm.Controls.Add(this.cmbCriteria1Norm);
            this.grpNorm.Controls.Add(this.txtCriteria1ValueNorm);
            this.grpNorm.Controls.Add(this.cmbLogicOpNorm);
            this.grpNorm.Controls.Add(this.cmbCriteria2Norm);
            this.grpNorm.Controls.Add(this.txtCriteria2ValueNorm);
            this.grpNorm.Controls.Add(this.cmbUnitsNorm);
            this.grpNorm.Location = new Point(12, 146);
            this.grpNorm.Name = "grpNorm";
            this.grpNorm.Size = new Size(500, 100);
            this.grpNorm.Text = "Normal blinking";

            this.chkNeverNormSpeed.AutoSize = true;
            this.chkNeverNormSpeed.Location = new Point(6, 19);
            this.chkNeverNormSpeed.Name = "chkNeverNormSpeed";
            this.chkNeverNormSpeed.Text = "NEVER";
            this.chkNeverNormSpeed.CheckedChanged += new EventHandler(this.chkNeverNormSpeed_CheckedChanged);

            this.lblMessage1Norm.AutoSize = true;
            this.lblMessage1Norm.Location = new Point(6, 45);
            this.lblMessage1Norm.Name = "lblMessage1Norm";
            this.lblMessage1Norm.Text = "Blink when value is";

            this.cmbCriteria1Norm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCriteria1Norm.Items.AddRange(new object[] { "NEVER", "=", "<>", ">", ">=", "<", "<=" });
            this.cmbCriteria1Norm.Location = new Point(6, 64);
            this.cmbCriteria1Norm.Name = "cmbCriteria1Norm";
            this.cmbCriteria1Norm.Size = new Size(80, 21);

            this.txtCriteria1ValueNorm.Location = new Point(92, 64);
            this.txtCriteria1ValueNorm.Maximum = 100000;
            this.txtCriteria1ValueNorm.Minimum = -100000;
            this.txtCriteria1ValueNorm.Name = "txtCriteria1ValueNorm";
            this.txtCriteria1ValueNorm.Size = new Size(80, 20);

            this.cmbLogicOpNorm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogicOpNorm.Items.AddRange(new object[] { "", "AND", "OR" });
            this.cmbLogicOpNorm.Location = new Point(178, 64);
            this.cmbLogicOpNorm.Name = "cmbLogicOpNorm";
            this.cmbLogicOpNorm.Size = new Size(60, 21);
            this.cmbLogicOpNorm.SelectedIndexChanged += new EventHandler(this.cmbLogicOpNorm_SelectedIndexChanged);

            this.cmbCriteria2Norm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCriteria2Norm.Items.AddRange(new object[] { "NEVER", "=", "<>", ">", ">=", "<", "<=" });
            this.cmbCriteria2Norm.Location = new Point(244, 64);
            this.cmbCriteria2Norm.Name = "cmbCriteria2Norm";
            this.cmbCriteria2Norm.Size = new Size(80, 21);

            this.txtCriteria2ValueNorm.Location = new Point(330, 64);
            this.txtCriteria2ValueNorm.Maximum = 100000;
            this.txtCriteria2ValueNorm.Minimum = -100000;
            this.txtCriteria2ValueNorm.Name = "txtCriteria2ValueNorm";
            this.txtCriteria2ValueNorm.Size = new Size(80, 20);

            this.cmbUnitsNorm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnitsNorm.Location = new Point(416, 64);
            this.cmbUnitsNorm.Name = "cmbUnitsNorm";
            this.cmbUnitsNorm.Size = new Size(70, 21);

            this.grpFast.Controls.Add(this.chkNeverFastSpeed);
            this.grpFast.Controls.Add(this.lblMessage1Fast);
            this.grpFast.Controls.Add(this.cmbCriteria1Fast);
            this.grpFast.Controls.Add(this.txtCriteria1ValueFast);
            this.grpFast.Controls.Add(this.cmbLogicOpFast);
            this.grpFast.Controls.Add(this.cmbCriteria2Fast);
            this.grpFast.Controls.Add(this.txtCriteria2ValueFast);
            this.grpFast.Controls.Add(this.cmbUnitsFast);
            this.grpFast.Location = new Point(12, 252);
            this.grpFast.Name = "grpFast";
            this.grpFast.Size = new Size(500, 100);
            this.grpFast.Text = "Fast blinking";

            this.chkNeverFastSpeed.AutoSize = true;
            this.chkNeverFastSpeed.Location = new Point(6, 19);
            this.chkNeverFastSpeed.Name = "chkNeverFastSpeed";
            this.chkNeverFastSpeed.Text = "NEVER";
            this.chkNeverFastSpeed.CheckedChanged += new EventHandler(this.chkNeverFastSpeed_CheckedChanged);

            this.lblMessage1Fast.AutoSize = true;
            this.lblMessage1Fast.Location = new Point(6, 45);
            this.lblMessage1Fast.Name = "lblMessage1Fast";
            this.lblMessage1Fast.Text = "Blink when value is";

            this.cmbCriteria1Fast.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCriteria1Fast.Items.AddRange(new object[] { "NEVER", "=", "<>", ">", ">=", "<", "<=" });
            this.cmbCriteria1Fast.Location = new Point(6, 64);
            this.cmbCriteria1Fast.Name = "cmbCriteria1Fast";
            this.cmbCriteria1Fast.Size = new Size(80, 21);

            this.txtCriteria1ValueFast.Location = new Point(92, 64);
            this.txtCriteria1ValueFast.Maximum = 100000;
            this.txtCriteria1ValueFast.Minimum = -100000;
            this.txtCriteria1ValueFast.Name = "txtCriteria1ValueFast";
            this.txtCriteria1ValueFast.Size = new Size(80, 20);

            this.cmbLogicOpFast.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLogicOpFast.Items.AddRange(new object[] { "", "AND", "OR" });
            this.cmbLogicOpFast.Location = new Point(178, 64);
            this.cmbLogicOpFast.Name = "cmbLogicOpFast";
            this.cmbLogicOpFast.Size = new Size(60, 21);
            this.cmbLogicOpFast.SelectedIndexChanged += new EventHandler(this.cmbLogicOpFast_SelectedIndexChanged);

            this.cmbCriteria2Fast.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCriteria2Fast.Items.AddRange(new object[] { "NEVER", "=", "<>", ">", ">=", "<", "<=" });
            this.cmbCriteria2Fast.Location = new Point(244, 64);
            this.cmbCriteria2Fast.Name = "cmbCriteria2Fast";
            this.cmbCriteria2Fast.Size = new Size(80, 21);

            this.txtCriteria2ValueFast.Location = new Point(330, 64);
            this.txtCriteria2ValueFast.Maximum = 100000;
            this.txtCriteria2ValueFast.Minimum = -100000;
            this.txtCriteria2ValueFast.Name = "txtCriteria2ValueFast";
            this.txtCriteria2ValueFast.Size = new Size(80, 20);

            this.cmbUnitsFast.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnitsFast.Location = new Point(416, 64);
            this.cmbUnitsFast.Name = "cmbUnitsFast";
            this.cmbUnitsFast.Size = new Size(70, 21);

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(356, 362);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(437, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";

            this.errorProvider.ContainerControl = this;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(524, 397);
            this.Controls.Add(this.rdNever);
            this.Controls.Add(this.rdCondition);
            this.Controls.Add(this.rdSlow);
            this.Controls.Add(this.rdNorm);
            this.Controls.Add(this.rdFast);
            this.Controls.Add(this.grpSlow);
            this.Controls.Add(this.grpNorm);
            this.Controls.Add(this.grpFast);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlinkingLedWithCriteria";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Blinking LED";
            this.Load += new EventHandler(this.BlinkingLedWithCriteria_Load);
            this.grpSlow.ResumeLayout(false);
            this.grpSlow.PerformLayout();
            this.grpNorm.ResumeLayout(false);
            this.grpNorm.PerformLayout();
            this.grpFast.ResumeLayout(false);
            this.grpFast.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
