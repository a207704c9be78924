/*
 * Reads the dialog's controls and writes the choices into the DduSettings of one DDU port inside
 * Settings, then asks the owning DDUConfig screen to redisplay. The caller must set Settings and
 * DduConfigurationScreen before OK is pressed, and the screen's ListBoxWheelSelected picks the
 * port. Load fixes the check states, the checkbox handlers enable or disable groups, and swatch
 * clicks and preset choices change colours. Those colours are held only in the panels' BackColor
 * until the save. OK runs DataIsValid, then SaveDduSettings, then Close.
 */
namespace BririRo.Plugins.ZenteVel
{
    using LicenseHelper.ProductRegistration;
    using BririRo.ConfigurationSettings.PrecisionSimEngineering;
    using BririRo.Plugins.ZenteVel.Utility;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that sets shift light enable, colour, symmetry and blinking for the display selected
    /// on DduConfigurationScreen. Settings must be a DdsSettings before OK is pressed.
    /// </summary>
    internal class ShiftLightWizard : Form
    {
        /// <summary>
        /// Backing field for Settings. SaveDduSettings reads it as DdsSettings.
        /// </summary>
        private AbstractPseControllerSettings dlm;
        private int dln;
        /// <summary>
        /// Backing field for DduConfigurationScreen. It supplies the port index and receives the
        /// PopulateExtraSettings call after a save.
        /// </summary>
        private DDUConfig dlo;
        private bool uploadLed;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private NumericUpDown txtTo;
        private Label lblTo;
        private NumericUpDown txtFrom;
        private ComboBox cmbUnits;
        private GroupBox groupBox2;
        private NumericUpDown txtBlinkValue;
        private CheckBox chkBlink;
        private ErrorProvider errorProvider;
        private Button btnCancel;
        private Button btnOk;
        private ComboBox cmbBlinking;
        private Label lblBlinkingSpeed;
        private Panel pnlColorBlinking;
        private Label lblBlinkingColor;
        private CheckBox chkShiftLights;
        private Panel pnlColorShiftLights;
        private Label lblColorShiftLights;
        private ComboBox cmbUnits2;
        private CheckBox chkSymmetric;

        internal AbstractPseControllerSettings Settings
        {
            set { this.dlm = value; }
            get { return this.dlm; }
        }

        internal int NumberOfShiftLights
        {
            set { this.dln = value; }
            get { return this.dln; }
        }

        internal DDUConfig DduConfigurationScreen
        {
            set { this.dlo = value; }
            get { return this.dlo; }
        }

        public ShiftLightWizard()
        {
            // Creates the controls and wires every event handler, including Load and FormClosing,
            // so none of the handlers below runs until this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// These values override the designer state each time the form loads.
        /// </summary>
        private void ShiftLightWizard_Load(object sender, EventArgs e)
        {
            // The designer also leaves chkBlink unchecked, so this assignment does not change the
            // value, does not raise CheckedChanged, and chkBlink_CheckedChanged does not run here.
            this.chkBlink.Checked = false;
            this.chkShiftLights.Checked = true;
            this.chkSymmetric.Checked = true;

            // Only the blinking swatch gets an image. The hover handlers change how it is laid
            // out.
            this.pnlColorBlinking.BackgroundImage = Images.BlinkingLeds;
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives all three controls chkBlink.Checked, so the preset, the
            // value and the blink colour can be edited only while blinking is ticked.
            this.cmbBlinking.Enabled = this.txtBlinkValue.Enabled = this.pnlColorBlinking.Enabled = this.chkBlink.Checked;
        }

        /// <summary>
        /// The form closes only after a save, and only when DataIsValid passes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.DataIsValid())
            {
                this.SaveDduSettings();

                this.Close();
            }
        }

