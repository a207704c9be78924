/*
 * Edits one LED rule: a data item from a fixed list, a comparison criterion with one or two
 * values, an optional unit, an optional And operator with a second criterion, and a blink flag.
 * Initialize fills the controls from a LedSetting. Save builds a new LedSetting from them rather
 * than changing the one passed in. Converting criteria pass through ConvertCriteriaValue on save
 * and are divided by its value for 1 on load. The blink flag lives only in the blink button's
 * colour, with PowderBlue meaning on. Selection handlers on the data and operator combos reset the
 * controls that depend on them, so Initialize restores the criterion, unit, values and blink after
 * making its selections.
 */
using BririRo.Common;
using BririRo.ConfigurationSettings;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BririRo.Plugins.ProShift
{
    internal class LedSettingControl : UserControl
    {
        /// <summary>
        /// Row shading flag that Save writes to Alt; the Alternate setter also repaints the
        /// background.
        /// </summary>
        private bool alternate;
        /// <summary>
        /// The LedSetting given to Initialize, read there for its blink state.
        /// </summary>
        private LedSetting settings;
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

        public LedSettingControl()
        {
            InitializeComponent();
        }

        public bool Alternate
        {
            set
            {
                // BackColor changes only when the value changes: true gives Gainsboro, false gives
                // DarkGray.
                if (alternate != value)
                {
                    BackColor = value ? System.Drawing.Color.Gainsboro : System.Drawing.Color.DarkGray;
                    alternate = value;
                }
            }
            get => alternate;
        }

        /// <summary>
        /// One entry of the data combo, shown through DisplayMember "DisplayName". ShowCriteria
        /// enables the criterion and value controls, and ShowUnit shows the unit combo filled from
        /// Units. Units may be null only when ShowUnit is false, because the unit code adds that
        /// array to a combo.
        /// </summary>
        private class DataItemCombo
        {
            public string DisplayName { get; set; }
            public DataItemsProShift DataItem { get; set; }
            public bool ShowCriteria { get; set; }
            public bool ShowUnit { get; set; }
            public string[] Units { get; set; }
        }

        public void Initialize(LedSetting ledSetting)
        {
            settings = ledSetting;
            txtCriteriaValue.ThousandsSeparator = true;
            txtCriteriaValue2.ThousandsSeparator = true;
            // Must be filled before any selection, since the matching below searches cmbData's
            // items.
            LoadDataComboboxes();

            // Setting SelectedItem fires cmbData_SelectedIndexChanged, which resets criteria, unit
            // and blink colour, so those are restored after this. Several entries share a DataItem:
            // the first listed that offers the saved unit is taken, else the first listed. A saved
            // Fuel rule in Litres or Gallons reopens as "Fuel Level", one without a unit as "Fuel
            // Level (dl)"; the percentage entries have their own items (RpmPercentage, FuelPerc).
            var selectedItem = ledSetting.Data == null ? null : (cmbData.Items.OfType<DataItemCombo>().Where(i => i.DataItem == ledSetting.Data.Value).OrderBy(i => i.ShowUnit && i.Units.Contains(ledSetting.Unit) ? 0 : 1).FirstOrDefault());
            cmbData.SelectedItem = selectedItem;
            // And selects the data item again, so it comes before what the data handler resets.
            cmbLogicOp.SelectedItem = ledSetting.Operator;
            alternate = !alternate;
            // A setting without ProShiftLight reads as blink off.
            btnBlinking.BackColor = settings.ProShiftLight?.Blink == true ? System.Drawing.Color.PowderBlue : System.Drawing.Color.DarkGray;

            // Clears and refills the unit combo, which replaces the first unit picked by the data
            // handler with the saved one.
            LoadUnitCombo(selectedItem, ledSetting);

            // If the operator selected above is And, its handler has set the first box's minimum
            // to 0, so a negative saved value is out of range for the assignments below.
            cmbCriteria.SelectedItem = ledSetting.Criteria;
            var criteria = ledSetting.Criteria;
            // Save converted In's bounds and LessThan's (default) value through the unit, so they
            // are shown divided by the unit's factor, as entered. GreaterThan and OutSide load the
            // stored value as is. The decimal cast must fall within the boxes' ±1,000,000 range or
            // NumericUpDown throws.
            switch (criteria)
            {
                case CriteriaProShift.In:
                    // Example: with Unit "Strict" the factor is 0.01, so a stored 0.8 shows as
                    // about 80. With "Normal" the factor is 1 and the stored value shows
                    // unchanged.
                    var mInRange = (ledSetting.MinCriteriaValue ?? 0) / ConvertCriteriaValue(1, ledSetting.Unit);
                    txtCriteriaValue.Value = (decimal)mInRange;
                    var MInRange = (ledSetting.MaxCriteriaValue ?? 0) / ConvertCriteriaValue(1, ledSetting.Unit);
                    txtCriteriaValue2.Value = (decimal)MInRange;
                    break;
                case CriteriaProShift.OutSide:
                case CriteriaProShift.GreaterThan:
                    txtCriteriaValue.Value = (decimal)(ledSetting.MinCriteriaValue ?? 0);
                    break;
                default:
                    var mLess = (ledSetting.MinCriteriaValue ?? 0) / ConvertCriteriaValue(1, ledSetting.Unit);
                    txtCriteriaValue.Value = (decimal)mLess;
                    break;
            }
        }

        public LedSetting Save()
        {
            var criteria = GetCriteria(cmbCriteria);
            var criteria2 = GetCriteria(cmbCriteria2);
            // Null when the unit combo has no selection, as for items without units. The
            // conversions then go through ConvertFromSiToUnit with a null unit.
            var unitDecoded = (string)cmbUnits.SelectedItem;
            double? mCriteria;
            double? MCriteria = null;
            // Mirrors Initialize: GreaterThan and OutSide keep the entered number, In converts
            // both boxes, and every other criterion converts the first box. Example: 80 entered
            // with "Strict" is stored as 0.8.
            switch (criteria)
            {
                case CriteriaProShift.GreaterThan:
                case CriteriaProShift.OutSide:
                    mCriteria = (double)txtCriteriaValue.Value;
                    break;
                case CriteriaProShift.In:
                    mCriteria = ConvertCriteriaValue((double)txtCriteriaValue.Value, unitDecoded);
                    MCriteria = ConvertCriteriaValue((double)txtCriteriaValue2.Value, unitDecoded);
                    break;
                default:
                    mCriteria = ConvertCriteriaValue((double)txtCriteriaValue.Value, unitDecoded);
                    break;
            }

            var op = GetOperator();

            // Data is null when no data item is selected.
            var led = new LedSetting
            {
                Data = ((DataItemCombo) cmbData.SelectedItem)?.DataItem,
                Unit = unitDecoded,
                Criteria = criteria,
                MinCriteriaValue = mCriteria,
                MaxCriteriaValue = MCriteria,
                Operator = op,
                Alt = alternate,
                ProShiftLight = new ProShiftLight
                {
                    Blink = btnBlinking.BackColor == System.Drawing.Color.PowderBlue
                },
                Enabled = mCriteria.HasValue || MCriteria.HasValue
            };
            // The second rule reuses the first rule's data item (None when none is selected), its
            // unit and both value boxes; only its criterion comes from cmbCriteria2.
            if (op == LogicOperatorProShift.And)
            {
                led.Data2 = ((DataItemCombo)cmbData.SelectedItem)?.DataItem ?? DataItemsProShift.None;
                led.Unit2 = unitDecoded;
                led.Criteria2 = criteria2;
                // Unlike the first criterion, here only GreaterThan keeps the raw value and
                // OutSide converts it. A criterion not listed leaves both second values null.
                switch (criteria2)
                {
                    case CriteriaProShift.GreaterThan:
                        led.MinCriteriaValue2 = (double)txtCriteriaValue.Value;
                        break;
                    case CriteriaProShift.In:
                        led.MinCriteriaValue2 = ConvertCriteriaValue((double)txtCriteriaValue.Value, unitDecoded);
                        led.MaxCriteriaValue2 = ConvertCriteriaValue((double)txtCriteriaValue2.Value, unitDecoded);
                        break;
                    case CriteriaProShift.SmallerThan:
                    case CriteriaProShift.OutSide:
                        led.MinCriteriaValue2 = ConvertCriteriaValue((double)txtCriteriaValue.Value, unitDecoded);
                        break;
                }
                led.Enabled = mCriteria.HasValue || MCriteria.HasValue || (led.MinCriteriaValue2.HasValue || led.MaxCriteriaValue2.HasValue);
            }

            return led;
        }

        /// <summary>
        /// "Normal" passes through. Pressure and volume units are divided by 10 before converting
        /// from SI, e.g. 50 → 5.0. "Strict" divides by 100, e.g. 80 → 0.8. Every other unit,
        /// including "%", degrees and null, goes straight to ConvertFromSiToUnit. Each is a
        /// factor, so dividing by the value for 1 undoes it.
        /// </summary>
        internal static double ConvertCriteriaValue(double value, string unit)
        {
            // Units are compared with ordinal, case-sensitive string equality, so a name with
            // other casing falls through to ConvertFromSiToUnit.
            if (unit == "Normal")
            {
                return value;
            }
            else if (unit == "Psi" || unit == "kPa" || unit == "bar" || unit == "Liters")
            {
                return Common.Conversions.ConvertFromSiToUnit(value / 10.0, unit);
            }
            else if (unit == "Strict")
            {
                return value / 100.0;
            }
            return Common.Conversions.ConvertFromSiToUnit(value, unit);
        }

        private LogicOperatorProShift GetOperator()
        {
            // Unboxes the selected enum, so an operator must be selected; a null SelectedItem
            // throws here.
            return (LogicOperatorProShift)cmbLogicOp.SelectedItem;
        }

        private static CriteriaProShift GetCriteria(ComboBox cmb)
        {
            // Unlike GetOperator, an empty selection gives the enum default instead of throwing,
            // for example when cmbCriteria2 was refilled with nothing matching.
            return cmb.SelectedItem == null ? default(CriteriaProShift) : (CriteriaProShift)cmb.SelectedItem;
        }

        private void LoadUnitCombo(DataItemCombo selectedItem, LedSetting ledSetting)
        {
            // Hidden when nothing is selected or the item has no units; the else branch then
            // widens the first value box over the unit combo's place.
            cmbUnits.Visible = selectedItem?.ShowUnit == true;
            if (cmbUnits.Visible)
            {
                // With the designer sizes: unit combo Left = 622 - 5 - 70 = 547, before the blink
                // button; value box width = 547 - 10 - 446 = 91, so the second box ends 10 short
                // of it.
                var mLeftPosition = btnBlinking.Left - 5;
                var cmbRightPosition = mLeftPosition - cmbUnits.Width;
                cmbUnits.Left = cmbRightPosition;
                txtCriteriaValue.Width = txtCriteriaValue2.Width = cmbUnits.Left - 10 - txtCriteriaValue2.Left;
                lblLine.Width = cmbRightPosition - lblLine.Left;
                cmbUnits.Items.Clear();
                cmbUnits.Items.AddRange(selectedItem.Units);
                // The items were just cleared, so a saved unit that is missing from the list, or
                // null, leaves no unit selected, and Save then stores none.
                cmbUnits.SelectedItem = ledSetting.Unit;
            }
            else
            {
                // Width runs to the unit combo's right edge: 616 - 269 = 347 at designer
                // positions, 348 once a unit has placed the combo before the blink button.
                txtCriteriaValue.Width = cmbUnits.Right - cmbCriteria.Left;
                lblLine.Width = cmbUnits.Right - lblLine.Left;
            }
        }

        private void LoadDataComboboxes()
        {
            // Array order is the display order. Where two entries share a DataItem (Fuel),
            // Initialize breaks the tie by this order after the unit match. Every entry with
            // ShowUnit true needs a Units array, because both unit paths pass it to AddRange.
            var items = new[]
            {
                new DataItemCombo {DataItem = DataItemsProShift.None, DisplayName = "None", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.Gear, DisplayName = "Current Gear", ShowCriteria = true, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.Rpm, DisplayName = "RPM", ShowCriteria = true, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.RpmPercentage, DisplayName = "RPM (%)", ShowCriteria = true, ShowUnit = false, Units = new [] { "%" }},
                new DataItemCombo {DataItem = DataItemsProShift.SteeringAngle, DisplayName = "Steering Angle", ShowCriteria = true, ShowUnit = true, Units = new [] { Units.SteeringWheelAngle.NameDegrees }},
                new DataItemCombo {DataItem = DataItemsProShift.Abs, DisplayName = "ABS", ShowCriteria = true, ShowUnit = true, Units = new [] { "Normal", "Strict" }},
                new DataItemCombo {DataItem = DataItemsProShift.TC, DisplayName = "Traction Control", ShowCriteria = true, ShowUnit = true, Units = new [] { "Normal", "Strict" }},
                new DataItemCombo {DataItem = DataItemsProShift.Fuel, DisplayName = "Fuel Level (dl)", ShowCriteria = true, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.FuelPerc, DisplayName = "Fuel Level (%)", ShowCriteria = true, ShowUnit = false, Units = new [] { "%" }},
                new DataItemCombo {DataItem = DataItemsProShift.Fuel, DisplayName = "Fuel Level", ShowCriteria = true, ShowUnit = true, Units = UnitSets.Fuel },
                new DataItemCombo {DataItem = DataItemsProShift.Pit, DisplayName = "Pit Active", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.IsInPitLane, DisplayName = "Pit Mode", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.PitSpeed, DisplayName = "Pit Speed", ShowCriteria = true, ShowUnit = true, Units = UnitSets.Speed},
                new DataItemCombo {DataItem = DataItemsProShift.PitSpeedLimit, DisplayName = "Pit Speed Limit", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.FuelLevelRequired, DisplayName = "Pit Fuel Required", ShowCriteria = true, ShowUnit = true, Units = UnitSets.Fuel},
                new DataItemCombo {DataItem = DataItemsProShift.PitLftWarning, DisplayName = "Pit Lf Tire Warning", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.PitRfWarning, DisplayName = "Pit Rf Tire Warning", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.PitLrWarning, DisplayName = "Pit Lr Tire Warning", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.PitRrWarning, DisplayName = "Pit Rr Tire Warning", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.PitrpwarningAny, DisplayName = "Pit Hi Pressure Any Warning", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.BrakeBias, DisplayName = "Brake Bias", ShowCriteria = true, ShowUnit = false, Units = new []{"%"}},
                new DataItemCombo {DataItem = DataItemsProShift.TurnLightLeft, DisplayName = "Left Turn Indicator", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.TurnLightRight, DisplayName = "Right Turn Indicator", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.TurnLightBoth, DisplayName = "Both Turn Indicators", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.StarterStatus, DisplayName = "Starter", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.ShiftLight1, DisplayName = "Shift Light 1", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.ShiftLight2, DisplayName = "Shift Light 2", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.ShiftLight3, DisplayName = "Shift Light 3", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.ShiftLight4, DisplayName = "Shift Light 4", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.DemoLight, DisplayName = "Demo Light", ShowCriteria = false, ShowUnit = false},
                new DataItemCombo {DataItem = DataItemsProShift.BlinkLight, DisplayName = "Blink Light", ShowCriteria = false, ShowUnit = false}
            };           
            
            // Clearing first makes a repeat call replace the list rather than append a second
            // copy.
            cmbData.Items.Clear();
            cmbData.Items.AddRange(items);
        }

        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when the selection is cleared, as the operator handler does. Criteria are then
            // disabled, the unit combo is hidden, and the two blocks at the end are skipped.
            var items = (DataItemCombo)cmbData.SelectedItem;

            // Refills the second criterion list with the three criteria allowed after And.
            if (cmbLogicOp.Visible)
            {
                var itemsForAnd = new[] { CriteriaProShift.GreaterThan, CriteriaProShift.In, CriteriaProShift.SmallerThan };
                cmbCriteria2.Items.Clear();
                cmbCriteria2.Items.AddRange(itemsForAnd.Cast<object>().ToArray());
                // Copies the first criterion into the second (none while the first has none, as
                // when Initialize selects the data item).
                cmbCriteria2.SelectedItem = cmbCriteria.SelectedItem;
            }

            // This also sets cmbCriteria2 and the second box from ShowCriteria, overriding
            // whatever the operator handler last set for them.
            cmbCriteria.Enabled = txtCriteriaValue.Enabled = txtCriteriaValue2.Enabled = cmbCriteria2.Enabled = items?.ShowCriteria == true;
            // For And, the operator handler selects the item again, so for an item with units this
            // line enables the unit combo again after that handler disabled it.
            cmbUnits.Enabled = cmbUnits.Visible = items?.ShowUnit == true;
            if (cmbUnits.Enabled)
            {
                var mLeftPosition = btnBlinking.Left - 5;
                var cmbRightPosition = mLeftPosition - cmbUnits.Width;
                cmbUnits.Left = cmbRightPosition;
                txtCriteriaValue.Width = txtCriteriaValue2.Width = cmbUnits.Left - 10 - txtCriteriaValue2.Left;
                lblLine.Width = cmbRightPosition - lblLine.Left;
                cmbUnits.Items.Clear();
                cmbUnits.Items.AddRange(items.Units);
                // Picks the first unit; Initialize then replaces it with the saved one through
                // LoadUnitCombo.
                cmbUnits.SelectedIndex = 0;
            }
            else
            {
                txtCriteriaValue.Width = cmbUnits.Right - cmbCriteria.Left;
                lblLine.Width = cmbUnits.Right - lblLine.Left;
                // A data item without units keeps no unit of the one before, so Save stores none.
                cmbUnits.Items.Clear();
            }

            if (cmbData.SelectedItem != null)
            {
                // Index into cmbCriteria's designer list: Fuel and FuelPerc default to 1
                // (SmallerThan), and every other item defaults to 0 (GreaterThan).
                cmbCriteria.SelectedIndex = ((DataItemCombo)cmbData.SelectedItem).DataItem == DataItemsProShift.Fuel || ((DataItemCombo)cmbData.SelectedItem).DataItem == DataItemsProShift.FuelPerc ? 1 : 0;
            }

            if (cmbData.SelectedItem != null)
            {
                // Turn-indicator items default to blink on and all others to off, which overwrites
                // any earlier toggle of the button.
                if (
                    ((DataItemCombo)cmbData.SelectedItem).DataItem == DataItemsProShift.TurnLightBoth ||
                    ((DataItemCombo)cmbData.SelectedItem).DataItem == DataItemsProShift.TurnLightLeft ||
                    ((DataItemCombo)cmbData.SelectedItem).DataItem == DataItemsProShift.TurnLightRight)
                {
                    btnBlinking.BackColor = System.Drawing.Color.PowderBlue;
                }
                else
                {

                    btnBlinking.BackColor = System.Drawing.Color.DarkGray;
                }
            }
        }

        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            var op = GetOperator();
            // And disables the data combo, so the second rule built in Save uses the item that was
            // chosen before And was picked.
            cmbData.Enabled = cmbUnits.Enabled = op == LogicOperatorProShift.None;

            cmbCriteria.Enabled = txtCriteriaValue.Enabled = op == LogicOperatorProShift.None || op == LogicOperatorProShift.And;
            cmbCriteria2.Enabled = txtCriteriaValue2.Enabled = op == LogicOperatorProShift.And;

            // Any operator other than Ignore clears the data item and resets the first value to 0
            // with a 0–1,000,000 range, so negatives are no longer accepted. And then selects the
            // data item again, taken before the clear.
            var item = (DataItemCombo)cmbData.SelectedItem;
            if (op != LogicOperatorProShift.None)
            {
                cmbData.SelectedItem = null;
                txtCriteriaValue.Minimum = 0;
                txtCriteriaValue.Maximum = 1000000;
                txtCriteriaValue.Value = 0;
            }

            if (op == LogicOperatorProShift.And)
            {
                cmbData.SelectedItem = null;
                // Setting the stored item back re-runs the data handler, which enables the
                // criterion controls by ShowCriteria and resets the default criterion and the
                // blink colour.
                cmbData.SelectedItem = item;
            }
        }
        private void btnBlinking_Click(object sender, EventArgs e)
        {
            // The colour is the only record of the blink choice: Save reads PowderBlue as on, and
            // Initialize and the data handler set it.
            if (btnBlinking.BackColor != System.Drawing.Color.PowderBlue)
            {
                btnBlinking.BackColor = System.Drawing.Color.PowderBlue;
            }
            else
            {
                btnBlinking.BackColor = System.Drawing.Color.DarkGray;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbCriteria's item order fixes the indexes the data handler uses, 0 for GreaterThan and
        /// 1 for SmallerThan. cmbLogicOp offers only None and And, and the blink button starts
        /// DarkGray, meaning off.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.txtCriteriaValue = new System.Windows.Forms.NumericUpDown();
            this.cmbCriteria = new System.Windows.Forms.ComboBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.cmbLogicOp = new System.Windows.Forms.ComboBox();
            this.cmbCriteria2 = new System.Windows.Forms.ComboBox();
            this.txtCriteriaValue2 = new System.Windows.Forms.NumericUpDown();
            this.lblLine = new System.Windows.Forms.Label();
            this.btnBlinking = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(3, 7);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(28, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "LED";
            // 
            // cmbLogicOp
            // 
            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.FormattingEnabled = true;
            this.cmbLogicOp.Items.AddRange(new object[] {
            LogicOperatorProShift.None,
            LogicOperatorProShift.And});
            this.cmbLogicOp.Location = new System.Drawing.Point(37, 3);
            this.cmbLogicOp.Name = "cmbLogicOp";
            this.cmbLogicOp.Size = new System.Drawing.Size(60, 21);
            this.cmbLogicOp.TabIndex = 1;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // cmbData
            // 
            this.cmbData.DisplayMember = "DisplayName";
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.FormattingEnabled = true;
            this.cmbData.Location = new System.Drawing.Point(103, 3);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(160, 21);
            this.cmbData.TabIndex = 2;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // cmbCriteria
            // 
            this.cmbCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria.FormattingEnabled = true;
            this.cmbCriteria.Items.AddRange(new object[] {
            CriteriaProShift.GreaterThan,
            CriteriaProShift.SmallerThan,
            CriteriaProShift.In,
            CriteriaProShift.OutSide});
            this.cmbCriteria.Location = new System.Drawing.Point(269, 3);
            this.cmbCriteria.Name = "cmbCriteria";
            this.cmbCriteria.Size = new System.Drawing.Size(85, 21);
            this.cmbCriteria.TabIndex = 3;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(546, 3);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(70, 21);
            this.cmbUnits.TabIndex = 7;
            // 
            // txtCriteriaValue
            // 
            this.txtCriteriaValue.Location = new System.Drawing.Point(360, 4);
            this.txtCriteriaValue.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtCriteriaValue.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.txtCriteriaValue.Name = "txtCriteriaValue";
            this.txtCriteriaValue.Size = new System.Drawing.Size(80, 20);
            this.txtCriteriaValue.TabIndex = 4;
            // 
            // cmbCriteria2
            // 
            this.cmbCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCriteria2.FormattingEnabled = true;
            this.cmbCriteria2.Items.AddRange(new object[] {
            CriteriaProShift.GreaterThan,
            CriteriaProShift.In,
            CriteriaProShift.SmallerThan});
            this.cmbCriteria2.Location = new System.Drawing.Point(446, 3);
            this.cmbCriteria2.Name = "cmbCriteria2";
            this.cmbCriteria2.Size = new System.Drawing.Size(0, 21);
            this.cmbCriteria2.TabIndex = 5;
            this.cmbCriteria2.Visible = false;
            // 
            // txtCriteriaValue2
            // 
            this.txtCriteriaValue2.Location = new System.Drawing.Point(446, 4);
            this.txtCriteriaValue2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtCriteriaValue2.Minimum = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.txtCriteriaValue2.Name = "txtCriteriaValue2";
            this.txtCriteriaValue2.Size = new System.Drawing.Size(80, 20);
            this.txtCriteriaValue2.TabIndex = 6;
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLine.Location = new System.Drawing.Point(3, 28);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(613, 2);
            this.lblLine.TabIndex = 9;
            // 
            // btnBlinking
            // 
            this.btnBlinking.BackColor = System.Drawing.Color.DarkGray;
            this.btnBlinking.Location = new System.Drawing.Point(622, 2);
            this.btnBlinking.Name = "btnBlinking";
            this.btnBlinking.Size = new System.Drawing.Size(50, 23);
            this.btnBlinking.TabIndex = 8;
            this.btnBlinking.Text = "Blink";
            this.btnBlinking.UseVisualStyleBackColor = false;
            this.btnBlinking.Click += new System.EventHandler(this.btnBlinking_Click);
            // 
            // LedSettingControl
            // 
            this.Controls.Add(this.btnBlinking);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.txtCriteriaValue2);
            this.Controls.Add(this.cmbCriteria2);
            this.Controls.Add(this.cmbLogicOp);
            this.Controls.Add(this.cmbUnits);
            this.Controls.Add(this.cmbCriteria);
            this.Controls.Add(this.txtCriteriaValue);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.lblName);
            this.Name = "LedSettingControl";
            this.Size = new System.Drawing.Size(678, 31);
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
