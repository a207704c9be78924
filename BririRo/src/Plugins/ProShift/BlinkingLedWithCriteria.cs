using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.ProShift
{
    internal partial class BlinkingLedWithCriteria : Form
    {
        /// <summary>
        /// Must be assigned before Load. Condition needs at least three entries: 0 for fast, 1 for
        /// normal and 2 for slow.
        /// </summary>
        private LedSetting settings;
        private string[] units;
        private DataItemsProShift data;

        public BlinkingLedWithCriteria()
        {
            InitializeComponent();
        }

        public LedSetting LedSettings
        {
            get { return this.settings; }
            set { this.settings = value; }
        }

        public string[] Units
        {
            get { return this.units; }
            set { this.units = value; }
        }

        /// <summary>
        /// SetSettings stores, for a criterion combo's index, the data item one above it (the
        /// loaders select Var - 1).
        /// </summary>
        public DataItemsProShift Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// The group enable states are applied first. LoadSettings then checks radio buttons, which
        /// raises radioButton_CheckedChanged and applies the states again for the loaded choice.
        /// </summary>
        private void BlinkingLedWithCriteria_Load(object sender, EventArgs e)
        {
            EnableFastBlinkControls();
            EnableNormBlinkControls();
            EnableSlowBlinkControls();
            LoadUnitComboboxes();
            LoadSettings();
        }

        /// <summary>
        /// All three unit boxes get the same list, so Units must be set before Load. The loaders
        /// then select index 1 or 2, so the list needs at least two names, or three when any
        /// condition has a logic operation.
        /// </summary>
        private void LoadUnitComboboxes()
        {
            this.cmbUnitsFast.Items.Clear();
            this.cmbUnitsFast.Items.AddRange(this.units);
            this.cmbUnitsNorm.Items.Clear();
            this.cmbUnitsNorm.Items.AddRange(this.units);
            this.cmbUnitsSlow.Items.Clear();
            this.cmbUnitsSlow.Items.AddRange(this.units);
        }

        /// <summary>
        /// The five radio buttons share one container, so the last one checked wins. Worked: a rate
        /// of 500 makes the fast loader check Conditions, and the normal loader then checks Normal.
        /// For 1000, Conditions is checked twice before the slow loader checks Slow. For -1,
        /// Conditions stays checked.
        /// </summary>
        private void LoadSettings()
        {
            LoadFastBlinkingConditions();
            LoadNormBlinkingConditions();
            LoadSlowBlinkingConditions();
        }

        /// <summary>
        /// Fast group, Condition[0]. Var1 is shown at index Var1 - 1, so a Var1 of 3 selects the
        /// third item. A Var1 of 0 gives -1, which leaves the combo unselected.
        /// </summary>
        private void LoadFastBlinkingConditions()
        {
            if (this.settings.BlinkRateMs == 0)
            {
                this.rdNever.Checked = true;
            }
            else if (this.settings.BlinkRateMs == 250)
            {
                this.rdFast.Checked = true;
            }
            else
            {
                this.rdCondition.Checked = true;
            }

            //set some object to default values
            this.cmbCriteria1Fast.SelectedIndex = (int)this.settings.Condition[0].Var1 - 1;
            this.txtCriteria1ValueFast.Text = this.settings.Condition[0].CriteriaValue1.ToString();
            this.chkNeverFastSpeed.Checked = this.settings.Condition[0].BlinkNever;
            //set the units value for criteria 1 if there are enough unit choices
            this.cmbUnitsFast.SelectedIndex = 1;

            // The unit box index is not read from the setting. It is 1 for a single criterion and
            // 2 when a logic operation is present. With no operation, the logic combo keeps
            // whatever selection it already has.
            if (this.settings.Condition[0].Operator == LogicOperatorProShift.None)
            {
                //if there is no selected logic operation then move on, nothing more to do
                this.txtCriteria2ValueFast.Enabled = false;
                this.cmbCriteria2Fast.Enabled = false;
                //set the units value for criteria 2 if there are enough unit choices
                this.cmbUnitsFast.SelectedIndex = 1;
            }
            else
            {
                //a logic operation was found so multi-criteria may be selected
                this.cmbLogicOpFast.SelectedIndex = (int)this.settings.Condition[0].Operator;
                this.cmbCriteria2Fast.SelectedIndex = (int)this.settings.Condition[0].Var2 - 1;
                this.txtCriteria2ValueFast.Text = this.settings.Condition[0].CriteriaValue2.ToString();
                this.cmbUnitsFast.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Same layout as the fast loader, using Condition[1]. For a rate of 250, the radio buttons
        /// are left as the fast loader set them.
        /// </summary>
        private void LoadNormBlinkingConditions()
        {
            //set some object to default values
            if (this.settings.BlinkRateMs == 0)
            {
                this.rdNever.Checked = true;
            }
            else if (this.settings.BlinkRateMs == 500)
            {
                this.rdNorm.Checked = true;
            }
            else if (this.settings.BlinkRateMs != 250)
            {
                this.rdCondition.Checked = true;
            }

            //set some object to default values
            this.cmbCriteria1Norm.SelectedIndex = (int)this.settings.Condition[1].Var1 - 1;
            this.txtCriteria1ValueNorm.Text = this.settings.Condition[1].CriteriaValue1.ToString();
            this.chkNeverNormSpeed.Checked = this.settings.Condition[1].BlinkNever;
            //set the units value for criteria 1 if there are enough unit choices
            this.cmbUnitsNorm.SelectedIndex = 1;

            if (this.settings.Condition[1].Operator == LogicOperatorProShift.None)
            {
                //if there is no selected logic operation then move on, nothing more to do
                this.txtCriteria2ValueNorm.Enabled = false;
                this.cmbCriteria2Norm.Enabled = false;
                //set the units value for criteria 2 if there are enough unit choices
                this.cmbUnitsNorm.SelectedIndex = 1;
            }
            else
            {
                //a logic operation was found so multi-criteria may be selected
                this.cmbLogicOpNorm.SelectedIndex = (int)this.settings.Condition[1].Operator;
                this.cmbCriteria2Norm.SelectedIndex = (int)this.settings.Condition[1].Var2 - 1;
                this.txtCriteria2ValueNorm.Text = this.settings.Condition[1].CriteriaValue2.ToString();
                this.cmbUnitsNorm.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Same layout, using Condition[2]. Rates 250 and 500 are left to the earlier loaders.
        /// </summary>
        private void LoadSlowBlinkingConditions()
        {
            //set some object to default values
            if (this.settings.BlinkRateMs == 0)
            {
                this.rdNever.Checked = true;
            }
            else if (this.settings.BlinkRateMs == 1000)
            {
                this.rdSlow.Checked = true;
            }
            else if (this.settings.BlinkRateMs != 250 && this.settings.BlinkRateMs != 500)
            {
                this.rdCondition.Checked = true;
            }
            //set some object to default values
            this.cmbCriteria1Slow.SelectedIndex = (int)this.settings.Condition[2].Var1 - 1;
            this.txtCriteria1ValueSlow.Text = this.settings.Condition[2].CriteriaValue1.ToString();
            this.chkNeverSlowSpeed.Checked = this.settings.Condition[2].BlinkNever;
            //set the units value for criteria 1 if there are enough unit choices
            this.cmbUnitsSlow.SelectedIndex = 1;

            if (this.settings.Condition[2].Operator == LogicOperatorProShift.None)
            {
                //if there is no selected logic operation then move on, nothing more to do
                this.txtCriteria2ValueSlow.Enabled = false;
                this.cmbCriteria2Slow.Enabled = false;
                //set the units value for criteria 2 if there are enough unit choices
                this.cmbUnitsSlow.SelectedIndex = 1;
            }
            else
            {
                //a logic operation was found so multi-criteria may be selected
                this.cmbLogicOpSlow.SelectedIndex = (int)this.settings.Condition[2].Operator;
                this.cmbCriteria2Slow.SelectedIndex = (int)this.settings.Condition[2].Var2 - 1;
                this.txtCriteria2ValueSlow.Text = this.settings.Condition[2].CriteriaValue2.ToString();
                this.cmbUnitsSlow.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Shared by all five radio buttons. The group for the chosen always-blink rate is disabled
        /// because its conditions do not apply. Never and Conditions leave all three groups
        /// enabled.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableFastBlinkControls();
            EnableNormBlinkControls();
            EnableSlowBlinkControls();
        }

        private void EnableSlowBlinkControls()
        {
            if (this.rdSlow.Checked)
            {
                this.grpSlow.Enabled = false;
            }
            else
            {
                this.grpSlow.Enabled = true;
            }
        }

        private void EnableNormBlinkControls()
        {
            if (this.rdNorm.Checked)
            {
                this.grpNorm.Enabled = false;
            }
            else
            {
                this.grpNorm.Enabled = true;
            }
        }

        private void EnableFastBlinkControls()
        {
            if (this.rdFast.Checked)
            {
                this.grpFast.Enabled = false;
            }
            else
            {
                this.grpFast.Enabled = true;
            }
        }

        /// <summary>
        /// Same rules as chkNeverFastSpeed_CheckedChanged, for the slow group.
        /// </summary>
        private void chkNeverSlowSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNeverSlowSpeed.Checked)
            {
                //disable everything
                this.cmbCriteria1Slow.Enabled = false;
                this.cmbUnitsSlow.Enabled = false;
                this.txtCriteria1ValueSlow.Enabled = false;
                this.cmbLogicOpSlow.Enabled = false;
                this.cmbCriteria2Slow.Enabled = false;
                this.txtCriteria2ValueSlow.Enabled = false;
            }
            else
            {
                //enable everything that apply. Check logicop
                this.cmbCriteria1Slow.Enabled = true;
                this.cmbUnitsSlow.Enabled = true;
                this.txtCriteria1ValueSlow.Enabled = true;
                this.cmbLogicOpSlow.Enabled = true;

                if (this.cmbLogicOpSlow.SelectedIndex != 0)
                {
                    this.cmbCriteria2Slow.Enabled = true;
                    this.txtCriteria2ValueSlow.Enabled = true;
                }
            }
        }

        private void cmbLogicOpSlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbLogicOpSlow.SelectedIndex == 0)
            {
                this.cmbCriteria2Slow.Enabled = false;
                this.txtCriteria2ValueSlow.Enabled = false;
            }
            else
            {
                this.cmbCriteria2Slow.Enabled = true;
                this.txtCriteria2ValueSlow.Enabled = true;
            }
        }

        /// <summary>
        /// Same rules as chkNeverFastSpeed_CheckedChanged, for the normal group.
        /// </summary>
        private void chkNeverNormSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNeverNormSpeed.Checked)
            {
                //disable everything
                this.cmbCriteria1Norm.Enabled = false;
                this.cmbUnitsNorm.Enabled = false;
                this.txtCriteria1ValueNorm.Enabled = false;
                this.cmbLogicOpNorm.Enabled = false;
                this.cmbCriteria2Norm.Enabled = false;
                this.txtCriteria2ValueNorm.Enabled = false;
            }
            else
            {
                //enable everything that apply. Check logicop
                this.cmbCriteria1Norm.Enabled = true;
                this.cmbUnitsNorm.Enabled = true;
                this.txtCriteria1ValueNorm.Enabled = true;
                this.cmbLogicOpNorm.Enabled = true;

                if (this.cmbLogicOpNorm.SelectedIndex != 0)
                {
                    this.cmbCriteria2Norm.Enabled = true;
                    this.txtCriteria2ValueNorm.Enabled = true;
                }
            }
        }

        private void cmbLogicOpNorm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbLogicOpNorm.SelectedIndex == 0)
            {
                this.cmbCriteria2Norm.Enabled = false;
                this.txtCriteria2ValueNorm.Enabled = false;
            }
            else
            {
                this.cmbCriteria2Norm.Enabled = true;
                this.txtCriteria2ValueNorm.Enabled = true;
            }
        }

        /// <summary>
        /// Ticking Never disables every criterion control in the group. Unticking re-enables the
        /// first criterion and the logic box, and the second criterion whenever the logic index is
        /// not 0, including -1 when nothing is selected.
        /// </summary>
        private void chkNeverFastSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNeverFastSpeed.Checked)
            {
                //disable everything
                this.cmbCriteria1Fast.Enabled = false;
                this.cmbUnitsFast.Enabled = false;
                this.txtCriteria1ValueFast.Enabled = false;
                this.cmbLogicOpFast.Enabled = false;
                this.cmbCriteria2Fast.Enabled = false;
                this.txtCriteria2ValueFast.Enabled = false;
            }
            else
            {
                //enable everything that apply. Check logicop
                this.cmbCriteria1Fast.Enabled = true;
                this.cmbUnitsFast.Enabled = true;
                this.txtCriteria1ValueFast.Enabled = true;
                this.cmbLogicOpFast.Enabled = true;

                if (this.cmbLogicOpFast.SelectedIndex != 0)
                {
                    this.cmbCriteria2Fast.Enabled = true;
                    this.txtCriteria2ValueFast.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The second criterion is usable only while the logic index is not 0 (None).
        /// </summary>
        private void cmbLogicOpFast_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbLogicOpFast.SelectedIndex == 0)
            {
                this.cmbCriteria2Fast.Enabled = false;
                this.txtCriteria2ValueFast.Enabled = false;
            }
            else
            {
                this.cmbCriteria2Fast.Enabled = true;
                this.txtCriteria2ValueFast.Enabled = true;
            }
        }

        /// <summary>
        /// With invalid input the dialog stays open and the setting is left unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //validate data
            if (ValidateInput() == false)
                return;

            SetSettings();

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Only the Conditions choice is validated; the other four radio buttons return true at
        /// once. Each group is checked unless its Never box is ticked, and its second value only
        /// when a logic operation is selected. Every failing group is marked, not only the first.
        /// A value passes when it reads as the number that saving converts, for example "12.5".
        /// </summary>
        private bool ValidateInput()
        {
            //Validate input
            bool retVal = true; //assume validation eventually succeeds

            if (rdNever.Checked)
            {
                return retVal; //skip all validation, never checked
            }

            if (rdFast.Checked || rdNorm.Checked || rdSlow.Checked)
            {
                return retVal; //skip all validation, those radiobuttons can't be in error
            }

            //NOTE: items may not be in error due to Validating event change
            this.errorProvider.Clear();

            //Fast input validation
            if (!chkNeverFastSpeed.Checked)
            {
                //proceed to validate fast
                if (!float.TryParse(txtCriteria1ValueFast.Text, out _))
                {
                    // The error icon is attached to the criterion combo beside the value box.
                    this.errorProvider.SetError(this.cmbCriteria1Fast, "Fast must be a value on the left numeric box.");
                    retVal = false;
                }
                if (this.cmbLogicOpFast.SelectedIndex != (int)LogicOperatorProShift.None) //if not disabled
                {
                    if (!float.TryParse(txtCriteria2ValueFast.Text, out _))
                    {
                        this.errorProvider.SetError(this.cmbCriteria2Fast, "Fast must be a value on the right numeric box.");
                        retVal = false;
                    }
                }
            }

            //Norm input validation
            if (!chkNeverNormSpeed.Checked)
            {
                //proceed to validate norm
                if (!float.TryParse(txtCriteria1ValueNorm.Text, out _))
                {
                    this.errorProvider.SetError(this.cmbCriteria1Norm, "Norm must be a value on the left numeric box.");
                    retVal = false;
                }
                if (this.cmbLogicOpNorm.SelectedIndex != (int)LogicOperatorProShift.None) //if not disabled
                {
                    if (!float.TryParse(txtCriteria2ValueNorm.Text, out _))
                    {
                        this.errorProvider.SetError(this.cmbCriteria2Norm, "Norm must have a value on the right numeric box.");
                        retVal = false;
                    }
                }
            }

            //Slow input validation
            if (!chkNeverSlowSpeed.Checked)
            {
                //proceed to validate slow
                if (!float.TryParse(txtCriteria1ValueSlow.Text, out _))
                {
                    this.errorProvider.SetError(this.cmbCriteria1Slow, "Slow must be a value on the left numeric box.");
                    retVal = false;
                }
                if (this.cmbLogicOpSlow.SelectedIndex != (int)LogicOperatorProShift.None) //if not disabled
                {
                    if (!float.TryParse(txtCriteria2ValueSlow.Text, out _))
                    {
                        this.errorProvider.SetError(this.cmbCriteria2Slow, "Slow must have a value on the right numeric box.");
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// BlinkRateMs is 250, 500 or 1000 for the always choices, 0 for Never and -1 for
        /// Conditions.
        /// </summary>
        private void SetSettings()
        {
            //persist settings
            if (this.rdFast.Checked)
            {
                this.settings.BlinkRateMs = 250;
            }
            else if (this.rdNorm.Checked)
            {
                this.settings.BlinkRateMs = 500;
            }
            else if (this.rdSlow.Checked)
            {
                this.settings.BlinkRateMs = 1000;
            }
            else if (this.rdNever.Checked)
            {
                //turn off blinking for this LED
                this.settings.BlinkRateMs = 0;
            }
            else
            {
                //settings based off of conditions
                this.settings.BlinkRateMs = -1;
            }

            //save the "Never" check settings. And, force a 0 blink rate if checkbox.
            this.settings.Condition[0].BlinkNever = this.chkNeverFastSpeed.Checked;
            this.settings.Condition[1].BlinkNever = this.chkNeverNormSpeed.Checked;
            this.settings.Condition[2].BlinkNever = this.chkNeverSlowSpeed.Checked;
            // A ticked Never box in any group then forces the rate to 0, whatever radio is chosen.
            // Worked: Conditions with only Slow's Never ticked saves 0, not -1.
            if (this.chkNeverFastSpeed.Checked == true)
            {
                this.settings.BlinkRateMs = 0;
            }
            if (this.chkNeverNormSpeed.Checked == true)
            {
                this.settings.BlinkRateMs = 0;
            }
            if (this.chkNeverSlowSpeed.Checked == true)
            {
                this.settings.BlinkRateMs = 0;
            }

            //Save the Fast Criteria
            this.settings.Condition[0].Var1 = (DataItemsProShift)(this.cmbCriteria1Fast.SelectedIndex + 1);
            this.settings.Condition[0].CriteriaValue1 = Convert.ToSingle(this.txtCriteria1ValueFast.Text);
            this.settings.Condition[0].Criteria1 = CriteriaProShift.GreaterThan;
            // Index 0 (None) zeroes the second criterion. Any other index is cast straight to
            // VarOp, which relies on None, And, Or following the enum's order.
            if (this.cmbLogicOpFast.SelectedIndex == 0)
            {
                //no logic op, then no second criteria set
                this.settings.Condition[0].Operator = LogicOperatorProShift.None;
                this.settings.Condition[0].Var2 = 0; //OTHER variable index
                this.settings.Condition[0].Criteria2 = 0; //OTHER variable operator
                this.settings.Condition[0].CriteriaValue2 = 0;
            }
            else
            {
                this.settings.Condition[0].Operator = (LogicOperatorProShift)this.cmbLogicOpFast.SelectedIndex;
                this.settings.Condition[0].Var2 = (DataItemsProShift)(this.cmbCriteria2Fast.SelectedIndex + 1);
                this.settings.Condition[0].CriteriaValue2 = Convert.ToSingle(this.txtCriteria2ValueFast.Text);
                this.settings.Condition[0].Criteria2 = CriteriaProShift.GreaterThan;
            }

            //Save the Norm Criteria
            this.settings.Condition[1].Var1 = (DataItemsProShift)(this.cmbCriteria1Norm.SelectedIndex + 1);
            this.settings.Condition[1].CriteriaValue1 = Convert.ToSingle(this.txtCriteria1ValueNorm.Text);
            this.settings.Condition[1].Criteria1 = CriteriaProShift.GreaterThan;
            if (this.cmbLogicOpNorm.SelectedIndex == 0)
            {
                //no logic op, then no second criteria set
                this.settings.Condition[1].Operator = LogicOperatorProShift.None;
                this.settings.Condition[1].Var2 = 0; //OTHER variable index
                this.settings.Condition[1].Criteria2 = 0; //OTHER variable operator
                this.settings.Condition[1].CriteriaValue2 = 0;
            }
            else
            {
                this.settings.Condition[1].Operator = (LogicOperatorProShift)this.cmbLogicOpNorm.SelectedIndex;
                this.settings.Condition[1].Var2 = (DataItemsProShift)(this.cmbCriteria2Norm.SelectedIndex + 1);
                this.settings.Condition[1].CriteriaValue2 = Convert.ToSingle(this.txtCriteria2ValueNorm.Text);
                this.settings.Condition[1].Criteria2 = CriteriaProShift.GreaterThan;
            }

            //Save the Slow Criteria
            this.settings.Condition[2].Var1 = (DataItemsProShift)(this.cmbCriteria1Slow.SelectedIndex + 1);
            this.settings.Condition[2].CriteriaValue1 = Convert.ToSingle(this.txtCriteria1ValueSlow.Text);
            this.settings.Condition[2].Criteria1 = CriteriaProShift.GreaterThan;
            if (this.cmbLogicOpSlow.SelectedIndex == 0)
            {
                //no logic op, then no second criteria set
                this.settings.Condition[2].Operator = LogicOperatorProShift.None;
                this.settings.Condition[2].Var2 = 0; //OTHER variable index
                this.settings.Condition[2].Criteria2 = 0; //OTHER variable operator
                this.settings.Condition[2].CriteriaValue2 = 0;
            }
            else
            {
                this.settings.Condition[2].Operator = (LogicOperatorProShift)this.cmbLogicOpSlow.SelectedIndex;
                this.settings.Condition[2].Var2 = (DataItemsProShift)(this.cmbCriteria2Slow.SelectedIndex + 1);
                this.settings.Condition[2].CriteriaValue2 = Convert.ToSingle(this.txtCriteria2ValueSlow.Text);
                this.settings.Condition[2].Criteria2 = CriteriaProShift.GreaterThan;
            }
        }
    }
}