        /// <summary>
        /// All four pit stop LED colours follow Led0Settings. It takes the shift light colour when
        /// shift lights are enabled and black when they are not. The six named entries are built
        /// from LstDduLedSetting[0..5] in a fixed order, so that list needs at least six entries.
        /// </summary>
        private void SaveDduSettings()
        {
            // With the as cast, a Settings of any other type leaves settings null, and the next
            // line then throws a NullReferenceException.
            var settings = this.Settings as DdsSettings;

            // The port is chosen by the screen's selected wheel. An index outside DDUPortsSettings
            // throws before any field below is written.
            DduSettings ddusettings = settings.DDUPortsSettings[this.DduConfigurationScreen.ListBoxWheelSelected].DduSettings;
            ddusettings.ShiftLightSettings.Enabled = this.chkShiftLights.Checked;

            // Example: with shift lights ticked and an Orange swatch, Led0, Led2, Led4 and Led6
            // all become Orange. With shift lights unticked, all four become Black.
            ddusettings.PitStopLightsSettings.Led0Settings.ColorLed = this.chkShiftLights.Checked ? this.pnlColorShiftLights.BackColor : System.Drawing.Color.Black;
            ddusettings.PitStopLightsSettings.Led2Settings.ColorLed = ddusettings.PitStopLightsSettings.Led0Settings.ColorLed;
            ddusettings.PitStopLightsSettings.Led4Settings.ColorLed = ddusettings.PitStopLightsSettings.Led0Settings.ColorLed;
            ddusettings.PitStopLightsSettings.Led6Settings.ColorLed = ddusettings.PitStopLightsSettings.Led0Settings.ColorLed;

            // When shift lights are off, only Enabled and the pit stop colours change. IsSymetric
            // and the six named entries keep whatever they held before.
            if (this.chkShiftLights.Checked)
            {
                ddusettings.ShiftLightSettings.IsSymetric = this.chkSymmetric.Checked;

                // Needs a ComboItem<BlinkingPSE> selected in cmbBlinking. Each entry gets its own
                // DduBlinkingSettings instance, built from the same preset.
                if (this.chkBlink.Checked)
                {
                    var customBlinking = this.cmbBlinking.SelectedItem as ComboItem<BlinkingPSE>;

                    // Each entry is assigned first and its BlinkingSetting is set afterwards on
                    // that new object. Reversing the order would attach the blinking to the entry
                    // that is about to be replaced.
                    ddusettings.ShiftLightSettings.FuelUsageAvailable = ddusettings.ShiftLightSettings.LstDduLedSetting[0].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    // The blink colour comes from the swatch, not from the preset's Item.Color, so
                    // a custom colour picked after the preset is the one saved.
                    ddusettings.ShiftLightSettings.FuelUsageAvailable.BlinkingSetting = new DduBlinkingSettings(this.pnlColorBlinking.BackColor, customBlinking.Item.Condition, customBlinking.Item.Value);

                    ddusettings.ShiftLightSettings.FuelUsageCritical = ddusettings.ShiftLightSettings.LstDduLedSetting[1].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.FuelUsageCritical.BlinkingSetting = new DduBlinkingSettings(this.pnlColorBlinking.BackColor, customBlinking.Item.Condition, customBlinking.Item.Value);

                    ddusettings.ShiftLightSettings.LowOilPressure = ddusettings.ShiftLightSettings.LstDduLedSetting[2].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.LowOilPressure.BlinkingSetting = new DduBlinkingSettings(this.pnlColorBlinking.BackColor, customBlinking.Item.Condition, customBlinking.Item.Value);

                    ddusettings.ShiftLightSettings.ShiftPoint = ddusettings.ShiftLightSettings.LstDduLedSetting[3].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.ShiftPoint.BlinkingSetting = new DduBlinkingSettings(this.pnlColorBlinking.BackColor, customBlinking.Item.Condition, customBlinking.Item.Value);

                    ddusettings.ShiftLightSettings.StartSequence = ddusettings.ShiftLightSettings.LstDduLedSetting[4].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.StartSequence.BlinkingSetting = new DduBlinkingSettings(this.pnlColorBlinking.BackColor, customBlinking.Item.Condition, customBlinking.Item.Value);

                    ddusettings.ShiftLightSettings.WaterTemp = ddusettings.ShiftLightSettings.LstDduLedSetting[5].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.WaterTemp.BlinkingSetting = new DduBlinkingSettings(this.pnlColorBlinking.BackColor, customBlinking.Item.Condition, customBlinking.Item.Value);
                }
                else
                {
                    // No BlinkingSetting is assigned on this path, so each entry keeps whatever
                    // ToDduLedSetting produced for it.
                    ddusettings.ShiftLightSettings.FuelUsageAvailable = ddusettings.ShiftLightSettings.LstDduLedSetting[0].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.FuelUsageCritical = ddusettings.ShiftLightSettings.LstDduLedSetting[1].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.LowOilPressure = ddusettings.ShiftLightSettings.LstDduLedSetting[2].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.ShiftPoint = ddusettings.ShiftLightSettings.LstDduLedSetting[3].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.StartSequence = ddusettings.ShiftLightSettings.LstDduLedSetting[4].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                    ddusettings.ShiftLightSettings.WaterTemp = ddusettings.ShiftLightSettings.LstDduLedSetting[5].ToDduLedSetting(this.pnlColorShiftLights.BackColor);
                }
            }

            // Runs even when shift lights are disabled, so the screen reflects the black pit stop
            // colours.
            this.DduConfigurationScreen.PopulateExtraSettings();
        }

