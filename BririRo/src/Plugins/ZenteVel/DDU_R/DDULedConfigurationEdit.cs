/*
 * Edits one LED condition in a modal dialog. Load fills the lists from the enums, then shows the
 * condition's stored values. Choosing a data item refills its unit list, and the logical operator
 * enables or disables the second criterion's controls. On OK, SaveSettings copies every control
 * back into the same condition object, and the dialog closes. After Load ends, colour and blink
 * changes go straight to the unit through DduConfigScreen so the user sees them before committing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Edits one DduLedConditionSettings: up to two telemetry criteria joined by a logical
    /// operator, plus a colour and a blink mode. The caller sets LedCondition before showing the
    /// dialog; LedIndex and DduConfigScreen are used only for the live preview.
    /// </summary>
    internal class DDULedConfigurationEdit : Form
    {
        /// <summary>
        /// The object OK writes into. The caller passes the list's own entry, so no copy is
        /// involved.
        /// </summary>
        private DduLedConditionSettings ledCondition;
        /// <summary>
        /// The LED position handed to SetShiftLightLed for the preview.
        /// </summary>
        private byte ledIndex;
        private DDUConfig dduConfigurationScreen;
        /// <summary>
        /// Set once the controls show the condition: from then on every colour or blink change is
        /// previewed on the unit's LED. The condition itself changes only through OK.
        /// </summary>
        private bool updateLed;
        public DduLedConditionSettings LedCondition
        {
            get { return ledCondition; }
            set { ledCondition = value; }
        }
        public byte LedIndex
        {
            get { return ledIndex; }
            set { ledIndex = value; }
        }
        public DDUConfig DduConfigScreen
        {
            get { return dduConfigurationScreen; }
            set { dduConfigurationScreen = value; }
        }
        public DDULedConfigurationEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load puts the enum values themselves into the lists, so the cast works only after the
        /// designer's placeholder strings are cleared. A list with no selection gives null, which
        /// cannot be unboxed to the enum.
        /// </summary>
        private DataItemPSE SelectedDataItem(ComboBox cmb)
        {
            return (DataItemPSE)cmb.SelectedItem;
        }
        /// <summary>
        /// The units the data item can be compared in (UnitConverter), its own first.
        /// </summary>
        private static IEnumerable<string> GetDataItemUnits(DataItemPSE dataItem)
        {
            return UnitConverter.Units(dataItem);
        }
        /// <summary>
        /// The index of the unit in the list, or 0 (the data item's own unit) when it is not there.
        /// </summary>
        private static int SelectedUnitIndex(ComboBox comboBox, string unit)
        {
            // IndexOf gives -1 for a unit not in the list, and Max turns that into 0. A null unit
            // is looked up as "", so it falls back to index 0 unless "" is a listed unit.
            return Math.Max(0, comboBox.Items.IndexOf(unit ?? ""));
        }
        /// <summary>
        /// Clamps a stored value into the control's range, because assigning a Value outside
        /// Minimum..Maximum throws ArgumentOutOfRangeException. Example: a value above Maximum
        /// shows as Maximum, and it is saved that way on OK.
        /// </summary>
        private static decimal Limited(NumericUpDown number, double value)
        {
            return Math.Min(number.Maximum, Math.Max(number.Minimum, (decimal)value));
        }
        /// <summary>
        /// The lists are filled before any stored index is assigned, because a SelectedIndex at or
        /// beyond Items.Count throws ArgumentOutOfRangeException. A condition without comparison
        /// shows as Rpm.
        /// </summary>
        private void DDULedConfigurationEdit_Load(object sender, EventArgs e)
        {
            ConditionPSE condition = ledCondition.Condition ?? new ConditionPSE { DataItem = DataItemPSE.Rpm };
            // The values are boxed enums, so assigning SelectedItem = condition.DataItem finds the
            // matching item by equality.
            object[] dataItems = Enum.GetValues(typeof(DataItemPSE)).Cast<object>().ToArray();
            // The criteria lists hold description strings, not enum values, so they are read and
            // set by index instead.
            object[] criterias = Enum.GetValues(typeof(CriteriaPSE)).Cast<CriteriaPSE>().Select(c => (object)DDUConfig.Describe(c)).ToArray();
            // Removes the designer's placeholder items before the real ones are added.
            foreach (ComboBox comboBox in new[] { cmbData, cmbData2, cmbCriteria1, cmbCriteria2, cmbLogicOp, cmbBlinking })
            {
                comboBox.Items.Clear();
            }
            // Format changes only the shown text; the items stay DataItemPSE values for
            // SelectedDataItem.
            cmbData.Format += (s, a) => a.Value = DDUConfig.Describe((DataItemPSE)a.ListItem);
            cmbData2.Format += (s, a) => a.Value = DDUConfig.Describe((DataItemPSE)a.ListItem);
            cmbData.Items.AddRange(dataItems);
            cmbData2.Items.AddRange(dataItems);
            cmbCriteria1.Items.AddRange(criterias);
            cmbCriteria2.Items.AddRange(criterias);
            cmbLogicOp.Items.AddRange(Enum.GetNames(typeof(LogicOperatorPSE)));
            cmbBlinking.Items.AddRange(Enum.GetNames(typeof(BlinkingPSE)));
            // The enums' values are the list indexes.
            cmbBlinking.SelectedIndex = (int)ledCondition.Blinking;
            // Setting these fires cmbData_SelectedIndexChanged, which rebuilds cmbUnits. The units
            // index is therefore restored only after the data items are set.
            cmbData.SelectedItem = condition.DataItem;
            // Also fires cmbData2's handler, which refills cmbUnits2 before its index is restored.
            cmbData2.SelectedItem = condition.DataItem2;
            // Fires cmbLogicOp_SelectedIndexChanged, which enables or disables the second group.
            cmbLogicOp.SelectedIndex = (int)condition.LogicOperator;
            cmbCriteria1.SelectedIndex = (int)condition.Criteria1;
            cmbCriteria2.SelectedIndex = (int)condition.Criteria2;
            cmbUnits.SelectedIndex = SelectedUnitIndex(cmbUnits, condition.Unit);
            cmbUnits2.SelectedIndex = SelectedUnitIndex(cmbUnits2, condition.Unit2);
            numCriteriaValue1.Value = Limited(numCriteriaValue1, condition.CriteriaValue1);
            numCriteriaValue2.Value = Limited(numCriteriaValue2, condition.CriteriaValue2);
            // FromArgb with three values gives an opaque colour. From here on, pnlColor.BackColor
            // is where the chosen colour lives until SaveSettings reads it.
            pnlColor.BackColor = Color.FromArgb(ledCondition.Red, ledCondition.Green, ledCondition.Blue);
            ShowOrHideControls();
            // Set last so that selection changes during Load, such as cmbBlinking's, send no
            // preview to the unit.
            updateLed = true;
        }
        /// <summary>
        /// Copies the controls into settings. Both data lists hold DataItemPSE items with a
        /// selection once the dialog has loaded.
        /// </summary>
        public void SaveSettings(DduLedConditionSettings settings)
        {
            // Index to enum, the reverse of the mapping used in Load.
            settings.Blinking = (BlinkingPSE)cmbBlinking.SelectedIndex;
            // Disabled second-criterion controls are saved as well, so their values survive while
            // the operator turns them off.
            settings.Condition = new ConditionPSE
            {
                DataItem = SelectedDataItem(cmbData),
                Criteria1 = (CriteriaPSE)cmbCriteria1.SelectedIndex,
                CriteriaValue1 = (double)numCriteriaValue1.Value,
                Unit = (string)cmbUnits.SelectedItem,
                LogicOperator = (LogicOperatorPSE)cmbLogicOp.SelectedIndex,
                DataItem2 = SelectedDataItem(cmbData2),
                Criteria2 = (CriteriaPSE)cmbCriteria2.SelectedIndex,
                CriteriaValue2 = (double)numCriteriaValue2.Value,
                Unit2 = (string)cmbUnits2.SelectedItem
            };
            // Only R, G and B are stored; the alpha channel is dropped.
            settings.Red = pnlColor.BackColor.R;
            settings.Green = pnlColor.BackColor.G;
            settings.Blue = pnlColor.BackColor.B;
        }
        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowOrHideControls();
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveSettings(ledCondition);
            // Setting DialogResult closes the modal dialog, after the condition has already been
            // written.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Mouse cursor enters in color panel area. Change the cursor to indicate that this panel is a button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            // Change cursor
            Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Mouse cursor left color panel area. Change the cursor to its default operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            // Change cursor
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Open color selection dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click opens the picker. Any other button resets the colour to black.
            if (e.Button == MouseButtons.Left)
            {
                using (ColorDialog colorDialog = new ColorDialog())
                {
                    colorDialog.Color = pnlColor.BackColor;
                    if (colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        pnlColor.BackColor = colorDialog.Color;
                        // The preview is sent only when the colour dialog returns OK.
                        UpdateLed();
                    }
                }
            }
            else
            {
                pnlColor.BackColor = Color.Black;
                UpdateLed();
            }
        }
        /// <summary>
        /// Actively refreshes the shiftlight led chain based on current settings.
        /// </summary>
        private void UpdateLed()
        {
            if (updateLed && dduConfigurationScreen != null)
            {
                // Sends the current colour together with the selected blink mode.
                dduConfigurationScreen.SetShiftLightLed(ledIndex, pnlColor.BackColor, (BlinkingPSE)cmbBlinking.SelectedIndex);
            }
        }
        /// <summary>
        /// Logical operator index 0 turns the second criterion off; any non-zero index turns it on,
        /// because Convert.ToBoolean maps non-zero to true.
        /// </summary>
        private void ShowOrHideControls()
        {
            // Example: index 0 gives false and disables the group; index 1 or 2 gives true.
            bool enableSecondGroup = Convert.ToBoolean(cmbLogicOp.SelectedIndex);
            lblIs2.Enabled = enableSecondGroup;
            cmbData2.Enabled = enableSecondGroup;
            cmbCriteria2.Enabled = enableSecondGroup;
            cmbUnits2.Enabled = enableSecondGroup;
            numCriteriaValue2.Enabled = enableSecondGroup;
            cmbData2.Enabled = enableSecondGroup;
            lblBlinking.Enabled = enableSecondGroup;
        }
        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Previews the new blink mode. It does nothing until Load has finished.
            UpdateLed();
        }
        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataItemPSE dataItem = SelectedDataItem(cmbData);
            // Clear also resets the units selection, so an index must be assigned again after the
            // refill.
            cmbUnits.Items.Clear();
            cmbUnits.Items.AddRange(GetDataItemUnits(dataItem).ToArray());
            // Index 0 is the data item's own unit. The unit list must not be empty, because
            // SelectedIndex 0 on an empty list throws ArgumentOutOfRangeException.
            cmbUnits.SelectedIndex = 0;
        }
        private void cmbData2_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataItemPSE dataItem = SelectedDataItem(cmbData2);
            cmbUnits2.Items.Clear();
            cmbUnits2.Items.AddRange(GetDataItemUnits(dataItem).ToArray());
            // Same refill for the second criterion; the same rule applies to an empty unit list.
            cmbUnits2.SelectedIndex = 0;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DDULedConfigurationEdit));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.lblIs = new System.Windows.Forms.Label();
            this.cmbCriteria1 = new System.Windows.Forms.ComboBox();
            this.numCriteriaValue1 = new System.Windows.Forms.NumericUpDown();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.cmbCriteria2 = new System.Windows.Forms.ComboBox();
            this.numCriteriaValue2 = new System.Windows.Forms.NumericUpDown();
            this.cmbLogicOp = new System.Windows.Forms.ComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblBlinking = new System.Windows.Forms.Label();
            this.cmbData2 = new System.Windows.Forms.ComboBox();
            this.lblIs2 = new System.Windows.Forms.Label();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(462, 102);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 36;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Location = new System.Drawing.Point(306, 72);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(130, 21);
            this.cmbBlinking.TabIndex = 38;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(310, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "DataItem Affecting LED";
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Items.AddRange(new object[] {
            "DataItem1",
            "DataItem2",
            "DataItem3"});
            this.cmbData.Location = new System.Drawing.Point(279, 23);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(157, 21);
            this.cmbData.TabIndex = 34;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // lblIs
            // 
            this.lblIs.AutoSize = true;
            this.lblIs.Location = new System.Drawing.Point(308, 45);
            this.lblIs.Name = "lblIs";
            this.lblIs.Size = new System.Drawing.Size(18, 13);
            this.lblIs.TabIndex = 1;
            this.lblIs.Text = "Is";
            // 
            // cmbCriteria1
            // 
            this.cmbCriteria1.AllowDrop = true;
            this.cmbCriteria1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1.FormattingEnabled = true;
            this.cmbCriteria1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmbCriteria1.Items.AddRange(new object[] {
            "",
            ">",
            "<",
            "=",
            ">=",
            "<=",
            "++",
            "--"});
            this.cmbCriteria1.Location = new System.Drawing.Point(332, 41);
            this.cmbCriteria1.Name = "cmbCriteria1";
            this.cmbCriteria1.Size = new System.Drawing.Size(70, 21);
            this.cmbCriteria1.TabIndex = 32;
            // 
            // numCriteriaValue1
            // 
            this.numCriteriaValue1.Location = new System.Drawing.Point(427, 42);
            this.numCriteriaValue1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numCriteriaValue1.Name = "numCriteriaValue1";
            this.numCriteriaValue1.Size = new System.Drawing.Size(43, 20);
            this.numCriteriaValue1.TabIndex = 39;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(465, 42);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(71, 21);
            this.cmbUnits.TabIndex = 40;
            // 
            // cmbCriteria2
            // 
            this.cmbCriteria2.AllowDrop = true;
            this.cmbCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2.FormattingEnabled = true;
            this.cmbCriteria2.Items.AddRange(new object[] {
            "",
            ">",
            "<",
            "=",
            ">=",
            "<=",
            "++",
            "--"});
            this.cmbCriteria2.Location = new System.Drawing.Point(332, 122);
            this.cmbCriteria2.Name = "cmbCriteria2";
            this.cmbCriteria2.Size = new System.Drawing.Size(70, 21);
            this.cmbCriteria2.TabIndex = 41;
            // 
            // numCriteriaValue2
            // 
            this.numCriteriaValue2.Location = new System.Drawing.Point(427, 123);
            this.numCriteriaValue2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numCriteriaValue2.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.numCriteriaValue2.Name = "numCriteriaValue2";
            this.numCriteriaValue2.Size = new System.Drawing.Size(43, 20);
            this.numCriteriaValue2.TabIndex = 42;
            // 
            // cmbLogicOp
            // 
            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.FormattingEnabled = true;
            this.cmbLogicOp.Location = new System.Drawing.Point(279, 95);
            this.cmbLogicOp.Name = "cmbLogicOp";
            this.cmbLogicOp.Size = new System.Drawing.Size(157, 21);
            this.cmbLogicOp.TabIndex = 44;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 7);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(32, 13);
            this.lblColor.TabIndex = 45;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.Red;
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor.Location = new System.Drawing.Point(12, 23);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(261, 21);
            this.pnlColor.TabIndex = 46;
            this.pnlColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblBlinking
            // 
            this.lblBlinking.AutoSize = true;
            this.lblBlinking.Location = new System.Drawing.Point(13, 76);
            this.lblBlinking.Name = "lblBlinking";
            this.lblBlinking.Size = new System.Drawing.Size(244, 13);
            this.lblBlinking.TabIndex = 47;
            this.lblBlinking.Text = "LED Blinking Settings When Second Condition is Met";
            // 
            // cmbData2
            // 
            this.cmbData2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData2.FormattingEnabled = true;
            this.cmbData2.Items.AddRange(new object[] {
            "DataItem1",
            "DataItem2",
            "DataItem3"});
            this.cmbData2.Location = new System.Drawing.Point(279, 149);
            this.cmbData2.Name = "cmbData2";
            this.cmbData2.Size = new System.Drawing.Size(157, 21);
            this.cmbData2.TabIndex = 52;
            this.cmbData2.SelectedIndexChanged += new System.EventHandler(this.cmbData2_SelectedIndexChanged);
            // 
            // lblIs2
            // 
            this.lblIs2.AutoSize = true;
            this.lblIs2.Location = new System.Drawing.Point(308, 126);
            this.lblIs2.Name = "lblIs2";
            this.lblIs2.Size = new System.Drawing.Size(18, 13);
            this.lblIs2.TabIndex = 51;
            this.lblIs2.Text = "Is";
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Location = new System.Drawing.Point(464, 123);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(70, 21);
            this.cmbUnits2.TabIndex = 53;
            // 
            // DDULedConfigurationEdit
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(545, 134);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.cmbLogicOp);
            this.Controls.Add(this.numCriteriaValue2);
            this.Controls.Add(this.cmbCriteria2);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.numCriteriaValue1);
            this.Controls.Add(this.cmbCriteria1);
            this.Controls.Add(this.lblIs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.cmbBlinking);
            this.Controls.Add(this.lblBlinking);
            this.Controls.Add(this.cmbData2);
            this.Controls.Add(this.cmbUnits2);
            this.Controls.Add(this.lblIs2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDULedConfigurationEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GT500 Led Configuration";
            this.Load += new System.EventHandler(this.DDULedConfigurationEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this field here, so it stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.Label lblIs;
        private System.Windows.Forms.ComboBox cmbCriteria1;
        private System.Windows.Forms.NumericUpDown numCriteriaValue1;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.ComboBox cmbCriteria2;
        private System.Windows.Forms.NumericUpDown numCriteriaValue2;
        private System.Windows.Forms.ComboBox cmbLogicOp;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblColor;
        /// <summary>
        /// Clicking it picks the colour, and its BackColor holds the colour being edited.
        /// </summary>
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label lblBlinking;
        private System.Windows.Forms.ComboBox cmbBlinking;
        private System.Windows.Forms.ComboBox cmbData2;
        private System.Windows.Forms.Label lblIs2;
        private System.Windows.Forms.ComboBox cmbUnits2;
    }
}
