/*
 * Loads the strip's LED list from the DDUConfig screen held in dly, lets colour dialogs edit that
 * list, and writes each change straight back to the screen. Next copies the checkbox states and
 * the ten LED colours into the DduSettings entry that dly.ListBoxWheelSelected picks out of
 * Settings. It then opens any follow-up wizards modally, handing each the same screen and Settings
 * objects. DduConfigurationScreen must be set before the form loads, and Settings before Next is
 * pressed, since Load and the save path use them without null checks. The uploadLed flag is set by
 * the mouse-leave handlers and read by the mouse-move handler.
 */
namespace BririRo.Plugins.ZenteVel
{
    using LicenseHelper.ProductRegistration;
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using BririRo.Plugins.ZenteVel.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// First page of the dash wizard. It edits the ten-LED shift light strip, saves it, and then
    /// opens the pit stop lights wizard and/or ShiftLightWizard.
    /// </summary>
    internal class DduShiftLightWizard2 : Form
    {
        private static int SHIFT_LIGHT_RADIUS = 9;
        private static int NUMBER_SHIFT_LIGHTS = 10;
        /// <summary>
        /// Starts false, so the move handler uploads nothing until a leave handler arms it; after
        /// each upload it takes UploadShiftLightLED's return value.
        /// </summary>
        private bool uploadLed;
        /// <summary>
        /// Working copy of the strip. SaveWizardSettings reads entry i as LED i, while colour
        /// updates find entries by their X.
        /// </summary>
        private List<LedData> shiftLightLedsData;
        private DDUConfig dly;
        private AbstractPseControllerSettings dlz;
        private IContainer components;
        private Panel pnlShiftLights;
        private GroupBox grpShiftLights;
        private CheckBox chkSymmetric;
        private CheckBox chkShiftLights;
        private ComboBox cmbUnits;
        private NumericUpDown txtTo;
        private Label lblTo;
        private NumericUpDown txtFrom;
        private GroupBox groupBox2;
        private ComboBox cmbUnits2;
        private Panel pnlColorBlinking;
        private Label lblBlinkingColor;
        private ComboBox cmbBlinking;
        private Label lblBlinkingSpeed;
        private NumericUpDown txtBlinkValue;
        private CheckBox chkShiftPoint;
        private Button btnCancel;
        private Button btnNext;
        private ErrorProvider errorProvider;
        private Label lblInstructions;

        public DduShiftLightWizard2()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Load calls GetShiftLightsData on this, and both follow-up wizards receive this same
        /// object.
        /// </summary>
        internal DDUConfig DduConfigurationScreen
        {
            set { this.dly = value; }
            get { return this.dly; }
        }

        /// <summary>
        /// When Next is pressed this must be a DdsSettings; see SaveDduSettings.
        /// </summary>
        internal AbstractPseControllerSettings Settings
        {
            set { this.dlz = value; }
            get { return this.dlz; }
        }

        private void PreLoadShiftLightButtons()
        {
        }

        /// <summary>
        /// Both checkboxes already hold these values from the designer, so no CheckedChanged fires
        /// here. groupBox2 stays disabled as designed. The LED list must be loaded before any click
        /// can reach UpdateLedShiftLight.
        /// </summary>
        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
            this.chkShiftPoint.Checked = false;
            this.chkShiftLights.Checked = true;
            this.chkSymmetric.Checked = true;
            // UpdateLedShiftLight changes the Color of these entries and passes this list back
            // through SetShiftLightData.
            this.shiftLightLedsData = this.dly.GetShiftLightsData();

            this.PreLoadShiftLightButtons();

            // pnlColorBlinking_MouseEnter later switches this image to stretched layout.
            this.pnlColorBlinking.BackgroundImage = Images.BlinkingLeds;
        }