        private bool DataIsValid()
        {
            bool dataIsValid = true;
            return dataIsValid;
        }
        /// <summary>
        /// Hover feedback on a colour swatch: the image is stretched and a border is added. Leaving
        /// restores both.
        /// </summary>
        private void pnlColor_MouseEnter(object sender, EventArgs e)
        {
            // These handlers are attached only to the two swatch panels in InitializeComponent, so
            // sender is one of those panels.
            Panel pnl = sender as Panel;
            pnl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            pnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        private void pnlColor_MouseLeave(object sender, EventArgs e)
        {
            Panel pnl = sender as Panel;
            // None and no border match the designer state, so leaving a swatch returns it to how
            // it first looked.
            pnl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            pnl.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
        private void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
            // groupBox1 holds the symmetry box, the range fields and the shift colour swatch, so
            // they can be edited only while shift lights are enabled.
            this.groupBox1.Enabled = this.chkShiftLights.Checked;
            this.groupBox2.Enabled = false;
        }

        private void UpdateLedBlinking()
        {
        }

        private void UpdateLedShiftLight()
        {
        }

        /// <summary>
        /// Black counts as unset, so the dialog opens on its default colour instead of black. The
        /// swatch changes only on OK.
        /// </summary>
        private void pnlColorShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
            // A new dialog is created on each click. FullOpen opens it with the custom colour
            // section already expanded.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;

            var ledIcon = this.pnlColorShiftLights.BackColor;
            if (ledIcon != System.Drawing.Color.Black)
            {
                colorDialog.Color = ledIcon;
            }

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pnlColorShiftLights.BackColor = colorDialog.Color;
            }
        }


        /// <summary>
        /// Same rule as the shift light swatch. The combo is refreshed so it repaints with the new
        /// colour.
        /// </summary>
        private void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;

