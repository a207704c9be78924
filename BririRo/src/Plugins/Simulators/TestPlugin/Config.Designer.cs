using System.Windows.Forms;

namespace BririRo.Plugins.Simulators.TestPlugin
{
    partial class Config
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numFuelCapacity;
        private System.Windows.Forms.NumericUpDown numLapDistancePerc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabEngine;
        private System.Windows.Forms.TabPage tabIndicators;
        private System.Windows.Forms.CheckBox chkSpeedLimiter;
        private System.Windows.Forms.TabPage tabRace;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numLapdistance;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numGapFromBehind;
        private System.Windows.Forms.CheckBox chkCruiseControlEnabled;
        private System.Windows.Forms.NumericUpDown numCruiseSpeedMs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkMotorBrake;
        private System.Windows.Forms.CheckBox chkFuelQuantityWarning;
        private System.Windows.Forms.NumericUpDown numBrakeAirPressurePsi;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkBrakeAirPressureWarning;
        private System.Windows.Forms.CheckBox chkEmergencyBrakesActive;
        private System.Windows.Forms.NumericUpDown numAdBlue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkAdBlueWarning;
        private System.Windows.Forms.CheckBox chkLightsFullBeam;
        private System.Windows.Forms.CheckBox chkHeadLights;
        private System.Windows.Forms.CheckBox chkWipers;
        private System.Windows.Forms.NumericUpDown numOdometer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numRpmShiftLight;
        private System.Windows.Forms.NumericUpDown numRpmShiftLightLast;
        private System.Windows.Forms.NumericUpDown numRpmShiftLightFirst;
        private System.Windows.Forms.NumericUpDown numRpmShiftLightBlink;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numTurboBars;
        private System.Windows.Forms.NumericUpDown numBrakeBias;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numSpeed;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkPit;
        private System.Windows.Forms.CheckBox chkAbs;
        private System.Windows.Forms.NumericUpDown numFuelLiters;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numLap;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numPos;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numBestLapTime;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numLapTimeSeconds;
        private System.Windows.Forms.NumericUpDown numGear;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TabPage tabiFlag;
        private System.Windows.Forms.ComboBox cmbiFlagOverlay;
        private System.Windows.Forms.ComboBox cmbiFlagFlag;
        private System.Windows.Forms.Label label142;
        private System.Windows.Forms.Label label141;
        private System.Windows.Forms.TrackBar trcRpm;
        private System.Windows.Forms.CheckBox chkParkingLights;
        private System.Windows.Forms.NumericUpDown numRetarderLevel;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblRpmValue;
        private System.Windows.Forms.NumericUpDown numMaxRpm;
        private System.Windows.Forms.Label maxRpmLbl;
        private System.Windows.Forms.CheckBox chkBeaconLights;
        private System.Windows.Forms.NumericUpDown numDashBacklight;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox chkSpotterCarLeft;
        private System.Windows.Forms.CheckBox chkSpotterCarsLeftAndRight;
        private System.Windows.Forms.CheckBox chkSpotterCarRight;
        private Label lblWipersSpeed;
        private NumericUpDown numWipersSpeed;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config));
            label1 = new System.Windows.Forms.Label();
            numFuelCapacity = new System.Windows.Forms.NumericUpDown();
            numLapDistancePerc = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabEngine = new System.Windows.Forms.TabPage();
            chkBeaconLights = new System.Windows.Forms.CheckBox();
            numDashBacklight = new System.Windows.Forms.NumericUpDown();
            label24 = new System.Windows.Forms.Label();
            lblRpmValue = new System.Windows.Forms.Label();
            numMaxRpm = new System.Windows.Forms.NumericUpDown();
            maxRpmLbl = new System.Windows.Forms.Label();
            trcRpm = new System.Windows.Forms.TrackBar();
            numGear = new System.Windows.Forms.NumericUpDown();
            label22 = new System.Windows.Forms.Label();
            numRetarderLevel = new System.Windows.Forms.NumericUpDown();
            label23 = new System.Windows.Forms.Label();
            numRpmShiftLight = new System.Windows.Forms.NumericUpDown();
            numRpmShiftLightLast = new System.Windows.Forms.NumericUpDown();
            numRpmShiftLightFirst = new System.Windows.Forms.NumericUpDown();
            numRpmShiftLightBlink = new System.Windows.Forms.NumericUpDown();
            label13 = new System.Windows.Forms.Label();
            numTurboBars = new System.Windows.Forms.NumericUpDown();
            tabiFlag = new System.Windows.Forms.TabPage();
            cmbiFlagOverlay = new System.Windows.Forms.ComboBox();
            cmbiFlagFlag = new System.Windows.Forms.ComboBox();
            label142 = new System.Windows.Forms.Label();
            label141 = new System.Windows.Forms.Label();
            tabIndicators = new System.Windows.Forms.TabPage();
            chkParkingLights = new System.Windows.Forms.CheckBox();
            numWipersSpeed = new System.Windows.Forms.NumericUpDown();
            label11 = new System.Windows.Forms.Label();
            chkSpotterCarsLeftAndRight = new System.Windows.Forms.CheckBox();
            chkSpotterCarRight = new System.Windows.Forms.CheckBox();
            chkSpotterCarLeft = new System.Windows.Forms.CheckBox();
            chkEmergencyBrakesActive = new System.Windows.Forms.CheckBox();
            numBrakeAirPressurePsi = new System.Windows.Forms.NumericUpDown();
            label6 = new System.Windows.Forms.Label();
            chkBrakeAirPressureWarning = new System.Windows.Forms.CheckBox();
            numBrakeBias = new System.Windows.Forms.NumericUpDown();
            label14 = new System.Windows.Forms.Label();
            chkWipers = new System.Windows.Forms.CheckBox();
            chkHeadLights = new System.Windows.Forms.CheckBox();
            chkLightsFullBeam = new System.Windows.Forms.CheckBox();
            numOdometer = new System.Windows.Forms.NumericUpDown();
            label8 = new System.Windows.Forms.Label();
            numAdBlue = new System.Windows.Forms.NumericUpDown();
            label7 = new System.Windows.Forms.Label();
            chkAdBlueWarning = new System.Windows.Forms.CheckBox();
            chkAbs = new System.Windows.Forms.CheckBox();
            chkPit = new System.Windows.Forms.CheckBox();
            chkFuelQuantityWarning = new System.Windows.Forms.CheckBox();
            chkMotorBrake = new System.Windows.Forms.CheckBox();
            tabRace = new System.Windows.Forms.TabPage();
            numBestLapTime = new System.Windows.Forms.NumericUpDown();
            label20 = new System.Windows.Forms.Label();
            numLapTimeSeconds = new System.Windows.Forms.NumericUpDown();
            numLap = new System.Windows.Forms.NumericUpDown();
            label19 = new System.Windows.Forms.Label();
            numPos = new System.Windows.Forms.NumericUpDown();
            label18 = new System.Windows.Forms.Label();
            numSpeed = new System.Windows.Forms.NumericUpDown();
            label15 = new System.Windows.Forms.Label();
            numFuelLiters = new System.Windows.Forms.NumericUpDown();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            numCruiseSpeedMs = new System.Windows.Forms.NumericUpDown();
            label5 = new System.Windows.Forms.Label();
            chkCruiseControlEnabled = new System.Windows.Forms.CheckBox();
            numGapFromBehind = new System.Windows.Forms.NumericUpDown();
            chkSpeedLimiter = new System.Windows.Forms.CheckBox();
            numLapdistance = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            lblWipersSpeed = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)numFuelCapacity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numLapDistancePerc).BeginInit();
            tabControl1.SuspendLayout();
            tabEngine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numDashBacklight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numMaxRpm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trcRpm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numGear).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRetarderLevel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLightLast).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLightFirst).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLightBlink).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numTurboBars).BeginInit();
            tabiFlag.SuspendLayout();
            tabIndicators.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numWipersSpeed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numBrakeAirPressurePsi).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numBrakeBias).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numOdometer).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numAdBlue).BeginInit();
            tabRace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numBestLapTime).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numLapTimeSeconds).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numLap).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numPos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numSpeed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numFuelLiters).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numCruiseSpeedMs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numGapFromBehind).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numLapdistance).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 84);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(79, 13);
            label1.TabIndex = 0;
            label1.Text = "Fuel capacity L";
            // 
            // numFuelCapacity
            // 
            numFuelCapacity.DecimalPlaces = 1;
            numFuelCapacity.Location = new System.Drawing.Point(151, 82);
            numFuelCapacity.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            numFuelCapacity.Name = "numFuelCapacity";
            numFuelCapacity.Size = new System.Drawing.Size(55, 20);
            numFuelCapacity.TabIndex = 1;
            numFuelCapacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numLapDistancePerc
            // 
            numLapDistancePerc.DecimalPlaces = 2;
            numLapDistancePerc.Location = new System.Drawing.Point(151, 107);
            numLapDistancePerc.Name = "numLapDistancePerc";
            numLapDistancePerc.Size = new System.Drawing.Size(55, 20);
            numLapDistancePerc.TabIndex = 3;
            numLapDistancePerc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(3, 109);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(85, 13);
            label3.TabIndex = 2;
            label3.Text = "Lap distance %";
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabEngine);
            tabControl1.Controls.Add(tabiFlag);
            tabControl1.Controls.Add(tabIndicators);
            tabControl1.Controls.Add(tabRace);
            tabControl1.Location = new System.Drawing.Point(6, 12);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(619, 471);
            tabControl1.TabIndex = 4;
            // 
            // tabEngine
            // 
            tabEngine.Controls.Add(chkBeaconLights);
            tabEngine.Controls.Add(numDashBacklight);
            tabEngine.Controls.Add(label24);
            tabEngine.Controls.Add(lblRpmValue);
            tabEngine.Controls.Add(numMaxRpm);
            tabEngine.Controls.Add(maxRpmLbl);
            tabEngine.Controls.Add(trcRpm);
            tabEngine.Controls.Add(numGear);
            tabEngine.Controls.Add(label22);
            tabEngine.Controls.Add(numRetarderLevel);
            tabEngine.Controls.Add(label23);
            tabEngine.Controls.Add(numRpmShiftLight);
            tabEngine.Controls.Add(numRpmShiftLightLast);
            tabEngine.Controls.Add(numRpmShiftLightFirst);
            tabEngine.Controls.Add(numRpmShiftLightBlink);
            tabEngine.Controls.Add(label13);
            tabEngine.Controls.Add(numTurboBars);
            tabEngine.Location = new System.Drawing.Point(4, 22);
            tabEngine.Name = "tabEngine";
            tabEngine.Padding = new System.Windows.Forms.Padding(3);
            tabEngine.Size = new System.Drawing.Size(611, 445);
            tabEngine.TabIndex = 0;
            tabEngine.Text = "Engine";
            tabEngine.UseVisualStyleBackColor = true;
            // 
            // chkBeaconLights
            // 
            chkBeaconLights.AutoSize = true;
            chkBeaconLights.Location = new System.Drawing.Point(208, 88);
            chkBeaconLights.Name = "chkBeaconLights";
            chkBeaconLights.Size = new System.Drawing.Size(96, 17);
            chkBeaconLights.TabIndex = 22;
            chkBeaconLights.Text = "Beacon Lights";
            chkBeaconLights.UseVisualStyleBackColor = true;
            // 
            // numDashBacklight
            // 
            numDashBacklight.Location = new System.Drawing.Point(138, 398);
            numDashBacklight.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            numDashBacklight.Name = "numDashBacklight";
            numDashBacklight.Size = new System.Drawing.Size(50, 20);
            numDashBacklight.TabIndex = 21;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(18, 398);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(113, 13);
            label24.TabIndex = 20;
            label24.Text = "Dash backlight (0 - 10)";
            // 
            // lblRpmValue
            // 
            lblRpmValue.AutoSize = true;
            lblRpmValue.Location = new System.Drawing.Point(70, 57);
            lblRpmValue.Name = "lblRpmValue";
            lblRpmValue.Size = new System.Drawing.Size(13, 13);
            lblRpmValue.TabIndex = 19;
            lblRpmValue.Text = "0";
            // 
            // numMaxRpm
            // 
            numMaxRpm.Location = new System.Drawing.Point(319, 192);
            numMaxRpm.Maximum = new decimal(new int[] { 20000, 0, 0, 0 });
            numMaxRpm.Minimum = new decimal(new int[] { -1, 0, 0, int.MinValue });
            numMaxRpm.Name = "numMaxRpm";
            numMaxRpm.Size = new System.Drawing.Size(74, 20);
            numMaxRpm.TabIndex = 18;
            // 
            // maxRpmLbl
            // 
            maxRpmLbl.AutoSize = true;
            maxRpmLbl.Location = new System.Drawing.Point(160, 194);
            maxRpmLbl.Name = "maxRpmLbl";
            maxRpmLbl.Size = new System.Drawing.Size(92, 13);
            maxRpmLbl.TabIndex = 17;
            maxRpmLbl.Text = "Engine Max RPM";
            // 
            // trcRpm
            // 
            trcRpm.Location = new System.Drawing.Point(17, 35);
            trcRpm.Maximum = 20000;
            trcRpm.Minimum = -50;
            trcRpm.Name = "trcRpm";
            trcRpm.Size = new System.Drawing.Size(562, 45);
            trcRpm.TabIndex = 16;
            trcRpm.TickFrequency = 500;
            trcRpm.Scroll += trcRpm_Scroll;
            // 
            // numGear
            // 
            numGear.Location = new System.Drawing.Point(89, 114);
            numGear.Minimum = new decimal(new int[] { 8, 0, 0, int.MinValue });
            numGear.Name = "numGear";
            numGear.Size = new System.Drawing.Size(50, 20);
            numGear.TabIndex = 15;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(21, 116);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(62, 13);
            label22.TabIndex = 14;
            label22.Text = "Gear (-8/8)";
            // 
            // numRetarderLevel
            // 
            numRetarderLevel.Location = new System.Drawing.Point(210, 114);
            numRetarderLevel.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            numRetarderLevel.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            numRetarderLevel.Name = "numRetarderLevel";
            numRetarderLevel.Size = new System.Drawing.Size(50, 20);
            numRetarderLevel.TabIndex = 13;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(142, 116);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(68, 13);
            label23.TabIndex = 12;
            label23.Text = "Retarder (0-5)";
            // 
            // numRpmShiftLight
            // 
            numRpmShiftLight.DecimalPlaces = 3;
            numRpmShiftLight.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            numRpmShiftLight.Location = new System.Drawing.Point(148, 145);
            numRpmShiftLight.Name = "numRpmShiftLight";
            numRpmShiftLight.Size = new System.Drawing.Size(55, 20);
            numRpmShiftLight.TabIndex = 11;
            numRpmShiftLight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numRpmShiftLightLast
            // 
            numRpmShiftLightLast.DecimalPlaces = 3;
            numRpmShiftLightLast.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            numRpmShiftLightLast.Location = new System.Drawing.Point(489, 192);
            numRpmShiftLightLast.Name = "numRpmShiftLightLast";
            numRpmShiftLightLast.Size = new System.Drawing.Size(55, 20);
            numRpmShiftLightLast.TabIndex = 10;
            numRpmShiftLightLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numRpmShiftLightFirst
            // 
            numRpmShiftLightFirst.DecimalPlaces = 3;
            numRpmShiftLightFirst.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            numRpmShiftLightFirst.Location = new System.Drawing.Point(147, 192);
            numRpmShiftLightFirst.Name = "numRpmShiftLightFirst";
            numRpmShiftLightFirst.Size = new System.Drawing.Size(55, 20);
            numRpmShiftLightFirst.TabIndex = 9;
            numRpmShiftLightFirst.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numRpmShiftLightBlink
            // 
            numRpmShiftLightBlink.DecimalPlaces = 3;
            numRpmShiftLightBlink.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            numRpmShiftLightBlink.Location = new System.Drawing.Point(487, 145);
            numRpmShiftLightBlink.Name = "numRpmShiftLightBlink";
            numRpmShiftLightBlink.Size = new System.Drawing.Size(55, 20);
            numRpmShiftLightBlink.TabIndex = 8;
            numRpmShiftLightBlink.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(145, 17);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(24, 13);
            label13.TabIndex = 7;
            label13.Text = "RPM";
            // 
            // numTurboBars
            // 
            numTurboBars.DecimalPlaces = 1;
            numTurboBars.Location = new System.Drawing.Point(7, 6);
            numTurboBars.Name = "numTurboBars";
            numTurboBars.Size = new System.Drawing.Size(55, 20);
            numTurboBars.TabIndex = 6;
            numTurboBars.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tabiFlag
            // 
            tabiFlag.Controls.Add(cmbiFlagOverlay);
            tabiFlag.Controls.Add(cmbiFlagFlag);
            tabiFlag.Controls.Add(label142);
            tabiFlag.Controls.Add(label141);
            tabiFlag.Location = new System.Drawing.Point(4, 22);
            tabiFlag.Name = "tabiFlag";
            tabiFlag.Size = new System.Drawing.Size(611, 445);
            tabiFlag.TabIndex = 3;
            tabiFlag.Text = "iFlag";
            tabiFlag.UseVisualStyleBackColor = true;
            // 
            // cmbiFlagOverlay
            // 
            cmbiFlagOverlay.FormattingEnabled = true;
            cmbiFlagOverlay.Location = new System.Drawing.Point(209, 49);
            cmbiFlagOverlay.Name = "cmbiFlagOverlay";
            cmbiFlagOverlay.Size = new System.Drawing.Size(170, 21);
            cmbiFlagOverlay.TabIndex = 3;
            // 
            // cmbiFlagFlag
            // 
            cmbiFlagFlag.FormattingEnabled = true;
            cmbiFlagFlag.Location = new System.Drawing.Point(209, 15);
            cmbiFlagFlag.Name = "cmbiFlagFlag";
            cmbiFlagFlag.Size = new System.Drawing.Size(170, 21);
            cmbiFlagFlag.TabIndex = 2;
            // 
            // label142
            // 
            label142.AutoSize = true;
            label142.Location = new System.Drawing.Point(15, 52);
            label142.Name = "label142";
            label142.Size = new System.Drawing.Size(73, 13);
            label142.TabIndex = 1;
            label142.Text = "iFlag overlay";
            // 
            // label141
            // 
            label141.AutoSize = true;
            label141.Location = new System.Drawing.Point(15, 18);
            label141.Name = "label141";
            label141.Size = new System.Drawing.Size(56, 13);
            label141.TabIndex = 0;
            label141.Text = "iFlag flag";
            // 
            // tabIndicators
            // 
            tabIndicators.Controls.Add(chkParkingLights);
            tabIndicators.Controls.Add(lblWipersSpeed);
            tabIndicators.Controls.Add(numWipersSpeed);
            tabIndicators.Controls.Add(label11);
            tabIndicators.Controls.Add(chkSpotterCarsLeftAndRight);
            tabIndicators.Controls.Add(chkSpotterCarRight);
            tabIndicators.Controls.Add(chkSpotterCarLeft);
            tabIndicators.Controls.Add(chkEmergencyBrakesActive);
            tabIndicators.Controls.Add(numBrakeAirPressurePsi);
            tabIndicators.Controls.Add(label6);
            tabIndicators.Controls.Add(chkBrakeAirPressureWarning);
            tabIndicators.Controls.Add(numBrakeBias);
            tabIndicators.Controls.Add(label14);
            tabIndicators.Controls.Add(chkWipers);
            tabIndicators.Controls.Add(chkHeadLights);
            tabIndicators.Controls.Add(chkLightsFullBeam);
            tabIndicators.Controls.Add(numOdometer);
            tabIndicators.Controls.Add(label8);
            tabIndicators.Controls.Add(numAdBlue);
            tabIndicators.Controls.Add(label7);
            tabIndicators.Controls.Add(chkAdBlueWarning);
            tabIndicators.Controls.Add(chkAbs);
            tabIndicators.Controls.Add(chkPit);
            tabIndicators.Controls.Add(chkFuelQuantityWarning);
            tabIndicators.Controls.Add(chkMotorBrake);
            tabIndicators.Location = new System.Drawing.Point(4, 22);
            tabIndicators.Name = "tabIndicators";
            tabIndicators.Padding = new System.Windows.Forms.Padding(3);
            tabIndicators.Size = new System.Drawing.Size(611, 445);
            tabIndicators.TabIndex = 1;
            tabIndicators.Text = "Indicators";
            tabIndicators.UseVisualStyleBackColor = true;
            // 
            // chkParkingLights
            // 
            chkParkingLights.AutoSize = true;
            chkParkingLights.Location = new System.Drawing.Point(141, 192);
            chkParkingLights.Name = "chkParkingLights";
            chkParkingLights.Size = new System.Drawing.Size(96, 17);
            chkParkingLights.TabIndex = 23;
            chkParkingLights.Text = "Parking Lights";
            chkParkingLights.UseVisualStyleBackColor = true;
            // 
            // numWipersSpeed
            // 
            numWipersSpeed.Location = new System.Drawing.Point(364, 31);
            numWipersSpeed.Name = "numWipersSpeed";
            numWipersSpeed.Size = new System.Drawing.Size(50, 20);
            numWipersSpeed.TabIndex = 24;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(18, 369);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(124, 13);
            label11.TabIndex = 23;
            label11.Text = "Spotter car on left/right";
            // 
            // chkSpotterCarsLeftAndRight
            // 
            chkSpotterCarsLeftAndRight.AutoSize = true;
            chkSpotterCarsLeftAndRight.Location = new System.Drawing.Point(271, 369);
            chkSpotterCarsLeftAndRight.Name = "chkSpotterCarsLeftAndRight";
            chkSpotterCarsLeftAndRight.Size = new System.Drawing.Size(53, 17);
            chkSpotterCarsLeftAndRight.TabIndex = 15;
            chkSpotterCarsLeftAndRight.Text = "Both";
            chkSpotterCarsLeftAndRight.UseVisualStyleBackColor = true;
            // 
            // chkSpotterCarRight
            // 
            chkSpotterCarRight.AutoSize = true;
            chkSpotterCarRight.Location = new System.Drawing.Point(203, 369);
            chkSpotterCarRight.Name = "chkSpotterCarRight";
            chkSpotterCarRight.Size = new System.Drawing.Size(50, 17);
            chkSpotterCarRight.TabIndex = 14;
            chkSpotterCarRight.Text = "Right";
            chkSpotterCarRight.UseVisualStyleBackColor = true;
            // 
            // chkSpotterCarLeft
            // 
            chkSpotterCarLeft.AutoSize = true;
            chkSpotterCarLeft.Checked = true;
            chkSpotterCarLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            chkSpotterCarLeft.Location = new System.Drawing.Point(148, 369);
            chkSpotterCarLeft.Name = "chkSpotterCarLeft";
            chkSpotterCarLeft.Size = new System.Drawing.Size(43, 17);
            chkSpotterCarLeft.TabIndex = 13;
            chkSpotterCarLeft.Text = "Left";
            chkSpotterCarLeft.UseVisualStyleBackColor = true;
            // 
            // chkEmergencyBrakesActive
            // 
            chkEmergencyBrakesActive.BackColor = System.Drawing.Color.OrangeRed;
            chkEmergencyBrakesActive.ForeColor = System.Drawing.SystemColors.WindowText;
            chkEmergencyBrakesActive.Location = new System.Drawing.Point(155, 240);
            chkEmergencyBrakesActive.Name = "chkEmergencyBrakesActive";
            chkEmergencyBrakesActive.Size = new System.Drawing.Size(83, 23);
            chkEmergencyBrakesActive.TabIndex = 12;
            chkEmergencyBrakesActive.Text = "E-Brakes";
            chkEmergencyBrakesActive.UseVisualStyleBackColor = false;
            // 
            // numBrakeAirPressurePsi
            // 
            numBrakeAirPressurePsi.Location = new System.Drawing.Point(147, 296);
            numBrakeAirPressurePsi.Maximum = new decimal(new int[] { 150, 0, 0, 0 });
            numBrakeAirPressurePsi.Name = "numBrakeAirPressurePsi";
            numBrakeAirPressurePsi.Size = new System.Drawing.Size(50, 20);
            numBrakeAirPressurePsi.TabIndex = 11;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(18, 298);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(86, 13);
            label6.TabIndex = 10;
            label6.Text = "Brake pressure";
            // 
            // chkBrakeAirPressureWarning
            // 
            chkBrakeAirPressureWarning.BackColor = System.Drawing.Color.OrangeRed;
            chkBrakeAirPressureWarning.ForeColor = System.Drawing.SystemColors.WindowText;
            chkBrakeAirPressureWarning.Location = new System.Drawing.Point(262, 298);
            chkBrakeAirPressureWarning.Name = "chkBrakeAirPressureWarning";
            chkBrakeAirPressureWarning.Size = new System.Drawing.Size(164, 23);
            chkBrakeAirPressureWarning.TabIndex = 9;
            chkBrakeAirPressureWarning.Text = "Low brake air pressure";
            chkBrakeAirPressureWarning.UseVisualStyleBackColor = false;
            // 
            // numBrakeBias
            // 
            numBrakeBias.DecimalPlaces = 1;
            numBrakeBias.Location = new System.Drawing.Point(147, 269);
            numBrakeBias.Maximum = new decimal(new int[] { 99, 0, 0, 65536 });
            numBrakeBias.Name = "numBrakeBias";
            numBrakeBias.Size = new System.Drawing.Size(50, 20);
            numBrakeBias.TabIndex = 1;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(18, 271);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(59, 13);
            label14.TabIndex = 0;
            label14.Text = "Brake bias";
            // 
            // chkWipers
            // 
            chkWipers.AutoSize = true;
            chkWipers.Location = new System.Drawing.Point(281, 31);
            chkWipers.Name = "chkWipers";
            chkWipers.Size = new System.Drawing.Size(58, 17);
            chkWipers.TabIndex = 8;
            chkWipers.Text = "Wipers";
            chkWipers.UseVisualStyleBackColor = true;
            // 
            // chkHeadLights
            // 
            chkHeadLights.AutoSize = true;
            chkHeadLights.Location = new System.Drawing.Point(139, 32);
            chkHeadLights.Name = "chkHeadLights";
            chkHeadLights.Size = new System.Drawing.Size(91, 17);
            chkHeadLights.TabIndex = 7;
            chkHeadLights.Text = "Head Lights ";
            chkHeadLights.UseVisualStyleBackColor = true;
            // 
            // chkLightsFullBeam
            // 
            chkLightsFullBeam.AutoSize = true;
            chkLightsFullBeam.Location = new System.Drawing.Point(12, 32);
            chkLightsFullBeam.Name = "chkLightsFullBeam";
            chkLightsFullBeam.Size = new System.Drawing.Size(115, 17);
            chkLightsFullBeam.TabIndex = 6;
            chkLightsFullBeam.Text = "Head lights on high";
            chkLightsFullBeam.UseVisualStyleBackColor = true;
            // 
            // numOdometer
            // 
            numOdometer.DecimalPlaces = 1;
            numOdometer.Location = new System.Drawing.Point(147, 323);
            numOdometer.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numOdometer.Name = "numOdometer";
            numOdometer.Size = new System.Drawing.Size(65, 20);
            numOdometer.TabIndex = 5;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(18, 325);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(51, 13);
            label8.TabIndex = 4;
            label8.Text = "Odometer";
            // 
            // numAdBlue
            // 
            numAdBlue.DecimalPlaces = 1;
            numAdBlue.Location = new System.Drawing.Point(147, 378);
            numAdBlue.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            numAdBlue.Name = "numAdBlue";
            numAdBlue.Size = new System.Drawing.Size(65, 20);
            numAdBlue.TabIndex = 3;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(18, 380);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(40, 13);
            label7.TabIndex = 2;
            label7.Text = "AdBlue";
            // 
            // chkAdBlueWarning
            // 
            chkAdBlueWarning.BackColor = System.Drawing.Color.OrangeRed;
            chkAdBlueWarning.ForeColor = System.Drawing.SystemColors.WindowText;
            chkAdBlueWarning.Location = new System.Drawing.Point(262, 380);
            chkAdBlueWarning.Name = "chkAdBlueWarning";
            chkAdBlueWarning.Size = new System.Drawing.Size(83, 23);
            chkAdBlueWarning.TabIndex = 1;
            chkAdBlueWarning.Text = "Low AdBlue";
            chkAdBlueWarning.UseVisualStyleBackColor = false;
            // 
            // chkAbs
            // 
            chkAbs.BackColor = System.Drawing.Color.OrangeRed;
            chkAbs.ForeColor = System.Drawing.SystemColors.WindowText;
            chkAbs.Location = new System.Drawing.Point(16, 240);
            chkAbs.Name = "chkAbs";
            chkAbs.Size = new System.Drawing.Size(76, 23);
            chkAbs.TabIndex = 0;
            chkAbs.Text = "ABS";
            chkAbs.UseVisualStyleBackColor = false;
            // 
            // chkPit
            // 
            chkPit.AutoSize = true;
            chkPit.Location = new System.Drawing.Point(260, 85);
            chkPit.Name = "chkPit";
            chkPit.Size = new System.Drawing.Size(41, 17);
            chkPit.TabIndex = 1;
            chkPit.Text = "Pit";
            chkPit.UseVisualStyleBackColor = true;
            // 
            // chkFuelQuantityWarning
            // 
            chkFuelQuantityWarning.BackColor = System.Drawing.Color.OrangeRed;
            chkFuelQuantityWarning.ForeColor = System.Drawing.SystemColors.WindowText;
            chkFuelQuantityWarning.Location = new System.Drawing.Point(262, 350);
            chkFuelQuantityWarning.Name = "chkFuelQuantityWarning";
            chkFuelQuantityWarning.Size = new System.Drawing.Size(74, 23);
            chkFuelQuantityWarning.TabIndex = 0;
            chkFuelQuantityWarning.Text = "Low Fuel";
            chkFuelQuantityWarning.UseVisualStyleBackColor = false;
            // 
            // chkMotorBrake
            // 
            chkMotorBrake.AutoSize = true;
            chkMotorBrake.Location = new System.Drawing.Point(12, 86);
            chkMotorBrake.Name = "chkMotorBrake";
            chkMotorBrake.Size = new System.Drawing.Size(84, 17);
            chkMotorBrake.TabIndex = 0;
            chkMotorBrake.Text = "Motor Brake";
            chkMotorBrake.UseVisualStyleBackColor = true;
            // 
            // tabRace
            // 
            tabRace.Controls.Add(numBestLapTime);
            tabRace.Controls.Add(label20);
            tabRace.Controls.Add(numLapTimeSeconds);
            tabRace.Controls.Add(numLap);
            tabRace.Controls.Add(label19);
            tabRace.Controls.Add(numPos);
            tabRace.Controls.Add(label18);
            tabRace.Controls.Add(numSpeed);
            tabRace.Controls.Add(label15);
            tabRace.Controls.Add(numFuelLiters);
            tabRace.Controls.Add(label16);
            tabRace.Controls.Add(label17);
            tabRace.Controls.Add(numCruiseSpeedMs);
            tabRace.Controls.Add(label5);
            tabRace.Controls.Add(chkCruiseControlEnabled);
            tabRace.Controls.Add(numGapFromBehind);
            tabRace.Controls.Add(chkSpeedLimiter);
            tabRace.Controls.Add(numLapdistance);
            tabRace.Controls.Add(label4);
            tabRace.Controls.Add(numLapDistancePerc);
            tabRace.Controls.Add(label3);
            tabRace.Controls.Add(label2);
            tabRace.Controls.Add(label1);
            tabRace.Controls.Add(numFuelCapacity);
            tabRace.Location = new System.Drawing.Point(4, 22);
            tabRace.Name = "tabRace";
            tabRace.Size = new System.Drawing.Size(611, 445);
            tabRace.TabIndex = 2;
            tabRace.Text = "Race";
            tabRace.UseVisualStyleBackColor = true;
            // 
            // numBestLapTime
            // 
            numBestLapTime.DecimalPlaces = 3;
            numBestLapTime.Location = new System.Drawing.Point(380, 83);
            numBestLapTime.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
            numBestLapTime.Name = "numBestLapTime";
            numBestLapTime.Size = new System.Drawing.Size(55, 20);
            numBestLapTime.TabIndex = 23;
            numBestLapTime.Value = new decimal(new int[] { 65000, 0, 0, 0 });
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(274, 85);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(84, 13);
            label20.TabIndex = 21;
            label20.Text = "Best lap time (s)";
            // 
            // numLapTimeSeconds
            // 
            numLapTimeSeconds.DecimalPlaces = 2;
            numLapTimeSeconds.Location = new System.Drawing.Point(380, 57);
            numLapTimeSeconds.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
            numLapTimeSeconds.Name = "numLapTimeSeconds";
            numLapTimeSeconds.Size = new System.Drawing.Size(55, 20);
            numLapTimeSeconds.TabIndex = 20;
            numLapTimeSeconds.Value = new decimal(new int[] { 65000, 0, 0, 0 });
            // 
            // numLap
            // 
            numLap.Location = new System.Drawing.Point(150, 219);
            numLap.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numLap.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numLap.Name = "numLap";
            numLap.Size = new System.Drawing.Size(55, 20);
            numLap.TabIndex = 19;
            numLap.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(5, 221);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(26, 13);
            label19.TabIndex = 18;
            label19.Text = "Lap";
            // 
            // numPos
            // 
            numPos.Location = new System.Drawing.Point(398, 187);
            numPos.Name = "numPos";
            numPos.Size = new System.Drawing.Size(55, 20);
            numPos.TabIndex = 17;
            numPos.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(277, 189);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(109, 13);
            label18.TabIndex = 16;
            label18.Text = "Leaderboard position";
            // 
            // numSpeed
            // 
            numSpeed.DecimalPlaces = 2;
            numSpeed.Location = new System.Drawing.Point(382, 161);
            numSpeed.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            numSpeed.Name = "numSpeed";
            numSpeed.Size = new System.Drawing.Size(55, 20);
            numSpeed.TabIndex = 15;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(277, 163);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(66, 13);
            label15.TabIndex = 14;
            label15.Text = "Speed (km/h)";
            // 
            // numFuelLiters
            // 
            numFuelLiters.DecimalPlaces = 1;
            numFuelLiters.Location = new System.Drawing.Point(151, 134);
            numFuelLiters.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            numFuelLiters.Name = "numFuelLiters";
            numFuelLiters.Size = new System.Drawing.Size(55, 20);
            numFuelLiters.TabIndex = 13;
            numFuelLiters.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(3, 136);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(82, 13);
            label16.TabIndex = 12;
            label16.Text = "Fuel quantity (L)";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(274, 59);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(100, 13);
            label17.TabIndex = 11;
            label17.Text = "Lap time in seconds";
            // 
            // numCruiseSpeedMs
            // 
            numCruiseSpeedMs.DecimalPlaces = 2;
            numCruiseSpeedMs.Location = new System.Drawing.Point(151, 263);
            numCruiseSpeedMs.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numCruiseSpeedMs.Name = "numCruiseSpeedMs";
            numCruiseSpeedMs.Size = new System.Drawing.Size(65, 20);
            numCruiseSpeedMs.TabIndex = 9;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(3, 265);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(105, 13);
            label5.TabIndex = 8;
            label5.Text = "Cruise control m/s\r\n";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkCruiseControlEnabled
            // 
            chkCruiseControlEnabled.AutoSize = true;
            chkCruiseControlEnabled.Location = new System.Drawing.Point(6, 243);
            chkCruiseControlEnabled.Name = "chkCruiseControlEnabled";
            chkCruiseControlEnabled.Size = new System.Drawing.Size(121, 17);
            chkCruiseControlEnabled.TabIndex = 7;
            chkCruiseControlEnabled.Text = "Cruise control enabled";
            chkCruiseControlEnabled.UseVisualStyleBackColor = true;
            // 
            // numGapFromBehind
            // 
            numGapFromBehind.DecimalPlaces = 2;
            numGapFromBehind.Location = new System.Drawing.Point(151, 28);
            numGapFromBehind.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            numGapFromBehind.Name = "numGapFromBehind";
            numGapFromBehind.Size = new System.Drawing.Size(55, 20);
            numGapFromBehind.TabIndex = 6;
            numGapFromBehind.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkSpeedLimiter
            // 
            chkSpeedLimiter.AutoSize = true;
            chkSpeedLimiter.Location = new System.Drawing.Point(8, 192);
            chkSpeedLimiter.Name = "chkSpeedLimiter";
            chkSpeedLimiter.Size = new System.Drawing.Size(97, 17);
            chkSpeedLimiter.TabIndex = 1;
            chkSpeedLimiter.Text = "Speed Limiter";
            chkSpeedLimiter.UseVisualStyleBackColor = true;
            // 
            // numLapdistance
            // 
            numLapdistance.Location = new System.Drawing.Point(151, 55);
            numLapdistance.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numLapdistance.Name = "numLapdistance";
            numLapdistance.Size = new System.Drawing.Size(55, 20);
            numLapdistance.TabIndex = 5;
            numLapdistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 57);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(62, 13);
            label4.TabIndex = 4;
            label4.Text = "Lap Distance";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 30);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(125, 13);
            label2.TabIndex = 2;
            label2.Text = "Gap between me and P2";
            // 
            // lblWipersSpeed
            // 
            lblWipersSpeed.AutoSize = true;
            lblWipersSpeed.Location = new System.Drawing.Point(277, 31);
            lblWipersSpeed.Name = "lblWipersSpeed";
            lblWipersSpeed.Size = new System.Drawing.Size(82, 13);
            lblWipersSpeed.TabIndex = 25;
            lblWipersSpeed.Text = "Wipers (0 - 10):";
            // 
            // Config
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(632, 489);
            Controls.Add(tabControl1);
            Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Config";
            ShowIcon = true;
            Text = "Test plugin";
            Load += Config_Load;
            Controls.SetChildIndex(tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)numFuelCapacity).EndInit();
            ((System.ComponentModel.ISupportInitialize)numLapDistancePerc).EndInit();
            tabControl1.ResumeLayout(false);
            tabEngine.ResumeLayout(false);
            tabEngine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numDashBacklight).EndInit();
            ((System.ComponentModel.ISupportInitialize)numMaxRpm).EndInit();
            ((System.ComponentModel.ISupportInitialize)trcRpm).EndInit();
            ((System.ComponentModel.ISupportInitialize)numGear).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRetarderLevel).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLight).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLightLast).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLightFirst).EndInit();
            ((System.ComponentModel.ISupportInitialize)numRpmShiftLightBlink).EndInit();
            ((System.ComponentModel.ISupportInitialize)numTurboBars).EndInit();
            tabiFlag.ResumeLayout(false);
            tabiFlag.PerformLayout();
            tabIndicators.ResumeLayout(false);
            tabIndicators.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numWipersSpeed).EndInit();
            ((System.ComponentModel.ISupportInitialize)numBrakeAirPressurePsi).EndInit();
            ((System.ComponentModel.ISupportInitialize)numBrakeBias).EndInit();
            ((System.ComponentModel.ISupportInitialize)numOdometer).EndInit();
            ((System.ComponentModel.ISupportInitialize)numAdBlue).EndInit();
            tabRace.ResumeLayout(false);
            tabRace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numBestLapTime).EndInit();
            ((System.ComponentModel.ISupportInitialize)numLapTimeSeconds).EndInit();
            ((System.ComponentModel.ISupportInitialize)numLap).EndInit();
            ((System.ComponentModel.ISupportInitialize)numPos).EndInit();
            ((System.ComponentModel.ISupportInitialize)numSpeed).EndInit();
            ((System.ComponentModel.ISupportInitialize)numFuelLiters).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCruiseSpeedMs).EndInit();
            ((System.ComponentModel.ISupportInitialize)numGapFromBehind).EndInit();
            ((System.ComponentModel.ISupportInitialize)numLapdistance).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
