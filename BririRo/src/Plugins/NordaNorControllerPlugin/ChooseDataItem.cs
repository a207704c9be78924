/*
 * Shows a modal picker in which the user selects one telemetry data item, or a controller button,
 * and returns the choice as a DataItemInfo. The caller sets DataItemInfo, LEDsDataItems and
 * ShowButtonsTab before showing the form, because the Load handler reads them: LoadSettings
 * re-checks the saved radio by Name, then FilterDataItems hides disabled inputs and, if asked, the
 * Buttons tab. While the form is open, radio_CheckedChanged keeps one radio checked across all
 * tabs, and btnLearn_Click pauses that handler while it fills the button fields from
 * ButtonInfoForm. OK turns the checked radio into a new DataItemInfo, Clear returns an empty one,
 * and Cancel leaves the property untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Picker for the data item or controller button that drives an output. The radio buttons sit
    /// in separate group boxes and tab pages, where WinForms only makes siblings exclusive.
    /// radio_CheckedChanged therefore keeps a single selection across the whole form.
    /// </summary>
    internal class ChooseDataItem : System.Windows.Forms.Form
    {
        /// <summary>
        /// Works both ways. The caller's value is read at Load to preselect a radio. OK or Clear
        /// replaces it with a new instance, which the caller reads after the dialog closes.
        /// </summary>
        private DataItemInfo dataItemInfo;
        /// <summary>
        /// When this is false, FilterDataItems hides every RadioButton, NumericUpDown and CheckBox
        /// whose Enabled is false. When it is true, those controls stay visible.
        /// </summary>
        private bool ledsOnlyDataItems;
        /// <summary>
        /// When this is false, FilterDataItems sets Visible to false on the page named
        /// "tabButtons".
        /// </summary>
        private bool showButtonsTab;
        /// <summary>
        /// The last button checked through radio_CheckedChanged. btnLearn_Click unchecks it when a
        /// learned button replaces the selection.
        /// </summary>
        private RadioButton checkedRadioButton;
        /// <summary>
        /// While this is true, radio_CheckedChanged ignores events, so checks made in code during
        /// Learn do not start the form-wide clearing.
        /// </summary>
        private bool disableCheckedChangedEventHandler;
        /// <summary>
        /// No code here creates this container, so Dispose skips it while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton rdRPM;
        private RadioButton rdRpmPerc;
        private GroupBox grpEngine;
        private RadioButton rdGear;
        /// <summary>
        /// The identifier stored for this radio is its Name, "radioButton2", not its "Speed"
        /// caption.
        /// </summary>
        private RadioButton radioButton2;
        private GroupBox grpTime;
        private RadioButton rdBestLapTime;
        private RadioButton rdLastLapTime;
        private RadioButton rdCurrentLapTime;
        private GroupBox grpOther;
        private RadioButton rdLEDs;
        private RadioButton rdSpitLap;
        private RadioButton rdFuel;
        private RadioButton rdFuelPerc;
        private RadioButton rdOilTemp;
        private RadioButton rdOilPress;
        private RadioButton rdWaterTemp;
        private RadioButton rdTurboPressure;
        private RadioButton rdCars;
        private RadioButton rdPosition;
        private RadioButton rdCurrentLap;
        private RadioButton rdLaps;
        private GroupBox grpScoring;
        private GroupBox grpFlags;
        private RadioButton rdGreenFlag;
        private RadioButton rdBlueFlag;
        private RadioButton rdYellowFlag;
        private RadioButton rdRedFlag;
        private RadioButton rdBlackFlag;
        private RadioButton rdWhiteFlag;
        private GroupBox groupBox1;
        private RadioButton rdThrottle;
        private RadioButton rdClutch;
        private RadioButton rdBrake;
        private GroupBox groupBox2;
        private RadioButton rdHandBrake;
        private RadioButton rdFullBeam;
        private RadioButton rdEngineFailure;
        private RadioButton rdBatteryWarning;
        private RadioButton rdAbs;
        private RadioButton rdTC;
        private RadioButton rdSpeedLimiter;
        private RadioButton rdShiftLight;
        private RadioButton rdPit;
        private RadioButton rdOilWarning;
        private RadioButton rdTurnLightLeft;
        private RadioButton rdTurnBoth;
        private RadioButton rdTurnLightAny;
        private RadioButton rdTurnLightRight;
        private GroupBox groupBox3;
        private RadioButton rdWheelFLPressure;
        private RadioButton radioButton3;
        private RadioButton rdWheelFLBrakeTemp;
        private RadioButton radioButton6;
        private RadioButton radioButton5;
        private RadioButton radioButton4;
        private GroupBox groupBox4;
        private RadioButton radioButton1;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private RadioButton radioButton11;
        private GroupBox groupBox5;
        private RadioButton radioButton12;
        private RadioButton radioButton13;
        private RadioButton radioButton14;
        private RadioButton radioButton15;
        private RadioButton radioButton16;
        private RadioButton radioButton17;
        private GroupBox groupBox6;
        private RadioButton radioButton18;
        private RadioButton radioButton19;
        private RadioButton radioButton20;
        private RadioButton radioButton21;
        private RadioButton radioButton22;
        private RadioButton radioButton23;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private RadioButton radioButton24;
        private RadioButton radioButton25;
        private RadioButton radioButton26;
        private RadioButton radioButton27;
        private RadioButton radioButton28;
        private RadioButton radioButton29;
        private RadioButton radioButton30;
        private Button btnClear;
        private RadioButton rdBrakeBias;
        private RadioButton rdKersInput;
        private RadioButton rdKersCharge;
        private RadioButton rdRoadTemp;
        private RadioButton rdAirTemp;
        private RadioButton radioButton31;
        private RadioButton radioButton32;
        private GroupBox groupBox7;
        private RadioButton radioButton35;
        private RadioButton radioButton36;
        private RadioButton radioButton37;
        private RadioButton radioButton34;
        private RadioButton radioButton38;
        private GroupBox groupBox8;
        private RadioButton radioDrsActivationLeft;
        private RadioButton radioDrsIsActive;
        private RadioButton radioDrsIsEquipped;
        private RadioButton radioDrsNumberOfActivationsLeft;
        private GroupBox groupBox9;
        private RadioButton rdDistanceLeft;
        private RadioButton rdLapDistance;
        private RadioButton rdLapDistancePerc;
        private RadioButton radioButton33;
        private RadioButton radioButton39;
        private RadioButton rdCruiseControlSpeed;
        private RadioButton rdMotorBrake;
        private RadioButton rdFuelQuantityWarning;
        private RadioButton rdBrakeAirPressureWarning;
        private RadioButton rdEmergencyBrakes;
        private RadioButton rdAdBlueLiters;
        private RadioButton rdAdBlueWarning;
        private RadioButton rdHeadLights;
        private RadioButton rdWipers;
        private RadioButton rdOdometer;
        private TabPage tabButtons;
        private GroupBox grpButton;
        /// <summary>
        /// Only this radio produces a result that carries controller ID, button number and initial
        /// state, always under the fixed Identifier "rbButton".
        /// </summary>
        private RadioButton rbButton;
        private GroupBox grpButtonDetails;
        private Button btnLearn;
        /// <summary>
        /// Minimum keeps its default of 0 and Maximum is set to 1000, so the cast to int in
        /// btnOK_Click receives a whole number from 0 to 1000.
        /// </summary>
        private NumericUpDown numButtonNumber;
        private NumericUpDown numControllerId;
        private Label label9;
        private Label label10;
        private CheckBox chkButtonInitialState;
        private GroupBox grpAcceleration;
        private RadioButton radioLateralAcc;
        private RadioButton radioForwardAcceleration;
        private RadioButton radioVerticalAcceleration;
        private RadioButton radioHorizontalAcceleration;
        private RadioButton rdBrakesAirPressure;
        private RadioButton rdOilLevel;
        private RadioButton radioButton40;
        private RadioButton radioButton41;
        private RadioButton radioButton42;
        private RadioButton radioButton43;
        private RadioButton radioButton44;
        private RadioButton rdParkingLights;
        private RadioButton rdBeaconLights;
        private RadioButton rdDashboardBacklight;
        private RadioButton rdSpotterCarsLeft;
        private RadioButton rdSpotterCarLeftAndRight;
        private RadioButton rdSpotterCarsRight;
        private RadioButton radioButton46;
        private RadioButton radioButton45;
        private RadioButton radioButton47;
        private RadioButton rdSpotterCarRight;
        private RadioButton rdSpotterCarLeft;

        /// <summary>
        /// Builds the whole control tree. Selection and filtering wait for the Load event, so the
        /// properties can still be set after construction and before ShowDialog.
        /// </summary>
        public ChooseDataItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays null after Cancel when the caller never set it. btnOK_Click leaves it unchanged if
        /// no radio is checked, because the dialog then stays open.
        /// </summary>
        public DataItemInfo DataItemInfo { get => dataItemInfo; set => dataItemInfo = value; }

        /// <summary>
        /// Must be set before the form loads, because FilterDataItems reads it only once, during
        /// Load.
        /// </summary>
        public bool LEDsDataItems { get => ledsOnlyDataItems; set => ledsOnlyDataItems = value; }

        public bool ShowButtonsTab { get => showButtonsTab; set => showButtonsTab = value; }

        /// <summary>
        /// LoadSettings runs first so the saved item is checked before filtering. Checking it fires
        /// radio_CheckedChanged, which unchecks any other button.
        /// </summary>
        private void ChooseDataItem_Load(object sender, EventArgs e)
        {
            LoadSettings(this);
            // LoadSettings ignores Enabled, so a saved item whose radio is disabled is still
            // checked before this call may hide it.
            FilterDataItems(this);
        }

        /// <summary>
        /// Filter controls
        /// </summary>
        /// <param name="control"></param>
        private void FilterDataItems(Control control)
        {
            // Leaf controls have an empty collection and end the recursion here.
            if (control.Controls != null && control.Controls.Count > 0)
            {
                foreach (Control c in control.Controls)
                {
                    // tabButtons is reached as a child of tabControl1 one level down. Its contents
                    // are still walked afterwards, because no continue follows.
                    if (this.ShowButtonsTab == false && c.Name == "tabButtons")
                    {
                        ((TabPage)c).Visible = false;
                    }

                    // && binds tighter than ||, so the three exact-type tests are ORed and the
                    // result is then ANDed with LEDsDataItems == false. GetType() equality does
                    // not match subclasses of these controls.
                    if ((c.GetType() == typeof(RadioButton) && ((RadioButton)c).Enabled == false
                        || c.GetType() == typeof(NumericUpDown) && ((NumericUpDown)c).Enabled == false
                        || c.GetType() == typeof(CheckBox) && ((CheckBox)c).Enabled == false)
                        && LEDsDataItems == false)
                    {
                        c.Visible = false;
                        // A hidden control's children are not visited, so nothing inside it is
                        // filtered separately.
                        continue;
                    }

                    // Descends into tab pages and group boxes, so the filter reaches radios at any
                    // depth.
                    FilterDataItems(c);
                }
            }
        }

        /// <summary>
        /// An empty DataItemInfo returned with OK is how the caller sees a cleared assignment.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.DataItemInfo = new DataItemInfo();
            // Setting DialogResult closes the modal form, and the caller receives OK with the
            // empty item.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// btnOK has no DialogResult of its own, so the dialog closes only where a checked item is
        /// found below and DialogResult is set to OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Covers only tab pages and their direct children, plus the direct children of group
            // boxes on those pages. A radio nested any deeper would never be found here.
            foreach (Control control in tabControl1.Controls)
            {
                if (control.Controls != null)
                {
                    foreach (Control c in control.Controls)
                    {
                        //Search for checked radiobutton
                        if (c.GetType() == typeof(RadioButton) && ((RadioButton)c).Checked)
                        {
                            // Identifier is the control's Name, which LoadSettings matches later.
                            // Renaming a radio button changes the stored identifier, and old
                            // settings no longer select it.
                            this.DataItemInfo = new DataItemInfo
                            {
                                Identifier = c.Name,
                                DisplayName = ((RadioButton)c).Text
                            };
                            this.DialogResult = DialogResult.OK;
                            // This leaves only the loop over this page's children. The outer loop
                            // goes on through the remaining pages, which find nothing to overwrite
                            // while a single radio is checked.
                            break;
                        }
                        else if (c.GetType() == typeof(GroupBox))
                        {
                            // Only radios directly inside the group box are tested. A group box
                            // nested inside it is not searched.
                            foreach (Control c2 in c.Controls)
                            {
                                //Search for checked radiobutton
                                if (c2.GetType() == typeof(RadioButton) && ((RadioButton)c2).Checked)
                                {
                                    this.DataItemInfo = new DataItemInfo
                                    {
                                        Identifier = c2.Name,
                                        DisplayName = ((RadioButton)c2).Text
                                    };
                                    this.DialogResult = DialogResult.OK;
                                    // Exits only the loop over this group box's children. The
                                    // button block below still runs for grpButton.
                                    break;
                                }
                            }

                            // rbButton sits directly in grpButton, so the loop above has already
                            // stored a bare "rbButton" item. This block then overwrites it with
                            // the version that carries the controller fields.
                            if (grpButton == c && rbButton.Checked)
                            {
                                // The loop acts only as a one-time trigger. With label9 first, the
                                // first NumericUpDown is numControllerId, and the values come
                                // straight from the named fields rather than from c2.
                                foreach (Control c2 in grpButtonDetails.Controls)
                                {
                                    if (c2.GetType() == typeof(NumericUpDown))
                                    {
                                        // Button items use the fixed Identifier "rbButton", which
                                        // LoadSettings checks for. They also carry the controller
                                        // ID, button number and initial state.
                                        this.DataItemInfo = new DataItemInfo
                                        {
                                            Identifier = "rbButton",
                                            DisplayName = rbButton.Text,
                                            ButtonControllerId = (int)numControllerId.Value,
                                            ButtonNumber = (int)numButtonNumber.Value,
                                            LedInitialStateIsOn = chkButtonInitialState.Checked
                                        };
                                        this.DialogResult = DialogResult.OK;
                                        // Stops after the first NumericUpDown, so the item is
                                        // built once.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                //Search for checked radiobutton
                else if (control.GetType() == typeof(RadioButton) && ((RadioButton)control).Checked)
                {
                    this.DataItemInfo = new DataItemInfo
                    {
                        Identifier = control.Name,
                        DisplayName = ((RadioButton)control).Text
                    };
                    this.DialogResult = DialogResult.OK;
                    break;
                }
            }
        }

        /// <summary>
        /// Only the checked event does any work. Unchecks caused by the clearing below fire this
        /// handler again and return here.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            // Set only during btnLearn_Click. Unchecks made there therefore skip the form-wide
            // walk.
            if (disableCheckedChangedEventHandler)
                return;

            // Unchecking a radio also raises CheckedChanged. Each uncheck done by the walk below
            // lands here and ends at once, which keeps the walk from recursing into itself.
            if (!((RadioButton)sender).Checked)
                return;

            // btnLearn_Click later unchecks this radio directly, because with the handler paused
            // the walk does not run.
            checkedRadioButton = ((RadioButton)sender);

            // Starts from the form's own children: tabControl1 and the three buttons. Each tab
            // page is handed to ClearOtherCheckboxes, which recurses from there. Example: clicking
            // rdFuel while radioButton31 on the Flags tab is checked unchecks radioButton31 here,
            // and its own event returns at the Checked test.
            foreach (Control control in this.Controls)
            {
                if (control.Controls != null)
                {
                    foreach (Control c in control.Controls)
                    {
                        ClearOtherCheckboxes(c, (Control)sender);
                    }
                }
                else
                {
                    ClearOtherCheckboxes(control, (Control)sender);
                }
            }
        }

        /// <summary>
        /// Walks the control tree and leaves only the control with checkedCB's name checked.
        /// Matching is by Name, so names must be unique across the form.
        /// </summary>
        private void ClearOtherCheckboxes(Control control, Control checkedCB)
        {
            // Unchecking fires radio_CheckedChanged on that radio, which returns early because the
            // radio is no longer checked.
            if (control.GetType() == typeof(RadioButton) && ((RadioButton)control).Checked && control.Name != checkedCB.Name)
                ((RadioButton)control).Checked = false;

            // Setting Checked to true on the sender, which is already checked, raises no new
            // event.
            if (control.GetType() == typeof(RadioButton) && control.Name == checkedCB.Name)
                    ((RadioButton)control).Checked = true;

            if (control.Controls != null && control.Controls.Count > 0)
            {
                foreach (Control c in control.Controls)
                {
                    // Every child is tested here and then again as the control argument of the
                    // recursive call below. Both tests set the same value, so the second pass
                    // changes nothing.
                    if (c.GetType() == typeof(RadioButton) && ((RadioButton)c).Checked && c.Name != checkedCB.Name)
                        ((RadioButton)c).Checked = false;

                    if (c.GetType() == typeof(RadioButton) && c.Name == checkedCB.Name)
                        ((RadioButton)c).Checked = true;

                    ClearOtherCheckboxes(c, checkedCB);
                }
            }
        }

        /// <summary>
        /// Restores the saved item by Identifier; with no DataItemInfo nothing is checked. For
        /// "rbButton" the numeric fields are filled by name, with a missing value becoming 0 or
        /// unchecked. NumericUpDown.Value throws for values outside Minimum..Maximum, which is
        /// 0..1000 here.
        /// </summary>
        private void LoadSettings(Control control)
        {
            // Walks the whole tree depth-first, so the saved radio is found on any tab at any
            // depth.
            foreach (Control c in control.Controls)
            {
                // Checking the radio fires radio_CheckedChanged, which records it in
                // checkedRadioButton and unchecks any other radio, as long as Learn is not in
                // progress.
                if (c.GetType() == typeof(RadioButton) && c.Name == this.DataItemInfo?.Identifier)
                {
                    ((RadioButton)c).Checked = true;
                    continue;
                }

                // The controller fields are filled only for a saved button item. Otherwise they
                // keep their designer values of 0 and unchecked.
                if (this.DataItemInfo?.Identifier == "rbButton" && (c.GetType() == typeof(NumericUpDown) || c.GetType() == typeof(CheckBox)))
                {
                    if (c.Name == "numControllerId")
                    {
                        ((NumericUpDown)c).Value = this.DataItemInfo.ButtonControllerId;
                    }

                    if (c.Name == "numButtonNumber")
                    {
                        ((NumericUpDown)c).Value = this.DataItemInfo.ButtonNumber;
                    }

                    if (c.Name == "chkButtonInitialState")
                    {
                        ((CheckBox)c).Checked = this.DataItemInfo.LedInitialStateIsOn;
                    }

                    // Also skips descending into the field's own child controls.
                    continue;
                }

                if (c.Controls != null && c.Controls.Count > 0)
                {
                    LoadSettings(c);
                }
            }
        }

        /// <summary>
        /// The handler is suppressed so that checking rbButton does not trigger the form-wide
        /// clearing. The previously tracked button is unchecked directly instead. A learned ID
        /// above 1000 throws when it is assigned to Value.
        /// </summary>
        private void btnLearn_Click(object sender, EventArgs e)
        {
            // Must be set before rbButton is checked below. Otherwise checking it would run the
            // form-wide walk from within this handler.
            disableCheckedChangedEventHandler = true;
            ButtonInfoForm buttonInfoForm = new ButtonInfoForm();
            // Blocks until ButtonInfoForm closes. Any result other than OK leaves every field
            // unchanged.
            DialogResult result = buttonInfoForm.ShowDialog();

            if (result == DialogResult.OK)
            {
                numControllerId.Value = buttonInfoForm.ControllerId;
                // Learn fills only the two numeric fields. chkButtonInitialState keeps whatever
                // state it had.
                numButtonNumber.Value = buttonInfoForm.ButtonNumber;

                // Enables the details group so the learned values can be edited before OK.
                grpButtonDetails.Enabled = true;
                // WinForms still unchecks rbButton's siblings in grpButton automatically. Radios
                // elsewhere on the form stay checked, because the handler is paused.
                rbButton.Checked = true;

                if (checkedRadioButton != null && checkedRadioButton != rbButton)
                {
                    // checkedRadioButton is not reassigned to rbButton, so it still names this
                    // radio after it has been unchecked.
                    checkedRadioButton.Checked = false;
                }
            }
            // Reset on every path that returns normally, including Cancel.
            disableCheckedChangedEventHandler = false;
        }

        /// <summary>
        /// Follows the designer pattern. The child controls are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds form → tabControl1 → five tab pages → group boxes → radios. tabPage4 also holds
        /// radios directly, and grpButton holds rbButton, btnLearn and grpButtonDetails. Every
        /// radio is wired to radio_CheckedChanged, and each Name matches its field name, which is
        /// the identifier OK saves and LoadSettings matches. Cancel is both CancelButton and
        /// DialogResult.Cancel, so Escape closes the form without touching DataItemInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnClear = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabButtons = new TabPage();
            this.grpEngine = new GroupBox();
            this.grpTime = new GroupBox();
            this.grpScoring = new GroupBox();
            this.grpOther = new GroupBox();
            this.grpFlags = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.groupBox6 = new GroupBox();
            this.groupBox7 = new GroupBox();
            this.groupBox8 = new GroupBox();
            this.groupBox9 = new GroupBox();
            this.grpAcceleration = new GroupBox();
            this.grpButton = new GroupBox();
            this.grpButtonDetails = new GroupBox();
            this.rdRPM = new RadioButton();
            this.rdRpmPerc = new RadioButton();
            this.rdGear = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.rdTurboPressure = new RadioButton();
            this.rdOilTemp = new RadioButton();
            this.rdOilPress = new RadioButton();
            this.rdWaterTemp = new RadioButton();
            this.rdFuel = new RadioButton();
            this.rdFuelPerc = new RadioButton();
            this.rdOilLevel = new RadioButton();
            this.rdBrakesAirPressure = new RadioButton();
            this.rdAdBlueLiters = new RadioButton();
            this.rdCruiseControlSpeed = new RadioButton();
            this.rdOdometer = new RadioButton();
            this.rdCurrentLapTime = new RadioButton();
            this.rdLastLapTime = new RadioButton();
            this.rdBestLapTime = new RadioButton();
            this.rdSpitLap = new RadioButton();
            this.radioButton24 = new RadioButton();
            this.radioButton25 = new RadioButton();
            this.rdPosition = new RadioButton();
            this.rdCars = new RadioButton();
            this.rdCurrentLap = new RadioButton();
            this.rdLaps = new RadioButton();
            this.radioButton26 = new RadioButton();
            this.rdLEDs = new RadioButton();
            this.rdBrakeBias = new RadioButton();
            this.rdKersInput = new RadioButton();
            this.rdKersCharge = new RadioButton();
            this.rdRoadTemp = new RadioButton();
            this.rdAirTemp = new RadioButton();
            this.radioButton27 = new RadioButton();
            this.radioButton28 = new RadioButton();
            this.radioButton29 = new RadioButton();
            this.radioButton30 = new RadioButton();
            this.rdGreenFlag = new RadioButton();
            this.rdBlueFlag = new RadioButton();
            this.rdYellowFlag = new RadioButton();
            this.rdRedFlag = new RadioButton();
            this.rdBlackFlag = new RadioButton();
            this.rdWhiteFlag = new RadioButton();
            this.radioButton31 = new RadioButton();
            this.radioButton32 = new RadioButton();
            this.rdThrottle = new RadioButton();
            this.rdBrake = new RadioButton();
            this.rdClutch = new RadioButton();
            this.radioButton33 = new RadioButton();
            this.radioButton39 = new RadioButton();
            this.rdHandBrake = new RadioButton();
            this.rdFullBeam = new RadioButton();
            this.rdHeadLights = new RadioButton();
            this.rdParkingLights = new RadioButton();
            this.rdBeaconLights = new RadioButton();
            this.rdDashboardBacklight = new RadioButton();
            this.rdEngineFailure = new RadioButton();
            this.rdBatteryWarning = new RadioButton();
            this.rdOilWarning = new RadioButton();
            this.rdAbs = new RadioButton();
            this.rdTC = new RadioButton();
            this.rdSpeedLimiter = new RadioButton();
            this.rdShiftLight = new RadioButton();
            this.rdPit = new RadioButton();
            this.rdTurnLightLeft = new RadioButton();
            this.rdTurnLightRight = new RadioButton();
            this.rdTurnBoth = new RadioButton();
            this.rdTurnLightAny = new RadioButton();
            this.rdWipers = new RadioButton();
            this.rdMotorBrake = new RadioButton();
            this.rdFuelQuantityWarning = new RadioButton();
            this.rdBrakeAirPressureWarning = new RadioButton();
            this.rdEmergencyBrakes = new RadioButton();
            this.rdAdBlueWarning = new RadioButton();
            this.rdWheelFLPressure = new RadioButton();
            this.radioButton3 = new RadioButton();
            this.rdWheelFLBrakeTemp = new RadioButton();
            this.radioButton6 = new RadioButton();
            this.radioButton5 = new RadioButton();
            this.radioButton4 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.radioButton7 = new RadioButton();
            this.radioButton8 = new RadioButton();
            this.radioButton9 = new RadioButton();
            this.radioButton10 = new RadioButton();
            this.radioButton11 = new RadioButton();
            this.radioButton12 = new RadioButton();
            this.radioButton13 = new RadioButton();
            this.radioButton14 = new RadioButton();
            this.radioButton15 = new RadioButton();
            this.radioButton16 = new RadioButton();
            this.radioButton17 = new RadioButton();
            this.radioButton18 = new RadioButton();
            this.radioButton19 = new RadioButton();
            this.radioButton20 = new RadioButton();
            this.radioButton21 = new RadioButton();
            this.radioButton22 = new RadioButton();
            this.radioButton23 = new RadioButton();
            this.radioButton34 = new RadioButton();
            this.radioButton35 = new RadioButton();
            this.radioButton36 = new RadioButton();
            this.radioButton37 = new RadioButton();
            this.radioButton38 = new RadioButton();
            this.radioDrsIsEquipped = new RadioButton();
            this.radioDrsIsActive = new RadioButton();
            this.radioDrsActivationLeft = new RadioButton();
            this.radioDrsNumberOfActivationsLeft = new RadioButton();
            this.rdLapDistance = new RadioButton();
            this.rdLapDistancePerc = new RadioButton();
            this.rdDistanceLeft = new RadioButton();
            this.radioButton40 = new RadioButton();
            this.radioButton41 = new RadioButton();
            this.radioLateralAcc = new RadioButton();
            this.radioForwardAcceleration = new RadioButton();
            this.radioVerticalAcceleration = new RadioButton();
            this.radioHorizontalAcceleration = new RadioButton();
            this.rdSpotterCarLeft = new RadioButton();
            this.rdSpotterCarRight = new RadioButton();
            this.rdSpotterCarsLeft = new RadioButton();
            this.rdSpotterCarsRight = new RadioButton();
            this.rdSpotterCarLeftAndRight = new RadioButton();
            this.radioButton42 = new RadioButton();
            this.radioButton43 = new RadioButton();
            this.radioButton44 = new RadioButton();
            this.radioButton45 = new RadioButton();
            this.radioButton46 = new RadioButton();
            this.radioButton47 = new RadioButton();
            this.rbButton = new RadioButton();
            this.btnLearn = new Button();
            this.label9 = new Label();
            this.label10 = new Label();
            this.numControllerId = new NumericUpDown();
            this.numButtonNumber = new NumericUpDown();
            this.chkButtonInitialState = new CheckBox();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();

            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabButtons);
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(736, 500);

            this.tabPage1.Controls.Add(this.grpEngine);
            this.tabPage1.Controls.Add(this.grpTime);
            this.tabPage1.Controls.Add(this.grpScoring);
            this.tabPage1.Controls.Add(this.grpOther);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "General";

            this.tabPage2.Controls.Add(this.grpFlags);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Flags and lights";

            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.groupBox5);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Car";

            this.tabPage4.Controls.Add(this.groupBox8);
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Controls.Add(this.grpAcceleration);
            this.tabPage4.Controls.Add(this.rdSpotterCarLeft);
            this.tabPage4.Controls.Add(this.rdSpotterCarRight);
            this.tabPage4.Controls.Add(this.rdSpotterCarsLeft);
            this.tabPage4.Controls.Add(this.rdSpotterCarsRight);
            this.tabPage4.Controls.Add(this.rdSpotterCarLeftAndRight);
            this.tabPage4.Controls.Add(this.radioButton42);
            this.tabPage4.Controls.Add(this.radioButton43);
            this.tabPage4.Controls.Add(this.radioButton44);
            this.tabPage4.Controls.Add(this.radioButton45);
            this.tabPage4.Controls.Add(this.radioButton46);
            this.tabPage4.Controls.Add(this.radioButton47);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Other";

            this.tabButtons.Controls.Add(this.grpButton);
            this.tabButtons.Name = "tabButtons";
            this.tabButtons.Text = "Buttons";

            // General tab
            this.grpEngine.Controls.Add(this.rdRPM);
            this.grpEngine.Controls.Add(this.rdRpmPerc);
            this.grpEngine.Controls.Add(this.rdGear);
            this.grpEngine.Controls.Add(this.radioButton2);
            this.grpEngine.Controls.Add(this.rdTurboPressure);
            this.grpEngine.Controls.Add(this.rdOilTemp);
            this.grpEngine.Controls.Add(this.rdOilPress);
            this.grpEngine.Controls.Add(this.rdWaterTemp);
            this.grpEngine.Controls.Add(this.rdFuel);
            this.grpEngine.Controls.Add(this.rdFuelPerc);
            this.grpEngine.Controls.Add(this.rdOilLevel);
            this.grpEngine.Controls.Add(this.rdBrakesAirPressure);
            this.grpEngine.Controls.Add(this.rdAdBlueLiters);
            this.grpEngine.Controls.Add(this.rdCruiseControlSpeed);
            this.grpEngine.Controls.Add(this.rdOdometer);
            this.grpEngine.Location = new Point(6, 6);
            this.grpEngine.Name = "grpEngine";
            this.grpEngine.Size = new Size(170, 372);
            this.grpEngine.Text = "Engine";

            this.rdRPM.AutoSize = true;
            this.rdRPM.Location = new Point(6, 19);
            this.rdRPM.Name = "rdRPM";
            this.rdRPM.Text = "RPM";
            this.rdRPM.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdRpmPerc.AutoSize = true;
            this.rdRpmPerc.Location = new Point(6, 42);
            this.rdRpmPerc.Name = "rdRpmPerc";
            this.rdRpmPerc.Text = "RPM %";
            this.rdRpmPerc.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdGear.AutoSize = true;
            this.rdGear.Location = new Point(6, 65);
            this.rdGear.Name = "rdGear";
            this.rdGear.Text = "Gear";
            this.rdGear.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(6, 88);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Text = "Speed";
            this.radioButton2.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdTurboPressure.AutoSize = true;
            this.rdTurboPressure.Location = new Point(6, 111);
            this.rdTurboPressure.Name = "rdTurboPressure";
            this.rdTurboPressure.Text = "Turbo pressure";
            this.rdTurboPressure.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdOilTemp.AutoSize = true;
            this.rdOilTemp.Location = new Point(6, 134);
            this.rdOilTemp.Name = "rdOilTemp";
            this.rdOilTemp.Text = "Oil temperature";
            this.rdOilTemp.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdOilPress.AutoSize = true;
            this.rdOilPress.Location = new Point(6, 157);
            this.rdOilPress.Name = "rdOilPress";
            this.rdOilPress.Text = "Oil pressure";
            this.rdOilPress.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdWaterTemp.AutoSize = true;
            this.rdWaterTemp.Location = new Point(6, 180);
            this.rdWaterTemp.Name = "rdWaterTemp";
            this.rdWaterTemp.Text = "Water temperature";
            this.rdWaterTemp.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdFuel.AutoSize = true;
            this.rdFuel.Location = new Point(6, 203);
            this.rdFuel.Name = "rdFuel";
            this.rdFuel.Text = "Fuel";
            this.rdFuel.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdFuelPerc.AutoSize = true;
            this.rdFuelPerc.Location = new Point(6, 226);
            this.rdFuelPerc.Name = "rdFuelPerc";
            this.rdFuelPerc.Text = "Fuel %";
            this.rdFuelPerc.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdOilLevel.AutoSize = true;
            this.rdOilLevel.Location = new Point(6, 249);
            this.rdOilLevel.Name = "rdOilLevel";
            this.rdOilLevel.Text = "Oil level";
            this.rdOilLevel.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBrakesAirPressure.AutoSize = true;
            this.rdBrakesAirPressure.Location = new Point(6, 272);
            this.rdBrakesAirPressure.Name = "rdBrakesAirPressure";
            this.rdBrakesAirPressure.Text = "Brakes air pressure";
            this.rdBrakesAirPressure.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdAdBlueLiters.AutoSize = true;
            this.rdAdBlueLiters.Location = new Point(6, 295);
            this.rdAdBlueLiters.Name = "rdAdBlueLiters";
            this.rdAdBlueLiters.Text = "AdBlue";
            this.rdAdBlueLiters.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdCruiseControlSpeed.AutoSize = true;
            this.rdCruiseControlSpeed.Location = new Point(6, 318);
            this.rdCruiseControlSpeed.Name = "rdCruiseControlSpeed";
            this.rdCruiseControlSpeed.Text = "Cruise control speed";
            this.rdCruiseControlSpeed.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdOdometer.AutoSize = true;
            this.rdOdometer.Location = new Point(6, 341);
            this.rdOdometer.Name = "rdOdometer";
            this.rdOdometer.Text = "Odometer";
            this.rdOdometer.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.grpTime.Controls.Add(this.rdCurrentLapTime);
            this.grpTime.Controls.Add(this.rdLastLapTime);
            this.grpTime.Controls.Add(this.rdBestLapTime);
            this.grpTime.Controls.Add(this.rdSpitLap);
            this.grpTime.Controls.Add(this.radioButton24);
            this.grpTime.Controls.Add(this.radioButton25);
            this.grpTime.Location = new Point(182, 6);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new Size(170, 165);
            this.grpTime.Text = "Time";

            this.rdCurrentLapTime.AutoSize = true;
            this.rdCurrentLapTime.Location = new Point(6, 19);
            this.rdCurrentLapTime.Name = "rdCurrentLapTime";
            this.rdCurrentLapTime.Text = "Current lap time";
            this.rdCurrentLapTime.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdLastLapTime.AutoSize = true;
            this.rdLastLapTime.Location = new Point(6, 42);
            this.rdLastLapTime.Name = "rdLastLapTime";
            this.rdLastLapTime.Text = "Last lap time";
            this.rdLastLapTime.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBestLapTime.AutoSize = true;
            this.rdBestLapTime.Location = new Point(6, 65);
            this.rdBestLapTime.Name = "rdBestLapTime";
            this.rdBestLapTime.Text = "Best lap time";
            this.rdBestLapTime.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpitLap.AutoSize = true;
            this.rdSpitLap.Location = new Point(6, 88);
            this.rdSpitLap.Name = "rdSpitLap";
            this.rdSpitLap.Text = "Split lap";
            this.rdSpitLap.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton24.AutoSize = true;
            this.radioButton24.Location = new Point(6, 111);
            this.radioButton24.Name = "radioButton24";
            this.radioButton24.Text = "Delta to best lap";
            this.radioButton24.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton25.AutoSize = true;
            this.radioButton25.Location = new Point(6, 134);
            this.radioButton25.Name = "radioButton25";
            this.radioButton25.Text = "Session time left";
            this.radioButton25.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.grpScoring.Controls.Add(this.rdPosition);
            this.grpScoring.Controls.Add(this.rdCars);
            this.grpScoring.Controls.Add(this.rdCurrentLap);
            this.grpScoring.Controls.Add(this.rdLaps);
            this.grpScoring.Controls.Add(this.radioButton26);
            this.grpScoring.Location = new Point(182, 177);
            this.grpScoring.Name = "grpScoring";
            this.grpScoring.Size = new Size(170, 142);
            this.grpScoring.Text = "Scoring";

            this.rdPosition.AutoSize = true;
            this.rdPosition.Location = new Point(6, 19);
            this.rdPosition.Name = "rdPosition";
            this.rdPosition.Text = "Position";
            this.rdPosition.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdCars.AutoSize = true;
            this.rdCars.Location = new Point(6, 42);
            this.rdCars.Name = "rdCars";
            this.rdCars.Text = "Cars";
            this.rdCars.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdCurrentLap.AutoSize = true;
            this.rdCurrentLap.Location = new Point(6, 65);
            this.rdCurrentLap.Name = "rdCurrentLap";
            this.rdCurrentLap.Text = "Current lap";
            this.rdCurrentLap.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdLaps.AutoSize = true;
            this.rdLaps.Location = new Point(6, 88);
            this.rdLaps.Name = "rdLaps";
            this.rdLaps.Text = "Laps";
            this.rdLaps.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton26.AutoSize = true;
            this.radioButton26.Location = new Point(6, 111);
            this.radioButton26.Name = "radioButton26";
            this.radioButton26.Text = "Laps left";
            this.radioButton26.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.grpOther.Controls.Add(this.rdLEDs);
            this.grpOther.Controls.Add(this.rdBrakeBias);
            this.grpOther.Controls.Add(this.rdKersInput);
            this.grpOther.Controls.Add(this.rdKersCharge);
            this.grpOther.Controls.Add(this.rdRoadTemp);
            this.grpOther.Controls.Add(this.rdAirTemp);
            this.grpOther.Controls.Add(this.radioButton27);
            this.grpOther.Controls.Add(this.radioButton28);
            this.grpOther.Controls.Add(this.radioButton29);
            this.grpOther.Controls.Add(this.radioButton30);
            this.grpOther.Location = new Point(358, 6);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new Size(170, 258);
            this.grpOther.Text = "Other";

            this.rdLEDs.AutoSize = true;
            this.rdLEDs.Location = new Point(6, 19);
            this.rdLEDs.Name = "rdLEDs";
            this.rdLEDs.Text = "LEDs";
            this.rdLEDs.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBrakeBias.AutoSize = true;
            this.rdBrakeBias.Location = new Point(6, 42);
            this.rdBrakeBias.Name = "rdBrakeBias";
            this.rdBrakeBias.Text = "Brake bias";
            this.rdBrakeBias.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdKersInput.AutoSize = true;
            this.rdKersInput.Location = new Point(6, 65);
            this.rdKersInput.Name = "rdKersInput";
            this.rdKersInput.Text = "KERS input";
            this.rdKersInput.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdKersCharge.AutoSize = true;
            this.rdKersCharge.Location = new Point(6, 88);
            this.rdKersCharge.Name = "rdKersCharge";
            this.rdKersCharge.Text = "KERS charge";
            this.rdKersCharge.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdRoadTemp.AutoSize = true;
            this.rdRoadTemp.Location = new Point(6, 111);
            this.rdRoadTemp.Name = "rdRoadTemp";
            this.rdRoadTemp.Text = "Road temperature";
            this.rdRoadTemp.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdAirTemp.AutoSize = true;
            this.rdAirTemp.Location = new Point(6, 134);
            this.rdAirTemp.Name = "rdAirTemp";
            this.rdAirTemp.Text = "Air temperature";
            this.rdAirTemp.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton27.AutoSize = true;
            this.radioButton27.Location = new Point(6, 157);
            this.radioButton27.Name = "radioButton27";
            this.radioButton27.Text = "Fuel per lap";
            this.radioButton27.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton28.AutoSize = true;
            this.radioButton28.Location = new Point(6, 180);
            this.radioButton28.Name = "radioButton28";
            this.radioButton28.Text = "Fuel laps left";
            this.radioButton28.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton29.AutoSize = true;
            this.radioButton29.Location = new Point(6, 203);
            this.radioButton29.Name = "radioButton29";
            this.radioButton29.Text = "Time of day";
            this.radioButton29.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton30.AutoSize = true;
            this.radioButton30.Location = new Point(6, 226);
            this.radioButton30.Name = "radioButton30";
            this.radioButton30.Text = "Session laps left";
            this.radioButton30.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            // Flags and lights tab
            this.grpFlags.Controls.Add(this.rdGreenFlag);
            this.grpFlags.Controls.Add(this.rdBlueFlag);
            this.grpFlags.Controls.Add(this.rdYellowFlag);
            this.grpFlags.Controls.Add(this.rdRedFlag);
            this.grpFlags.Controls.Add(this.rdBlackFlag);
            this.grpFlags.Controls.Add(this.rdWhiteFlag);
            this.grpFlags.Controls.Add(this.radioButton31);
            this.grpFlags.Controls.Add(this.radioButton32);
            this.grpFlags.Location = new Point(6, 6);
            this.grpFlags.Name = "grpFlags";
            this.grpFlags.Size = new Size(170, 210);
            this.grpFlags.Text = "Flags";

            this.rdGreenFlag.AutoSize = true;
            this.rdGreenFlag.Location = new Point(6, 19);
            this.rdGreenFlag.Name = "rdGreenFlag";
            this.rdGreenFlag.Text = "Green flag";
            this.rdGreenFlag.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBlueFlag.AutoSize = true;
            this.rdBlueFlag.Location = new Point(6, 42);
            this.rdBlueFlag.Name = "rdBlueFlag";
            this.rdBlueFlag.Text = "Blue flag";
            this.rdBlueFlag.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdYellowFlag.AutoSize = true;
            this.rdYellowFlag.Location = new Point(6, 65);
            this.rdYellowFlag.Name = "rdYellowFlag";
            this.rdYellowFlag.Text = "Yellow flag";
            this.rdYellowFlag.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdRedFlag.AutoSize = true;
            this.rdRedFlag.Location = new Point(6, 88);
            this.rdRedFlag.Name = "rdRedFlag";
            this.rdRedFlag.Text = "Red flag";
            this.rdRedFlag.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBlackFlag.AutoSize = true;
            this.rdBlackFlag.Location = new Point(6, 111);
            this.rdBlackFlag.Name = "rdBlackFlag";
            this.rdBlackFlag.Text = "Black flag";
            this.rdBlackFlag.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdWhiteFlag.AutoSize = true;
            this.rdWhiteFlag.Location = new Point(6, 134);
            this.rdWhiteFlag.Name = "rdWhiteFlag";
            this.rdWhiteFlag.Text = "White flag";
            this.rdWhiteFlag.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton31.AutoSize = true;
            this.radioButton31.Location = new Point(6, 157);
            this.radioButton31.Name = "radioButton31";
            this.radioButton31.Text = "Checkered flag";
            this.radioButton31.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton32.AutoSize = true;
            this.radioButton32.Location = new Point(6, 180);
            this.radioButton32.Name = "radioButton32";
            this.radioButton32.Text = "Penalty";
            this.radioButton32.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox1.Controls.Add(this.rdThrottle);
            this.groupBox1.Controls.Add(this.rdBrake);
            this.groupBox1.Controls.Add(this.rdClutch);
            this.groupBox1.Controls.Add(this.radioButton33);
            this.groupBox1.Controls.Add(this.radioButton39);
            this.groupBox1.Location = new Point(6, 222);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(170, 142);
            this.groupBox1.Text = "Inputs";

            this.rdThrottle.AutoSize = true;
            this.rdThrottle.Location = new Point(6, 19);
            this.rdThrottle.Name = "rdThrottle";
            this.rdThrottle.Text = "Throttle";
            this.rdThrottle.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBrake.AutoSize = true;
            this.rdBrake.Location = new Point(6, 42);
            this.rdBrake.Name = "rdBrake";
            this.rdBrake.Text = "Brake";
            this.rdBrake.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdClutch.AutoSize = true;
            this.rdClutch.Location = new Point(6, 65);
            this.rdClutch.Name = "rdClutch";
            this.rdClutch.Text = "Clutch";
            this.rdClutch.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton33.AutoSize = true;
            this.radioButton33.Location = new Point(6, 88);
            this.radioButton33.Name = "radioButton33";
            this.radioButton33.Text = "Steering";
            this.radioButton33.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton39.AutoSize = true;
            this.radioButton39.Location = new Point(6, 111);
            this.radioButton39.Name = "radioButton39";
            this.radioButton39.Text = "Handbrake input";
            this.radioButton39.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox2.Controls.Add(this.rdHandBrake);
            this.groupBox2.Controls.Add(this.rdFullBeam);
            this.groupBox2.Controls.Add(this.rdHeadLights);
            this.groupBox2.Controls.Add(this.rdParkingLights);
            this.groupBox2.Controls.Add(this.rdBeaconLights);
            this.groupBox2.Controls.Add(this.rdDashboardBacklight);
            this.groupBox2.Controls.Add(this.rdEngineFailure);
            this.groupBox2.Controls.Add(this.rdBatteryWarning);
            this.groupBox2.Controls.Add(this.rdOilWarning);
            this.groupBox2.Controls.Add(this.rdAbs);
            this.groupBox2.Controls.Add(this.rdTC);
            this.groupBox2.Controls.Add(this.rdSpeedLimiter);
            this.groupBox2.Controls.Add(this.rdShiftLight);
            this.groupBox2.Controls.Add(this.rdPit);
            this.groupBox2.Controls.Add(this.rdTurnLightLeft);
            this.groupBox2.Controls.Add(this.rdTurnLightRight);
            this.groupBox2.Controls.Add(this.rdTurnBoth);
            this.groupBox2.Controls.Add(this.rdTurnLightAny);
            this.groupBox2.Controls.Add(this.rdWipers);
            this.groupBox2.Controls.Add(this.rdMotorBrake);
            this.groupBox2.Controls.Add(this.rdFuelQuantityWarning);
            this.groupBox2.Controls.Add(this.rdBrakeAirPressureWarning);
            this.groupBox2.Controls.Add(this.rdEmergencyBrakes);
            this.groupBox2.Controls.Add(this.rdAdBlueWarning);
            this.groupBox2.Location = new Point(182, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(340, 300);
            this.groupBox2.Text = "Lights and warnings";

            this.rdHandBrake.AutoSize = true;
            this.rdHandBrake.Location = new Point(6, 19);
            this.rdHandBrake.Name = "rdHandBrake";
            this.rdHandBrake.Text = "Hand brake";
            this.rdHandBrake.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdFullBeam.AutoSize = true;
            this.rdFullBeam.Location = new Point(6, 42);
            this.rdFullBeam.Name = "rdFullBeam";
            this.rdFullBeam.Text = "Full beam";
            this.rdFullBeam.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdHeadLights.AutoSize = true;
            this.rdHeadLights.Location = new Point(6, 65);
            this.rdHeadLights.Name = "rdHeadLights";
            this.rdHeadLights.Text = "Head lights";
            this.rdHeadLights.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdParkingLights.AutoSize = true;
            this.rdParkingLights.Location = new Point(6, 88);
            this.rdParkingLights.Name = "rdParkingLights";
            this.rdParkingLights.Text = "Parking lights";
            this.rdParkingLights.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBeaconLights.AutoSize = true;
            this.rdBeaconLights.Location = new Point(6, 111);
            this.rdBeaconLights.Name = "rdBeaconLights";
            this.rdBeaconLights.Text = "Beacon lights";
            this.rdBeaconLights.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdDashboardBacklight.AutoSize = true;
            this.rdDashboardBacklight.Location = new Point(6, 134);
            this.rdDashboardBacklight.Name = "rdDashboardBacklight";
            this.rdDashboardBacklight.Text = "Dashboard backlight";
            this.rdDashboardBacklight.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdEngineFailure.AutoSize = true;
            this.rdEngineFailure.Location = new Point(6, 157);
            this.rdEngineFailure.Name = "rdEngineFailure";
            this.rdEngineFailure.Text = "Engine failure";
            this.rdEngineFailure.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBatteryWarning.AutoSize = true;
            this.rdBatteryWarning.Location = new Point(6, 180);
            this.rdBatteryWarning.Name = "rdBatteryWarning";
            this.rdBatteryWarning.Text = "Battery warning";
            this.rdBatteryWarning.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdOilWarning.AutoSize = true;
            this.rdOilWarning.Location = new Point(6, 203);
            this.rdOilWarning.Name = "rdOilWarning";
            this.rdOilWarning.Text = "Oil warning";
            this.rdOilWarning.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdAbs.AutoSize = true;
            this.rdAbs.Location = new Point(6, 226);
            this.rdAbs.Name = "rdAbs";
            this.rdAbs.Text = "ABS";
            this.rdAbs.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdTC.AutoSize = true;
            this.rdTC.Location = new Point(6, 249);
            this.rdTC.Name = "rdTC";
            this.rdTC.Text = "TC";
            this.rdTC.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpeedLimiter.AutoSize = true;
            this.rdSpeedLimiter.Location = new Point(6, 272);
            this.rdSpeedLimiter.Name = "rdSpeedLimiter";
            this.rdSpeedLimiter.Text = "Speed limiter";
            this.rdSpeedLimiter.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdShiftLight.AutoSize = true;
            this.rdShiftLight.Location = new Point(170, 19);
            this.rdShiftLight.Name = "rdShiftLight";
            this.rdShiftLight.Text = "Shift light";
            this.rdShiftLight.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdPit.AutoSize = true;
            this.rdPit.Location = new Point(170, 42);
            this.rdPit.Name = "rdPit";
            this.rdPit.Text = "In pit";
            this.rdPit.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdTurnLightLeft.AutoSize = true;
            this.rdTurnLightLeft.Location = new Point(170, 65);
            this.rdTurnLightLeft.Name = "rdTurnLightLeft";
            this.rdTurnLightLeft.Text = "Turn light left";
            this.rdTurnLightLeft.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdTurnLightRight.AutoSize = true;
            this.rdTurnLightRight.Location = new Point(170, 88);
            this.rdTurnLightRight.Name = "rdTurnLightRight";
            this.rdTurnLightRight.Text = "Turn light right";
            this.rdTurnLightRight.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdTurnBoth.AutoSize = true;
            this.rdTurnBoth.Location = new Point(170, 111);
            this.rdTurnBoth.Name = "rdTurnBoth";
            this.rdTurnBoth.Text = "Turn lights both";
            this.rdTurnBoth.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdTurnLightAny.AutoSize = true;
            this.rdTurnLightAny.Location = new Point(170, 134);
            this.rdTurnLightAny.Name = "rdTurnLightAny";
            this.rdTurnLightAny.Text = "Turn light any";
            this.rdTurnLightAny.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdWipers.AutoSize = true;
            this.rdWipers.Location = new Point(170, 157);
            this.rdWipers.Name = "rdWipers";
            this.rdWipers.Text = "Wipers";
            this.rdWipers.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdMotorBrake.AutoSize = true;
            this.rdMotorBrake.Location = new Point(170, 180);
            this.rdMotorBrake.Name = "rdMotorBrake";
            this.rdMotorBrake.Text = "Motor brake";
            this.rdMotorBrake.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdFuelQuantityWarning.AutoSize = true;
            this.rdFuelQuantityWarning.Location = new Point(170, 203);
            this.rdFuelQuantityWarning.Name = "rdFuelQuantityWarning";
            this.rdFuelQuantityWarning.Text = "Fuel quantity warning";
            this.rdFuelQuantityWarning.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdBrakeAirPressureWarning.AutoSize = true;
            this.rdBrakeAirPressureWarning.Location = new Point(170, 226);
            this.rdBrakeAirPressureWarning.Name = "rdBrakeAirPressureWarning";
            this.rdBrakeAirPressureWarning.Text = "Brake air pressure warning";
            this.rdBrakeAirPressureWarning.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdEmergencyBrakes.AutoSize = true;
            this.rdEmergencyBrakes.Location = new Point(170, 249);
            this.rdEmergencyBrakes.Name = "rdEmergencyBrakes";
            this.rdEmergencyBrakes.Text = "Emergency brakes";
            this.rdEmergencyBrakes.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdAdBlueWarning.AutoSize = true;
            this.rdAdBlueWarning.Location = new Point(170, 272);
            this.rdAdBlueWarning.Name = "rdAdBlueWarning";
            this.rdAdBlueWarning.Text = "AdBlue warning";
            this.rdAdBlueWarning.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            // Car tab
            this.groupBox3.Controls.Add(this.rdWheelFLPressure);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.rdWheelFLBrakeTemp);
            this.groupBox3.Controls.Add(this.radioButton6);
            this.groupBox3.Controls.Add(this.radioButton5);
            this.groupBox3.Controls.Add(this.radioButton4);
            this.groupBox3.Location = new Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(170, 165);
            this.groupBox3.Text = "Front left wheel";

            this.rdWheelFLPressure.AutoSize = true;
            this.rdWheelFLPressure.Location = new Point(6, 19);
            this.rdWheelFLPressure.Name = "rdWheelFLPressure";
            this.rdWheelFLPressure.Text = "Pressure";
            this.rdWheelFLPressure.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(6, 42);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Text = "Temperature";
            this.radioButton3.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdWheelFLBrakeTemp.AutoSize = true;
            this.rdWheelFLBrakeTemp.Location = new Point(6, 65);
            this.rdWheelFLBrakeTemp.Name = "rdWheelFLBrakeTemp";
            this.rdWheelFLBrakeTemp.Text = "Brake temperature";
            this.rdWheelFLBrakeTemp.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new Point(6, 88);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Text = "Wear";
            this.radioButton6.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new Point(6, 111);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Text = "Ride height";
            this.radioButton5.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(6, 134);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Text = "Suspension travel";
            this.radioButton4.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.radioButton7);
            this.groupBox4.Controls.Add(this.radioButton8);
            this.groupBox4.Controls.Add(this.radioButton9);
            this.groupBox4.Controls.Add(this.radioButton10);
            this.groupBox4.Controls.Add(this.radioButton11);
            this.groupBox4.Location = new Point(182, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(170, 165);
            this.groupBox4.Text = "Front right wheel";

            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(6, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Text = "Pressure";
            this.radioButton1.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new Point(6, 42);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Text = "Temperature";
            this.radioButton7.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new Point(6, 65);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Text = "Brake temperature";
            this.radioButton8.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new Point(6, 88);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Text = "Wear";
            this.radioButton9.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new Point(6, 111);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Text = "Ride height";
            this.radioButton10.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton11.AutoSize = true;
            this.radioButton11.Location = new Point(6, 134);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Text = "Suspension travel";
            this.radioButton11.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox5.Controls.Add(this.radioButton12);
            this.groupBox5.Controls.Add(this.radioButton13);
            this.groupBox5.Controls.Add(this.radioButton14);
            this.groupBox5.Controls.Add(this.radioButton15);
            this.groupBox5.Controls.Add(this.radioButton16);
            this.groupBox5.Controls.Add(this.radioButton17);
            this.groupBox5.Location = new Point(6, 177);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(170, 165);
            this.groupBox5.Text = "Rear left wheel";

            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new Point(6, 19);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Text = "Pressure";
            this.radioButton12.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton13.AutoSize = true;
            this.radioButton13.Location = new Point(6, 42);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Text = "Temperature";
            this.radioButton13.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton14.AutoSize = true;
            this.radioButton14.Location = new Point(6, 65);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Text = "Brake temperature";
            this.radioButton14.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton15.AutoSize = true;
            this.radioButton15.Location = new Point(6, 88);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Text = "Wear";
            this.radioButton15.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton16.AutoSize = true;
            this.radioButton16.Location = new Point(6, 111);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Text = "Ride height";
            this.radioButton16.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton17.AutoSize = true;
            this.radioButton17.Location = new Point(6, 134);
            this.radioButton17.Name = "radioButton17";
            this.radioButton17.Text = "Suspension travel";
            this.radioButton17.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox6.Controls.Add(this.radioButton18);
            this.groupBox6.Controls.Add(this.radioButton19);
            this.groupBox6.Controls.Add(this.radioButton20);
            this.groupBox6.Controls.Add(this.radioButton21);
            this.groupBox6.Controls.Add(this.radioButton22);
            this.groupBox6.Controls.Add(this.radioButton23);
            this.groupBox6.Location = new Point(182, 177);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(170, 165);
            this.groupBox6.Text = "Rear right wheel";

            this.radioButton18.AutoSize = true;
            this.radioButton18.Location = new Point(6, 19);
            this.radioButton18.Name = "radioButton18";
            this.radioButton18.Text = "Pressure";
            this.radioButton18.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton19.AutoSize = true;
            this.radioButton19.Location = new Point(6, 42);
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.Text = "Temperature";
            this.radioButton19.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton20.AutoSize = true;
            this.radioButton20.Location = new Point(6, 65);
            this.radioButton20.Name = "radioButton20";
            this.radioButton20.Text = "Brake temperature";
            this.radioButton20.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton21.AutoSize = true;
            this.radioButton21.Location = new Point(6, 88);
            this.radioButton21.Name = "radioButton21";
            this.radioButton21.Text = "Wear";
            this.radioButton21.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton22.AutoSize = true;
            this.radioButton22.Location = new Point(6, 111);
            this.radioButton22.Name = "radioButton22";
            this.radioButton22.Text = "Ride height";
            this.radioButton22.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton23.AutoSize = true;
            this.radioButton23.Location = new Point(6, 134);
            this.radioButton23.Name = "radioButton23";
            this.radioButton23.Text = "Suspension travel";
            this.radioButton23.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox7.Controls.Add(this.radioButton34);
            this.groupBox7.Controls.Add(this.radioButton35);
            this.groupBox7.Controls.Add(this.radioButton36);
            this.groupBox7.Controls.Add(this.radioButton37);
            this.groupBox7.Controls.Add(this.radioButton38);
            this.groupBox7.Location = new Point(358, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(170, 142);
            this.groupBox7.Text = "Damage";

            this.radioButton34.AutoSize = true;
            this.radioButton34.Location = new Point(6, 19);
            this.radioButton34.Name = "radioButton34";
            this.radioButton34.Text = "Aero damage";
            this.radioButton34.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton35.AutoSize = true;
            this.radioButton35.Location = new Point(6, 42);
            this.radioButton35.Name = "radioButton35";
            this.radioButton35.Text = "Engine damage";
            this.radioButton35.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton36.AutoSize = true;
            this.radioButton36.Location = new Point(6, 65);
            this.radioButton36.Name = "radioButton36";
            this.radioButton36.Text = "Suspension damage";
            this.radioButton36.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton37.AutoSize = true;
            this.radioButton37.Location = new Point(6, 88);
            this.radioButton37.Name = "radioButton37";
            this.radioButton37.Text = "Transmission damage";
            this.radioButton37.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton38.AutoSize = true;
            this.radioButton38.Location = new Point(6, 111);
            this.radioButton38.Name = "radioButton38";
            this.radioButton38.Text = "Body damage";
            this.radioButton38.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            // Other tab
            this.groupBox8.Controls.Add(this.radioDrsIsEquipped);
            this.groupBox8.Controls.Add(this.radioDrsIsActive);
            this.groupBox8.Controls.Add(this.radioDrsActivationLeft);
            this.groupBox8.Controls.Add(this.radioDrsNumberOfActivationsLeft);
            this.groupBox8.Location = new Point(6, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(170, 120);
            this.groupBox8.Text = "DRS";

            this.radioDrsIsEquipped.AutoSize = true;
            this.radioDrsIsEquipped.Location = new Point(6, 19);
            this.radioDrsIsEquipped.Name = "radioDrsIsEquipped";
            this.radioDrsIsEquipped.Text = "DRS equipped";
            this.radioDrsIsEquipped.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioDrsIsActive.AutoSize = true;
            this.radioDrsIsActive.Location = new Point(6, 42);
            this.radioDrsIsActive.Name = "radioDrsIsActive";
            this.radioDrsIsActive.Text = "DRS active";
            this.radioDrsIsActive.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioDrsActivationLeft.AutoSize = true;
            this.radioDrsActivationLeft.Location = new Point(6, 65);
            this.radioDrsActivationLeft.Name = "radioDrsActivationLeft";
            this.radioDrsActivationLeft.Text = "DRS activation left";
            this.radioDrsActivationLeft.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioDrsNumberOfActivationsLeft.AutoSize = true;
            this.radioDrsNumberOfActivationsLeft.Location = new Point(6, 88);
            this.radioDrsNumberOfActivationsLeft.Name = "radioDrsNumberOfActivationsLeft";
            this.radioDrsNumberOfActivationsLeft.Text = "DRS activations left";
            this.radioDrsNumberOfActivationsLeft.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.groupBox9.Controls.Add(this.rdLapDistance);
            this.groupBox9.Controls.Add(this.rdLapDistancePerc);
            this.groupBox9.Controls.Add(this.rdDistanceLeft);
            this.groupBox9.Controls.Add(this.radioButton40);
            this.groupBox9.Controls.Add(this.radioButton41);
            this.groupBox9.Location = new Point(182, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(170, 142);
            this.groupBox9.Text = "Distance";

            this.rdLapDistance.AutoSize = true;
            this.rdLapDistance.Location = new Point(6, 19);
            this.rdLapDistance.Name = "rdLapDistance";
            this.rdLapDistance.Text = "Lap distance";
            this.rdLapDistance.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdLapDistancePerc.AutoSize = true;
            this.rdLapDistancePerc.Location = new Point(6, 42);
            this.rdLapDistancePerc.Name = "rdLapDistancePerc";
            this.rdLapDistancePerc.Text = "Lap distance %";
            this.rdLapDistancePerc.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdDistanceLeft.AutoSize = true;
            this.rdDistanceLeft.Location = new Point(6, 65);
            this.rdDistanceLeft.Name = "rdDistanceLeft";
            this.rdDistanceLeft.Text = "Distance left";
            this.rdDistanceLeft.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton40.AutoSize = true;
            this.radioButton40.Location = new Point(6, 88);
            this.radioButton40.Name = "radioButton40";
            this.radioButton40.Text = "Gap ahead";
            this.radioButton40.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton41.AutoSize = true;
            this.radioButton41.Location = new Point(6, 111);
            this.radioButton41.Name = "radioButton41";
            this.radioButton41.Text = "Gap behind";
            this.radioButton41.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.grpAcceleration.Controls.Add(this.radioLateralAcc);
            this.grpAcceleration.Controls.Add(this.radioForwardAcceleration);
            this.grpAcceleration.Controls.Add(this.radioVerticalAcceleration);
            this.grpAcceleration.Controls.Add(this.radioHorizontalAcceleration);
            this.grpAcceleration.Location = new Point(358, 6);
            this.grpAcceleration.Name = "grpAcceleration";
            this.grpAcceleration.Size = new Size(170, 120);
            this.grpAcceleration.Text = "Acceleration";

            this.radioLateralAcc.AutoSize = true;
            this.radioLateralAcc.Location = new Point(6, 19);
            this.radioLateralAcc.Name = "radioLateralAcc";
            this.radioLateralAcc.Text = "Lateral";
            this.radioLateralAcc.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioForwardAcceleration.AutoSize = true;
            this.radioForwardAcceleration.Location = new Point(6, 42);
            this.radioForwardAcceleration.Name = "radioForwardAcceleration";
            this.radioForwardAcceleration.Text = "Forward";
            this.radioForwardAcceleration.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioVerticalAcceleration.AutoSize = true;
            this.radioVerticalAcceleration.Location = new Point(6, 65);
            this.radioVerticalAcceleration.Name = "radioVerticalAcceleration";
            this.radioVerticalAcceleration.Text = "Vertical";
            this.radioVerticalAcceleration.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioHorizontalAcceleration.AutoSize = true;
            this.radioHorizontalAcceleration.Location = new Point(6, 88);
            this.radioHorizontalAcceleration.Name = "radioHorizontalAcceleration";
            this.radioHorizontalAcceleration.Text = "Horizontal";
            this.radioHorizontalAcceleration.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpotterCarLeft.AutoSize = true;
            this.rdSpotterCarLeft.Location = new Point(12, 160);
            this.rdSpotterCarLeft.Name = "rdSpotterCarLeft";
            this.rdSpotterCarLeft.Text = "Spotter car left";
            this.rdSpotterCarLeft.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpotterCarRight.AutoSize = true;
            this.rdSpotterCarRight.Location = new Point(12, 183);
            this.rdSpotterCarRight.Name = "rdSpotterCarRight";
            this.rdSpotterCarRight.Text = "Spotter car right";
            this.rdSpotterCarRight.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpotterCarsLeft.AutoSize = true;
            this.rdSpotterCarsLeft.Location = new Point(12, 206);
            this.rdSpotterCarsLeft.Name = "rdSpotterCarsLeft";
            this.rdSpotterCarsLeft.Text = "Spotter cars left";
            this.rdSpotterCarsLeft.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpotterCarsRight.AutoSize = true;
            this.rdSpotterCarsRight.Location = new Point(12, 229);
            this.rdSpotterCarsRight.Name = "rdSpotterCarsRight";
            this.rdSpotterCarsRight.Text = "Spotter cars right";
            this.rdSpotterCarsRight.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.rdSpotterCarLeftAndRight.AutoSize = true;
            this.rdSpotterCarLeftAndRight.Location = new Point(12, 252);
            this.rdSpotterCarLeftAndRight.Name = "rdSpotterCarLeftAndRight";
            this.rdSpotterCarLeftAndRight.Text = "Spotter car left and right";
            this.rdSpotterCarLeftAndRight.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton42.AutoSize = true;
            this.radioButton42.Location = new Point(188, 160);
            this.radioButton42.Name = "radioButton42";
            this.radioButton42.Text = "Pit limiter speed";
            this.radioButton42.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton43.AutoSize = true;
            this.radioButton43.Location = new Point(188, 183);
            this.radioButton43.Name = "radioButton43";
            this.radioButton43.Text = "Pit window";
            this.radioButton43.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton44.AutoSize = true;
            this.radioButton44.Location = new Point(188, 206);
            this.radioButton44.Name = "radioButton44";
            this.radioButton44.Text = "Fuel capacity";
            this.radioButton44.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton45.AutoSize = true;
            this.radioButton45.Location = new Point(188, 229);
            this.radioButton45.Name = "radioButton45";
            this.radioButton45.Text = "Car ahead";
            this.radioButton45.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton46.AutoSize = true;
            this.radioButton46.Location = new Point(188, 252);
            this.radioButton46.Name = "radioButton46";
            this.radioButton46.Text = "Car behind";
            this.radioButton46.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.radioButton47.AutoSize = true;
            this.radioButton47.Location = new Point(188, 275);
            this.radioButton47.Name = "radioButton47";
            this.radioButton47.Text = "Car alongside";
            this.radioButton47.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            // Buttons tab
            this.grpButton.Controls.Add(this.rbButton);
            this.grpButton.Controls.Add(this.btnLearn);
            this.grpButton.Controls.Add(this.grpButtonDetails);
            this.grpButton.Location = new Point(6, 6);
            this.grpButton.Name = "grpButton";
            this.grpButton.Size = new Size(346, 170);
            this.grpButton.Text = "Button";

            this.rbButton.AutoSize = true;
            this.rbButton.Location = new Point(6, 19);
            this.rbButton.Name = "rbButton";
            this.rbButton.Text = "Button";
            this.rbButton.CheckedChanged += new EventHandler(this.radio_CheckedChanged);

            this.btnLearn.Location = new Point(240, 16);
            this.btnLearn.Name = "btnLearn";
            this.btnLearn.Size = new Size(90, 23);
            this.btnLearn.Text = "Learn";
            this.btnLearn.Click += new EventHandler(this.btnLearn_Click);

            this.grpButtonDetails.Controls.Add(this.label9);
            this.grpButtonDetails.Controls.Add(this.numControllerId);
            this.grpButtonDetails.Controls.Add(this.label10);
            this.grpButtonDetails.Controls.Add(this.numButtonNumber);
            this.grpButtonDetails.Controls.Add(this.chkButtonInitialState);
            this.grpButtonDetails.Location = new Point(6, 48);
            this.grpButtonDetails.Name = "grpButtonDetails";
            this.grpButtonDetails.Size = new Size(330, 110);
            this.grpButtonDetails.Text = "Details";

            this.label9.AutoSize = true;
            this.label9.Location = new Point(6, 22);
            this.label9.Name = "label9";
            this.label9.Text = "Controller ID";

            this.numControllerId.Location = new Point(100, 20);
            this.numControllerId.Maximum = 1000;
            this.numControllerId.Name = "numControllerId";
            this.numControllerId.Size = new Size(80, 20);

            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 48);
            this.label10.Name = "label10";
            this.label10.Text = "Button number";

            this.numButtonNumber.Location = new Point(100, 46);
            this.numButtonNumber.Maximum = 1000;
            this.numButtonNumber.Name = "numButtonNumber";
            this.numButtonNumber.Size = new Size(80, 20);

            this.chkButtonInitialState.AutoSize = true;
            this.chkButtonInitialState.Location = new Point(6, 74);
            this.chkButtonInitialState.Name = "chkButtonInitialState";
            this.chkButtonInitialState.Text = "Initially pressed";

            this.btnOK.Location = new Point(511, 522);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(673, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";

            this.btnClear.Location = new Point(592, 522);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);

            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(760, 557);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseDataItem";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Choose data item";
            this.Load += new EventHandler(this.ChooseDataItem_Load);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