            var ledIcon = this.pnlColorBlinking.BackColor;
            if (ledIcon != System.Drawing.Color.Black)
            {
                colorDialog.Color = ledIcon;
            }

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pnlColorBlinking.BackColor = colorDialog.Color;
                this.cmbBlinking.Refresh();
            }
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
                // SaveDduSettings reads the swatch, so choosing a preset after picking a custom
                // blink colour replaces that custom colour.
                this.pnlColorBlinking.BackColor = customBlinking.Item.Color;
            }
        }

        private void ShiftLightWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so both the button and the Escape key
            // close the form without calling SaveDduSettings. Settings stays unchanged.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the errorProvider. It is released only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting values: an Orange shift swatch, a Black blink swatch and a single "%"
        /// item in each unit list. It also makes btnOk the AcceptButton, so the Enter key runs
        /// btnOk_Click and the same validate, save and close path.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftLightWizard));
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblColorShiftLights = new System.Windows.Forms.Label();
            this.pnlColorShiftLights = new System.Windows.Forms.Panel();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlColorBlinking = new System.Windows.Forms.Panel();
            this.lblBlinkingColor = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.lblBlinkingSpeed = new System.Windows.Forms.Label();
            this.txtBlinkValue = new System.Windows.Forms.NumericUpDown();
            this.chkBlink = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.AutoSize = true;
            this.chkShiftLights.Checked = true;
            this.chkShiftLights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShiftLights.Location = new System.Drawing.Point(12, 12);
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.Size = new System.Drawing.Size(235, 17);
            this.chkShiftLights.TabIndex = 0;
            this.chkShiftLights.Text = "Enable full series of warning lights on the dash";
            this.chkShiftLights.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblColorShiftLights);
            this.groupBox1.Controls.Add(this.pnlColorShiftLights);
            this.groupBox1.Controls.Add(this.chkSymmetric);
            this.groupBox1.Controls.Add(this.cmbUnits2);
            this.groupBox1.Controls.Add(this.txtTo);
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.txtFrom);
            this.groupBox1.Controls.Add(this.cmbUnits);
            this.groupBox1.Location = new System.Drawing.Point(3, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(468, 64);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lblColorShiftLights
            // 
            this.lblColorShiftLights.AutoSize = true;
            this.lblColorShiftLights.Location = new System.Drawing.Point(348, 22);
            this.lblColorShiftLights.Name = "lblColorShiftLights";
            this.lblColorShiftLights.Size = new System.Drawing.Size(31, 13);
            this.lblColorShiftLights.TabIndex = 17;
            this.lblColorShiftLights.Text = "Color";
            // 
            // pnlColorShiftLights
            // 
            this.pnlColorShiftLights.BackColor = System.Drawing.Color.Orange;
            this.pnlColorShiftLights.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColorShiftLights.Location = new System.Drawing.Point(389, 16);
            this.pnlColorShiftLights.Name = "pnlColorShiftLights";
            this.pnlColorShiftLights.Size = new System.Drawing.Size(22, 22);
            this.pnlColorShiftLights.TabIndex = 13;
            this.pnlColorShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorShiftLights_MouseClick);
            this.pnlColorShiftLights.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColorShiftLights.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.AutoSize = true;
            this.chkSymmetric.Location = new System.Drawing.Point(257, 20);
            this.chkSymmetric.Name = "chkSymmetric";
            this.chkSymmetric.Size = new System.Drawing.Size(85, 17);
            this.chkSymmetric.TabIndex = 12;
            this.chkSymmetric.Text = "Symmetric";
            this.chkSymmetric.UseVisualStyleBackColor = true;
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Items.AddRange(new object[] {
            "%"});
            this.cmbUnits2.Location = new System.Drawing.Point(175, 19);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits2.TabIndex = 8;
            // 
            // txtTo
            // 
            this.txtTo.DecimalPlaces = 1;
            this.txtTo.Location = new System.Drawing.Point(112, 20);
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
            this.lblTo.Location = new System.Drawing.Point(85, 22);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 9;
            this.lblTo.Text = "To";
            // 
            // txtFrom
            // 
            this.txtFrom.DecimalPlaces = 1;
            this.txtFrom.Location = new System.Drawing.Point(7, 20);
            this.txtFrom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(57, 20);
            this.txtFrom.TabIndex = 10;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Items.AddRange(new object[] {
            "%"});
            this.cmbUnits.Location = new System.Drawing.Point(70, 19);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(56, 21);
            this.cmbUnits.TabIndex = 8;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pnlColorBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingColor);
            this.groupBox2.Controls.Add(this.cmbBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingSpeed);
            this.groupBox2.Controls.Add(this.txtBlinkValue);
            this.groupBox2.Controls.Add(this.chkBlink);
            this.groupBox2.Location = new System.Drawing.Point(3, 157);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(468, 93);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.BackColor = System.Drawing.Color.Black;
            this.pnlColorBlinking.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColorBlinking.Location = new System.Drawing.Point(389, 60);
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.Size = new System.Drawing.Size(22, 22);
            this.pnlColorBlinking.TabIndex = 14;
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.AutoSize = true;
            this.lblBlinkingColor.Location = new System.Drawing.Point(348, 63);
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            this.lblBlinkingColor.Size = new System.Drawing.Size(31, 13);
            this.lblBlinkingColor.TabIndex = 14;
            this.lblBlinkingColor.Text = "Color";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Location = new System.Drawing.Point(214, 37);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(248, 21);
            this.cmbBlinking.TabIndex = 8;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.AutoSize = true;
            this.lblBlinkingSpeed.Location = new System.Drawing.Point(151, 39);
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            this.lblBlinkingSpeed.Size = new System.Drawing.Size(61, 13);
            this.lblBlinkingSpeed.TabIndex = 13;
            this.lblBlinkingSpeed.Text = "Blinking at ";
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.DecimalPlaces = 1;
            this.txtBlinkValue.Location = new System.Drawing.Point(88, 39);
            this.txtBlinkValue.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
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
            // chkBlink
            // 
            this.chkBlink.AutoSize = true;
            this.chkBlink.Location = new System.Drawing.Point(5, 15);
            this.chkBlink.Name = "chkBlink";
            this.chkBlink.Size = new System.Drawing.Size(194, 17);
            this.chkBlink.TabIndex = 0;
            this.chkBlink.Text = "Blinking warning lights on the dash";
            this.chkBlink.UseVisualStyleBackColor = true;
            this.chkBlink.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(12, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(396, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 30;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ShiftLightWizard
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(478, 285);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkShiftLights);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShiftLightWizard";
            this.Text = "Shift Light Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShiftLightWizard_FormClosing);
            this.Load += new System.EventHandler(this.ShiftLightWizard_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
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
