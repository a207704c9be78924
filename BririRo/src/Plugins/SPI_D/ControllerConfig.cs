/*
 * Edits one SPI-D controller setting in a WinForms panel and sends changes to the unit while they
 * are made. Initialize records the device's serial number and product id, sets newSpid from the
 * product id, fills the data lists and calls LoadSettings, which copies a SpidControllerSetting
 * into the controls and sends the brightness. After that, the brightness slider, the display and
 * shift-light selections and the in-game-state box send commands through
 * SPIDPlugin.ConfigSendCommand, addressed by Identifier. The logic-operation list shows or hides
 * the second shift-light condition and rebuilds the data lists. Save copies the controls back into
 * a setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.SPI_D.Properties;
using BlinkFrequency = BririRo.ConfigurationSettings.BlinkModeSpid;
using Comparison = BririRo.ConfigurationSettings.CriteriaSpid;
using DisplayUnit = System.String;
using LogicOp = BririRo.ConfigurationSettings.LogicOperatorSPID;

namespace BririRo.Plugins.SPI_D
{
    /// <summary>
    /// Every handler that sends depends on SpidPlugin and Identifier, which Initialize sets. Until
    /// Initialize runs, the panel holds only the unit and logic-operation lists filled by the
    /// constructor.
    /// </summary>
    internal class ControllerConfig : UserControl
    {
        private SPIDPlugin _plugin;
        /// <summary>
        /// Serial number of the USB device given to Initialize. btnResetId_Click uses it to find
        /// that device in the plugin's Devices.
        /// </summary>
        private string _deviceSerialNumber;
        /// <summary>
        /// Product id of that device. btnResetId_Click uses it to pick the setting whose serial
        /// number becomes Identifier.
        /// </summary>
        private int _deviceProductId;
        /// <summary>
        /// True for PRODUCT_ID_NEW and false for PRODUCT_ID_OLD. Any other product id leaves it as
        /// it was, which is false on a new panel. While it is true, the shift-light data handlers
        /// send nothing.
        /// </summary>
        private bool newSpid;
        /// <summary>
        /// Nothing in this class assigns it, so Dispose only reaches base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpName;
        private System.Windows.Forms.CheckBox chkThreeDigits;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbDisplayBlink;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbDisplayBlinkCriteria;
        private System.Windows.Forms.Label lblWhen;
        private System.Windows.Forms.NumericUpDown displayBlinkCriteriaValue;
        private System.Windows.Forms.GroupBox grpShiftLight;
        private System.Windows.Forms.ComboBox cmbShiftLightBlink;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown shiftLightCriteriaValue;
        private System.Windows.Forms.ComboBox cmbShiftLightCriteria;
        private System.Windows.Forms.ComboBox cmbShiftLightData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar trackBrightness;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.ComboBox cmbShiftLightUnit;
        private System.Windows.Forms.CheckBox chkShiftLightInGameState;
        private System.Windows.Forms.Button btnResetId;
        private System.Windows.Forms.ComboBox cmbShiftLightUnit2;
        private System.Windows.Forms.NumericUpDown shiftLightCriteriaValue2;
        private System.Windows.Forms.ComboBox cmbShiftLightCriteria2;
        private System.Windows.Forms.ComboBox cmbShiftLightData2;
        private System.Windows.Forms.ComboBox cmbLogicOp;

        public ControllerConfig()
        {
            InitializeComponent();
            // The operation list is filled once here. The data lists stay empty until Initialize,
            // and LoadSettings selects the first operation.
            cmbLogicOp.Items.AddRange(EnumExt.EnumToList<LogicOp>());
            // Each unit combo gets its own list from UnitsToList. Save reads the string in Item1
            // of the chosen entry.
            cmbUnit.Items.AddRange(EnumExt.UnitsToList());
            cmbShiftLightUnit.Items.AddRange(EnumExt.UnitsToList());
            cmbShiftLightUnit2.Items.AddRange(EnumExt.UnitsToList());
        }

        public SPIDPlugin SpidPlugin { get => _plugin; set => _plugin = value; }
        /// <summary>
        /// Serial number taken from the setting, not from the device. ConfigSendCommand matches it
        /// against each device's Configuration.SerialNumber, and btnResetId_Click may replace it.
        /// </summary>
        public String Identifier { get; private set; }
        public int ProductId { get; private set; }

        /// <summary>
        /// Must run before the panel is shown or saved. It binds the plugin and the device, fills
        /// the data lists and then loads the configuration, and loading already sends commands to
        /// the unit.
        /// </summary>
        public void Initialize(SpecifiedDevice device, SpidControllerSetting configuration, SPIDPlugin plugin)
        {
            SpidPlugin = plugin;

            _deviceSerialNumber = device.SerialNumber;
            _deviceProductId = device.ProductId;                      
            // Decides whether live shift-light commands go out: new units get none from this
            // panel.
            if ((device.ProductId == SPIDPlugin.PRODUCT_ID_NEW))
            {
                newSpid = true;
            }
            else if (device.ProductId == SPIDPlugin.PRODUCT_ID_OLD)
            {
                newSpid = false;
            }

            // On a fresh panel no operation is selected yet, so the null value falls to default
            // and both data lists get every item. LoadSettings rebuilds them again when it selects
            // an operation.
            switch ((cmbLogicOp.SelectedItem as Tuple<LogicOp, string>)?.Item1)
            {
                case LogicOp.And:
                default:
                    // Each entry is a Tuple of the data item and its name. The combo shows Item2.
                    cmbShiftLightData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    cmbData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
                case LogicOp.Or:
                    cmbShiftLightData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    cmbData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
                case LogicOp.None:
                    break;
            }

            // Both start without a selection, and the data handlers return early while
            // SelectedItem is null.
            cmbShiftLightData.SelectedIndex = -1;
            cmbData.SelectedIndex = -1;

            LoadSettings(configuration);
        }
        /// <summary>
        /// Copies the panel into controllerSetting. Brightness and the in-game-state flag are one
        /// control each. Every combo read through a nullable cast needs a selection, since casting
        /// a null Item1 throws InvalidOperationException.
        /// </summary>
        public void Save(SpidControllerSetting controllerSetting)
        {
            // The slider runs 0..255, so the cast keeps the value.
            controllerSetting.Brightness = (byte)trackBrightness.Value;
            // Null when no unit is selected.
            controllerSetting.DisplayUnit = (cmbUnit.SelectedItem as Tuple<DisplayUnit, string>)?.Item1;
            controllerSetting.ShowThreeDigits = chkThreeDigits.Checked;
            // With nothing selected, the display data item is stored as 0.
            controllerSetting.DisplayData = cmbData.SelectedItem == null ? (DataItemsSpid)0 : ((Tuple<DataItemsSpid, string>)cmbData.SelectedItem).Item1;
            controllerSetting.DisplayBlinkCriteria = (Comparison)(cmbDisplayBlinkCriteria.SelectedItem as Tuple<Comparison, string>)?.Item1;
            controllerSetting.DisplayBlinkValue = (int)displayBlinkCriteriaValue.Value;
            controllerSetting.DisplayBlinkMode = (BlinkFrequency)(cmbDisplayBlink.SelectedItem as Tuple<BlinkFrequency, string>)?.Item1;
            controllerSetting.ShiftLightInGameState = chkShiftLightInGameState.Checked;

            controllerSetting.ShiftLightUnit1 = (cmbShiftLightUnit.SelectedItem as Tuple<DisplayUnit, string>)?.Item1;
            controllerSetting.ShiftLightData1 = cmbShiftLightData.SelectedItem == null ? (DataItemsSpid)0 : ((Tuple<DataItemsSpid, string>)cmbShiftLightData.SelectedItem).Item1;
            // A direct cast: with no criterion selected, reading Item1 throws
            // NullReferenceException.
            controllerSetting.ShiftLightOnCriteria1 = ((Tuple<Comparison, string>)cmbShiftLightCriteria.SelectedItem).Item1;
            // The spin box holds a whole number from 0 to 255.
            controllerSetting.ShiftLightOnValue1 = (int)shiftLightCriteriaValue.Value;
            controllerSetting.ShiftLightBlinkMode = (BlinkFrequency)(cmbShiftLightBlink.SelectedItem as Tuple<BlinkFrequency, string>)?.Item1;

            // Only AND and OR store a second condition. NOT, or no selection at all, writes 255 to
            // the second data item and the operation; 255 is also the data item the plugin sends in
            // ClearDisplay. A second threshold of 0 in native units leaves the second condition out
            // of the evaluation. The other second-condition fields keep whatever they held.
            switch ((cmbLogicOp.SelectedItem as Tuple<LogicOp, string>)?.Item1)
            {
                case LogicOp.And:
                case LogicOp.Or:
                    // The switch matched, so SelectedItem is not null and the direct cast cannot
                    // fail.
                    controllerSetting.ShiftLightLogicOp = ((Tuple<LogicOp, string>)cmbLogicOp.SelectedItem).Item1;
                    controllerSetting.ShiftLightData2 = cmbShiftLightData2.SelectedItem == null ? (DataItemsSpid)0 : ((Tuple<DataItemsSpid, string>)cmbShiftLightData2.SelectedItem).Item1;
                    // Needs a second criterion to be selected. After None clears that list's
                    // selection, only LoadShiftLightBlinkCombo selects one again.
                    controllerSetting.ShiftLightOnCriteria2 = ((Tuple<Comparison, string>)cmbShiftLightCriteria2.SelectedItem).Item1;
                    controllerSetting.ShiftLightOnValue2 = (int)shiftLightCriteriaValue2.Value;
                    controllerSetting.ShiftLightUnit2 = (cmbShiftLightUnit2.SelectedItem as Tuple<DisplayUnit, string>)?.Item1;
                    // Derived from the threshold and unit stored just above, so both must be
                    // written before this call.
                    controllerSetting.ShiftLightOnValueNativeUnit2 = SpidControllerSetting.EvaluateDoubleDataInverted(controllerSetting.ShiftLightOnValue2, controllerSetting.ShiftLightUnit2);
                    break;
                default:
                    controllerSetting.ShiftLightData2 = (DataItemsSpid)255;
                    controllerSetting.ShiftLightLogicOp = (LogicOp)255;
                    controllerSetting.ShiftLightOnValueNativeUnit2 = 0;
                    break;
            }
        }
        /// <summary>
        /// The lists are filled and the operation is restored before the saved items are looked up,
        /// since refilling a list drops its selection. Stored values must lie within the control
        /// ranges set in InitializeComponent (0..255), because TrackBar.Value and NumericUpDown.Value
        /// throw ArgumentOutOfRangeException outside them.
        /// </summary>
        private void LoadSettings(SpidControllerSetting configuration)
        {
            // Set before any selection below, because the handlers those selections raise send
            // through ConfigSendCommand with Identifier.
            Identifier = configuration.SerialNumber;
            ProductId = configuration.ProductId;

            // Selecting index 0 raises cmbLogicOp_SelectedIndexChanged, which rebuilds the data
            // lists, as restoring the operation does when it selects another one.
            cmbLogicOp.SelectedIndex = 0;
            // Gives the criterion and blink lists their defaults, GreaterThan and DontBlink,
            // before the saved values are looked up.
            LoadBlinkComboBox();
            LoadShiftLightBlinkCombo();
            cmbLogicOp.SelectedIndex = cmbLogicOp.FindStringItemIndex(configuration.ShiftLightLogicOp);
            // Setting TrackBar.Value does not raise Scroll, which fires only on user movement, so
            // the brightness is sent explicitly at the end.
            trackBrightness.Value = configuration.Brightness;
            cmbUnit.SelectedIndex = cmbUnit.FindStringItemIndex(configuration.DisplayUnit);
            chkThreeDigits.Checked = configuration.ShowThreeDigits;
            // This selection raises cmbData_SelectedIndexChanged, which sends SET_DISPLAY with the
            // criterion, threshold and blink mode the controls hold at that moment, still the
            // defaults. Restoring cmbDisplayBlink below sends it again with the saved values only
            // if the saved mode differs from DontBlink.
            cmbData.SelectedIndex = cmbData.FindSpidDataItemIndex(configuration.DisplayData);
            cmbDisplayBlinkCriteria.SelectedIndex = cmbDisplayBlinkCriteria.FindStringItemIndex(configuration.DisplayBlinkCriteria);
            displayBlinkCriteriaValue.Value = (decimal)configuration.DisplayBlinkValue;
            cmbDisplayBlink.SelectedIndex = cmbDisplayBlink.FindIntStringItemIndex(configuration.DisplayBlinkMode);
            // Assigning a different value raises CheckedChanged, which sends
            // SET_IN_GAME_STATE_BLINK.
            chkShiftLightInGameState.Checked = configuration.ShiftLightInGameState;

            cmbShiftLightUnit.SelectedIndex = cmbShiftLightUnit.FindStringItemIndex(configuration.ShiftLightUnit1);
            // For old units this raises cmbShiftLightData_SelectedIndexChanged and sends
            // SET_SHIFT_LIGHT before the saved criterion, threshold and blink mode are restored.
            // None of those three controls has a handler that sends again.
            cmbShiftLightData.SelectedIndex = cmbShiftLightData.FindSpidDataItemIndex(configuration.ShiftLightData1);
            cmbShiftLightCriteria.SelectedIndex = cmbShiftLightCriteria.FindStringItemIndex(configuration.ShiftLightOnCriteria1);
            shiftLightCriteriaValue.Value = (decimal)configuration.ShiftLightOnValue1;
            cmbShiftLightBlink.SelectedIndex = cmbShiftLightBlink.FindIntStringItemIndex(configuration.ShiftLightBlinkMode);
            // Assigning the same value again raises no CheckedChanged.
            chkShiftLightInGameState.Checked = configuration.ShiftLightInGameState;

            // The second condition is restored only for And and Or. Otherwise its controls keep
            // what cmbLogicOp_SelectedIndexChanged left, which for None is no selection and 0.
            switch ((cmbLogicOp.SelectedItem as Tuple<LogicOp, string>)?.Item1)
            {
                case LogicOp.And:
                case LogicOp.Or:
                    cmbShiftLightUnit2.SelectedIndex = cmbShiftLightUnit2.FindStringItemIndex(configuration.ShiftLightUnit2);
                    // For old units this sends SET_SHIFT_LIGHT_2 before the saved second criterion
                    // is restored by the next line.
                    cmbShiftLightData2.SelectedIndex = cmbShiftLightData2.FindSpidDataItemIndex(configuration.ShiftLightData2);
                    cmbShiftLightCriteria2.SelectedIndex = cmbShiftLightCriteria2.FindStringItemIndex(configuration.ShiftLightOnCriteria2);
                    shiftLightCriteriaValue2.Value = (decimal)configuration.ShiftLightOnValue2;
                    break;
            }

            // Brightness is the one setting sent directly here; the rest go out only through the
            // handlers raised above.
            SpidPlugin.ConfigSendCommand(Identifier, Command.SET_BRIGHTNESS, (byte)trackBrightness.Value, 0, 0, 0);

            chkShiftLightInGameState.Visible = true;
        }
        /// <summary>
        /// Sends every slider move to the unit at once; the setting itself changes only in Save.
        /// </summary>
        private void trackBrightness_Scroll(object sender, EventArgs e)
        {
            SpidPlugin.ConfigSendCommand(Identifier, Command.SET_BRIGHTNESS, (byte)trackBrightness.Value, 0, 0, 0);
        }
        /// <summary>
        /// Rebuilding a list drops its selection, and the display handlers return early while the
        /// data, criterion or blink selection is null. DisplayMember is set here because
        /// InitializeComponent leaves it unset for these two combos.
        /// </summary>
        private void LoadBlinkComboBox()
        {
            var _enumDisplayBlinkCriterias = EnumExt.EnumToList<Comparison>();
            var _enumDisplayBlinks = EnumExt.EnumToList<BlinkFrequency>();

            cmbDisplayBlinkCriteria.Items.Clear();
            cmbDisplayBlinkCriteria.Items.AddRange(_enumDisplayBlinkCriterias);
            cmbDisplayBlinkCriteria.DisplayMember = "Item2";
            cmbDisplayBlinkCriteria.SelectedIndex = cmbDisplayBlinkCriteria.FindStringItemIndex(Comparison.GreaterThan);

            cmbDisplayBlink.Items.Clear();
            cmbDisplayBlink.Items.AddRange(_enumDisplayBlinks);
            cmbDisplayBlink.DisplayMember = "Item2";
            cmbDisplayBlink.SelectedIndex = cmbDisplayBlink.FindIntStringItemIndex(BlinkFrequency.DontBlink);
        }
        /// <summary>
        /// Same pattern as LoadBlinkComboBox, applied to the shift-light lists. One criterion list
        /// object is added to both criterion combos.
        /// </summary>
        private void LoadShiftLightBlinkCombo()
        {
            var _enumShiftLightCriterias = EnumExt.EnumToList<Comparison>();
            var _enumDisplayBlinks = EnumExt.EnumToList<BlinkFrequency>();

            cmbShiftLightCriteria.Items.Clear();
            cmbShiftLightCriteria.Items.AddRange(_enumShiftLightCriterias);
            cmbShiftLightCriteria.DisplayMember = "Item2";
            cmbShiftLightCriteria.SelectedIndex = cmbShiftLightCriteria.FindStringItemIndex(Comparison.GreaterThan);

            cmbShiftLightBlink.Items.Clear();
            cmbShiftLightBlink.Items.AddRange(_enumDisplayBlinks);
            cmbShiftLightBlink.DisplayMember = "Item2";
            cmbShiftLightBlink.SelectedIndex = cmbShiftLightBlink.FindIntStringItemIndex(BlinkFrequency.DontBlink);

            // The second criterion list is filled only here and not with the data lists, so
            // changes of operation leave its items in place.
            cmbShiftLightCriteria2.Items.Clear();
            cmbShiftLightCriteria2.Items.AddRange(_enumShiftLightCriterias);
            cmbShiftLightCriteria2.DisplayMember = "Item2";
            cmbShiftLightCriteria2.SelectedIndex = cmbShiftLightCriteria2.FindStringItemIndex(Comparison.GreaterThan);
        }
        /// <summary>
        /// All three operations give the same full list. Any other value, including no selection,
        /// leaves the items untouched. Clearing drops the selection, which LoadSettings restores
        /// afterwards.
        /// </summary>
        private void LoadDisplayDataItemsCombo()
        {
            switch ((cmbLogicOp.SelectedItem as Tuple<LogicOp, string>)?.Item1)
            {
                case LogicOp.And:
                    cmbData.Items.Clear();
                    cmbData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
                case LogicOp.Or:
                    cmbData.Items.Clear();
                    cmbData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
                case LogicOp.None:
                    cmbData.Items.Clear();
                    cmbData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
            }
        }
        /// <summary>
        /// And and Or refill both shift-light data lists. None refills only the first, so the
        /// hidden second list keeps its items. Other values change nothing.
        /// </summary>
        private void LoadShiftLightDataItemsCombo()
        {
            switch ((cmbLogicOp.SelectedItem as Tuple<LogicOp, string>)?.Item1)
            {
                case LogicOp.And:
                    cmbShiftLightData.Items.Clear();
                    cmbShiftLightData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());

                    cmbShiftLightData2.Items.Clear();
                    cmbShiftLightData2.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
                case LogicOp.Or:
                    cmbShiftLightData.Items.Clear();
                    cmbShiftLightData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());

                    cmbShiftLightData2.Items.Clear();
                    cmbShiftLightData2.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
                case LogicOp.None:
                    cmbShiftLightData.Items.Clear();
                    cmbShiftLightData.Items.AddRange(EnumExt.EnumToList<DataItemsSpid>());
                    break;
            }
        }
        /// <summary>
        /// Runs only when the data item changes; changing the criterion, threshold or blink mode
        /// sends nothing by itself. The threshold fits a byte because the spin box stops at 255.
        /// </summary>
        private void cmbShiftLightData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // New units get no live shift-light command from this panel.
            if (newSpid) return;
            else
            {
                // All three selections are needed, which also makes the nullable blink cast below
                // safe to read. During list rebuilds one of them is null and nothing is sent.
                if (cmbShiftLightData.SelectedItem == null || cmbShiftLightCriteria.SelectedItem == null || cmbShiftLightBlink.SelectedItem == null) return;
                SpidPlugin.ConfigSendCommand(Identifier, Command.SET_SHIFT_LIGHT,
                    (byte)((Tuple<DataItemsSpid, string>)cmbShiftLightData.SelectedItem).Item1,
                    (byte)((Tuple<Comparison, string>)cmbShiftLightCriteria.SelectedItem).Item1,
                    (byte)shiftLightCriteriaValue.Value,
                    (byte)(cmbShiftLightBlink.SelectedItem as Tuple<BlinkFrequency, string>)?.Item1);
            }
        }
        /// <summary>
        /// Works like the first shift-light handler, but the second condition has no blink mode, so
        /// the fourth value is 0.
        /// </summary>
        private void cmbShiftLightData2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (newSpid) return;
            else
            {
                if (cmbShiftLightData2.SelectedItem == null || cmbShiftLightCriteria2.SelectedItem == null) return;
                SpidPlugin.ConfigSendCommand(Identifier, Command.SET_SHIFT_LIGHT_2,
                    (byte)((Tuple<DataItemsSpid, string>)cmbShiftLightData2.SelectedItem).Item1,
                    (byte)((Tuple<Comparison, string>)cmbShiftLightCriteria2.SelectedItem).Item1,
                    (byte)shiftLightCriteriaValue2.Value,
                    (byte)0);
            }
        }
        /// <summary>
        /// Sends the whole display condition whenever the data item changes, for old and new units
        /// alike.
        /// </summary>
        private void cmbData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbData.SelectedItem == null || cmbDisplayBlinkCriteria.SelectedItem == null || cmbDisplayBlink.SelectedItem == null) return;
            SpidPlugin.ConfigSendCommand(Identifier, Command.SET_DISPLAY,
                (byte)((Tuple<DataItemsSpid, string>)cmbData.SelectedItem).Item1,
                (byte)((Tuple<Comparison, string>)cmbDisplayBlinkCriteria.SelectedItem).Item1,
                (byte)displayBlinkCriteriaValue.Value,
                (byte)(cmbDisplayBlink.SelectedItem as Tuple<BlinkFrequency, string>)?.Item1);
        }
        /// <summary>
        /// Sends the same command as cmbData_SelectedIndexChanged but is raised by the blink-mode
        /// list. Criterion and threshold changes alone send nothing.
        /// </summary>
        private void cmbBlink_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbData.SelectedItem == null || cmbDisplayBlinkCriteria.SelectedItem == null || cmbDisplayBlink.SelectedItem == null) return;
            SpidPlugin.ConfigSendCommand(Identifier, Command.SET_DISPLAY,
                (byte)((Tuple<DataItemsSpid, string>)cmbData.SelectedItem).Item1,
                (byte)((Tuple<Comparison, string>)cmbDisplayBlinkCriteria.SelectedItem).Item1,
                (byte)displayBlinkCriteriaValue.Value,
                (byte)(cmbDisplayBlink.SelectedItem as Tuple<BlinkFrequency, string>)?.Item1);
        }
        /// <summary>
        /// Sends 1 when checked and 0 when not.
        /// </summary>
        private void chkShiftLightInGameState_CheckedChanged(object sender, EventArgs e)
        {
            SpidPlugin.ConfigSendCommand(Identifier, Command.SET_IN_GAME_STATE_BLINK, chkShiftLightInGameState.Checked ? (byte)1 : (byte)0, 0, 0, 0);
        }
        /// <summary>
        /// Asks before acting. On Yes, the device list is rebuilt from the device whose serial
        /// number matches this panel's device. Identifier then takes the serial number of the first setting
        /// with the same product id; that lookup throws NullReferenceException when no setting has
        /// this product id.
        /// </summary>
        private void btnResetId_Click(object sender, EventArgs e)
        {            
            if ((Resources.ReloadDevicesQuestion.Internationalize()).InternationalizeMessageBox(Resources.ReloadDevicesCaption.Internationalize(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The plugin's device list is replaced by this one device. When no device has the
                // serial number, FirstOrDefault gives null and the list holds a single null entry.
                _plugin.UpdateDevices(new List<SpecifiedDevice>() { (from desc in _plugin.Devices where desc.SerialNumber == _deviceSerialNumber select desc).FirstOrDefault() });
                // Later commands from this panel go to that serial number.
                Identifier = DashboardSettings.ControllerSettings.Where(cs => cs.ProductId == _deviceProductId).FirstOrDefault().SerialNumber;
            }
            else return;
        }
        /// <summary>
        /// And, Or, no selection and any value not listed show the second condition; None hides it.
        /// </summary>
        private void cmbLogicOp_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((cmbLogicOp.SelectedItem as Tuple<LogicOp, string>)?.Item1)
            {
                case LogicOp.And:
                default:
                    LoadDisplayDataItemsCombo();
                    LoadShiftLightDataItemsCombo();
                    cmbShiftLightUnit2.Visible = true;
                    lblWhen.Visible = true;
                    cmbShiftLightData2.Visible = true;
                    cmbShiftLightCriteria2.Visible = true;
                    shiftLightCriteriaValue2.Visible = true;
                    break;
                case LogicOp.Or:
                    LoadDisplayDataItemsCombo();
                    LoadShiftLightDataItemsCombo();
                    cmbShiftLightUnit2.Visible = true;
                    lblWhen.Visible = true;
                    cmbShiftLightData2.Visible = true;
                    cmbShiftLightCriteria2.Visible = true;
                    shiftLightCriteriaValue2.Visible = true;
                    break;
                case LogicOp.None:
                    LoadDisplayDataItemsCombo();
                    LoadShiftLightDataItemsCombo();
                    cmbShiftLightUnit2.Visible = false;
                    lblWhen.Visible = false;
                    // Clearing the selection raises cmbShiftLightData2_SelectedIndexChanged, which
                    // returns at once on null.
                    cmbShiftLightData2.SelectedIndex = -1;
                    cmbShiftLightData2.Visible = false;
                    cmbShiftLightCriteria2.SelectedIndex = -1;
                    cmbShiftLightCriteria2.Visible = false;
                    // Reset so that a hidden condition carries no threshold.
                    shiftLightCriteriaValue2.Value = 0;
                    shiftLightCriteriaValue2.Visible = false;
                    break;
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
        /// Lays out three groups and the reset button, and wires the handlers. Handlers exist only
        /// for the brightness slider, both shift-light data lists, the display data and display
        /// blink lists, the operation list, the in-game-state box and the button. The slider and
        /// all three spin boxes range from 0 to 255, the bounds LoadSettings must respect.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpName = new System.Windows.Forms.GroupBox();
            this.chkThreeDigits = new System.Windows.Forms.CheckBox();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDisplayBlink = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbDisplayBlinkCriteria = new System.Windows.Forms.ComboBox();
            this.lblWhen = new System.Windows.Forms.Label();
            this.displayBlinkCriteriaValue = new System.Windows.Forms.NumericUpDown();
            this.grpShiftLight = new System.Windows.Forms.GroupBox();
            this.cmbShiftLightBlink = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.shiftLightCriteriaValue = new System.Windows.Forms.NumericUpDown();
            this.cmbShiftLightCriteria = new System.Windows.Forms.ComboBox();
            this.cmbShiftLightData = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBrightness = new System.Windows.Forms.TrackBar();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.cmbShiftLightUnit = new System.Windows.Forms.ComboBox();
            this.chkShiftLightInGameState = new System.Windows.Forms.CheckBox();
            this.btnResetId = new System.Windows.Forms.Button();
            this.cmbShiftLightUnit2 = new System.Windows.Forms.ComboBox();
            this.shiftLightCriteriaValue2 = new System.Windows.Forms.NumericUpDown();
            this.cmbShiftLightCriteria2 = new System.Windows.Forms.ComboBox();
            this.cmbShiftLightData2 = new System.Windows.Forms.ComboBox();
            this.cmbLogicOp = new System.Windows.Forms.ComboBox();
            this.grpName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayBlinkCriteriaValue)).BeginInit();
            this.grpShiftLight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shiftLightCriteriaValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBrightness)).BeginInit();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shiftLightCriteriaValue2)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.Controls.Add(this.trackBrightness);
            this.grpBrightness.Location = new System.Drawing.Point(3, 3);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(400, 70);
            this.grpBrightness.TabIndex = 0;
            this.grpBrightness.TabStop = false;
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(6, 25);
            this.lblBrightness.Name = "lblBrightness";
            // 
            // trackBrightness
            // 
            this.trackBrightness.Location = new System.Drawing.Point(90, 19);
            this.trackBrightness.Maximum = 255;
            this.trackBrightness.Name = "trackBrightness";
            this.trackBrightness.Size = new System.Drawing.Size(300, 45);
            this.trackBrightness.TabIndex = 0;
            this.trackBrightness.Scroll += new System.EventHandler(this.trackBrightness_Scroll);
            // 
            // grpName
            // 
            this.grpName.Controls.Add(this.label1);
            this.grpName.Controls.Add(this.cmbData);
            this.grpName.Controls.Add(this.label2);
            this.grpName.Controls.Add(this.cmbUnit);
            this.grpName.Controls.Add(this.chkThreeDigits);
            this.grpName.Controls.Add(this.label3);
            this.grpName.Controls.Add(this.cmbDisplayBlink);
            this.grpName.Controls.Add(this.cmbDisplayBlinkCriteria);
            this.grpName.Controls.Add(this.displayBlinkCriteriaValue);
            this.grpName.Location = new System.Drawing.Point(3, 79);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(400, 110);
            this.grpName.TabIndex = 1;
            this.grpName.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            // 
            // cmbData
            // 
            this.cmbData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbData.DisplayMember = "Item2";
            this.cmbData.Location = new System.Drawing.Point(90, 19);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(150, 21);
            this.cmbData.TabIndex = 0;
            this.cmbData.SelectedIndexChanged += new System.EventHandler(this.cmbData_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 49);
            this.label2.Name = "label2";
            // 
            // cmbUnit
            // 
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.DisplayMember = "Item2";
            this.cmbUnit.Location = new System.Drawing.Point(90, 46);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(150, 21);
            this.cmbUnit.TabIndex = 1;
            // 
            // chkThreeDigits
            // 
            this.chkThreeDigits.AutoSize = true;
            this.chkThreeDigits.Location = new System.Drawing.Point(250, 48);
            this.chkThreeDigits.Name = "chkThreeDigits";
            this.chkThreeDigits.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 76);
            this.label3.Name = "label3";
            // 
            // cmbDisplayBlink
            // 
            this.cmbDisplayBlink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayBlink.Location = new System.Drawing.Point(90, 73);
            this.cmbDisplayBlink.Name = "cmbDisplayBlink";
            this.cmbDisplayBlink.Size = new System.Drawing.Size(150, 21);
            this.cmbDisplayBlink.TabIndex = 3;
            this.cmbDisplayBlink.SelectedIndexChanged += new System.EventHandler(this.cmbBlink_SelectedIndexChanged);
            // 
            // cmbDisplayBlinkCriteria
            // 
            this.cmbDisplayBlinkCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayBlinkCriteria.Location = new System.Drawing.Point(250, 73);
            this.cmbDisplayBlinkCriteria.Name = "cmbDisplayBlinkCriteria";
            this.cmbDisplayBlinkCriteria.Size = new System.Drawing.Size(70, 21);
            this.cmbDisplayBlinkCriteria.TabIndex = 4;
            // 
            // displayBlinkCriteriaValue
            // 
            this.displayBlinkCriteriaValue.Location = new System.Drawing.Point(326, 73);
            this.displayBlinkCriteriaValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.displayBlinkCriteriaValue.Name = "displayBlinkCriteriaValue";
            this.displayBlinkCriteriaValue.Size = new System.Drawing.Size(65, 20);
            this.displayBlinkCriteriaValue.TabIndex = 5;
            // 
            // grpShiftLight
            // 
            this.grpShiftLight.Controls.Add(this.label5);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightData);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightCriteria);
            this.grpShiftLight.Controls.Add(this.shiftLightCriteriaValue);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightUnit);
            this.grpShiftLight.Controls.Add(this.cmbLogicOp);
            this.grpShiftLight.Controls.Add(this.lblWhen);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightData2);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightCriteria2);
            this.grpShiftLight.Controls.Add(this.shiftLightCriteriaValue2);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightUnit2);
            this.grpShiftLight.Controls.Add(this.label4);
            this.grpShiftLight.Controls.Add(this.cmbShiftLightBlink);
            this.grpShiftLight.Controls.Add(this.chkShiftLightInGameState);
            this.grpShiftLight.Location = new System.Drawing.Point(3, 195);
            this.grpShiftLight.Name = "grpShiftLight";
            this.grpShiftLight.Size = new System.Drawing.Size(400, 165);
            this.grpShiftLight.TabIndex = 2;
            this.grpShiftLight.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            // 
            // cmbShiftLightData
            // 
            this.cmbShiftLightData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightData.DisplayMember = "Item2";
            this.cmbShiftLightData.Location = new System.Drawing.Point(90, 19);
            this.cmbShiftLightData.Name = "cmbShiftLightData";
            this.cmbShiftLightData.Size = new System.Drawing.Size(150, 21);
            this.cmbShiftLightData.TabIndex = 0;
            this.cmbShiftLightData.SelectedIndexChanged += new System.EventHandler(this.cmbShiftLightData_SelectedIndexChanged);
            // 
            // cmbShiftLightCriteria
            // 
            this.cmbShiftLightCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightCriteria.Location = new System.Drawing.Point(250, 19);
            this.cmbShiftLightCriteria.Name = "cmbShiftLightCriteria";
            this.cmbShiftLightCriteria.Size = new System.Drawing.Size(70, 21);
            this.cmbShiftLightCriteria.TabIndex = 1;
            // 
            // shiftLightCriteriaValue
            // 
            this.shiftLightCriteriaValue.Location = new System.Drawing.Point(326, 19);
            this.shiftLightCriteriaValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.shiftLightCriteriaValue.Name = "shiftLightCriteriaValue";
            this.shiftLightCriteriaValue.Size = new System.Drawing.Size(65, 20);
            this.shiftLightCriteriaValue.TabIndex = 2;
            // 
            // cmbShiftLightUnit
            // 
            this.cmbShiftLightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightUnit.DisplayMember = "Item2";
            this.cmbShiftLightUnit.Location = new System.Drawing.Point(90, 46);
            this.cmbShiftLightUnit.Name = "cmbShiftLightUnit";
            this.cmbShiftLightUnit.Size = new System.Drawing.Size(150, 21);
            this.cmbShiftLightUnit.TabIndex = 3;
            // 
            // cmbLogicOp
            // 
            this.cmbLogicOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogicOp.DisplayMember = "Item2";
            this.cmbLogicOp.Location = new System.Drawing.Point(250, 46);
            this.cmbLogicOp.Name = "cmbLogicOp";
            this.cmbLogicOp.Size = new System.Drawing.Size(70, 21);
            this.cmbLogicOp.TabIndex = 4;
            this.cmbLogicOp.SelectedIndexChanged += new System.EventHandler(this.cmbLogicOp_SelectedIndexChanged);
            // 
            // lblWhen
            // 
            this.lblWhen.AutoSize = true;
            this.lblWhen.Location = new System.Drawing.Point(6, 76);
            this.lblWhen.Name = "lblWhen";
            // 
            // cmbShiftLightData2
            // 
            this.cmbShiftLightData2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightData2.DisplayMember = "Item2";
            this.cmbShiftLightData2.Location = new System.Drawing.Point(90, 73);
            this.cmbShiftLightData2.Name = "cmbShiftLightData2";
            this.cmbShiftLightData2.Size = new System.Drawing.Size(150, 21);
            this.cmbShiftLightData2.TabIndex = 5;
            this.cmbShiftLightData2.SelectedIndexChanged += new System.EventHandler(this.cmbShiftLightData2_SelectedIndexChanged);
            // 
            // cmbShiftLightCriteria2
            // 
            this.cmbShiftLightCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightCriteria2.Location = new System.Drawing.Point(250, 73);
            this.cmbShiftLightCriteria2.Name = "cmbShiftLightCriteria2";
            this.cmbShiftLightCriteria2.Size = new System.Drawing.Size(70, 21);
            this.cmbShiftLightCriteria2.TabIndex = 6;
            // 
            // shiftLightCriteriaValue2
            // 
            this.shiftLightCriteriaValue2.Location = new System.Drawing.Point(326, 73);
            this.shiftLightCriteriaValue2.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.shiftLightCriteriaValue2.Name = "shiftLightCriteriaValue2";
            this.shiftLightCriteriaValue2.Size = new System.Drawing.Size(65, 20);
            this.shiftLightCriteriaValue2.TabIndex = 7;
            // 
            // cmbShiftLightUnit2
            // 
            this.cmbShiftLightUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightUnit2.DisplayMember = "Item2";
            this.cmbShiftLightUnit2.Location = new System.Drawing.Point(90, 100);
            this.cmbShiftLightUnit2.Name = "cmbShiftLightUnit2";
            this.cmbShiftLightUnit2.Size = new System.Drawing.Size(150, 21);
            this.cmbShiftLightUnit2.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 130);
            this.label4.Name = "label4";
            // 
            // cmbShiftLightBlink
            // 
            this.cmbShiftLightBlink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShiftLightBlink.Location = new System.Drawing.Point(90, 127);
            this.cmbShiftLightBlink.Name = "cmbShiftLightBlink";
            this.cmbShiftLightBlink.Size = new System.Drawing.Size(150, 21);
            this.cmbShiftLightBlink.TabIndex = 9;
            // 
            // chkShiftLightInGameState
            // 
            this.chkShiftLightInGameState.AutoSize = true;
            this.chkShiftLightInGameState.Location = new System.Drawing.Point(250, 129);
            this.chkShiftLightInGameState.Name = "chkShiftLightInGameState";
            this.chkShiftLightInGameState.TabIndex = 10;
            this.chkShiftLightInGameState.CheckedChanged += new System.EventHandler(this.chkShiftLightInGameState_CheckedChanged);
            // 
            // btnResetId
            // 
            this.btnResetId.Location = new System.Drawing.Point(3, 366);
            this.btnResetId.Name = "btnResetId";
            this.btnResetId.Size = new System.Drawing.Size(120, 23);
            this.btnResetId.TabIndex = 3;
            this.btnResetId.Click += new System.EventHandler(this.btnResetId_Click);
            // 
            // ControllerConfig
            // 
            this.Controls.Add(this.grpBrightness);
            this.Controls.Add(this.grpName);
            this.Controls.Add(this.grpShiftLight);
            this.Controls.Add(this.btnResetId);
            this.Name = "ControllerConfig";
            this.Size = new System.Drawing.Size(410, 395);
            this.grpName.ResumeLayout(false);
            this.grpName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayBlinkCriteriaValue)).EndInit();
            this.grpShiftLight.ResumeLayout(false);
            this.grpShiftLight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shiftLightCriteriaValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBrightness)).EndInit();
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shiftLightCriteriaValue2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
