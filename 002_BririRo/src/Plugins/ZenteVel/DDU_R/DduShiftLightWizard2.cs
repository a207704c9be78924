using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System.IO;

namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Shift-light wizard for a single row of 13 LEDs. It previews them, applies colour and
    /// blinking, validates, and saves to settings or the XML file.
    /// </summary>
    internal class DduShiftLightWizard2 : Form
    {
        private static int SHIFT_LIGHT_RADIUS = 6;
        private static int NUMBER_SHIFT_LIGHTS = 13;

        /// <summary>
        /// Starts true, so edits are previewed on the display at once until Next or Cancel sets it
        /// to false.
        /// </summary>
        private bool uploadLed = true;
        private List<LedData> shiftLightLedsData = new List<LedData>();
        private DDUConfig dduConfigurationScreen;
        private AbstractPseControllerSettings settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DduShiftLightWizard2()
        {
            InitializeComponent();
        }

        internal DDUConfig DduConfigurationScreen
        {
            get { return dduConfigurationScreen; }
            set { dduConfigurationScreen = value; }
        }

        internal AbstractPseControllerSettings Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        private void PreLoadShiftLightButtons()
        {
        }

        private void DduShiftLightWizard2_Load(object sender, EventArgs e)
        {
            errorProvider.Icon = SystemIcons.Error;
        }

        #region Shift Lights

        private void pnlShiftLights_Paint(object sender, PaintEventArgs e)
        {
            DrawShiftLights(e.Graphics);
        }

        private void DrawShiftLights(Graphics g)
        {
            g.Clear(Color.Black);
            if (dduConfigurationScreen != null && dduConfigurationScreen.ShiftLightsControl != null)
            {
                Pen pen = new Pen(Color.Black);
                // The pen and font are created once per paint and shared by all lights.
                Font font = new Font(FontFamily.GenericSansSerif, SHIFT_LIGHT_RADIUS - 2);
                switch (settings.ShiftLightsLedsConfigType)
                {
                    case ConfigureLedType.USE_LED_CONFIGURATION_BOX:
                        foreach (LedData data in shiftLightLedsData)
                        {
                            RectangleF rect = new RectangleF(data.X, data.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                            g.DrawEllipse(pen, rect);
                            SolidBrush brush = new SolidBrush(data.Color);
                            g.FillEllipse(brush, rect);
                            SolidBrush br = new SolidBrush(Color.Transparent);
                            g.FillEllipse(br, data.X + 2, data.Y + 2, SHIFT_LIGHT_RADIUS * 2 - 4, SHIFT_LIGHT_RADIUS * 2 - 4);
                            if(Cursor == Cursors.Hand && data.Blinking != null)
                            {
                                g.DrawString(((int)data.Blinking).ToString(), font, new SolidBrush(Color.White), data.X + 3, data.Y + 3);
                            }
                        }
                        break;
                    case ConfigureLedType.USE_LED_CONFIGURATION_FILE:
                        string FileName = settings.AcquireDataFolder(DDUConfig.uniqueID) + "ShiftLightLedConfiguration.xml";
                        if (File.Exists(FileName))
                        {
                            var result = Serializer.LoadXML(FileName, typeof(List<DduLedSettings>));
                            List<DduLedSettings> settingsList = (List<DduLedSettings>)result;
                            
                            foreach (DduLedSettings set in settingsList)
                            {
                                g.DrawEllipse(new Pen(Color.Black), new RectangleF(set.X, set.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2));
                                SolidBrush brush = new SolidBrush(set.GetColor(dduConfigurationScreen.dduXC));
                                g.FillEllipse(brush, set.X, set.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);

                                // In file mode the blink number is drawn only for a non-zero
                                // status.
                                if(Cursor == Cursors.Hand)
                                {
                                    int blink = (int)set.BlinkingStatus;
                                    if (blink != 0)
                                        g.DrawString(blink.ToString(), font, new SolidBrush(Color.White), set.X + 3, set.Y + 3);
                                }
                            }
                        }
                        break;
                }

            }

        }

        private void pnlShiftLights_MouseMove(object sender, MouseEventArgs e)
        {
            int slIndex = GetShiftLightsIndex(e.X, e.Y);

            pnlShiftLights.Refresh();
            if (slIndex > -1)
            {
                Cursor = Cursors.Hand;
            }            
            else if (Cursor == Cursors.Hand)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hit-test for one row centred at y = 6 with a 10 px tolerance. It returns 13
        /// (NUMBER_SHIFT_LIGHTS) for a hit on any light and -1 otherwise; callers only compare with
        /// -1.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            int yDistance;
            int ydDistance;
            int yMaxDistance = SHIFT_LIGHT_RADIUS * 2 - 2;

            for (int i = 0; i < 1; i++)
            {
                yDistance = 0 + SHIFT_LIGHT_RADIUS;
                ydDistance = yDistance - y;
                if (ydDistance < 0)
                {
                    ydDistance = ydDistance * -1;
                }
                if (ydDistance > yMaxDistance)
                {
                    break;
                }

                // After the loop the left x values are 16 to 100 and 216 to 286, both in 14 px
                // steps. Example: a = 3 gives 100 - 3 * 14 = 58. A value of 13 gives 216 + 5 * 14
                // = 286 at index 12.
                int[] tmpPoint = new int[13];
                for (int a = 0; a < 14; a++)
                {
                    if (a < 7)
                    {
                        tmpPoint[a] = 100 - (6 - a) * 14;
                    }
                    else if (a == 7)
                    {
                        tmpPoint[a] = 204;
                    }
                    else if (a > 7)
                    {
                        tmpPoint[a - 1] = 216 + ((a % 7) - 1) * 14;
                    }                    
                }
                for (int point = 0; point < NUMBER_SHIFT_LIGHTS; point++)
                {
                    int xPoint = tmpPoint[point];
                    int xDistance = xPoint + SHIFT_LIGHT_RADIUS;
                    int xdDistance = xDistance - x;
                    if (xdDistance < 0)
                    {
                        xdDistance = xdDistance * -1;
                    }
                    int indexDistance = yMaxDistance - xdDistance;
                    if (xdDistance > yMaxDistance || ydDistance > yMaxDistance || ydDistance > indexDistance * .5)
                    {
                        continue;
                    }
                    return NUMBER_SHIFT_LIGHTS;
                }
            }
            return -1;
        }

        private void pnlShiftLights_MouseLeave(object sender, EventArgs e)
        {
            pnlShiftLights.Refresh();
        }

        private void pnlShiftLights_MouseClick(object sender, MouseEventArgs e)
        {
            int index = GetShiftLightsIndex(e.X, e.Y);
            // Any hit selects the first LED. A null Blinking is set to NONE before the colour is
            // applied.
            if (index != -1 && shiftLightLedsData.Count > 0)
            {
                if (shiftLightLedsData[0].Blinking == null)
                    shiftLightLedsData[0].Blinking = BlinkingPSE.NONE;
                Tag = shiftLightLedsData[0];
                pnlShiftLights.Refresh();
                dduConfigurationScreen.UpdateDisplay();
                pnlShiftLights.Refresh();
                chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(e.Button == MouseButtons.Left));
            }

        }

        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (Tag is LedData)
            {
                LedData ledData = (LedData)Tag;
                ledData.Color = e.SelectedColor;

                UpdateLedShiftLight(shiftLightLedsData);

                pnlShiftLights.Refresh();
            }
        }

        private void UpdateLedShiftLight(List<LedData> ledsData)
        {
            if (uploadLed)
            {
                foreach (LedData led in ledsData)
                {
                    // Pushes every LED with its list position, not only the selected one.
                    dduConfigurationScreen.SetShiftLightLed(0, ledsData.IndexOf(led), led.Color, led.Blinking);
                }
            }
        }

        private void chkShiftLights_CheckedChanged(object sender, EventArgs e)
        {
            pnlShiftLights.Enabled = chkShiftLights.Checked;
            dduConfigurationScreen.UpdateDisplay();
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            pnlColorBlinking.Enabled = chkShiftLights.Checked;
        }

        #endregion

        #region Shift Lights

        /// <summary>
        /// A non-left click clears blinking to NONE. A left click leaves it unchanged.
        /// </summary>
        private void pnlColorBlinking_MouseClick(object sender, MouseEventArgs e)
        {
            if (Tag is LedData)
            {
                LedData ledData = (LedData)Tag;
                if (e.Button != MouseButtons.Left)
                {
                    ledData.Blinking = BlinkingPSE.NONE;
                }

                pnlShiftLights.Refresh();
            }
        }

        private void pnlColorBlinking_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pnlColorBlinking_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void UpdateLedBlinking()
        {
            if (uploadLed)
            {
                // Previews the blinking panel's colour as SOLID.
                dduConfigurationScreen.SetShiftLightLed(pnlColorBlinking.BackColor,BlinkingPSE.SOLID);
            }
        }

        #endregion

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Nothing is saved or closed until validation passes. The error icon stays on
            // cmbUnits.
            if (!DataIsValid())
            {
                return;
            }

            // Save shift light settings
            SaveDduSettings();

            // Cleared after saving so no further edits reach the display.
            uploadLed = false;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unlike the pit-stop wizard, the save branch here follows the preferences combo. That
        /// combo's index is then committed as ShiftLightsLedsConfigType, so its order must match
        /// ConfigureLedType.
        /// </summary>
        private void SaveDduSettings()
        {
            DDUPreferences dduPreferences = dduConfigurationScreen.DduPreferences;
            // Save Shift Lights led settings
            switch ((ConfigureLedType)(dduPreferences.ledCMB.SelectedIndex))
            {
                case ConfigureLedType.USE_LED_CONFIGURATION_BOX:
                    {
                        // Save Shift Lights led settings using led configuration box.
                        DduLedSettings[] DduLedSettings = new DduLedSettings[shiftLightLedsData.Count];
                        for (int i = 0; i < shiftLightLedsData.Count; i++)
                        {
                            LedData ledData = shiftLightLedsData[i];

                            DduLedSettings ledSettings = new DduLedSettings();
                            ledSettings.Position = i;
                            ledSettings.Color = PseColor.GetPseColor(ledData.Color);
                            ledSettings.BlinkingStatus = (BlinkingPSE)(ledData.Blinking ?? 0);
                            ledSettings.X = ledData.X;
                            ledSettings.Y = ledData.Y;

                            DduLedSettings[i] = ledSettings;
                        }
                    }
                    break;
                case ConfigureLedType.USE_LED_CONFIGURATION_FILE:
                    {
                        // Save shift lights led settings using led configuration file.
                        string path = settings.AcquireDataFolder(DDUConfig.uniqueID);

                        string FileName = path + "ShiftLightLedConfiguration.xml";

                        List<DduLedSettings> ledSettingsList = new List<DduLedSettings>();
                        foreach (LedData ledData in shiftLightLedsData)
                        {
                            DduLedSettings ledSettings = new DduLedSettings();
                            ledSettings.Position = shiftLightLedsData.IndexOf(ledData);
                            ledSettings.Color = PseColor.GetPseColor(ledData.Color);
                            ledSettings.BlinkingStatus = (BlinkingPSE)(ledData.Blinking ?? 0);
                            ledSettings.X = ledData.X;
                            ledSettings.Y = ledData.Y;

                            ledSettingsList.Add(ledSettings);
                        }

                        // Overwrites the file that the pit-stop wizard also reads.
                        BririRo.Serializer.SaveXML(FileName, ledSettingsList);
                    }
                    break;
            }

            // Commit settings.
            settings.ShiftLightsLedsConfigType = (ConfigureLedType)(dduPreferences.ledCMB.SelectedIndex);
        }

        private void SaveWizardSettings(DduRSettings dduSettings)
        {
        }

        private bool DataIsValid()
        {
            // Only index 0 is rejected. An empty selection (-1) passes.
            if (cmbUnits.SelectedIndex == 0)
            {
                errorProvider.SetError(cmbUnits, "Please select a data item to reference.");
                return false;
            }
            else
            {
                errorProvider.Clear();
            }

            return true;
        }

        private void cmbBlinking_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateLedBlinking();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            uploadLed = false;
            DialogResult = DialogResult.Abort;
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlShiftLights = new System.Windows.Forms.Panel();
            this.grpShiftLights = new System.Windows.Forms.GroupBox();
            this.chkSymmetric = new System.Windows.Forms.CheckBox();
            this.chkShiftLights = new System.Windows.Forms.CheckBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.txtFrom = new System.Windows.Forms.NumericUpDown();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbUnits2 = new System.Windows.Forms.ComboBox();
            this.pnlColorBlinking = new System.Windows.Forms.Panel();
            this.lblBlinkingColor = new System.Windows.Forms.Label();
            this.cmbBlinking = new System.Windows.Forms.ComboBox();
            this.lblBlinkingSpeed = new System.Windows.Forms.Label();
            this.txtBlinkValue = new System.Windows.Forms.NumericUpDown();
            this.chkShiftPoint = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpShiftLights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpShiftLights
            // 
            this.grpShiftLights.Controls.Add(this.pnlShiftLights);
            this.grpShiftLights.Controls.Add(this.chkSymmetric);
            this.grpShiftLights.Controls.Add(this.chkShiftLights);
            this.grpShiftLights.Controls.Add(this.cmbUnits);
            this.grpShiftLights.Controls.Add(this.txtFrom);
            this.grpShiftLights.Controls.Add(this.lblTo);
            this.grpShiftLights.Controls.Add(this.txtTo);
            this.grpShiftLights.Location = new System.Drawing.Point(12, 40);
            this.grpShiftLights.Name = "grpShiftLights";
            this.grpShiftLights.Size = new System.Drawing.Size(330, 100);
            this.grpShiftLights.TabIndex = 0;
            this.grpShiftLights.TabStop = false;
            this.grpShiftLights.Text = "Shift Lights";
            // 
            // pnlShiftLights
            // 
            this.pnlShiftLights.BackColor = System.Drawing.Color.Black;
            this.pnlShiftLights.Location = new System.Drawing.Point(9, 19);
            this.pnlShiftLights.Name = "pnlShiftLights";
            this.pnlShiftLights.Size = new System.Drawing.Size(310, 16);
            this.pnlShiftLights.TabIndex = 0;
            this.pnlShiftLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlShiftLights_Paint);
            this.pnlShiftLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseClick);
            this.pnlShiftLights.MouseLeave += new System.EventHandler(this.pnlShiftLights_MouseLeave);
            this.pnlShiftLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlShiftLights_MouseMove);
            // 
            // chkShiftLights
            // 
            this.chkShiftLights.AutoSize = true;
            this.chkShiftLights.Location = new System.Drawing.Point(9, 43);
            this.chkShiftLights.Name = "chkShiftLights";
            this.chkShiftLights.Size = new System.Drawing.Size(120, 17);
            this.chkShiftLights.TabIndex = 1;
            this.chkShiftLights.Text = "Enable shift lights";
            this.chkShiftLights.UseVisualStyleBackColor = true;
            this.chkShiftLights.CheckedChanged += new System.EventHandler(this.chkShiftLights_CheckedChanged);
            // 
            // chkSymmetric
            // 
            this.chkSymmetric.AutoSize = true;
            this.chkSymmetric.Location = new System.Drawing.Point(160, 43);
            this.chkSymmetric.Name = "chkSymmetric";
            this.chkSymmetric.Size = new System.Drawing.Size(75, 17);
            this.chkSymmetric.TabIndex = 2;
            this.chkSymmetric.Text = "Symmetric";
            this.chkSymmetric.UseVisualStyleBackColor = true;
            // 
            // cmbUnits
            // 
            this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(9, 68);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(120, 21);
            this.cmbUnits.TabIndex = 3;
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(140, 69);
            this.txtFrom.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(70, 20);
            this.txtFrom.TabIndex = 4;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(218, 72);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "to";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(240, 69);
            this.txtTo.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(70, 20);
            this.txtTo.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkShiftPoint);
            this.groupBox2.Controls.Add(this.txtBlinkValue);
            this.groupBox2.Controls.Add(this.cmbUnits2);
            this.groupBox2.Controls.Add(this.lblBlinkingColor);
            this.groupBox2.Controls.Add(this.pnlColorBlinking);
            this.groupBox2.Controls.Add(this.lblBlinkingSpeed);
            this.groupBox2.Controls.Add(this.cmbBlinking);
            this.groupBox2.Location = new System.Drawing.Point(12, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 105);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Blinking";
            // 
            // chkShiftPoint
            // 
            this.chkShiftPoint.AutoSize = true;
            this.chkShiftPoint.Location = new System.Drawing.Point(9, 20);
            this.chkShiftPoint.Name = "chkShiftPoint";
            this.chkShiftPoint.Size = new System.Drawing.Size(120, 17);
            this.chkShiftPoint.TabIndex = 0;
            this.chkShiftPoint.Text = "Blink at shift point";
            this.chkShiftPoint.UseVisualStyleBackColor = true;
            this.chkShiftPoint.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // txtBlinkValue
            // 
            this.txtBlinkValue.Location = new System.Drawing.Point(140, 19);
            this.txtBlinkValue.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtBlinkValue.Name = "txtBlinkValue";
            this.txtBlinkValue.Size = new System.Drawing.Size(70, 20);
            this.txtBlinkValue.TabIndex = 1;
            // 
            // cmbUnits2
            // 
            this.cmbUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnits2.FormattingEnabled = true;
            this.cmbUnits2.Location = new System.Drawing.Point(218, 19);
            this.cmbUnits2.Name = "cmbUnits2";
            this.cmbUnits2.Size = new System.Drawing.Size(100, 21);
            this.cmbUnits2.TabIndex = 2;
            // 
            // lblBlinkingColor
            // 
            this.lblBlinkingColor.AutoSize = true;
            this.lblBlinkingColor.Location = new System.Drawing.Point(6, 50);
            this.lblBlinkingColor.Name = "lblBlinkingColor";
            this.lblBlinkingColor.Size = new System.Drawing.Size(72, 13);
            this.lblBlinkingColor.TabIndex = 3;
            this.lblBlinkingColor.Text = "Blinking color";
            // 
            // pnlColorBlinking
            // 
            this.pnlColorBlinking.BackColor = System.Drawing.Color.Black;
            this.pnlColorBlinking.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColorBlinking.Location = new System.Drawing.Point(140, 47);
            this.pnlColorBlinking.Name = "pnlColorBlinking";
            this.pnlColorBlinking.Size = new System.Drawing.Size(178, 20);
            this.pnlColorBlinking.TabIndex = 4;
            this.pnlColorBlinking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColorBlinking_MouseClick);
            this.pnlColorBlinking.MouseEnter += new System.EventHandler(this.pnlColorBlinking_MouseEnter);
            this.pnlColorBlinking.MouseLeave += new System.EventHandler(this.pnlColorBlinking_MouseLeave);
            // 
            // lblBlinkingSpeed
            // 
            this.lblBlinkingSpeed.AutoSize = true;
            this.lblBlinkingSpeed.Location = new System.Drawing.Point(6, 78);
            this.lblBlinkingSpeed.Name = "lblBlinkingSpeed";
            this.lblBlinkingSpeed.Size = new System.Drawing.Size(78, 13);
            this.lblBlinkingSpeed.TabIndex = 5;
            this.lblBlinkingSpeed.Text = "Blinking speed";
            // 
            // cmbBlinking
            // 
            this.cmbBlinking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBlinking.FormattingEnabled = true;
            this.cmbBlinking.Location = new System.Drawing.Point(140, 75);
            this.cmbBlinking.Name = "cmbBlinking";
            this.cmbBlinking.Size = new System.Drawing.Size(178, 21);
            this.cmbBlinking.TabIndex = 6;
            this.cmbBlinking.SelectedIndexChanged += new System.EventHandler(this.cmbBlinking_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 257);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(267, 257);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(330, 28);
            this.lblInstructions.TabIndex = 4;
            this.lblInstructions.Text = "Click the shift lights to configure them.";
            // 
            // DduShiftLightWizard2
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 292);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.grpShiftLights);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DduShiftLightWizard2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Shift Lights Wizard";
            this.Load += new System.EventHandler(this.DduShiftLightWizard2_Load);
            this.grpShiftLights.ResumeLayout(false);
            this.grpShiftLights.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBlinkValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlShiftLights;
        private System.Windows.Forms.GroupBox grpShiftLights;
        private System.Windows.Forms.CheckBox chkSymmetric;
        private System.Windows.Forms.CheckBox chkShiftLights;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.NumericUpDown txtTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.NumericUpDown txtFrom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbUnits2;
        private System.Windows.Forms.Panel pnlColorBlinking;
        private System.Windows.Forms.Label lblBlinkingColor;
        private System.Windows.Forms.ComboBox cmbBlinking;
        private System.Windows.Forms.Label lblBlinkingSpeed;
        private System.Windows.Forms.NumericUpDown txtBlinkValue;
        private System.Windows.Forms.CheckBox chkShiftPoint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblInstructions;
    }
}
