/*
 * A modal editor for one LED condition that also previews it on the device as the user works. The
 * caller sets LedIndex, LedCondition and DduConfigScreen before showing it. Load fills both data
 * lists from the config screen's RPM settings and copies the condition into the controls.
 * SaveSettings later copies the controls into whatever settings object the caller passes. A chosen
 * colour goes straight into LedCondition, and several control changes rebuild a four-byte LED
 * frame through UpdateLed; disposing the dialog blanks that output.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using BririRo.ConfigurationSettings.PrecisionSimEngineering;

namespace BririRo.Plugins.ZenteVel.DDUMAX
{
    internal partial class DDULedConfigurationEdit : Form
    {
        private DduLedConditionSettings ledCondition;
        private byte ledIndex;
        /// <summary>
        /// Stays false until a condition is assigned, so UpdateLed does nothing while there is no
        /// condition to evaluate.
        /// </summary>
        private bool updateLed;

        /// <summary>
        /// Assigning a condition arms the preview and copies its colour into the swatch; a null
        /// condition leaves the swatch at its designer colour.
        /// </summary>
        public DduLedConditionSettings LedCondition
        {
            get => this.ledCondition;
            set
            {
                this.ledCondition = value;
                this.updateLed = true;
                if (!(this.ledCondition is null))
                {
                    if (this.ledCondition.LedColor != null)
                    {
                        this.pnlColor.BackColor = this.ledCondition.LedColor;
                    }
                }
            }
        }

        public byte LedIndex
        {
            get => this.ledIndex;
            set => this.ledIndex = value;
        }

        public DDUConfig DduConfigScreen { get; set; }

        public DDULedConfigurationEdit()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Needs a selected item; with none, the cast yields null and reading Data throws.
        /// </summary>
        private DataItemPSE SelectedDataItem(ComboBox cmb) => ((PSEDataItem)cmb.SelectedItem).Data;

        /// <summary>
        /// Always a one-element sequence holding the item's Units string, so each units list ends
        /// up with exactly one entry.
        /// </summary>
        private static IEnumerable<string> GetDataItemUnits(DataItemPSE dataItem)
        {
            return new[] { dataItem.Units };
        }

        /// <summary>
        /// Linear search comparing items with ==. Returns the matching index, but falls back to 0
        /// when nothing matches or when the match is FieldTypesPSE.Instance.None. For example, a
        /// stored None at index 4 still gives 0.
        /// </summary>
        private int SelectedDataItemIndex(ComboBox comboBox, DataItemPSE data)
        {
            for (var i = 0; i < comboBox.Items.Count; i++)
            {
                var item = (PSEDataItem)comboBox.Items[i];
                if (item.Data == data)
                {
                    if (item.Data == FieldTypesPSE.Instance.None)
                    {
                        break;
                    }

                    return i;
                }
            }

            return 0;
        }

        private void DDULedConfigurationEdit_Load(object sender, EventArgs e)
        {
            // Both data lists get the same items, in the same order, from the config screen's RPM
            // settings.
            var dataItems = FieldTypesPSE.Instance.GetDataItemsForDisplay(this.DduConfigScreen.AccessDduSimTypeScreen.Plugin.RpmConfig);
            foreach (var d in dataItems)
            {
                this.cmbData.Items.Add(d);
                this.cmbData2.Items.Add(d);
            }

            var blinkingData = new[]
            {
                LedBlinkingMode.Solid, LedBlinkingMode.Blinking
            };

            // The list index encodes the operator and the negation: Or gives 2, plus 1 if negated.
            // So Or with negation gives 3, "OR NOT", and And without negation gives 0. Any
            // operator other than Or starts from 0.
            this.cmbLogicOp.SelectedIndex = (this.ledCondition.NextOperator == LogicalOperator.Or ? 2 : 0) + (this.ledCondition.Negated ? 1 : 0);
            this.cmbData.SelectedIndex = this.SelectedDataItemIndex(this.cmbData, this.ledCondition.Data);
            this.cmbData2.SelectedIndex = this.SelectedDataItemIndex(this.cmbData2, this.ledCondition.Data2);
            // A mode other than Solid or Blinking gives -1, which clears the selection.
            this.cmbBlinking.SelectedIndex = Array.IndexOf(blinkingData, this.ledCondition.BlinkingMode);
            // NumericUpDown throws if a stored value lies outside the control's Minimum and
            // Maximum.
            this.numCriteriaValue1.Value = this.ledCondition.Value;
            this.numCriteriaValue2.Value = this.ledCondition.Value2;

            // The enum value is used directly as the list index for both criteria lists.
            // SaveSettings reverses this: equal indices store that criterion, and different
            // indices store Between.
            if (this.ledCondition.Criteria > Criteria.Between)
            {
                this.cmbCriteria1.SelectedIndex = 0;
                this.cmbCriteria2.SelectedIndex = 0;
            }
            else
            {
                this.cmbCriteria1.SelectedIndex = (int)this.ledCondition.Criteria;
                this.cmbCriteria2.SelectedIndex = (int)this.ledCondition.Criteria;
            }

            // Called explicitly so the units list is refilled and the preview redrawn, whether or
            // not the selection changes above raised it.
            this.cmbData_SelectedIndexChanged(this, null);

            this.cmbUnits.Items.Clear();
            foreach (var unit in GetDataItemUnits(this.SelectedDataItem(this.cmbData)))
            {
                this.cmbUnits.Items.Add(unit);
            }

            this.cmbUnits2.Items.Clear();
            foreach (var unit in GetDataItemUnits(this.SelectedDataItem(this.cmbData2)))
            {
                this.cmbUnits2.Items.Add(unit);
            }

            // A stored unit that is not in the one-entry list gives -1, which the checks below
            // replace with the first entry.
            this.cmbUnits.SelectedIndex = this.cmbUnits.Items.IndexOf(this.ledCondition.Units);
            this.cmbUnits2.SelectedIndex = this.cmbUnits2.Items.IndexOf(this.ledCondition.Units2);
            if (this.cmbUnits.SelectedIndex == -1)
            {
                this.cmbUnits.SelectedIndex = 0;
            }

            if (this.cmbUnits2.SelectedIndex == -1)
            {
                this.cmbUnits2.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Writes into the object passed in, which need not be LedCondition: btnNew passes a fresh
        /// object. Data2 and NextOperator depend on cmbData2.Visible, and become None and NoOp when
        /// it is false.
        /// </summary>
        public void SaveSettings(DduLedConditionSettings settings)
        {
            settings.Data = this.SelectedDataItem(this.cmbData);
            settings.Data2 = !this.cmbData2.Visible ? FieldTypesPSE.Instance.None : this.SelectedDataItem(this.cmbData2);

            // For example, indices 1 and 1 store (Criteria)1, while 0 and 1 store Between.
            if (this.cmbCriteria1.SelectedIndex == this.cmbCriteria2.SelectedIndex)
            {
                settings.Criteria = (Criteria)this.cmbCriteria1.SelectedIndex;
            }
            else
            {
                settings.Criteria = Criteria.Between;
            }

            settings.Value = this.numCriteriaValue1.Value;
            settings.Value2 = this.numCriteriaValue2.Value;
            settings.Units = this.cmbUnits.Text;
            settings.Units2 = this.cmbUnits2.Text;
            // Indices 0–1 map to And and 2–5 to Or, so the XOR entries are stored as Or. The odd
            // indices 1, 3 and 5 set Negated.
            settings.NextOperator = this.cmbLogicOp.SelectedIndex < 2 ? LogicalOperator.And : LogicalOperator.Or;
            if (!this.cmbData2.Visible)
            {
                settings.NextOperator = LogicalOperator.NoOp;
            }

            settings.Negated = this.cmbLogicOp.SelectedIndex == 1 || this.cmbLogicOp.SelectedIndex == 3 || this.cmbLogicOp.SelectedIndex == 5;
            var blinkingData = new[]
            {
                LedBlinkingMode.Solid, LedBlinkingMode.Blinking
            };
            settings.BlinkingMode = !this.cmbBlinking.Visible ? LedBlinkingMode.Solid : blinkingData[this.cmbBlinking.SelectedIndex];
            // The colour comes from this dialog's own condition, where the colour picker wrote it.
            // This is how a new condition gets the colour chosen in the draft.
            settings.LedColor = this.ledCondition.LedColor;
        }

        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateLed();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            this.pnlColor.BackColor = System.Drawing.Color.GreenYellow;
        }

        /// <summary>
        /// Restores the condition's colour after the hover highlight and refreshes the preview.
        /// </summary>
        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            this.pnlColor.BackColor = this.ledCondition.LedColor;
            this.UpdateLed();
        }

        /// <summary>
        /// On OK, the colour is written straight into the condition, before the dialog itself is
        /// confirmed, and the preview is re-armed and redrawn.
        /// </summary>
        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
            var colorDialog = new ColorDialog() { Color = this.ledCondition.LedColor };
            var result = colorDialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                this.ledCondition.LedColor = colorDialog.Color;
                this.updateLed = true;
                this.UpdateLed();
            }
        }

        /// <summary>
        /// Unlike the row preview, this evaluates both sides without checking LeftLedEnabled or
        /// RightLedEnabled. The right side mirrors across 8: ledIndex 10 sets index 2, and ledIndex
        /// 4 sets index 12.
        /// </summary>
        private void UpdateLed()
        {
            if (this.updateLed != true)
            {
                return;
            }

            var ledConfiguration = new byte[4];
            if (this.LedCondition.IsLeftLedConditionTrue())
            {
                this.DduConfigScreen.OutputHelper.SetLedValueForIndex(ref ledConfiguration, (byte)this.ledIndex);
            }

            if ((byte)this.ledIndex > 8)
            {
                if (this.LedCondition.IsRightLedConditionTrue())
                {
                    this.DduConfigScreen.OutputHelper.SetLedValueForIndex(ref ledConfiguration, (byte)(this.ledIndex - 8));
                }
            }
            else
            {
                if (this.LedCondition.IsRightLedConditionTrue())
                {
                    this.DduConfigScreen.OutputHelper.SetLedValueForIndex(ref ledConfiguration, (byte)(this.ledIndex + 8));
                }
            }

            this.DduConfigScreen.OutputHelper.RPM = ledConfiguration;
            this.DduConfigScreen.OutputHelper.Update();
        }

        /// <summary>
        /// Index 0 (Solid) hides the whole second-condition row. Any other value, including -1 for
        /// no selection, shows it.
        /// </summary>
        private void ShowOrHideControls()
        {
            if (this.cmbBlinking.SelectedIndex == 0)
            {
                this.cmbLogicOp.Visible = false;
                this.cmbData2.Visible = false;
                this.lblIs2.Visible = false;
                this.numCriteriaValue2.Visible = false;
                this.cmbCriteria2.Visible = false;
                this.cmbUnits2.Visible = false;
            }
            else
            {
                this.cmbLogicOp.Visible = true;
                this.cmbData2.Visible = true;
                this.lblIs2.Visible = true;
                this.numCriteriaValue2.Visible = true;
                this.cmbCriteria2.Visible = true;
                this.cmbUnits2.Visible = true;
            }
        }

        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowOrHideControls();
            this.UpdateLed();
        }

        /// <summary>
        /// Both criteria lists also route here, so cmbData must already have a selection when they
        /// change; Load selects cmbData before the criteria. The units are refilled and the first
        /// is selected.
        /// </summary>
        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbUnits.Items.Clear();

            foreach (var unit in GetDataItemUnits(this.SelectedDataItem(this.cmbData)))
            {
                this.cmbUnits.Items.Add(unit);
            }

            this.cmbUnits.SelectedIndex = 0;
            this.UpdateLed();
        }

        /// <summary>
        /// Besides refilling the second units list, this re-applies control visibility before the
        /// preview.
        /// </summary>
        private void cmbData2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbUnits2.Items.Clear();

            foreach (var unit in GetDataItemUnits(this.SelectedDataItem(this.cmbData2)))
            {
                this.cmbUnits2.Items.Add(unit);
            }

            this.cmbUnits2.SelectedIndex = 0;
            this.ShowOrHideControls();
            this.UpdateLed();
        }

        /// <summary>
        /// Blanks the device output so the dialog's preview does not stay lit after it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            this.DduConfigScreen.OutputHelper.SetBlank();
            base.Dispose(disposing);
        }
    }
}