        private void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
            this.DrawShiftLights(e.Graphics);
        }

        /// <summary>
        /// Draws Images.Lights unscaled at the panel's top-left corner, over the panel background.
        /// </summary>
        private void DrawShiftLights(Graphics g)
        {
            // draw original image first
            g.DrawImage(Images.Lights, 0, 0);
        }

        private void pnlShiftLights_MouseMove(object sender, MouseEventArgs e)
        {
            int x = e.Location.X;
            int y = e.Location.Y;

            // Uploads at most once per arm. The flag is cleared before the call, so an exception
            // leaves it off until the mouse leaves a panel again.
            if (this.uploadLed)
            {
                this.uploadLed = false;

                int index = this.GetShiftLightsIndex(x, y);
                this.uploadLed = this.dly.UploadShiftLightLED(index);
            }

            // The strip repaints on every move, whether or not an upload ran.
            this.pnlShiftLights.Refresh();
        }

        /// <summary>
        /// Returns the hit LED's X. A miss (-1) gives 0, the same as the first LED.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            // dly maps the pixel to a list index, or -1 on a miss. The index is used directly on
            // shiftLightLedsData, so dly's LED layout and this list must have the same length.
            int index = this.dly.GetShiftLightsIndex(x, y);

            if (index != -1)
            {
                return this.shiftLightLedsData[index].X;
            }
            else
            {
                return 0;
            }
        }

        private void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
            this.uploadLed = true;
        }

        /// <summary>
        /// Ten LEDs, matching the ten entries written by SaveWizardSettings.
        /// </summary>
        private void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
            int numLeds = 10;

            ColorChooseDialog chooseColorDialog = new ColorChooseDialog();
            chooseColorDialog.NumberLeds = numLeds;
            // Each click builds a new dialog and subscribes afresh. Every ColorChanged raised
            // while the modal dialog is open is applied at once by UpdateLedShiftLight, not only
            // when the dialog closes.
            chooseColorDialog.ColorChanged += this.chooseColorDialog_ColorChanged;
            chooseColorDialog.ShowDialog();

            this.pnlShiftLights.Refresh();
        }

        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            this.UpdateLedShiftLight(e.LedsData);
        }

        /// <summary>
        /// Incoming LEDs are matched by X, not by list position, and the whole list is then handed
        /// back to the configuration screen.
        /// </summary>
        private void UpdateLedShiftLight(List<LedData> ledsData)
        {
            foreach (LedData item in ledsData)
            {
                // FindIndex returns the first entry with the same X, so with duplicate X values
                // only that entry changes. An X missing from the list gives -1, and the indexer
                // then throws ArgumentOutOfRangeException. Example: an incoming entry with X 4 and
                // red turns the list entry whose X is 4 red.
                int index = this.shiftLightLedsData.FindIndex(l => l.X == item.X);

                this.shiftLightLedsData[index].Color = item.Color;
            }

            // Pushed after every dialog event, so the screen holds each colour before Next is
            // pressed.
            this.dly.SetShiftLightData(this.shiftLightLedsData);

            this.pnlShiftLights.Refresh();
        }
        /// <summary>
        /// Any change clears the shift point box, which disables the blinking group through
        /// chkBlink_CheckedChanged.
        /// </summary>
        private void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
            // chkShiftLights is skipped so the box that drives this toggle stays clickable.
            // chkSymmetric, both spin boxes, cmbUnits, lblTo and pnlShiftLights follow its state.
            foreach (Control control in this.grpShiftLights.Controls)
            {
                if (control != this.chkShiftLights)
                {
                    control.Enabled = this.chkShiftLights.Checked;
                }
            }

            this.chkShiftPoint.Checked = false;
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            // The group follows the box in both directions, so unchecking it disables the blinking
            // controls again.
            this.groupBox2.Enabled = this.chkShiftPoint.Checked;
        }

        /// <summary>
        /// Re-arms the hover LED upload, as leaving the strip panel does.
        /// </summary>
        private void pnlColorBlinking_MouseLeave(object sender, EventArgs e)
        {
            this.uploadLed = true;
        }

        private void pnlColorBlinking_MouseEnter(object sender, EventArgs e)
        {
            // The sender is cast without a check, so this handler suits Panel senders only. The
            // stretch layout and border stay after the mouse leaves, because the leave handler
            // does not reset them.
            Panel pnl = sender as Panel;
            pnl.BackgroundImageLayout = ImageLayout.Stretch;
            pnl.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Opens the same ten-LED chooser as the strip. Edits land in shiftLightLedsData, not in
        /// any blinking setting.
        /// </summary>
        private void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
            int numLeds = 10;

            ColorChooseDialog chooseColorDialog = new ColorChooseDialog();
            chooseColorDialog.NumberLeds = numLeds;
            chooseColorDialog.ColorChanged += this.chooseColorDialog_ColorChanged;
            chooseColorDialog.ShowDialog();

            // Refreshes the strip panel, not this swatch, because the dialog's edits went into the
            // strip's list.
            this.pnlShiftLights.Refresh();
        }

        private void UpdateLedBlinking()
        {
        }

        /// <summary>
        /// This page is saved first, so later dialogs start from stored values. The pit stop wizard
        /// opens whenever the strip is enabled. ShiftLightWizard opens when chkShiftPoint is
        /// checked, and this form then stays open. Otherwise the form closes.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Runs before either check, so the settings are saved even when no further wizard
            // opens.
            this.SaveDduSettings();

            if (this.chkShiftLights.Checked)
            {
                // Shares dly and Settings by reference, so the pit stop wizard edits the same
                // configuration objects.
                var wizard = new DDUPitStopLightsWizard2();
                wizard.DduConfigurationScreen = this.dly;
                wizard.Settings = this.Settings;
                wizard.ShowDialog();
            }

            // Read only after the pit stop wizard has closed. With both boxes checked, the two
            // wizards run one after the other.
            if (this.chkShiftPoint.Checked)
            {
                ShiftLightWizard shiftLightWizard = new ShiftLightWizard();
                shiftLightWizard.DduConfigurationScreen = this.DduConfigurationScreen;
                shiftLightWizard.Settings = this.Settings;
                shiftLightWizard.ShowDialog();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Settings must be a DdsSettings, and ListBoxWheelSelected must index DDUPortsSettings.
        /// </summary>
        private void SaveDduSettings()
        {
            // For any other type 'as' gives null, and the next line then throws
            // NullReferenceException.
            var settings = this.Settings as DdsSettings;

            DduSettings ddusettings = settings.DDUPortsSettings[this.DduConfigurationScreen.ListBoxWheelSelected].DduSettings;
            this.SaveWizardSettings(ddusettings);
            // Runs after the write so the screen reloads the values just stored.
            this.DduConfigurationScreen.PopulateExtraSettings();
        }

        /// <summary>
        /// LED i is enabled only when list entry i has X == i and its colour is not black. ColorLed
        /// is copied either way. For example, entry 3 with X 3 and red is enabled and red, while
        /// entry 3 in black is disabled with ColorLed black. Both lists need ten entries.
        /// </summary>
        private void SaveWizardSettings(DduSettings dduSettings)
        {
            // Both flags are stored whichever LED branch runs below.
            dduSettings.ShiftLightSettings.Enabled = this.chkShiftLights.Checked;
            dduSettings.ShiftLightSettings.IsSymetric = this.chkSymmetric.Checked;

            if (this.chkShiftLights.Checked)
            {
                // Color's == also compares named-colour state, so a black built with
                // Color.FromArgb(255, 0, 0, 0) is not equal to Color.Black and is saved as
                // enabled.
                dduSettings.ShiftLightSettings.LstDduLedSetting[0].Enabled = this.shiftLightLedsData[0].X == 0 ? !(this.shiftLightLedsData[0].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[0].ColorLed = this.shiftLightLedsData[0].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[1].Enabled = this.shiftLightLedsData[1].X == 1 ? !(this.shiftLightLedsData[1].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[1].ColorLed = this.shiftLightLedsData[1].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[2].Enabled = this.shiftLightLedsData[2].X == 2 ? !(this.shiftLightLedsData[2].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[2].ColorLed = this.shiftLightLedsData[2].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[3].Enabled = this.shiftLightLedsData[3].X == 3 ? !(this.shiftLightLedsData[3].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[3].ColorLed = this.shiftLightLedsData[3].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[4].Enabled = this.shiftLightLedsData[4].X == 4 ? !(this.shiftLightLedsData[4].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[4].ColorLed = this.shiftLightLedsData[4].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[5].Enabled = this.shiftLightLedsData[5].X == 5 ? !(this.shiftLightLedsData[5].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[5].ColorLed = this.shiftLightLedsData[5].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[6].Enabled = this.shiftLightLedsData[6].X == 6 ? !(this.shiftLightLedsData[6].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[6].ColorLed = this.shiftLightLedsData[6].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[7].Enabled = this.shiftLightLedsData[7].X == 7 ? !(this.shiftLightLedsData[7].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[7].ColorLed = this.shiftLightLedsData[7].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[8].Enabled = this.shiftLightLedsData[8].X == 8 ? !(this.shiftLightLedsData[8].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[8].ColorLed = this.shiftLightLedsData[8].Color;

                dduSettings.ShiftLightSettings.LstDduLedSetting[9].Enabled = this.shiftLightLedsData[9].X == 9 ? !(this.shiftLightLedsData[9].Color == System.Drawing.Color.Black) : false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[9].ColorLed = this.shiftLightLedsData[9].Color;
            }
            else
            {
                // Colours are kept; only the enabled flags are cleared.
                dduSettings.ShiftLightSettings.LstDduLedSetting[0].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[1].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[2].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[3].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[4].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[5].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[6].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[7].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[8].Enabled = false;
                dduSettings.ShiftLightSettings.LstDduLedSetting[9].Enabled = false;
            }
        }

        /// <summary>
        /// Returns true for any form state.
        /// </summary>
        private bool DataIsValid()
        {
            bool dataIsValid = true;
            return dataIsValid;
        }
        /// <summary>
        /// Choosing a preset overwrites the blinking swatch with the preset's colour. Items that
        /// are not ComboItem&lt;BlinkingPSE&gt; are ignored.
        /// </summary>
        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            var customBlinking = cmbBlinking.SelectedItem as ComboItem<BlinkingPSE>;

            if (customBlinking != null)
            {
                this.pnlColorBlinking.BackColor = customBlinking.Item.Color;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Escape reaches this through CancelButton. This path saves nothing, though earlier
            // dialog edits have already gone to dly through SetShiftLightData.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider, so it is released together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. The handlers hooked here are Load, both CheckedChanged
        /// handlers, cmbBlinking's selection, the two button clicks, the strip's MouseClick, and
        /// the swatch's enter, leave and click events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DduShiftLightWizard2));
            this.grpShiftLights = new System.Windows.Forms.GroupBox();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.pnlShiftLights = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            this.pnlColorBlinking = new System.Windows.Forms.Panel();
            this.lblBlinkingColor = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.lblBlinkingSpeed = new System.Windows.Forms.Label();
            this.txtBlinkValue = new System.Windows.Forms.NumericUpDown();
            this.chkShiftPoint = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpShiftLights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpShiftLights
            // 
            this.grpShiftLights.Controls.Add(this.chkSymmetric);
            this.grpShiftLights.Controls.Add(this.chkShiftLights);
            this.grpShiftLights.Controls.Add(this.cmbUnits);
            this.grpShiftLights.Controls.Add(this.txtTo);
            this.grpShiftLights.Controls.Add(this.lblTo);
            this.grpShiftLights.Controls.Add(this.txtFrom);
            this.grpShiftLights.Controls.Add(this.pnlShiftLights);
            this.grpShiftLights.Location = new System.Drawing.Point(12, 9);
            this.grpShiftLights.Name = "grpShiftLights";
            this.grpShiftLights.Size = new System.Drawing.Size(561, 141);
            this.grpShiftLights.TabIndex = 0;
            this.grpShiftLights.TabStop = false;
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.AutoSize = true;
            this.chkSymmetric.Location = new System.Drawing.Point(306, 94);
            this.chkSymmetric.Name = "chkSymmetric";
            this.chkSymmetric.Size = new System.Drawing.Size(243, 17);
            this.chkSymmetric.TabIndex = 12;
            this.chkSymmetric.Text = "Movement of the richter scale is still symmetric";
            this.chkSymmetric.UseVisualStyleBackColor = true;
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.AutoSize = true;
            this.chkShiftLights.Checked = true;
            this.chkShiftLights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShiftLights.Location = new System.Drawing.Point(7, 9);
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.Size = new System.Drawing.Size(235, 17);
            this.chkShiftLights.TabIndex = 0;
            this.chkShiftLights.Text = "Enable full series of warning lights on the dash";
            this.chkShiftLights.UseVisualStyleBackColor = true;
            this.chkShiftLights.CheckedChanged += new System.EventHandler(this.chkShiftLights_CheckedChanged);
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Items.AddRange(new object[] {
            "%"});
            this.cmbUnits.Location = new System.Drawing.Point(249, 92);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits.TabIndex = 8;
            // 
            // txtTo
            // 
            this.txtTo.DecimalPlaces = 1;
            this.txtTo.Location = new System.Drawing.Point(186, 93);
            this.txtTo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(57, 20);
            this.txtTo.TabIndex = 10;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(159, 95);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 9;
            this.lblTo.Text = "To";
            // 
            // txtFrom
            // 
            this.txtFrom.DecimalPlaces = 1;
            this.txtFrom.Location = new System.Drawing.Point(81, 93);
            this.txtFrom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(57, 20);
            this.txtFrom.TabIndex = 10;
            // 
            // pnlShiftLights
            // 
            this.pnlShiftLights.BackColor = System.Drawing.Color.Gray;
            this.pnlShiftLights.BackgroundImage = global::BririRo.Properties.Resources.Leds;
            this.pnlShiftLights.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlShiftLights.Location = new System.Drawing.Point(7, 32);
            this.pnlShiftLights.Name = "pnlShiftLights";
            this.pnlShiftLights.Size = new System.Drawing.Size(547, 40);
            this.pnlShiftLights.TabIndex = 2;
            this.pnlShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbUnits2);
            this.groupBox2.Controls.Add(this.pnlColorBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingColor);
            this.groupBox2.Controls.Add(this.cmbBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingSpeed);
            this.groupBox2.Controls.Add(this.txtBlinkValue);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(12, 200);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(561, 64);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Items.AddRange(new object[] {
            "%"});
            this.cmbUnits2.Location = new System.Drawing.Point(250, 24);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits2.TabIndex = 8;
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.BackColor = System.Drawing.Color.Transparent;
            this.pnlColorBlinking.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlColorBlinking.Cursor = System.Windows.Forms.Cursors.No;
            this.pnlColorBlinking.Location = new System.Drawing.Point(7, 15);
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.Size = new System.Drawing.Size(210, 40);
            this.pnlColorBlinking.TabIndex = 12;
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColorBlinking_MouseLeave);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColorBlinking_MouseEnter);
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.AutoSize = true;
            this.lblBlinkingColor.Location = new System.Drawing.Point(313, 26);
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            this.lblBlinkingColor.Size = new System.Drawing.Size(31, 13);
            this.lblBlinkingColor.TabIndex = 14;
            this.lblBlinkingColor.Text = "Color";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Location = new System.Drawing.Point(225, 60);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(248, 21);
            this.cmbBlinking.TabIndex = 11;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.AutoSize = true;
            this.lblBlinkingSpeed.Location = new System.Drawing.Point(151, 69);
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            this.lblBlinkingSpeed.Size = new System.Drawing.Size(61, 13);
            this.lblBlinkingSpeed.TabIndex = 13;
            this.lblBlinkingSpeed.Text = "Blinking at ";
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.DecimalPlaces = 1;
            this.txtBlinkValue.Location = new System.Drawing.Point(88, 67);
            this.txtBlinkValue.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.txtBlinkValue.Name = "txtBlinkValue";
            this.txtBlinkValue.Size = new System.Drawing.Size(57, 20);
            this.txtBlinkValue.TabIndex = 10;
            this.txtBlinkValue.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chkShiftPoint
            // 
            this.chkShiftPoint.AutoSize = true;
            this.chkShiftPoint.Location = new System.Drawing.Point(13, 176);
            this.chkShiftPoint.Name = "chkShiftPoint";
            this.chkShiftPoint.Size = new System.Drawing.Size(194, 17);
            this.chkShiftPoint.TabIndex = 0;
            this.chkShiftPoint.Text = "Blinking warning lights on the dash";
            this.chkShiftPoint.UseVisualStyleBackColor = true;
            this.chkShiftPoint.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(11, 338);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(498, 338);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 264);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(561, 96);
            this.lblInstructions.TabIndex = 40;
            this.lblInstructions.Text = resources.GetString("lblInstructions.Text");
            // 
            // DduShiftLightWizard2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(588, 375);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpShiftLights);
            this.Controls.Add(this.chkShiftPoint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DduShiftLightWizard2";
            this.Text = "Setup Show on Dash Wizard";
            this.Load += new System.EventHandler(this.DduShiftLightWizard2_Load);
            this.grpShiftLights.ResumeLayout(false);
            this.grpShiftLights.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
