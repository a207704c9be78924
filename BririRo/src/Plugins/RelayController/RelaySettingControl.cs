/*
 * Edits one relay's switching rule as a single row. The row holds the data item that drives the
 * relay, a first condition with a value and unit, an optional logic operator with a second
 * condition and value, and a Test button that opens the tune and adjust window and sends values to
 * the board. The constructor fills the fixed combo lists. Initialize loads one RelaySetting into
 * the controls and keeps it. Save builds a new RelaySetting from the controls plus the kept
 * setting. Changing the data item switches the row between a numeric mode and an on/off mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.RelayController
{
    internal class RelaySettingControl : System.Windows.Forms.UserControl
    {
        bool _Alternate = true;
        RelayControllerPlugin _Plugin;
        string _SerialNumber;
        
        /// <summary>
        /// The setting passed to Initialize. Save copies its untouched fields, and the Test button
        /// writes tune and adjust values into it, so neither may run before Initialize.
        /// </summary>
        RelaySetting settings;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.NumericUpDown txtCriteriaValue;
        private System.Windows.Forms.ComboBox cmbCriteria;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.ComboBox cmbLogicOp;
        private System.Windows.Forms.ComboBox cmbCriteria2;
        private System.Windows.Forms.NumericUpDown txtCriteriaValue2;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Button btnBlinking;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.CheckBox chkSwitchOnOffWithBririRo;
        
        public bool Alternate
        {
            get { return _Alternate; }
            set { _Alternate = value; }
        }

        public RelayControllerPlugin RelayControllerPlugin
        {
            get { return _Plugin; }
            set { _Plugin = value; }
        }

        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        public RelaySettingControl()
            : base()
        {
            InitializeComponent();
            LoadDataComboboxes();

            #region removed combo items that don't work (yet or at all)
            // LoadDataComboboxes must run first, because IndexOf returns -1 when BitTest is absent
            // and RemoveAt(-1) throws. After this removal, the second criteria list holds only
            // None.
            var idx = cmbCriteria.Items.IndexOf(CriteriaRelayController.BitTest);
            cmbCriteria.Items.RemoveAt(idx);
            idx = cmbCriteria2.Items.IndexOf(CriteriaRelayController.BitTest);
            cmbCriteria2.Items.RemoveAt(idx);
            #endregion

        }

        /// <summary>
        /// RelayControllerPlugin must be set before this call. Every relay data item is listed;
        /// those that carry a value (HasValue) get criteria and a unit.
        /// </summary>
        public void Initialize(RelaySetting relaySetting)
        {
            settings = relaySetting;

            // A null name shows a generated caption; for example, Order 3 gives "Relay 3
            // Settings". An empty name gives an empty label.
            lblName.Text = relaySetting.Name ?? string.Format("Relay {0} Settings", relaySetting.Order);

            // Enum.GetValues returns the members sorted by value, so the combo lists the data
            // items in that order.
            var dataItems = (DataItemsRelayController[])Enum.GetValues(typeof(DataItemsRelayController));

            foreach (var d in dataItems)
            {
                // Every entry offers only the unit "None", and this is the only place units come
                // from, so the unit combo never lists any other name.
                cmbData.Items.Add(new DataItemCombo()
                                  {
                                      DataItem = d,
                                      DisplayName = d.ToString(),
                                      ShowCriteria = HasValue(d),
                                      Units = new[] { UnitsRelayController.None.ToString() },
                                      ShowUnit = HasValue(d)
                                  });
            }

            // No entry matches when the stored Data is not a member of the enum. Nothing is then
            // selected, the unit list stays empty, and Save fails when it reads the null
            // selection.
            DataItemCombo selectedItem = cmbData.Items.Cast<DataItemCombo>().FirstOrDefault(dataItemCombo =>
                dataItemCombo.DataItem == relaySetting.Data);

            if (selectedItem != null)
            {
                // Selecting the item raises cmbData_SelectedIndexChanged, which resets the
                // criteria controls and the unit selection. That is why the unit and the stored
                // criteria are applied after this line.
                cmbData.SelectedItem = selectedItem;
                LoadUnitCombo(selectedItem, relaySetting);
            }

            // The row shows the stored criteria, so saving it unchanged keeps them.
            cmbCriteria.SelectedItem = relaySetting.Criteria;
            // The operator is set after the data handler has disabled the second condition. A
            // stored operator other than the default None changes the index, and
            // cmbLogicOp_SelectedIndexChanged re-enables the operator and second criteria combos.
            // A stored None leaves them disabled.
            cmbLogicOp.SelectedItem = relaySetting.Operator;
            cmbCriteria2.SelectedItem = relaySetting.Criteria2;
            SetValue(txtCriteriaValue, relaySetting.CriteriaValue);
            SetValue(txtCriteriaValue2, relaySetting.CriteriaValue2);
        }

        /// <summary>
        /// Items whose value the data carries as a number; the others are on/off.
        /// </summary>
        private static bool HasValue(DataItemsRelayController item)
        {
            // Any other kind makes ShowCriteria and ShowUnit false for that item, which puts the
            // row into on/off mode.
            return item.DbcType == DbcMetrics.DbcMetricKind.Byte || item.DbcType == DbcMetrics.DbcMetricKind.Int || item.DbcType == DbcMetrics.DbcMetricKind.Real;
        }

        /// <summary>
        /// Shows a stored value, widening the box's range when the value lies outside it.
        /// </summary>
        private static void SetValue(NumericUpDown box, double value)
        {
            // The range is widened before Value is assigned, because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside Minimum..Maximum. Example: Maximum
            // 100 and value 250 raise Maximum to 250 first. The decimal cast throws
            // OverflowException for NaN, infinity or magnitudes beyond decimal's range.
            box.Maximum = Math.Max(box.Maximum, (decimal)value);
            box.Minimum = Math.Min(box.Minimum, (decimal)value);
            box.Value = (decimal)value;
        }

        /// <summary>
        /// Builds a new RelaySetting from the row. MonitorAcc, the name, the hold time and the
        /// tune and adjust options are copied unchanged from the loaded settings. A data item must
        /// be selected.
        /// </summary>
        public RelaySetting Save()
        {
            RelaySetting retVal = new RelaySetting();

            retVal.MonitorAcc = settings.MonitorAcc;
            retVal.Operator = GetOperator();
            retVal.Criteria = GetCriteria(cmbCriteria);

            var item = (DataItemCombo)cmbData.SelectedItem;
            retVal.Data = item.DataItem;
            // The unit is kept only when the item carries a value and a unit is selected.
            // Otherwise it is "None".
            retVal.DisplayedUnit = HasValue(retVal.Data) && cmbUnits.SelectedItem != null ? cmbUnits.SelectedItem.ToString() : "None";
            // Only items that carry a value are converted. For example, 90 with "KPH" is
            // stored as 25.
            retVal.CriteriaValue = HasValue(retVal.Data) ? ConvertCriteriaValue((double)txtCriteriaValue.Value, retVal.DisplayedUnit) : (double)txtCriteriaValue.Value;

            // With no second condition, None is stored.
            retVal.Criteria2 = GetCriteria(cmbCriteria2);
            // Unlike the first value, the second value is stored as entered, with no unit
            // conversion.
            retVal.CriteriaValue2 = (double)(txtCriteriaValue2.Value);
            retVal.RelayHoldHighMs = settings.RelayHoldHighMs;

            retVal.Name = settings.Name;

            retVal.TuneOptions = settings.TuneOptions;
            retVal.AdjustOptions = settings.AdjustOptions;
            retVal.Adjust2Options = settings.Adjust2Options;

            return retVal;
        }

        /// <summary>
        /// Converts the entered value to the stored unit. For example, 75 "Percent" gives 0.75, 36
        /// "KPH" gives 10 and 22.37 "MPS" gives 10. "None" keeps the value; any other unit gives 0.
        /// </summary>
        internal static double ConvertCriteriaValue(double value, string unit)
        {
            double retVal;

            // Unit names are compared exactly and case-sensitively. "kph" or a null unit therefore
            // falls through to the final branch and gives 0.
            if (unit == "Percent")
                retVal = value / 100;
            else if (unit == "M_Per_S")
                retVal = value;
            else if (unit == "KPH")
                retVal = value / 3.6;
            else if (unit == "MPS")
                retVal = value / 2.237;
            else if (unit == "G")
                retVal = value;
            else if (unit == "Bit" || unit == "BitTest" || unit == "RPM" || unit == "None")
                retVal = value;
            else
                retVal = 0;

            return retVal;
        }

        private LogicOperatorRelayController GetOperator()
        {
            // An empty selection counts as None instead of failing the cast. Only
            // LogicOperatorRelayController values are ever added, so the cast matches every item.
            if (cmbLogicOp.SelectedItem == null) return LogicOperatorRelayController.None;

            return (LogicOperatorRelayController)cmbLogicOp.SelectedItem;
        }

        private static CriteriaRelayController GetCriteria(ComboBox cmb)
        {
            if (cmb.SelectedItem == null) return CriteriaRelayController.None;

            return (CriteriaRelayController)cmb.SelectedItem;
        }

        private void LoadUnitCombo(DataItemCombo selectedItem, RelaySetting relaySetting)
        {
            // Clearing first keeps units from an earlier call out of the list.
            cmbUnits.Items.Clear();
            cmbUnits.Items.AddRange(selectedItem.Units);

            // The stored unit is selected only when it is non-null and names a member of
            // UnitsRelayController. Otherwise the selection is cleared. The list holds strings, so
            // a match needs exactly the same name.
            if (cmbUnits.Visible)
                cmbUnits.SelectedItem = relaySetting.DisplayedUnit != null && Enum.IsDefined(typeof(UnitsRelayController), relaySetting.DisplayedUnit) ? relaySetting.DisplayedUnit : null;
        }

        private void LoadDataComboboxes()
        {
            // The combos hold boxed enum values. SelectedItem assignments elsewhere match them by
            // enum value, and the casts in GetOperator and GetCriteria depend on this.
            cmbLogicOp.Items.Add(LogicOperatorRelayController.None);
            cmbLogicOp.Items.Add(LogicOperatorRelayController.And);
            cmbLogicOp.Items.Add(LogicOperatorRelayController.Or);
            cmbLogicOp.Items.Add(LogicOperatorRelayController.Xor);

            cmbCriteria.Items.Add(CriteriaRelayController.None);
            cmbCriteria.Items.Add(CriteriaRelayController.GreaterThanEqual);
            cmbCriteria.Items.Add(CriteriaRelayController.SmallerThanEqual);
            cmbCriteria.Items.Add(CriteriaRelayController.GreaterThan);
            cmbCriteria.Items.Add(CriteriaRelayController.SmallerThan);
            cmbCriteria.Items.Add(CriteriaRelayController.Equals);
            cmbCriteria.Items.Add(CriteriaRelayController.NotEqual);
            cmbCriteria.Items.Add(CriteriaRelayController.BitTest);

            cmbCriteria2.Items.Add(CriteriaRelayController.None);
            // The second criteria list offers only None and BitTest, and the constructor then
            // removes BitTest.
            cmbCriteria2.Items.Add(CriteriaRelayController.BitTest);

            #region Defaults
            cmbLogicOp.SelectedItem = LogicOperatorRelayController.None;
            cmbCriteria.SelectedItem = CriteriaRelayController.None;
            cmbCriteria2.SelectedItem = CriteriaRelayController.None;

            // The first value starts capped at 100, the same as the designer value. The data
            // handler later switches this cap between 100 and 1.
            txtCriteriaValue.Maximum = 100;
            #endregion
        }

        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items without a value (ShowCriteria false) put the row into on/off mode: the first
            // criteria is forced to BitTest, and the value box is capped at 1 and disabled. Items
            // with a value enable criteria, allow values up to 100 and clear the unit selection.
            if (cmbData.SelectedItem == null) return;

            DataItemCombo dataItemCombo = (DataItemCombo)cmbData.SelectedItem;
            cmbCriteria.Enabled = dataItemCombo.ShowCriteria;
            cmbUnits.Enabled = dataItemCombo.ShowUnit;
            // The operator and second criteria are disabled on every data change. Only
            // cmbLogicOp_SelectedIndexChanged enables them again.
            cmbCriteria2.Enabled = false;
            cmbLogicOp.Enabled = false;

            if (!dataItemCombo.ShowCriteria)
            {
                cmbCriteria.Enabled = dataItemCombo.ShowCriteria;
                cmbCriteria.SelectedItem = CriteriaRelayController.BitTest;

                cmbUnits.Enabled = dataItemCombo.ShowCriteria;
                // When UnitsRelayController has a member whose value is 0, that member's name is
                // selected; Enum.Parse accepts the numeric string "0". Otherwise the selection is
                // cleared.
                cmbUnits.SelectedItem = Enum.IsDefined(typeof(UnitsRelayController), 0)
                    ? Enum.Parse(typeof(UnitsRelayController), "0").ToString()
                    : null;

                // Lowering Maximum also pulls a larger current Value down to 1, so a value kept
                // from numeric mode cannot stay above the new cap.
                txtCriteriaValue.Maximum = 1;
                txtCriteriaValue.Enabled = false;
                lblLine.Visible = false;
                chkSwitchOnOffWithBririRo.Visible = false;
                btnTest.Visible = true;
                btnBlinking.BackColor = Color.Gainsboro;
                btnBlinking.Text = "";
                var dataItem = (DataItemCombo)cmbData.SelectedItem;
                {
                    // ShiftLight is the one on/off item whose value box stays editable and whose
                    // Test button is hidden. Its check box is unticked and shown.
                    if (dataItem.DataItem == DataItemsRelayController.ShiftLight)
                    {
                        txtCriteriaValue.Enabled = true;
                        lblLine.Visible = true;
                        btnTest.Visible = false;
                        chkSwitchOnOffWithBririRo.Checked = false;
                        chkSwitchOnOffWithBririRo.Visible = true;
                    }
                }
            }
            else
            {
                cmbCriteria.Enabled = dataItemCombo.ShowCriteria;

                cmbUnits.Enabled = dataItemCombo.ShowUnit;
                cmbUnits.SelectedItem = null;
                // Raising the cap back to 100 does not restore a value that was clamped to 1 in
                // on/off mode.
                txtCriteriaValue.Maximum = 100;
                txtCriteriaValue.Enabled = true;
                lblLine.Visible = false;
                btnTest.Visible = true;

                chkSwitchOnOffWithBririRo.Visible = false;
            }
        }

        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLogicOp.SelectedItem == null) return;

            var oper = GetOperator();

            cmbCriteria2.Enabled = false;
            cmbLogicOp.Enabled = false;

            // Not disables the operator and second criteria combos. Every other selected operator
            // enables both.
            if (oper == LogicOperatorRelayController.Not)
            {
                cmbCriteria2.Enabled = false;
                cmbLogicOp.Enabled = false;
            }
            else
            {
                cmbCriteria2.Enabled = true;
                cmbLogicOp.Enabled = true;
            }
        }

        private void btnBlinking_Click(object sender, EventArgs e)
        {
            // Each click moves to the next colour: Gainsboro, then White, then Yellow, then back
            // to Gainsboro. The colour holds the state, and btnTest_MouseDown reads the matching
            // caption to choose its test value.
            if (btnBlinking.BackColor == Color.Gainsboro)
            {
                btnBlinking.BackColor = Color.White;
                btnBlinking.Text = Strings.RelayBtnBlinkO;
            }
            else if (btnBlinking.BackColor == Color.White)
            {
                btnBlinking.BackColor = Color.Yellow;
                btnBlinking.Text = Strings.RelayBtnBlinkY;
            }
            else
            {
                btnBlinking.BackColor = Color.Gainsboro;
                btnBlinking.Text = "";
            }
        }

        private void btnTest_MouseDown(object sender, MouseEventArgs e)
        {
            // First throws if the plugin has no setting for this serial number, so the lookup
            // fails before the window opens.
            var controllerSetting = RelayControllerPlugin.ControllerSetting.First(cs => cs.SerialNumber == SerialNumber);

            TuneAndAdjustWindow tuneAndAdjustWindow = new TuneAndAdjustWindow(
                (short)settings.AdjustOptions, 
                (short)settings.Adjust2Options, 
                (short)settings.TuneOptions, 
                this.RelayControllerPlugin, 
                this.SerialNumber, 
                settings.OutputState, settings.RelayOutput);

            // ShowDialog blocks until the window closes. Only then are its values read back.
            tuneAndAdjustWindow.ShowDialog();

            short saveTune, saveAdjust, saveAdjust2;
            tuneAndAdjustWindow.GetValues(out saveTune, out saveAdjust, out saveAdjust2);

            // When the check box is ticked, the window's values are discarded and nothing is sent
            // to the board. RestoreOutputStates still runs on MouseUp.
            if (chkSwitchOnOffWithBririRo.Checked) return;
            settings.TuneOptions = saveTune;
            settings.AdjustOptions = saveAdjust;
            settings.Adjust2Options = saveAdjust2;

            // Both the kept setting and the plugin's entry for the same relay number are updated,
            // so they stay in step even when they are different objects. First requires that entry
            // to exist.
            var setting = controllerSetting.RelaySettings.First(s=>s.Order == settings.Order);
            setting.TuneOptions = saveTune;
            setting.AdjustOptions = saveAdjust;
            setting.Adjust2Options = saveAdjust2;

            byte testValue;
            // The caption from btnBlinking_Click chooses the value. Example: two clicks from
            // Gainsboro leave Yellow and RelayBtnBlinkY, which sends 2. Any caption other than the
            // two blink strings sends 0.
            if (btnBlinking.Text == Strings.RelayBtnBlinkO)
            {
                testValue = 1;
            }
            else if (btnBlinking.Text == Strings.RelayBtnBlinkY)
            {
                testValue = 2;
            }
            else
            {
                testValue = 0;
            }
            
            RelayControllerPlugin.SetAdjust(SerialNumber, settings, testValue);
            RelayControllerPlugin.SetTuneAndAdjust2(SerialNumber, settings);
        }

        private void btnTest_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing Test calls the same RestoreOutputStates that Import calls after loading
            // files.
            RelayControllerPlugin.RestoreOutputStates();
        }

        private void chkSwitchOnOffWithBririRo_CheckedChanged(object sender, EventArgs e)
        {
        }

#region Windows Form Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.txtCriteriaValue = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria = new System.Windows.Forms.ComboBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.cmbLogicOp = new System.Windows.Forms.ComboBox();
            this.cmbCriteria2 = new System.Windows.Forms.ComboBox();
            this.txtCriteriaValue2 = new System.Windows.Forms.NumericUpDown();
            this.btnBlinking = new System.Windows.Forms.Button();
            this.lblLine = new System.Windows.Forms.Label();
            this.chkSwitchOnOffWithBririRo = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue2)).BeginInit();
            this.SuspendLayout();
            // Labels

            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(127, 4);
            this.lblName.Margin = new System.Windows.Forms.Padding(0);
            this.lblName.TabIndex = 0;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.TopCenter;


            // Data item combo

            this.cmbData.DisplayMember = "DisplayName";
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new System.Drawing.Point(4, 18);
            this.cmbData.TabIndex = 0;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);

            this.txtCriteriaValue.Location = new System.Drawing.Point(340, 18);
            this.txtCriteriaValue.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtCriteriaValue.Size = new System.Drawing.Size(70, 20);
            this.txtCriteriaValue.TabIndex = 3;

            this.cmbCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria.FormattingEnabled = true;
            this.cmbCriteria.Location = new System.Drawing.Point(193, 18);
            this.cmbCriteria.TabIndex = 1;

            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(417, 18);
            this.cmbUnits.TabIndex = 4;            

            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.FormattingEnabled = true;
            this.cmbLogicOp.Location = new System.Drawing.Point(229, 48);
            this.cmbLogicOp.TabIndex = 6;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);

            this.cmbCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2.FormattingEnabled = true;
            this.cmbCriteria2.Location = new System.Drawing.Point(4, 48);
            this.cmbCriteria2.TabIndex = 7; 
            
            this.txtCriteriaValue2.Location = new System.Drawing.Point(340, 48);
            this.txtCriteriaValue2.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtCriteriaValue2.Size = new System.Drawing.Size(70, 20);
            this.txtCriteriaValue2.TabIndex = 8;

            this.btnBlinking.BackColor = System.Drawing.Color.Gainsboro;
            this.btnBlinking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBlinking.Location = new System.Drawing.Point(455, 45);
            this.btnBlinking.Name = "radioButton1";
            this.btnBlinking.Size = new System.Drawing.Size(121, 24);
            this.btnBlinking.Text = Strings.RelayBtnBlink;
            this.btnBlinking.TabIndex = 9;
            this.btnBlinking.UseVisualStyleBackColor = false;
            this.btnBlinking.Visible = false;
            this.btnBlinking.Click += new System.EventHandler(this.btnBlinking_Click);

            this.lblLine.Location = new System.Drawing.Point(455, 18);
            this.lblLine.Name = "label1";
            this.lblLine.Size = new System.Drawing.Size(121, 16);
            this.lblLine.Text = Strings.RelayLblLine;
            this.lblLine.Visible = false;

            this.chkSwitchOnOffWithBririRo.BackColor = System.Drawing.Color.Gainsboro;
            this.chkSwitchOnOffWithBririRo.Location = new System.Drawing.Point(455, 48);
            this.chkSwitchOnOffWithBririRo.Name = "checkBox1";
            this.chkSwitchOnOffWithBririRo.Size = new System.Drawing.Size(121, 24);
            this.chkSwitchOnOffWithBririRo.Text = Strings.RelayChkSwitchOn;
            this.chkSwitchOnOffWithBririRo.TabIndex = 9;
            this.chkSwitchOnOffWithBririRo.UseVisualStyleBackColor = false;
            this.chkSwitchOnOffWithBririRo.Visible = false;
            this.chkSwitchOnOffWithBririRo.CheckedChanged += new System.EventHandler(this.chkSwitchOnOffWithBririRo_CheckedChanged);

            // Test button
            this.btnTest.Location = new System.Drawing.Point(593, 13);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTest_MouseDown);
            this.btnTest.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnTest_MouseUp);
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			
			// RelaySettingControl
			
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.txtCriteriaValue);
            this.Controls.Add(this.cmbCriteria);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.cmbLogicOp);
            this.Controls.Add(this.cmbCriteria2);
            this.Controls.Add(this.txtCriteriaValue2);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnBlinking);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.chkSwitchOnOffWithBririRo);
            this.Name = "SettingControl";
            this.Size = new System.Drawing.Size(700, 76);
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion

        /// <summary>
        /// Entry in the data combo, shown through DisplayMember "DisplayName". ShowCriteria and
        /// ShowUnit are true only when the item carries a value.
        /// </summary>
        private class DataItemCombo
        {
            public string DisplayName { get; set; }

            public DataItemsRelayController DataItem { get; set; }

            public bool ShowCriteria { get; set; }

            public bool ShowUnit { get; set; }

            /// <summary>
            /// Unit names offered in cmbUnits for this item. Initialize always sets this to the
            /// single name "None".
            /// </summary>
            public string[] Units { get; set; }

            public DataItemCombo()
            {
            }
        }
    }
}
