/*
 * Edits one LED condition in a modal form. Load fills both data boxes with wrapped data items and,
 * for an existing condition, sets every control from its stored values. Selection handlers rebuild
 * the unit lists and show the second comparison row only while "and" is picked. OK copies the
 * controls into a condition through SaveSettings and returns DialogResult.OK, after which the list
 * form reloads its rows. Nothing here uploads. Changes stay in the in-memory settings objects
 * until the list form's OK sends them.
 */
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.ZenteVel.GPX
{
    /// <summary>
    /// Edits one LED condition. With LedCondition set it writes into that object; without one it
    /// builds a new condition and inserts it into Config.Settings[4].
    /// </summary>
    class DDULedConfigurationEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null selects the new-condition path in both the Load handler and btnOk_Click.
        /// </summary>
        private DduLedConditionSettings ledCondition;
        /// <summary>
        /// SaveSettings copies this into Order, so a caller that never sets LedIndex stores Order
        /// 0.
        /// </summary>
        private byte ledIndex;
        /// <summary>
        /// Read only by the new-condition path in btnOk_Click, to reach Config.Settings.
        /// </summary>
        private DDUConfig dduConfigScreen;
        /// <summary>
        /// Gates every UpdateLed call from the selection handlers. It is set to true in the
        /// constructor and again at the end of Load, so the handlers call UpdateLed while Load
        /// restores values too.
        /// </summary>
        private bool updateLed;

        public DduLedConditionSettings LedCondition { get { return ledCondition; } set { ledCondition = value; } }
        public byte LedIndex { get { return ledIndex; } set { ledIndex = value; } }
        public DDUConfig DduConfigScreen { get { return dduConfigScreen; } set { dduConfigScreen = value; } }

        public DDULedConfigurationEdit()
        {
            InitializeComponent();
            updateLed = true;
        }

        /// <summary>
        /// Throws NullReferenceException when nothing is selected or the item is not a
        /// DataItemWrapper.
        /// </summary>
        private DataItemPSE SelectedDataItem(System.Windows.Forms.ComboBox cmb)
        {
            // Item must hold a DataItemPSE, or the cast throws InvalidCastException.
            return (DataItemPSE)(cmb.SelectedItem as DataItemWrapper).Item;
        }

        /// <summary>
        /// Builds the unit choices for one data item. The result feeds cmbUnits or cmbUnits2, and
        /// alt_units is passed on only when it is non-empty.
        /// </summary>
        private static IEnumerable<string> GetDataItemUnits(DataItemPSE dataItem)
        {
            // The list always starts with "None", so a count of 2 later means exactly one unit was
            // added.
            var list = new List<string>() { "None" };

            list.AddITemIfNotEmpty(dataItem.units);
            if (!String.IsNullOrEmpty(dataItem.alt_units))
                list.AddITemIfNotEmpty(dataItem.alt_units);

            return list;
        }

        /// <summary>
        /// Matches by name rather than by reference, because the stored Data1/Data2 need not be the
        /// instances in the list. Null data or no match leaves the selection as it was, and the
        /// method returns -1 when nothing is selected.
        /// </summary>
        private int SelectedDataItemIndex(ComboBox comboBox, DataItemPSE data)
        {
            // With no stored item, the current selection is kept, which is -1 on a freshly loaded
            // form.
            if (data == null)
                return comboBox.SelectedIndex;

            var items = comboBox.Items;

            // Linear scan that stops at the first wrapper whose name is equal, compared ordinally
            // with ==.
            for (int i = 0; i < items.Count; i++)
            {
                var wrapper = items[i] as DataItemWrapper;
                if (wrapper != null && ((DataItemPSE)wrapper.Item).name == data.name)
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
            // Both callers in Load ignore this value.
            return comboBox.SelectedIndex;
        }

        private void DDULedConfigurationEdit_Load(object sender, EventArgs e)
        {
            // The first box gets nine angle items ahead of PSE.Data, the second only three.
            // Selection is restored by name, so on a name clash the first match wins.
            var items = cmbData.Items;
            // Items are added before DisplayMember and ValueMember are set. Each box gets its own
            // wrapper instances, so the two boxes share no list objects.
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.SecondsAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.SecondsBowAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.SecondsAlignmentAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.MinutesAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.MinutesBowAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.MinutesAlignmentAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.HoursAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.HoursBowAngle));
            items.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.HoursAlignmentAngle));

            // The foreach casts every element of PSE.Data to DataItemPSE, so an element of another
            // type throws InvalidCastException here.
            foreach (DataItemPSE d in PSE.Data)
                items.Add(new DataItemWrapper(d));

            var itemsDataCmb2 = cmbData2.Items;
            itemsDataCmb2.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.SecondsAngle));
            itemsDataCmb2.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.MinutesAngle));
            itemsDataCmb2.Add(new DataItemWrapper(PrecisionSimEngineeringPlugin.HoursAngle));

            foreach (DataItemPSE d in PSE.Data)
                itemsDataCmb2.Add(new DataItemWrapper(d));

            // "Name" and "Item" are DataItemWrapper property names looked up by string, so
            // renaming those properties breaks the display without a compile error.
            cmbData.DisplayMember = "Name";
            cmbData.ValueMember = "Item";

            cmbData.EnableAutoCompletionFilter();

            cmbData2.DisplayMember = "Name";
            cmbData2.ValueMember = "Item";

            cmbData2.EnableAutoCompletionFilter();

            // For a new condition every box stays unselected, so SaveSettings later skips the data
            // fields until the user picks them.
            if (ledCondition != null)
            {

                // Selecting the data item first raises cmbData_SelectedIndexChanged, which refills
                // the unit list. The unit boxes are set below, after their items exist.
                SelectedDataItemIndex(cmbData, ledCondition.Data1);
                SelectedDataItemIndex(cmbData2, ledCondition.Data2);

                cmbCriteria1.SelectItem(ledCondition.Criteria1);
                cmbCriteria2.SelectItem(ledCondition.Criteria2);
                cmbLogicOp.SelectItem(ledCondition.LogicOperator);
                cmbUnits.SelectItem(ledCondition.Criteria1Units);
                cmbUnits2.SelectItem(ledCondition.Criteria2Units);

                // Only the first colour is shown. With a null or empty array the panel keeps its
                // designer back colour.
                if (ledCondition.Color != null && ledCondition.Color.Length > 0)
                    pnlColor.BackColor = ledCondition.Color[0];

                // The range is widened before Value is set, because NumericUpDown throws
                // ArgumentOutOfRangeException outside Minimum..Maximum and the designer range is
                // only ±2147483647. The double-to-decimal cast still throws OverflowException for
                // NaN, infinity or values beyond the decimal range.
                numCriteriaValue1.Minimum = Decimal.MinValue;
                numCriteriaValue2.Minimum = Decimal.MinValue;
                numCriteriaValue1.Maximum = Decimal.MaxValue;
                numCriteriaValue2.Maximum = Decimal.MaxValue;

                numCriteriaValue1.Value = (decimal)ledCondition.CriteriaValue1;

                numCriteriaValue2.Value = (decimal)ledCondition.CriteriaValue2;

                // Already true from the constructor, so restoring the controls above has run
                // UpdateLed on every raised selection change.
                updateLed = true;
            }
        }

        /// <summary>
        /// Action is always reset to 0, and Color is always replaced with a single-entry array.
        /// Data fields are written only for a selected, non-"None" item; otherwise an existing
        /// condition keeps its old values.
        /// </summary>
        public void SaveSettings(DduLedConditionSettings settings)
        {
            settings.Action = 0;

            // SelectedIndex is -1 when nothing is picked, which leaves an existing condition's
            // Data1 fields unchanged.
            if (cmbData.SelectedIndex >= 0)
            {
                var item1 = cmbData.SelectedItem as DataItemWrapper;
                if (item1 != null && item1.Name != "None" && cmbCriteria1.SelectedItem != null && cmbUnits.SelectedItem != null)
                {
                    // Stores the list's own DataItemPSE instance. That is why
                    // SelectedDataItemIndex matches stored items by name and not by reference.
                    settings.Data1 = (DataItemPSE)item1.Item;
                    // Criterion and unit must both be selected, or the row is not saved. The criteria
                    // boxes are Sorted, so their display order differs from the designer list. The
                    // stored value is the symbol text itself.
                    settings.Criteria1 = cmbCriteria1.SelectedItem.ToString();
                    settings.Criteria1Units = cmbUnits.SelectedItem.ToString();
                    // The decimal-to-double cast can round. With DecimalPlaces set to 1, a value
                    // such as 12.5 comes back exactly.
                    settings.CriteriaValue1 = (double)numCriteriaValue1.Value;
                }
            }

            // Visibility is not checked, so a second row selected earlier is still saved after the
            // operator is switched back to the empty item.
            if (cmbData2.SelectedIndex >= 0)
            {
                var item2 = cmbData2.SelectedItem as DataItemWrapper;
                if (item2 != null && item2.Name != "None" && cmbCriteria2.SelectedItem != null && cmbUnits2.SelectedItem != null)
                {
                    settings.Data2 = (DataItemPSE)item2.Item;
                    settings.Criteria2 = cmbCriteria2.SelectedItem.ToString();
                    settings.Criteria2Units = cmbUnits2.SelectedItem.ToString();
                    settings.CriteriaValue2 = (double)numCriteriaValue2.Value;
                }
            }

            // The stored operator is the item text. The text of index 1 is also what
            // ShowOrHideControls compares against.
            if (cmbLogicOp.SelectedIndex >= 0)
                settings.LogicOperator = cmbLogicOp.SelectedItem.ToString();

            // A fresh one-element array each time, so any earlier array the condition held is
            // replaced, not modified.
            settings.Color = new System.Drawing.Color[] { pnlColor.BackColor };
            // ledIndex is already a byte, so the cast changes nothing. For the list form's edit
            // path, which never sets LedIndex, this writes 0.
            settings.Order = (byte)ledIndex;
        }

        /// <summary>
        /// Shared by cmbCriteria1, cmbCriteria2, cmbUnits, cmbUnits2 and cmbLogicOp through the
        /// designer.
        /// </summary>
        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before UpdateLed, so the second row's visibility already matches the operator
            // when UpdateLed is called.
            ShowOrHideControls();

            if (updateLed)
                UpdateLed();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // ledIndex is a byte, so the second test is always true and only a null ledCondition
            // selects the insert path.
            if (ledCondition != null && ledIndex >= 0)
                SaveSettings(ledCondition);
            else
            {
                // Assumes slot 4 holds a DduLedSettings; otherwise the cast yields null and Insert
                // throws. Position 0 does not persist, because the list view re-sorts on reload.
                var conditions = dduConfigScreen.Config.Settings[4] as DduLedSettings;

                var condition = new DduLedConditionSettings();

                // Fields the form leaves unset keep whatever DduLedConditionSettings' constructor
                // gives them.
                SaveSettings(condition);

                // LedCondition is not assigned on this path, so it is still null after the form
                // closes.
                conditions.Conditions.Insert(0, condition);
            }

            // The designer also gives btnOk DialogResult.OK. Setting it here closes the modal form
            // once the save above has finished.
            DialogResult = DialogResult.OK;
        }

        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            // A sunken border marks the colour swatch as clickable while the pointer is over it.
            // MouseLeave restores the designer's single border.
            pnlColor.BorderStyle = BorderStyle.Fixed3D;
        }

        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            pnlColor.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pnlColor_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void UpdateLed()
        {
        }

        private void ShowOrHideControls()
        {
            // Index 1 must stay "and": the second comparison row shows only while that item is
            // selected, and the empty item hides it.
            var op1 = cmbLogicOp.SelectedItem != null && String.Equals(cmbLogicOp.Items[1].ToString(), cmbLogicOp.SelectedItem.ToString());

            // The second label, data, criterion, unit and value controls toggle together.
            // cmbLogicOp itself stays visible.
            lblIs2.Visible = op1;
            cmbData2.Visible = op1;
            cmbCriteria2.Visible = op1;
            cmbUnits2.Visible = op1;
            numCriteriaValue2.Visible = op1;
        }

        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SaveSettings does not read cmbBlinking, so this choice only reaches UpdateLed.
            if (updateLed)
                UpdateLed();
        }

        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while nothing is picked. In that case only UpdateLed runs.
            if (cmbData.SelectedItem != null)
            {
                DataItemWrapper dataItemWrapper = cmbData.SelectedItem as DataItemWrapper;
                if (dataItemWrapper != null && dataItemWrapper.Name != "None")
                {
                    var data = (DataItemPSE)(dataItemWrapper.Item);

                    // Picking "None" skips this block, so the units list from the previous item
                    // stays.
                    cmbUnits.Items.Clear();
                    // ToArray<object> is needed because AddRange takes an object array, not a
                    // sequence of strings.
                    cmbUnits.Items.AddRange(GetDataItemUnits(data).ToArray<object>());

                    // Preselects the single unit. If only units "km/h" was added, the list is
                    // ["None", "km/h"] and index 1 is chosen; otherwise "None" stays selected.
                    if (cmbUnits.Items.Count == 2)
                        cmbUnits.SelectedIndex = 1;
                    else
                        cmbUnits.SelectedIndex = 0;
                }
            }

            // Runs for "None" and for no selection as well, not only after a unit list rebuild.
            if (updateLed)
                UpdateLed();
        }

        /// <summary>
        /// Mirrors cmbData_SelectedIndexChanged for the second comparison row, using cmbUnits2 and
        /// the same "None" and two-item rules.
        /// </summary>
        private void cmbData2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbData2.SelectedItem != null)
            {
                DataItemWrapper dataItem2Wrapper = cmbData2.SelectedItem as DataItemWrapper;
                if (dataItem2Wrapper != null && dataItem2Wrapper.Name != "None")
                {
                    var data2 = (DataItemPSE)(dataItem2Wrapper.Item);

                    cmbUnits2.Items.Clear();
                    cmbUnits2.Items.AddRange(GetDataItemUnits(data2).ToArray<object>());

                    if (cmbUnits2.Items.Count == 2)
                        cmbUnits2.SelectedIndex = 1;
                    else
                        cmbUnits2.SelectedIndex = 0;
                }
            }

            if (updateLed)
                UpdateLed();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never assigns it, so only the base
            // disposal runs.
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
            this.label1 = new System.Windows.Forms.Label();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.lblIs = new System.Windows.Forms.Label();
            this.cmbCriteria1 = new System.Windows.Forms.ComboBox();
            this.numCriteriaValue1 = new System.Windows.Forms.NumericUpDown();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.cmbCriteria2 = new System.Windows.Forms.ComboBox();
            this.numCriteriaValue2 = new System.Windows.Forms.NumericUpDown();
            this.cmbLogicOp = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblBlinking = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.cmbData2 = new System.Windows.Forms.ComboBox();
            this.lblIs2 = new System.Windows.Forms.Label();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "When";
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new System.Drawing.Point(47, 70);
            this.cmbData.MaxDropDownItems = 16;
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(139, 21);
            this.cmbData.TabIndex = 1;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // lblIs
            // 
            this.lblIs.AutoSize = true;
            this.lblIs.Location = new System.Drawing.Point(193, 74);
            this.lblIs.Name = "lblIs";
            this.lblIs.Size = new System.Drawing.Size(14, 13);
            this.lblIs.TabIndex = 2;
            this.lblIs.Text = "is";
            // 
            // cmbCriteria1
            // 
            this.cmbCriteria1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria1.FormattingEnabled = true;
            this.cmbCriteria1.Items.AddRange(new object[] {
            "=",
            "≠",
            "<",
            "≤",
            ">",
            "≥"});
            this.cmbCriteria1.Location = new System.Drawing.Point(207, 70);
            this.cmbCriteria1.Name = "cmbCriteria1";
            this.cmbCriteria1.Size = new System.Drawing.Size(39, 21);
            this.cmbCriteria1.Sorted = true;
            this.cmbCriteria1.TabIndex = 3;
            this.cmbCriteria1.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // numCriteriaValue1
            // 
            this.numCriteriaValue1.DecimalPlaces = 1;
            this.numCriteriaValue1.Location = new System.Drawing.Point(252, 71);
            this.numCriteriaValue1.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numCriteriaValue1.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
            this.numCriteriaValue1.Name = "numCriteriaValue1";
            this.numCriteriaValue1.Size = new System.Drawing.Size(69, 20);
            this.numCriteriaValue1.TabIndex = 4;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(327, 70);
            this.cmbUnits.MaxDropDownItems = 16;
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits.TabIndex = 5;
            this.cmbUnits.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // cmbCriteria2
            // 
            this.cmbCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2.FormattingEnabled = true;
            this.cmbCriteria2.Items.AddRange(new object[] {
            "=",
            "≠",
            "<",
            "≤",
            ">",
            "≥"});
            this.cmbCriteria2.Location = new System.Drawing.Point(599, 70);
            this.cmbCriteria2.Name = "cmbCriteria2";
            this.cmbCriteria2.Size = new System.Drawing.Size(39, 21);
            this.cmbCriteria2.Sorted = true;
            this.cmbCriteria2.TabIndex = 7;
            this.cmbCriteria2.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // numCriteriaValue2
            // 
            this.numCriteriaValue2.DecimalPlaces = 1;
            this.numCriteriaValue2.Location = new System.Drawing.Point(644, 71);
            this.numCriteriaValue2.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numCriteriaValue2.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
            this.numCriteriaValue2.Name = "numCriteriaValue2";
            this.numCriteriaValue2.Size = new System.Drawing.Size(69, 20);
            this.numCriteriaValue2.TabIndex = 8;
            // 
            // cmbLogicOp
            // 
            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.FormattingEnabled = true;
            this.cmbLogicOp.Items.AddRange(new object[] {
            "",
            "and"});
            this.cmbLogicOp.Location = new System.Drawing.Point(394, 70);
            this.cmbLogicOp.Name = "cmbLogicOp";
            this.cmbLogicOp.Size = new System.Drawing.Size(198, 21);
            this.cmbLogicOp.TabIndex = 6;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(311, 148);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 25);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(471, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(6, 101);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(33, 13);
            this.lblColor.TabIndex = 11;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Location = new System.Drawing.Point(47, 101);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(24, 24);
            this.pnlColor.TabIndex = 12;
            this.pnlColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblBlinking
            // 
            this.lblBlinking.AutoSize = true;
            this.lblBlinking.Location = new System.Drawing.Point(6, 31);
            this.lblBlinking.Name = "lblBlinking";
            this.lblBlinking.Size = new System.Drawing.Size(75, 13);
            this.lblBlinking.TabIndex = 13;
            this.lblBlinking.Text = "Blinking State:";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Items.AddRange(new object[] {
            "Do not blink",
            "4 seconds on, 4 seconds off",
            "2 seconds on, 2 seconds off",
            "1 second on, 1 second off",
            "0.8 seconds on, 0.2 seconds off"});
            this.cmbBlinking.Location = new System.Drawing.Point(88, 27);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(201, 21);
            this.cmbBlinking.TabIndex = 0;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // cmbData2
            // 
            this.cmbData2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData2.FormattingEnabled = true;
            this.cmbData2.Location = new System.Drawing.Point(436, 96);
            this.cmbData2.MaxDropDownItems = 16;
            this.cmbData2.Name = "cmbData2";
            this.cmbData2.Size = new System.Drawing.Size(156, 21);
            this.cmbData2.TabIndex = 14;
            this.cmbData2.Visible = false;
            this.cmbData2.SelectedIndexChanged += new System.EventHandler(this.cmbData2_SelectedIndexChanged);
            // 
            // lblIs2
            // 
            this.lblIs2.AutoSize = true;
            this.lblIs2.Location = new System.Drawing.Point(598, 100);
            this.lblIs2.Name = "lblIs2";
            this.lblIs2.Size = new System.Drawing.Size(14, 13);
            this.lblIs2.TabIndex = 15;
            this.lblIs2.Text = "is";
            this.lblIs2.Visible = false;
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Location = new System.Drawing.Point(716, 97);
            this.cmbUnits2.MaxDropDownItems = 16;
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits2.TabIndex = 16;
            this.cmbUnits2.Visible = false;
            this.cmbUnits2.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // DDULedConfigurationEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 182);
            this.Controls.Add(this.lblIs2);
            this.Controls.Add(this.cmbUnits2);
            this.Controls.Add(this.cmbData2);
            this.Controls.Add(this.lblBlinking);
            this.Controls.Add(this.cmbBlinking);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cmbLogicOp);
            this.Controls.Add(this.numCriteriaValue2);
            this.Controls.Add(this.cmbCriteria2);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.numCriteriaValue1);
            this.Controls.Add(this.cmbCriteria1);
            this.Controls.Add(this.lblIs);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.label1);
            this.Name = "DDULedConfigurationEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure LED";
            this.Load += new System.EventHandler(this.DDULedConfigurationEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Left null. The form's controls are disposed through the Controls collection by
        /// base.Dispose, not through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds DataItemWrapper items whose Item is a DataItemPSE. Both SaveSettings and
        /// SelectedDataItemIndex depend on that cast.
        /// </summary>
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
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label lblBlinking;
        private System.Windows.Forms.ComboBox cmbBlinking;
        private System.Windows.Forms.ComboBox cmbData2;
        private System.Windows.Forms.Label lblIs2;
        private System.Windows.Forms.ComboBox cmbUnits2;
    }
}
