using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace BririRo.Plugins.ZenteVel.DDU_R
{
    /// <summary>
    /// Pit-stop light wizard. It previews the LEDs on a panel, selects one by clicking it, sets its
    /// colour and blinking, and on OK saves them to settings or to an XML file.
    /// </summary>
    internal class DDUPitStopLightsWizard2 : Form
    {
        /// <summary>
        /// Preview LED radius, giving a 12 px circle. The hit-test uses the same value, so drawing
        /// and clicking stay aligned.
        /// </summary>
        private static int SHIFT_LIGHT_RADIUS = 6;
        /// <summary>
        /// When true, each edit is pushed to the display LEDs as it happens. OK and Cancel set it
        /// to false.
        /// </summary>
        private bool uploadLed;
        /// <summary>
        /// List order is the LED position. It is the index returned by the hit-test and the
        /// Position written on save.
        /// </summary>
        private List<LedData> shiftLightLedsData = new List<LedData>();
        private DDUConfig dduConfigurationScreen;
        private AbstractPseControllerSettings settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DDUPitStopLightsWizard2()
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

        private void PreLoadShiftLightLedIcons()
        {
        }

        private void pnlPitStopLights_MouseLeave(object sender, EventArgs e)
        {
            pnlPitStopLights.Refresh();
        }

        private void pnlPitStopLights_MouseMove(object sender, MouseEventArgs e)
        {
            int slIndex = GetShiftLightsIndex(e.X, e.Y);

            pnlPitStopLights.Refresh();
            if (slIndex > -1)
            {
                // A new ToolTip is created on every move over a light. The label is 1-based: index
                // 0 shows "Led Shift Box 1".
                ToolTip t = new ToolTip();
                t.ShowAlways = true;
                t.SetToolTip(pnlPitStopLights, "Led Shift Box " + (slIndex + 1));
                Cursor = Cursors.Hand;
            }
            else if(Cursor == Cursors.Hand)
            {
                Cursor = Cursors.Default;                
            }
        }

        /// <summary>
        /// Hit-test over 8 rows of 3 lights, returning i * 3 + point (0 to 23) or -1. Row centres
        /// use integer i/2, so rows pair up: i 0 and 1 give y = 28, i 2 and 3 give 36, i 4 and 5
        /// give 44, i 6 and 7 give 52. A point counts when the vertical offset is at most half of
        /// (10 minus the horizontal offset). Example: (61, 28) gives row 0, point 0 and index 0.
        /// The first match wins where zones overlap.
        /// </summary>
        private int GetShiftLightsIndex(int x, int y)
        {
            int yDistance;
            int ydDistance;
            int yMaxDistance = SHIFT_LIGHT_RADIUS*2 - 2;

            for (int i = 0; i < 8; i++)
            {
                yDistance = 25 + (i/2*8) + SHIFT_LIGHT_RADIUS;
                yDistance -= 3;
                ydDistance = yDistance - y;
                if (ydDistance < 0)
                {
                    ydDistance = ydDistance*-1;
                }
                if (ydDistance > yMaxDistance)
                {
                    continue;
                }

                // Left x of the three lights in odd rows. The centre is left + 6, so 48, 41 and
                // 55.
                int[] tmpPoint = { 42, 35, 49 };
                if (i % 2 == 0)
                {
                    // Even rows are shifted 13 px to the right.
                    tmpPoint = new[] { 55, 48, 62 };
                }  

                for (int point = 0; point < tmpPoint.Length; point++)
                {
                    int xPoint = tmpPoint[point];
                    int xDistance = xPoint + SHIFT_LIGHT_RADIUS;
                    int xdDistance = xDistance - x;
                    if (xdDistance < 0)
                    {
                        xdDistance = xdDistance*-1;
                    }
                    int indexDistance = yMaxDistance - xdDistance;
                    if (xdDistance > yMaxDistance || ydDistance > yMaxDistance || ydDistance > indexDistance * .5)
                    {
                        continue;
                    }
                    int index = i * 3 + point;
                    return index;
                }
            }
            return -1;
        }

        private void pnlPitStopLights_Paint(object sender, PaintEventArgs e)
        {
            DrawLights(e.Graphics);
        }

        /// <summary>
        /// In box mode the preview is drawn from shiftLightLedsData. In file mode the XML is read
        /// again on every paint, and mouse moves trigger repaints. Only the black background is
        /// drawn until the config screen and its PitStopLightsControl exist.
        /// </summary>
        private void DrawLights(Graphics g)
        {
            g.Clear(Color.Black);
            if (dduConfigurationScreen != null && dduConfigurationScreen.PitStopLightsControl != null)
            {
                switch (settings.PitStopLightsLedsConfigType)
                {
                    case ConfigureLedType.USE_LED_CONFIGURATION_BOX:
                        foreach (LedData data in shiftLightLedsData)
                        {
                            RectangleF rect = new RectangleF(data.X, data.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                            g.DrawEllipse(new Pen(Color.Black), rect);
                            SolidBrush brush = new SolidBrush(data.Color);
                            g.FillEllipse(brush, rect);
                            SolidBrush br = new SolidBrush(Color.Transparent);
                            g.FillEllipse(br, data.X + 2, data.Y + 2, SHIFT_LIGHT_RADIUS * 2 - 4, SHIFT_LIGHT_RADIUS * 2 - 4);
                            // The blink number shows only while the cursor is the hand, which is
                            // set when hovering a light or a colour panel.
                            if(Cursor == Cursors.Hand && data.Blinking != null)
                            {
                                Font font = new Font(FontFamily.GenericSansSerif, SHIFT_LIGHT_RADIUS-2);
                                g.DrawString(((int)data.Blinking).ToString(), font, new SolidBrush(Color.White), data.X + 3, data.Y + 3);
                            }
                        }
                        break;
                    case ConfigureLedType.USE_LED_CONFIGURATION_FILE:
                        // This is the same ShiftLightLedConfiguration.xml that the shift-light
                        // wizard reads and writes.
                        string FileName = settings.AcquireDataFolder(DDUConfig.uniqueID) + "ShiftLightLedConfiguration.xml";

                        if (File.Exists(FileName))
                        {
                            var result = BririRo.Serializer.LoadXML(FileName, typeof(List<DduLedSettings>));
                            var settingsList = (List<DduLedSettings>)result;

                            foreach (DduLedSettings set in settingsList)
                            {
                                // The config type is set to box while GetColor runs and restored
                                // afterwards, so settings end unchanged.
                                ConfigureLedType previews = settings.PitStopLightsLedsConfigType;
                                settings.PitStopLightsLedsConfigType = ConfigureLedType.USE_LED_CONFIGURATION_BOX;
                                g.DrawEllipse(new Pen(Color.Black), new RectangleF(set.X, set.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2));
                                SolidBrush brush = new SolidBrush(set.GetColor(dduConfigurationScreen.dduXC));
                                g.FillEllipse(brush, set.X, set.Y, SHIFT_LIGHT_RADIUS * 2, SHIFT_LIGHT_RADIUS * 2);
                                settings.PitStopLightsLedsConfigType = previews;
                            }
                        }
                        break;
                }                
            }
        }

        private void rdPitStopLightsAlternate_CheckedChanged(object sender, EventArgs e)
        {
            pnlPitStopLights.Refresh();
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
            if (e.Button == MouseButtons.Left)
            {
                using (ColorDialog colorDialog = new ColorDialog())
                {
                    if (colorDialog.ShowDialog() == DialogResult.OK)
                    {
                        chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(colorDialog.Color));
                    }
                }
            }
            else
            {
                chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(false));
            }
        }

        /// <summary>
        /// Acts only on the LED that a panel click stored in Tag. Before any LED is selected,
        /// colour changes do nothing.
        /// </summary>
        private void chooseColorDialog_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (Tag is LedData)
            {
                LedData ledData = (LedData)Tag;
                ledData.Color = e.SelectedColor;

                UpdateShiftLight(shiftLightLedsData);

                pnlPitStopLights.Refresh();
            }
        }

        private void pnlPitStopLights_MouseClick(object sender, MouseEventArgs e)
        {
            int index = GetShiftLightsIndex(e.X, e.Y);
            // The hit-test can return positions up to 23, so the index is also checked against the
            // list size.
            if (index != -1 && index < shiftLightLedsData.Count)
            {
                LedData ledData = shiftLightLedsData[index];
                Tag = ledData;
                // A right or middle click on a light clears it to black.
                if (e.Button != MouseButtons.Left)
                {
                    ledData.Color = Color.Black;
                }
                pnlColor1.BackColor = ledData.Color;
                UpdateShiftLight(shiftLightLedsData);
                pnlPitStopLights.Refresh();
                dduConfigurationScreen.UpdateDisplay();
            }

        }

        private void UpdateShiftLight(List<LedData> ledsData)
        {
            if (uploadLed)
            {
                foreach (LedData led in ledsData)
                {
                    // Pushes every LED, not only the changed one, each with its list position.
                    dduConfigurationScreen.SetShiftLightLed(6, ledsData.IndexOf(led), led.Color, led.Blinking);
                }
            }
        }

        private void DDUPitStopLightsWizard2_Load(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            uploadLed = false;
            DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// IndexOf finds the LedData by reference, which gives its list position. A null Blinking
        /// is saved as 0.
        /// </summary>
        private void SaveLedSettings(LedData ledData, DduLedSettings ledSettings)
        {
            ledSettings.Position = shiftLightLedsData.IndexOf(ledData);
            ledSettings.Color = PseColor.GetPseColor(ledData.Color);
            ledSettings.BlinkingStatus = (BlinkingPSE)(ledData.Blinking ?? 0);
            ledSettings.X = ledData.X;
            ledSettings.Y = ledData.Y;
        }

        private void SaveWizardSettings(DduRSettings dduSettings)
        {
        }

        /// <summary>
        /// The save branch follows the config type already in settings. Afterwards the type is
        /// overwritten with the preferences combo's index, so that combo must stay in
        /// ConfigureLedType order.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            uploadLed = false;

            // Save pit stop lights led settings
            switch (settings.PitStopLightsLedsConfigType)
            {
                case ConfigureLedType.USE_LED_CONFIGURATION_BOX:
                    {
                        // Save Pit Stop Lights led settings using led configuration box.
                        DduLedSettings[] DdLedSettings = new DduLedSettings[shiftLightLedsData.Count];
                        for (int i = 0; i < shiftLightLedsData.Count; i++)
                        {
                            LedData ledData = shiftLightLedsData[i];

                            DduLedSettings ledSettings = new DduLedSettings();
                            
                            SaveLedSettings(ledData, ledSettings);

                            DdLedSettings[i] = ledSettings;
                        }
                    }
                    break;
                case ConfigureLedType.USE_LED_CONFIGURATION_FILE:
                    {
                        // Save pit stop lights led settings using led configuration file.
                        string path = settings.AcquireDataFolder(DDUConfig.uniqueID);

                        string FileName = path + "ShiftLightLedConfiguration.xml";

                        List<DduLedSettings> ledSettingsList = new List<DduLedSettings>();
                        foreach (LedData ledData in shiftLightLedsData)
                        {
                            DduLedSettings ledSettings = new DduLedSettings();
                            
                            SaveLedSettings(ledData, ledSettings);

                            ledSettingsList.Add(ledSettings);                           
                        }

                        // Overwrites any existing file with the current list.
                        BririRo.Serializer.SaveXML(FileName, ledSettingsList);
                    }
                    break;
            }

            DDUPreferences dduPreferences = dduConfigurationScreen.DduPreferences;

            // Commit settings.
            settings.PitStopLightsLedsConfigType = (ConfigureLedType)(dduPreferences.ledCMB.SelectedIndex);

            DialogResult = DialogResult.OK;
        }

        private void pnlColor2_MouseClick(object sender, MouseEventArgs e)
        {
            // The colour is applied first, then blinking: a left click sets SLOW and any other
            // button sets 0.
            chooseColorDialog_ColorChanged(this, new ColorChangedEventArgs(e.Button == MouseButtons.Left));
            if (Tag is LedData)
            {
                LedData ledData = (LedData)Tag;
                ledData.Blinking = (BlinkingPSE)(e.Button == MouseButtons.Left ? BlinkingPSE.SLOW : 0);

                pnlPitStopLights.Refresh();
            }
        }

        private void pnlColor2_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pnlColor2_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The light panel is shown only while individual configuration is checked.
        /// </summary>
        private void rdConfigurePitStopLightsIndividually_CheckedChanged(object sender, EventArgs e)
        {
            grpPitStopLights.Enabled = rdConfigurePitStopLightsIndividually.Checked;
            grpPitStopLightsAlternate.Enabled = rdConfigurePitStopLightsIndividually.Checked;
            grpPitStopLights.Visible = rdConfigurePitStopLightsIndividually.Checked;
            pnlPitStopLights.Refresh();
        }

        private void rdDisablePitStopLights_CheckedChanged(object sender, EventArgs e)
        {
            grpPitStopLights.Enabled = false;
            grpPitStopLightsAlternate.Enabled = false;
            grpPitStopLights.Visible = true;
            pnlPitStopLights.Refresh();
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            this.grpPitStopLights = new System.Windows.Forms.GroupBox();
            this.pnlPitStopLights = new System.Windows.Forms.Panel();
            this.grpPitStopLightsAlternate = new System.Windows.Forms.GroupBox();
            this.rdPitStopLightsAlternate = new System.Windows.Forms.RadioButton();
            this.pnlColor1 = new System.Windows.Forms.Panel();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlColor2 = new System.Windows.Forms.Panel();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdConfigurePitStopLightsIndividually = new System.Windows.Forms.RadioButton();
            this.rdDisablePitStopLights = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.grpPitStopLights.SuspendLayout();
            this.grpPitStopLightsAlternate.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPitStopLights
            // 
            this.grpPitStopLights.Controls.Add(this.pnlPitStopLights);
            this.grpPitStopLights.Location = new System.Drawing.Point(12, 40);
            this.grpPitStopLights.Name = "grpPitStopLights";
            this.grpPitStopLights.Size = new System.Drawing.Size(120, 100);
            this.grpPitStopLights.TabIndex = 0;
            this.grpPitStopLights.TabStop = false;
            this.grpPitStopLights.Text = "Pit Stop Lights";
            // 
            // pnlPitStopLights
            // 
            this.pnlPitStopLights.BackColor = System.Drawing.Color.Black;
            this.pnlPitStopLights.Location = new System.Drawing.Point(6, 19);
            this.pnlPitStopLights.Name = "pnlPitStopLights";
            this.pnlPitStopLights.Size = new System.Drawing.Size(108, 75);
            this.pnlPitStopLights.TabIndex = 0;
            this.pnlPitStopLights.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPitStopLights_Paint);
            this.pnlPitStopLights.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseClick);
            this.pnlPitStopLights.MouseLeave += new System.EventHandler(this.pnlPitStopLights_MouseLeave);
            this.pnlPitStopLights.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlPitStopLights_MouseMove);
            // 
            // grpPitStopLightsAlternate
            // 
            this.grpPitStopLightsAlternate.Controls.Add(this.rdPitStopLightsAlternate);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor1);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.pnlColor2);
            this.grpPitStopLightsAlternate.Controls.Add(this.lblSpeed);
            this.grpPitStopLightsAlternate.Controls.Add(this.cmbSpeed);
            this.grpPitStopLightsAlternate.Location = new System.Drawing.Point(138, 40);
            this.grpPitStopLightsAlternate.Name = "grpPitStopLightsAlternate";
            this.grpPitStopLightsAlternate.Size = new System.Drawing.Size(220, 100);
            this.grpPitStopLightsAlternate.TabIndex = 1;
            this.grpPitStopLightsAlternate.TabStop = false;
            this.grpPitStopLightsAlternate.Text = "Alternate";
            // 
            // rdPitStopLightsAlternate
            // 
            this.rdPitStopLightsAlternate.AutoSize = true;
            this.rdPitStopLightsAlternate.Location = new System.Drawing.Point(6, 19);
            this.rdPitStopLightsAlternate.Name = "rdPitStopLightsAlternate";
            this.rdPitStopLightsAlternate.Size = new System.Drawing.Size(110, 17);
            this.rdPitStopLightsAlternate.TabIndex = 0;
            this.rdPitStopLightsAlternate.TabStop = true;
            this.rdPitStopLightsAlternate.Text = "Alternate colors";
            this.rdPitStopLightsAlternate.UseVisualStyleBackColor = true;
            this.rdPitStopLightsAlternate.CheckedChanged += new System.EventHandler(this.rdPitStopLightsAlternate_CheckedChanged);
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(6, 44);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(40, 13);
            this.lblColor1.TabIndex = 1;
            this.lblColor1.Text = "Color 1";
            // 
            // pnlColor1
            // 
            this.pnlColor1.BackColor = System.Drawing.Color.Black;
            this.pnlColor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor1.Location = new System.Drawing.Point(60, 41);
            this.pnlColor1.Name = "pnlColor1";
            this.pnlColor1.Size = new System.Drawing.Size(50, 20);
            this.pnlColor1.TabIndex = 2;
            this.pnlColor1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseClick);
            this.pnlColor1.MouseEnter += new System.EventHandler(this.pnlColor_MouseEnter);
            this.pnlColor1.MouseLeave += new System.EventHandler(this.pnlColor_MouseLeave);
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(116, 44);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(40, 13);
            this.lblColor2.TabIndex = 3;
            this.lblColor2.Text = "Color 2";
            // 
            // pnlColor2
            // 
            this.pnlColor2.BackColor = System.Drawing.Color.Black;
            this.pnlColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlColor2.Location = new System.Drawing.Point(162, 41);
            this.pnlColor2.Name = "pnlColor2";
            this.pnlColor2.Size = new System.Drawing.Size(50, 20);
            this.pnlColor2.TabIndex = 4;
            this.pnlColor2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlColor2_MouseClick);
            this.pnlColor2.MouseEnter += new System.EventHandler(this.pnlColor2_MouseEnter);
            this.pnlColor2.MouseLeave += new System.EventHandler(this.pnlColor2_MouseLeave);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(6, 72);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 13);
            this.lblSpeed.TabIndex = 5;
            this.lblSpeed.Text = "Speed";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Location = new System.Drawing.Point(60, 69);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(152, 21);
            this.cmbSpeed.TabIndex = 6;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdConfigurePitStopLightsIndividually);
            this.groupBox1.Controls.Add(this.rdDisablePitStopLights);
            this.groupBox1.Location = new System.Drawing.Point(12, 146);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 45);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // rdConfigurePitStopLightsIndividually
            // 
            this.rdConfigurePitStopLightsIndividually.AutoSize = true;
            this.rdConfigurePitStopLightsIndividually.Location = new System.Drawing.Point(6, 19);
            this.rdConfigurePitStopLightsIndividually.Name = "rdConfigurePitStopLightsIndividually";
            this.rdConfigurePitStopLightsIndividually.Size = new System.Drawing.Size(130, 17);
            this.rdConfigurePitStopLightsIndividually.TabIndex = 0;
            this.rdConfigurePitStopLightsIndividually.TabStop = true;
            this.rdConfigurePitStopLightsIndividually.Text = "Configure individually";
            this.rdConfigurePitStopLightsIndividually.UseVisualStyleBackColor = true;
            this.rdConfigurePitStopLightsIndividually.CheckedChanged += new System.EventHandler(this.rdConfigurePitStopLightsIndividually_CheckedChanged);
            // 
            // rdDisablePitStopLights
            // 
            this.rdDisablePitStopLights.AutoSize = true;
            this.rdDisablePitStopLights.Location = new System.Drawing.Point(180, 19);
            this.rdDisablePitStopLights.Name = "rdDisablePitStopLights";
            this.rdDisablePitStopLights.Size = new System.Drawing.Size(130, 17);
            this.rdDisablePitStopLights.TabIndex = 1;
            this.rdDisablePitStopLights.TabStop = true;
            this.rdDisablePitStopLights.Text = "Disable pit stop lights";
            this.rdDisablePitStopLights.UseVisualStyleBackColor = true;
            this.rdDisablePitStopLights.CheckedChanged += new System.EventHandler(this.rdDisablePitStopLights_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(12, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(283, 197);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(346, 28);
            this.lblInstructions.TabIndex = 5;
            this.lblInstructions.Text = "Click a light to select it. Left click a color to choose it, right click to remove it.";
            // 
            // DDUPitStopLightsWizard2
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 232);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.grpPitStopLights);
            this.Controls.Add(this.grpPitStopLightsAlternate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDUPitStopLightsWizard2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pit Stop Lights Wizard";
            this.Load += new System.EventHandler(this.DDUPitStopLightsWizard2_Load);
            this.grpPitStopLights.ResumeLayout(false);
            this.grpPitStopLightsAlternate.ResumeLayout(false);
            this.grpPitStopLightsAlternate.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpPitStopLights;
        private System.Windows.Forms.Panel pnlPitStopLights;
        private System.Windows.Forms.GroupBox grpPitStopLightsAlternate;
        private System.Windows.Forms.RadioButton rdPitStopLightsAlternate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdConfigurePitStopLightsIndividually;
        private System.Windows.Forms.RadioButton rdDisablePitStopLights;
        private System.Windows.Forms.Panel pnlColor1;
        private System.Windows.Forms.Label lblColor1;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.Panel pnlColor2;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblInstructions;
    }
}
