/*
 * Settings page for a wheel controller: it copies a ProRaceSettings object into tabbed controls
 * and back, and can push frames to the device through the plugin's USB controller. Initialize
 * fills the four data combos, loads the settings and only then stores the plugin, which most
 * handlers check before touching the device. Save and btnQuickConfig_Click write the controls
 * back, and the quick button also saves the current profile. When the threading timer fires,
 * timer_callback builds a frame from the settings' evaluator, can overlay five shift lights, adds
 * four LED brightness bytes and sends it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common.Data;
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware;

internal class WheelDisplayConfig : UserControl, IBaseControllerConfig
{
    /// <summary>
    /// The settings this page edits, chosen in Initialize. Save copies the LED and paging-button
    /// settings from this object, and the timer callback and the description dialog use it
    /// directly.
    /// </summary>
    private ProRaceSettings controllerSettings;

    /// <summary>
    /// Stays null until the end of Initialize. Handlers test this field before they reach the USB
    /// controller.
    /// </summary>
    private SimRacingHardwarePlugin plugin;

    /// <summary>
    /// Created disabled, with due time and period -1, so it fires only after Change is called.
    /// Unload disables it again and Dispose releases it.
    /// </summary>
    private readonly System.Threading.Timer timer;

    /// <summary>
    /// Set after each frame is sent: "SHIFT" when byte 14 is nonzero, otherwise "BLINK_SHIFT".
    /// </summary>
    private string shiftState;

    /// <summary>
    /// Counts the frames timer_callback sends, for its trace line. Unload resets it to 0.
    /// </summary>
    private int flushCount;

    private IContainer components;

    private TabControl tabControl1;

    private TabPage tabPageBrightness;

    private GroupBox grpGear;

    private TrackBar trcBrightnessGear;

    private Label lblBrightnessGear;

    private GroupBox grpLeftRightDisplays;

    private Label lblBrightnessLeftRightDisplays;

    private TrackBar trcBrightnessRightLeftDisplays;

    private TabPage tabPageData;

    private ListView lstLeftDisplays;

    private Label label2;

    private Label label1;

    private ListView lstRightDisplays;

    private ComboBox cmbDataLeftDisplayUp;

    private Label label4;

    private ComboBox cmbDataLeftDisplayDown;

    private Label label3;

    private Label label5;

    private ComboBox cmbDataRightDisplayDown;

    private Label label6;

    private ComboBox cmbDataRightDisplayUp;

    private TabPage tabPageButtons;

    private GroupBox groupBox1;

    private CheckBox chkRotaryEncoder0102;

    private CheckBox chkRotaryEncoder0708;

    private CheckBox chkRotaryEncoder0506;

    private CheckBox chkRotaryEncoder0304;

    private CheckBox chkRotaryEncoder1920;

    private CheckBox chkRotaryEncoder1718;

    private CheckBox chkRotaryEncoder1516;

    private CheckBox chkRotaryEncoder1314;

    private CheckBox chkRotaryEncoder1112;

    private CheckBox chkRotaryEncoder0910;

    private TabPage tabShiftLights;

    private Panel panelShiftLight;

    private Label label7;

    private TabPage tabOtherLEDs;

    private Label label8;

    private Panel panelOtherLeds;

    private GroupBox groupBox3;

    private ComboBox cmbPollingInverval;

    private Label label13;

    private TabPage tabPageBrightnessLeds;

    private GroupBox grpLEDsBlue;

    private TrackBar trcBrightnessLEDsBlue;

    private Label lblBrightnessLEDsBlue;

    private GroupBox grpLEDsYellow;

    private Label lblBrightnessLEDsYellow;

    private TrackBar trcBrightnessLEDsYellow;

    private GroupBox grpLEDsGreen;

    private Label lblBrightnessLEDsGreen;

    private TrackBar trcBrightnessLEDsGreen;

    private GroupBox grpLEDsRed;

    private Label lblBrightnessLEDsRed;

    private TrackBar trcBrightnessLEDsRed;

    private CheckBox chkSpeedLimiter;

    private ToolTip toolTip;

    private Button btnQuickConfig;

    private ColumnHeader columnHeader1;

    private ColumnHeader columnHeader2;

    private GroupBox groupBox2;

    private CheckBox chkShowDataDescription;

    private GroupBox groupBox4;

    private CheckBox chkToggle12;

    private CheckBox chkToggle11;

    private CheckBox chkToggle10;

    private CheckBox chkToggle09;

    private CheckBox chkToggle08;

    private CheckBox chkToggle07;

    private CheckBox chkToggle06;

    private CheckBox chkToggle05;

    private CheckBox chkToggle04;

    private CheckBox chkToggle03;

    private CheckBox chkToggle02;

    private CheckBox chkToggle01;

    private CheckBox chkToggle20;

    private CheckBox chkToggle19;

    private CheckBox chkToggle18;

    private CheckBox chkToggle17;

    private CheckBox chkToggle16;

    private CheckBox chkToggle15;

    private CheckBox chkToggle14;

    private CheckBox chkToggle13;

    private Button btnSerialNumber;

    private Label lblDontBlinkGear;

    private CheckBox chkDonBlinkGear;

    private NumericUpDown txtDontBlinkGear;

    /// <summary>
    /// Holds the friendly name when the settings have one, otherwise the device's serial number.
    /// Only Initialize sets it.
    /// </summary>
    public string SerialNumber
	{
		get;
		private set;
	}

    public int ProductId
	{
		get;
		private set;
	}

    private SimRacingHardwarePlugin Plugin
	{
        get
		{
			return this.plugin;
		}
        set
		{
			this.plugin = value;
		}
	}
	public WheelDisplayConfig()
	{
		this.timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.timer_callback), null, -1, -1);
		this.InitializeComponent();
	}

    /// <summary>
    /// device must not be null, because its ProductId is always read. plugin may be null, in which
    /// case the handlers that test the field leave the device alone.
    /// </summary>
    public void Initialize(SpecifiedDevice device, AbstractControllerSettings controllerSetting, SimRacingHardwarePlugin plugin)
	{
		// Without stored settings the page edits the ones the plugin uses for the device.
		this.controllerSettings = (controllerSetting as ProRaceSettings) ?? (plugin?.GetSettings(device.SerialNumber, device.ProductId) as ProRaceSettings) ?? new ProRaceSettings();
		this.SerialNumber = string.IsNullOrEmpty(this.controllerSettings.SerialNumberFriendlyName) ? device.SerialNumber : this.controllerSettings.SerialNumberFriendlyName;
		this.ProductId = device.ProductId;
		// Each combo gets its own item objects, so editing an item in one combo never changes
		// another. Index is the count of items already added: 0, 1, 2 and so on, with the two
		// excluded sources skipped.
		foreach (ComboBox comboBox in new[] { this.cmbDataLeftDisplayUp, this.cmbDataLeftDisplayDown, this.cmbDataRightDisplayUp, this.cmbDataRightDisplayDown })
		{
			comboBox.DisplayMember = "Name";
			foreach (ProRaceDataSource dataSource in Enum.GetValues(typeof(ProRaceDataSource)))
			{
				if (dataSource != ProRaceDataSource.UNEMPLOYED && dataSource != ProRaceDataSource.CUSTOM_BYTES)
				{
					comboBox.Items.Add(new ProRaceDisplayedDataItem { DataItem = dataSource, Index = comboBox.Items.Count });
				}
			}
		}
		this.LoadSettings(this.controllerSettings);
		// Set last, so loading the boxes restarts no timer.
		this.Plugin = plugin;
	}

    /// <summary>
    /// Needs a plugin, because Plugin is used here without a null check. The report is a zero byte
    /// followed by five copies of the just-reset flushCount, so all six bytes are 0. The timer is
    /// then disabled.
    /// </summary>
    public void Unload()
	{
		Trace.WriteLine("Disabling Leds");
		this.flushCount = 0;
		byte[] buffer = new byte[]
		{
			0,
			(byte)this.flushCount,
			(byte)this.flushCount,
			(byte)this.flushCount,
			(byte)this.flushCount,
			(byte)this.flushCount
		};
		this.Plugin.UsbController.OutputReport(buffer);
		this.timer.Change(-1, -1);
	}

    /// <summary>
    /// Copies every control into the settings object. The argument must be a ProRaceSettings, or
    /// each cast throws InvalidCastException. All four data combos need a selected
    /// ProRaceDisplayedDataItem. The polling combo's items must be boxed ints, because the (int)
    /// cast unboxes and throws on any other type. Toggle boxes 01 to 20 and the encoder pair boxes
    /// are the bits of the toggle and encoder rows, e.g. chkRotaryEncoder0506 is bit 2 of
    /// RotaryEncodersRow1. NumericUpDown.Value is decimal, so the gear cast drops any fraction.
    /// </summary>
    public void Save(AbstractControllerSettings abstractControllerSettings)
	{
		ProRaceSettings settings = (ProRaceSettings)abstractControllerSettings;
		settings.LeftDisplayItems = new[] { (ProRaceDisplayedDataItem)this.cmbDataLeftDisplayUp.SelectedItem, (ProRaceDisplayedDataItem)this.cmbDataLeftDisplayDown.SelectedItem };
		settings.RightDisplayItems = new[] { (ProRaceDisplayedDataItem)this.cmbDataRightDisplayUp.SelectedItem, (ProRaceDisplayedDataItem)this.cmbDataRightDisplayDown.SelectedItem };
		settings.ToggleSwitchesRow1 = ToggleRows.ToRow(this.chkToggle01, this.chkToggle02, this.chkToggle03, this.chkToggle04, this.chkToggle05, this.chkToggle06, this.chkToggle07, this.chkToggle08);
		settings.ToggleSwitchesRow2 = ToggleRows.ToRow(this.chkToggle09, this.chkToggle10, this.chkToggle11, this.chkToggle12, this.chkToggle13, this.chkToggle14, this.chkToggle15, this.chkToggle16);
		// The third toggle row holds only boxes 17 to 20, and the second encoder row holds only
		// the 17/18 and 19/20 boxes.
		settings.ToggleSwitchesRow3 = ToggleRows.ToRow(this.chkToggle17, this.chkToggle18, this.chkToggle19, this.chkToggle20);
		settings.GearIndicatorBrightness = (byte)this.trcBrightnessGear.Value;
		settings.OtherDisplaysBrightness = (byte)this.trcBrightnessRightLeftDisplays.Value;
		settings.GreenLEDsBrightness = (byte)this.trcBrightnessLEDsGreen.Value;
		settings.RedLEDsBrightness = (byte)this.trcBrightnessLEDsRed.Value;
		settings.YellowLEDsBrightness = (byte)this.trcBrightnessLEDsYellow.Value;
		settings.BlueLEDsBrightness = (byte)this.trcBrightnessLEDsBlue.Value;
		// With nothing selected, the unboxing cast throws NullReferenceException. LoadSettings
		// falls back to index 3 so that an item is selected.
		settings.PollingInterval = (byte)(int)this.cmbPollingInverval.SelectedItem;
		settings.ShowDescriptionOnDataChanges = this.chkShowDataDescription.Checked;
		settings.ShowSpeedLimiterPattern = this.chkSpeedLimiter.Checked;
		settings.RotaryEncodersRow1 = ToggleRows.ToRow(this.chkRotaryEncoder0102, this.chkRotaryEncoder0304, this.chkRotaryEncoder0506, this.chkRotaryEncoder0708, this.chkRotaryEncoder0910, this.chkRotaryEncoder1112, this.chkRotaryEncoder1314, this.chkRotaryEncoder1516);
		settings.RotaryEncodersRow2 = ToggleRows.ToRow(this.chkRotaryEncoder1718, this.chkRotaryEncoder1920);
		// A checked box with gear 3 stores 3, while an unchecked box stores 0. LoadSettings reads
		// 0 back as unchecked, so a checked gear 0 does not survive a reload.
		settings.DontBlinkGear = this.chkDonBlinkGear.Checked ? (byte)this.txtDontBlinkGear.Value : (byte)0;
		// The page edits no LEDs or paging buttons, so the new settings keep those it was given.
		settings.ShiftLightSettings = this.controllerSettings.ShiftLightSettings;
		settings.OtherLedsSettings = this.controllerSettings.OtherLedsSettings;
		settings.LeftDisplayNextButton = this.controllerSettings.LeftDisplayNextButton;
		settings.LeftDisplayPrevButton = this.controllerSettings.LeftDisplayPrevButton;
		settings.RightDisplayNextButton = this.controllerSettings.RightDisplayNextButton;
		settings.RightDisplayPrevButton = this.controllerSettings.RightDisplayPrevButton;
	}

    /// <summary>
    /// Runs on a thread-pool thread, so it reaches controls only through BeginInvoke, and only once
    /// their handle exists. segments must hold at least 19 bytes, because this method writes bytes
    /// 10 to 18.
    /// </summary>
    private void timer_callback(object state)
	{
		if (this.plugin != null)
		{
			byte[] segments = null;
			byte[] blinkSlow = null;
			byte[] blinkMedium = null;
			byte[] blinkFast = null;
			this.controllerSettings.GetEvaluator().Evaluate(this.controllerSettings, this.plugin.Data, out segments, out blinkSlow, out blinkMedium, out blinkFast);
			// The overlay runs only when the plugin's iRacingMap exists and its ShowHonda flag is
			// set. The evaluator must then derive from AbstractProRace2Evaluator, or the cast
			// throws InvalidCastException.
			if (this.plugin.iRacingMap != null && this.plugin.iRacingMap.ShowHonda)
			{
				bool[] shiftLights = ((AbstractProRace2Evaluator)this.controllerSettings.GetEvaluator()).EvaluateIRacingShiftLights(5, this.plugin.Data);
				for (int i = 0; i < shiftLights.Length; i++)
				{
					// Light i goes to byte 14 - i, either fully on (255) or off: light 0 sets byte
					// 14 and light 4 sets byte 10.
					segments[14 - i] = (shiftLights[i] ? byte.MaxValue : (byte)0);
					// Copies made inside the loop body give each queued delegate its own LED
					// number and state. Capturing i would share one variable whose value has moved
					// on by the time the UI thread runs the delegate.
					int led = i + 1;
					bool on = shiftLights[i];
					if (this.IsHandleCreated)
					{
						// Find searches only tabShiftLights' direct children, where
						// InitializeComponent places the panels shiftLightLedBefore1 to 5. Light i
						// colors panel i + 1, and a missing panel makes [0] throw.
						this.BeginInvoke((MethodInvoker)delegate
						{
							((Control)this.tabShiftLights.Controls.Find("shiftLightLedBefore" + led, false)[0]).BackColor = (on ? System.Drawing.Color.Red : System.Drawing.Color.DimGray);
						});
					}
				}
			}
			// Bytes 15 to 18 carry green, red, yellow and blue brightness. Each checked cast
			// throws OverflowException for a value outside 0 to 255.
			segments[15] = checked((byte)this.controllerSettings.GreenLEDsBrightness);
			segments[16] = checked((byte)this.controllerSettings.RedLEDsBrightness);
			segments[17] = checked((byte)this.controllerSettings.YellowLEDsBrightness);
			segments[18] = checked((byte)this.controllerSettings.BlueLEDsBrightness);
			this.Plugin.UsbController.OutputReport(segments);
			// Reads byte 14 after the overlay, so while the overlay runs this follows the first
			// shift light.
			this.shiftState = ((segments[14] > 0) ? "SHIFT" : "BLINK_SHIFT");
			this.flushCount++;
			Trace.WriteLine(string.Format("SRWheelDisplay::Controller flush buffer {0}", this.flushCount));
		}
	}

    /// <summary>
    /// Must run after the combos are filled, because SelectDataItem falls back to each combo's
    /// first item. Null item arrays count as empty, so every missing entry selects that first item.
    /// </summary>
    private void LoadSettings(ProRaceSettings settings)
	{
		ProRaceDisplayedDataItem[] left = settings.LeftDisplayItems ?? new ProRaceDisplayedDataItem[0];
		ProRaceDisplayedDataItem[] right = settings.RightDisplayItems ?? new ProRaceDisplayedDataItem[0];
		SelectDataItem(this.cmbDataLeftDisplayUp, left.ElementAtOrDefault(0));
		SelectDataItem(this.cmbDataLeftDisplayDown, left.ElementAtOrDefault(1));
		SelectDataItem(this.cmbDataRightDisplayUp, right.ElementAtOrDefault(0));
		SelectDataItem(this.cmbDataRightDisplayDown, right.ElementAtOrDefault(1));
		// The lists hold the items of each display in their order.
		this.lstLeftDisplays.Items.Clear();
		this.lstRightDisplays.Items.Clear();
		// Each row's Tag is a fresh copy that carries the selected DataItem and the row's
		// position, 0 then 1. btnQuickConfig_Click sorts the rows by that Index.
		foreach (ProRaceDisplayedDataItem item in new[] { (ProRaceDisplayedDataItem)this.cmbDataLeftDisplayUp.SelectedItem, (ProRaceDisplayedDataItem)this.cmbDataLeftDisplayDown.SelectedItem })
		{
			this.lstLeftDisplays.Items.Add(new ListViewItem(item.Name) { Tag = new ProRaceDisplayedDataItem { DataItem = item.DataItem, Index = this.lstLeftDisplays.Items.Count } });
		}
		foreach (ProRaceDisplayedDataItem item in new[] { (ProRaceDisplayedDataItem)this.cmbDataRightDisplayUp.SelectedItem, (ProRaceDisplayedDataItem)this.cmbDataRightDisplayDown.SelectedItem })
		{
			this.lstRightDisplays.Items.Add(new ListViewItem(item.Name) { Tag = new ProRaceDisplayedDataItem { DataItem = item.DataItem, Index = this.lstRightDisplays.Items.Count } });
		}
		ToggleRows.FromRow(settings.ToggleSwitchesRow1, this.chkToggle01, this.chkToggle02, this.chkToggle03, this.chkToggle04, this.chkToggle05, this.chkToggle06, this.chkToggle07, this.chkToggle08);
		ToggleRows.FromRow(settings.ToggleSwitchesRow2, this.chkToggle09, this.chkToggle10, this.chkToggle11, this.chkToggle12, this.chkToggle13, this.chkToggle14, this.chkToggle15, this.chkToggle16);
		ToggleRows.FromRow(settings.ToggleSwitchesRow3, this.chkToggle17, this.chkToggle18, this.chkToggle19, this.chkToggle20);
		ToggleRows.FromRow(settings.RotaryEncodersRow1, this.chkRotaryEncoder0102, this.chkRotaryEncoder0304, this.chkRotaryEncoder0506, this.chkRotaryEncoder0708, this.chkRotaryEncoder0910, this.chkRotaryEncoder1112, this.chkRotaryEncoder1314, this.chkRotaryEncoder1516);
		ToggleRows.FromRow(settings.RotaryEncodersRow2, this.chkRotaryEncoder1718, this.chkRotaryEncoder1920);
		// Assigning Value outside 0 to 255, the range BrightnessGroup gives every bar, would throw
		// ArgumentOutOfRangeException. The byte values stored by Save always fit.
		this.trcBrightnessGear.Value = settings.GearIndicatorBrightness;
		this.trcBrightnessRightLeftDisplays.Value = settings.OtherDisplaysBrightness;
		this.trcBrightnessLEDsGreen.Value = settings.GreenLEDsBrightness;
		this.trcBrightnessLEDsRed.Value = settings.RedLEDsBrightness;
		this.trcBrightnessLEDsYellow.Value = settings.YellowLEDsBrightness;
		this.trcBrightnessLEDsBlue.Value = settings.BlueLEDsBrightness;
		// Scroll is raised by user interaction, not by assigning Value, so the handlers are called
		// directly to refresh the number labels.
		this.trcBrightnessGear_Scroll(this.trcBrightnessGear, EventArgs.Empty);
		this.trcBrightnessRightLeftDisplays_Scroll(this.trcBrightnessRightLeftDisplays, EventArgs.Empty);
		this.trcBrightnessLEDsGreen_Scroll(this.trcBrightnessLEDsGreen, EventArgs.Empty);
		this.trcBrightnessLEDsRed_Scroll(this.trcBrightnessLEDsRed, EventArgs.Empty);
		this.trcBrightnessLEDsYellow_Scroll(this.trcBrightnessLEDsYellow, EventArgs.Empty);
		this.trcBrightnessLEDsBlue_Scroll(this.trcBrightnessLEDsBlue, EventArgs.Empty);
		// The (int) cast matters, because a boxed byte never equals the boxed int items. On a
		// freshly built page, a stored value that is not 1, 2, 4, 8 or 16 selects nothing, so
		// index 3, the value 8, is chosen.
		this.cmbPollingInverval.SelectedItem = (int)settings.PollingInterval;
		if (this.cmbPollingInverval.SelectedIndex < 0)
		{
			this.cmbPollingInverval.SelectedIndex = 3;
		}
		this.chkShowDataDescription.Checked = settings.ShowDescriptionOnDataChanges;
		this.chkSpeedLimiter.Checked = settings.ShowSpeedLimiterPattern;
		// Checking the box raises chkDonBlinkGear_CheckedChanged, which enables the gear number
		// and its label.
		this.chkDonBlinkGear.Checked = settings.DontBlinkGear != 0;
		// Clamped to the number box's Maximum of 9, because assigning a larger Value throws. A
		// stored 12 shows as 9, and the next Save writes 9.
		this.txtDontBlinkGear.Value = Math.Min(settings.DontBlinkGear, this.txtDontBlinkGear.Maximum);
	}

    /// <summary>
    /// Selects the combo item showing the same data; the first item when there is none.
    /// </summary>
    private static void SelectDataItem(ComboBox comboBox, ProRaceDisplayedDataItem dataItem)
	{
		// Items[0] needs a filled combo, so Initialize adds the items before LoadSettings calls
		// this.
		comboBox.SelectedItem = comboBox.Items.Cast<ProRaceDisplayedDataItem>().FirstOrDefault(i => i.DataItem == dataItem?.DataItem) ?? comboBox.Items[0];
	}

    /// <summary>
    /// Maps a point in the shift-light panel, in client pixels, to LED 1 to 15, or to 0 outside
    /// every box. All boxes share y 90 to 135, and the bounds are inclusive. The numbers do not
    /// follow x order: x 27 to 50 is LED 3 and 117 to 140 is LED 1, so (130, 100) gives 1. The
    /// boxes do not overlap, so the order of the tests does not change the result.
    /// </summary>
    private static int GetLedHitShiftLights(int x, int y)
	{
		if (117 <= x && x <= 140 && 90 <= y && y <= 135)
		{
			return 1;
		}
		if (162 <= x && x <= 186 && 90 <= y && y <= 135)
		{
			return 2;
		}
		if (27 <= x && x <= 50 && 90 <= y && y <= 135)
		{
			return 3;
		}
		if (72 <= x && x <= 95 && 90 <= y && y <= 135)
		{
			return 4;
		}
		if (207 <= x && x <= 230 && 90 <= y && y <= 135)
		{
			return 5;
		}
		if (252 <= x && x <= 275 && 90 <= y && y <= 135)
		{
			return 6;
		}
		if (297 <= x && x <= 320 && 90 <= y && y <= 135)
		{
			return 7;
		}
		if (342 <= x && x <= 365 && 90 <= y && y <= 135)
		{
			return 8;
		}
		if (387 <= x && x <= 410 && 90 <= y && y <= 135)
		{
			return 9;
		}
		if (477 <= x && x <= 500 && 90 <= y && y <= 135)
		{
			return 10;
		}
		if (432 <= x && x <= 455 && 90 <= y && y <= 135)
		{
			return 11;
		}
		if (682 <= x && x <= 704 && 90 <= y && y <= 135)
		{
			return 12;
		}
		if (638 <= x && x <= 660 && 90 <= y && y <= 135)
		{
			return 13;
		}
		if (592 <= x && x <= 615 && 90 <= y && y <= 135)
		{
			return 14;
		}
		if (547 <= x && x <= 570 && 90 <= y && y <= 135)
		{
			return 15;
		}
		return 0;
	}

    private void shiftLightLeds_MouseClick(object sender, MouseEventArgs e)
	{
	}

    /// <summary>
    /// Leaving the panel stops and then restarts the USB controller's timer, but only once
    /// Initialize has stored a plugin.
    /// </summary>
    private void shiftLightLeds_MouseLeave(object sender, EventArgs e)
	{
		if (this.plugin != null)
		{
			this.Plugin.UsbController.StopTimer();
			this.Plugin.UsbController.RestartTimer();
		}
	}

    /// <summary>
    /// The tooltip text follows the LED under the pointer. Outside every LED the text is null.
    /// </summary>
    private void shiftLightLeds_MouseMove(object sender, MouseEventArgs e)
	{
		this.toolTip.SetToolTip((Control)sender, this.CreateTooltipShiftLight(GetLedHitShiftLights(e.X, e.Y)));
	}

    private string CreateTooltipShiftLight(int index)
	{
		return index == 0 ? null : string.Format("Shift light LED {0}", index);
	}

    /// <summary>
    /// Describes LEDs 1 to 15 as GetLedHitOtherLeds numbers them. Any other index gives null.
    /// </summary>
    private string CreateTooltipOtherLeds(int index)
	{
		return index switch
		{
			1 => "Pit indicator LED on the left below the 123 display. Only 2 Segments are available; see diagram below. Default: Off (0)", 
			2 => "Pit indicator LED on the right below the 456 display. Only 2 Segments are available; see diagram below. Default: Off (0)", 
			3 => "LED above the shift lights left on 30% of the max. RPM. Default: On (1)", 
			4 => "LED above the shift lights at 45 % of max. RPM. Default: Off (0)", 
			5 => "LED above the shift lights right on 60 % of max. RPM. Default: Off (0)", 
			6 => "Pit indicator LED on the left above the 123 display. Only three Segments are available; see diagram below. Default: Off (0)", 
			7 => "Pit indicator LED on the right above the 456 display. Only three Segments are available; see diagram below. Default: Off (0)", 
			8 => "Copy (setting) LED. Indicates that the wheel is in copy mode. Default: Off (0)", 
			9 => "Lap count LED above the 123 display. Default: Off (0)", 
			10 => "Rev lights end color red at 90 % of max. RPM. Default: Off (0)", 
			11 => "Left Rev light at 30% of max. RPM. Default: Off (0)", 
			12 => "Lap count LED above the 987 display. Default: On (1)", 
			13 => "Lap count LED above the 456 display. Default: Off (0)", 
			14 => "Rev lights end color blue at 90 % of max. RPM. Default: Off (0)", 
			15 => "Right rev light at 60 % of max. RPM. Default: Off (0)", 
			_ => null, 
		};
	}

    /// <summary>
    /// Two rows of inclusive boxes, with y 70 to 95 below and y 9 to 33 above. Some columns hold
    /// one LED in each row: x 24 to 40 gives 1 below and 6 above, so (30, 80) is 1 and (30, 20) is
    /// 6. In the same way, x 651 to 665 gives 12 below and 9 above. Any other point returns 0.
    /// </summary>
    private static int GetLedHitOtherLeds(int x, int y)
	{
		if (24 <= x && x <= 40 && 70 <= y && y <= 95)
		{
			return 1;
		}
		if (84 <= x && x <= 106 && 70 <= y && y <= 95)
		{
			return 2;
		}
		if (313 <= x && x <= 332 && 70 <= y && y <= 95)
		{
			return 3;
		}
		if (362 <= x && x <= 381 && 70 <= y && y <= 95)
		{
			return 4;
		}
		if (419 <= x && x <= 438 && 70 <= y && y <= 95)
		{
			return 5;
		}
		if (24 <= x && x <= 40 && 9 <= y && y <= 33)
		{
			return 6;
		}
		if (84 <= x && x <= 106 && 9 <= y && y <= 33)
		{
			return 7;
		}
		if (164 <= x && x <= 190 && 9 <= y && y <= 33)
		{
			return 8;
		}
		if (651 <= x && x <= 665 && 9 <= y && y <= 33)
		{
			return 9;
		}
		if (313 <= x && x <= 332 && 9 <= y && y <= 33)
		{
			return 10;
		}
		if (441 <= x && x <= 451 && 9 <= y && y <= 33)
		{
			return 11;
		}
		if (651 <= x && x <= 665 && 70 <= y && y <= 95)
		{
			return 12;
		}
		if (609 <= x && x <= 628 && 9 <= y && y <= 33)
		{
			return 13;
		}
		if (556 <= x && x <= 578 && 9 <= y && y <= 33)
		{
			return 14;
		}
		if (501 <= x && x <= 523 && 9 <= y && y <= 33)
		{
			return 15;
		}
		return 0;
	}

    private void othertLeds_MouseClick(object sender, MouseEventArgs e)
	{
	}

    /// <summary>
    /// Restarts the USB controller's timer the same way the shift-light panel does.
    /// </summary>
    private void otherLeds_MouseLeave(object sender, EventArgs e)
	{
		if (this.plugin != null)
		{
			this.Plugin.UsbController.StopTimer();
			this.Plugin.UsbController.RestartTimer();
		}
	}

    private void otherLeds_MouseMove(object sender, MouseEventArgs e)
	{
		this.toolTip.SetToolTip((Control)sender, this.CreateTooltipOtherLeds(GetLedHitOtherLeds(e.X, e.Y)));
	}

    /// <summary>
    /// Each Scroll handler copies its bar's value into the label beside it. sender must be a
    /// TrackBar, which LoadSettings also passes when it calls these handlers directly.
    /// </summary>
    private void trcBrightnessGear_Scroll(object sender, EventArgs e)
	{
		this.lblBrightnessGear.Text = ((TrackBar)sender).Value.ToString();
	}

    private void trcBrightnessRightLeftDisplays_Scroll(object sender, EventArgs e)
	{
		this.lblBrightnessLeftRightDisplays.Text = ((TrackBar)sender).Value.ToString();
	}

    private void trcBrightnessLEDsRed_Scroll(object sender, EventArgs e)
	{
		this.lblBrightnessLEDsRed.Text = ((TrackBar)sender).Value.ToString();
	}

    private void trcBrightnessLEDsGreen_Scroll(object sender, EventArgs e)
	{
		this.lblBrightnessLEDsGreen.Text = ((TrackBar)sender).Value.ToString();
	}

    private void trcBrightnessLEDsYellow_Scroll(object sender, EventArgs e)
	{
		this.lblBrightnessLEDsYellow.Text = ((TrackBar)sender).Value.ToString();
	}

    private void trcBrightnessLEDsBlue_Scroll(object sender, EventArgs e)
	{
		this.lblBrightnessLEDsBlue.Text = ((TrackBar)sender).Value.ToString();
	}

    /// <summary>
    /// Applies the current page to the live controllerSettings and saves the profile at once. Each
    /// list's items are ordered by their data item's Index; the first becomes the Up value and the
    /// second the Down value. Each list needs at least two items and every Tag must be a
    /// ProRaceDisplayedDataItem, otherwise the ordering or list[1] throws. The DataItem of the
    /// object currently selected in each combo is overwritten, and Save then copies the page.
    /// </summary>
    private void btnQuickConfig_Click(object sender, EventArgs e)
	{
		IEnumerable<ProRaceDisplayedDataItem> source = from i in this.lstLeftDisplays.Items.Cast<ListViewItem>().Where(listViewItem => true).Select(listViewItem => listViewItem.Tag as ProRaceDisplayedDataItem)
		orderby i.Index
		select i;
		// Lists built by LoadSettings carry Index 0 and 1, so the sort keeps the row order.
		IList<ProRaceDisplayedDataItem> list = source.ToList<ProRaceDisplayedDataItem>();
		((ProRaceDisplayedDataItem)this.cmbDataLeftDisplayUp.SelectedItem).DataItem = list[0].DataItem;
		((ProRaceDisplayedDataItem)this.cmbDataLeftDisplayDown.SelectedItem).DataItem = list[1].DataItem;
		IEnumerable<ProRaceDisplayedDataItem> enumerable = from i in this.lstRightDisplays.Items.Cast<ListViewItem>().Where(listViewItem => true).Select(listViewItem => listViewItem.Tag as ProRaceDisplayedDataItem)
		orderby i.Index
		select i;
		list = enumerable.ToList<ProRaceDisplayedDataItem>();
		((ProRaceDisplayedDataItem)this.cmbDataRightDisplayUp.SelectedItem).DataItem = list[0].DataItem;
		((ProRaceDisplayedDataItem)this.cmbDataRightDisplayDown.SelectedItem).DataItem = list[1].DataItem;
		// Save receives the live object here, so the LED and button settings it copies are
		// assigned to themselves.
		this.Save(this.controllerSettings);
		ProfileManager.Current.SaveCurrectProfile();
	}

    /// <summary>
    /// Any change to an encoder box restarts the USB controller's timer, once a plugin is present.
    /// </summary>
    private void chkRotaryEncoder_CheckedChanged(object sender, EventArgs e)
	{
		if (this.plugin != null)
		{
			this.Plugin.UsbController.StopTimer();
			this.Plugin.UsbController.RestartTimer();
		}
	}

    /// <summary>
    /// The toggle boxes trigger the same restart, under the same plugin check.
    /// </summary>
    private void chkToggle_CheckedChanged(object sender, EventArgs e)
	{
		if (this.plugin != null)
		{
			this.Plugin.UsbController.StopTimer();
			this.Plugin.UsbController.RestartTimer();
		}
	}

    /// <summary>
    /// Only an OK result changes anything. The entered text goes into
    /// controllerSettings.SerialNumberFriendlyName, not this control's SerialNumber property. The profile is
    /// saved before the report, so the value persists even with no plugin attached. The 13-byte
    /// report holds fixed values only; the entered text is not part of it.
    /// </summary>
    private void btnSerialNumber_Click(object sender, EventArgs e)
	{
		// The dialog works on the live settings, and its Description is read back only after an OK
		// result.
		FormSetDescription formSetDescription = new FormSetDescription(this.controllerSettings);
		formSetDescription.StartPosition = FormStartPosition.CenterParent;
		formSetDescription.Owner = BririRoApplication.Current.MainForm;
		if (formSetDescription.ShowDialog() == DialogResult.OK)
		{
			this.controllerSettings.SerialNumberFriendlyName = formSetDescription.Description;
			ProfileManager.Current.SaveCurrectProfile();
			if (this.plugin != null)
			{
				this.plugin.UsbController.OutputReport(new byte[]
				{
					0,
					89,
					83,
					82,
					48,
					0,
					0,
					0,
					0,
					0,
					0,
					0,
					0
				});
			}
		}
	}

    /// <summary>
    /// Keeps the gear number and its label enabled only while the box is checked. Both start
    /// disabled.
    /// </summary>
    private void chkDonBlinkGear_CheckedChanged(object sender, EventArgs e)
	{
		this.txtDontBlinkGear.Enabled = this.chkDonBlinkGear.Checked;
		this.lblDontBlinkGear.Enabled = this.chkDonBlinkGear.Checked;
	}

    /// <summary>
    /// The timer and the component container, which owns the tooltip, are released only on an
    /// explicit dispose. The base class then disposes the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.timer.Dispose();
			this.components?.Dispose();
		}
		base.Dispose(disposing);
	}

    /// <summary>
    /// Brightness track bars run 0 to 255, the range of the settings' bytes. The polling combo
    /// holds boxed ints, as Save needs.
    /// </summary>
    private void InitializeComponent()
	{
		this.components = new Container();
		this.toolTip = new ToolTip(this.components);
		this.tabControl1 = new TabControl { Dock = DockStyle.Fill, Name = "tabControl1" };
		this.tabPageBrightness = new TabPage { Name = "tabPageBrightness", Text = "Brightness" };
		this.tabPageBrightnessLeds = new TabPage { Name = "tabPageBrightnessLeds", Text = "LEDs brightness" };
		this.tabPageData = new TabPage { Name = "tabPageData", Text = "Data" };
		this.tabPageButtons = new TabPage { Name = "tabPageButtons", Text = "Buttons" };
		this.tabShiftLights = new TabPage { Name = "tabShiftLights", Text = "Shift lights" };
		this.tabOtherLEDs = new TabPage { Name = "tabOtherLEDs", Text = "Other LEDs" };
		this.tabControl1.TabPages.AddRange(new[] { this.tabPageBrightness, this.tabPageBrightnessLeds, this.tabPageData, this.tabPageButtons, this.tabShiftLights, this.tabOtherLEDs });
		// 
		// tabPageBrightness
		// 
		this.grpGear = this.BrightnessGroup("grpGear", "Gear indicator", 10, out this.trcBrightnessGear, out this.lblBrightnessGear, this.trcBrightnessGear_Scroll);
		this.grpLeftRightDisplays = this.BrightnessGroup("grpLeftRightDisplays", "Left and right displays", 90, out this.trcBrightnessRightLeftDisplays, out this.lblBrightnessLeftRightDisplays, this.trcBrightnessRightLeftDisplays_Scroll);
		this.btnSerialNumber = new Button { Name = "btnSerialNumber", Text = "Description...", Location = new System.Drawing.Point(10, 175), Size = new System.Drawing.Size(120, 25) };
		this.btnSerialNumber.Click += new EventHandler(this.btnSerialNumber_Click);
		this.tabPageBrightness.Controls.AddRange(new Control[] { this.grpGear, this.grpLeftRightDisplays, this.btnSerialNumber });
		// 
		// tabPageBrightnessLeds
		// 
		this.grpLEDsRed = this.BrightnessGroup("grpLEDsRed", "Red LEDs", 10, out this.trcBrightnessLEDsRed, out this.lblBrightnessLEDsRed, this.trcBrightnessLEDsRed_Scroll);
		this.grpLEDsGreen = this.BrightnessGroup("grpLEDsGreen", "Green LEDs", 90, out this.trcBrightnessLEDsGreen, out this.lblBrightnessLEDsGreen, this.trcBrightnessLEDsGreen_Scroll);
		this.grpLEDsYellow = this.BrightnessGroup("grpLEDsYellow", "Yellow LEDs", 170, out this.trcBrightnessLEDsYellow, out this.lblBrightnessLEDsYellow, this.trcBrightnessLEDsYellow_Scroll);
		this.grpLEDsBlue = this.BrightnessGroup("grpLEDsBlue", "Blue LEDs", 250, out this.trcBrightnessLEDsBlue, out this.lblBrightnessLEDsBlue, this.trcBrightnessLEDsBlue_Scroll);
		this.tabPageBrightnessLeds.Controls.AddRange(new Control[] { this.grpLEDsRed, this.grpLEDsGreen, this.grpLEDsYellow, this.grpLEDsBlue });
		// 
		// tabPageData
		// 
		this.label1 = new Label { Name = "label1", Text = "Left display", Location = new System.Drawing.Point(10, 10), AutoSize = true };
		this.label2 = new Label { Name = "label2", Text = "Right display", Location = new System.Drawing.Point(330, 10), AutoSize = true };
		this.columnHeader2 = new ColumnHeader { Text = "Data", Width = 280 };
		this.columnHeader1 = new ColumnHeader { Text = "Data", Width = 280 };
		this.lstLeftDisplays = new ListView { Name = "lstLeftDisplays", View = View.Details, FullRowSelect = true, HideSelection = false, Location = new System.Drawing.Point(10, 30), Size = new System.Drawing.Size(300, 80) };
		this.lstLeftDisplays.Columns.Add(this.columnHeader2);
		this.lstRightDisplays = new ListView { Name = "lstRightDisplays", View = View.Details, FullRowSelect = true, HideSelection = false, Location = new System.Drawing.Point(330, 30), Size = new System.Drawing.Size(300, 80) };
		this.lstRightDisplays.Columns.Add(this.columnHeader1);
		this.label3 = new Label { Name = "label3", Text = "Up", Location = new System.Drawing.Point(10, 123), AutoSize = true };
		this.cmbDataLeftDisplayUp = new ComboBox { Name = "cmbDataLeftDisplayUp", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(60, 120), Width = 250 };
		this.label4 = new Label { Name = "label4", Text = "Down", Location = new System.Drawing.Point(10, 153), AutoSize = true };
		this.cmbDataLeftDisplayDown = new ComboBox { Name = "cmbDataLeftDisplayDown", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(60, 150), Width = 250 };
		this.label6 = new Label { Name = "label6", Text = "Up", Location = new System.Drawing.Point(330, 123), AutoSize = true };
		this.cmbDataRightDisplayUp = new ComboBox { Name = "cmbDataRightDisplayUp", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(380, 120), Width = 250 };
		this.label5 = new Label { Name = "label5", Text = "Down", Location = new System.Drawing.Point(330, 153), AutoSize = true };
		this.cmbDataRightDisplayDown = new ComboBox { Name = "cmbDataRightDisplayDown", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(380, 150), Width = 250 };
		this.groupBox2 = new GroupBox { Name = "groupBox2", Text = "Data changes", Location = new System.Drawing.Point(10, 185), Size = new System.Drawing.Size(300, 50) };
		this.chkShowDataDescription = new CheckBox { Name = "chkShowDataDescription", Text = "Show data description", Location = new System.Drawing.Point(10, 20), AutoSize = true };
		this.groupBox2.Controls.Add(this.chkShowDataDescription);
		this.btnQuickConfig = new Button { Name = "btnQuickConfig", Text = "Apply and save", Location = new System.Drawing.Point(330, 200), Size = new System.Drawing.Size(120, 25) };
		this.btnQuickConfig.Click += new EventHandler(this.btnQuickConfig_Click);
		this.tabPageData.Controls.AddRange(new Control[] { this.label1, this.label2, this.lstLeftDisplays, this.lstRightDisplays, this.label3, this.cmbDataLeftDisplayUp, this.label4, this.cmbDataLeftDisplayDown, this.label6, this.cmbDataRightDisplayUp, this.label5, this.cmbDataRightDisplayDown, this.groupBox2, this.btnQuickConfig });
		// 
		// tabPageButtons
		// 
		this.groupBox1 = new GroupBox { Name = "groupBox1", Text = "Rotary encoders", Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(620, 75) };
		CheckBox[] encoders =
		{
			this.chkRotaryEncoder0102 = new CheckBox(), this.chkRotaryEncoder0304 = new CheckBox(), this.chkRotaryEncoder0506 = new CheckBox(), this.chkRotaryEncoder0708 = new CheckBox(), this.chkRotaryEncoder0910 = new CheckBox(),
			this.chkRotaryEncoder1112 = new CheckBox(), this.chkRotaryEncoder1314 = new CheckBox(), this.chkRotaryEncoder1516 = new CheckBox(), this.chkRotaryEncoder1718 = new CheckBox(), this.chkRotaryEncoder1920 = new CheckBox()
		};
		for (int i = 0; i < encoders.Length; i++)
		{
			encoders[i].Name = string.Format("chkRotaryEncoder{0:00}{1:00}", 2 * i + 1, 2 * i + 2);
			encoders[i].Text = string.Format("{0:00}/{1:00}", 2 * i + 1, 2 * i + 2);
			encoders[i].Location = new System.Drawing.Point(10 + i % 5 * 120, 20 + i / 5 * 25);
			encoders[i].AutoSize = true;
			encoders[i].CheckedChanged += new EventHandler(this.chkRotaryEncoder_CheckedChanged);
		}
		this.groupBox1.Controls.AddRange(encoders);
		this.groupBox4 = new GroupBox { Name = "groupBox4", Text = "Toggle switches", Location = new System.Drawing.Point(10, 90), Size = new System.Drawing.Size(620, 125) };
		CheckBox[] toggles =
		{
			this.chkToggle01 = new CheckBox(), this.chkToggle02 = new CheckBox(), this.chkToggle03 = new CheckBox(), this.chkToggle04 = new CheckBox(), this.chkToggle05 = new CheckBox(),
			this.chkToggle06 = new CheckBox(), this.chkToggle07 = new CheckBox(), this.chkToggle08 = new CheckBox(), this.chkToggle09 = new CheckBox(), this.chkToggle10 = new CheckBox(),
			this.chkToggle11 = new CheckBox(), this.chkToggle12 = new CheckBox(), this.chkToggle13 = new CheckBox(), this.chkToggle14 = new CheckBox(), this.chkToggle15 = new CheckBox(),
			this.chkToggle16 = new CheckBox(), this.chkToggle17 = new CheckBox(), this.chkToggle18 = new CheckBox(), this.chkToggle19 = new CheckBox(), this.chkToggle20 = new CheckBox()
		};
		for (int i = 0; i < toggles.Length; i++)
		{
			toggles[i].Name = string.Format("chkToggle{0:00}", i + 1);
			toggles[i].Text = string.Format("Button {0:00}", i + 1);
			toggles[i].Location = new System.Drawing.Point(10 + i % 5 * 120, 20 + i / 5 * 25);
			toggles[i].AutoSize = true;
			toggles[i].CheckedChanged += new EventHandler(this.chkToggle_CheckedChanged);
		}
		this.groupBox4.Controls.AddRange(toggles);
		this.groupBox3 = new GroupBox { Name = "groupBox3", Text = "Buttons", Location = new System.Drawing.Point(10, 220), Size = new System.Drawing.Size(300, 50) };
		this.label13 = new Label { Name = "label13", Text = "Polling interval (ms)", Location = new System.Drawing.Point(10, 23), AutoSize = true };
		this.cmbPollingInverval = new ComboBox { Name = "cmbPollingInverval", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(150, 20), Width = 100 };
		this.cmbPollingInverval.Items.AddRange(new object[] { 1, 2, 4, 8, 16 });
		this.groupBox3.Controls.AddRange(new Control[] { this.label13, this.cmbPollingInverval });
		this.tabPageButtons.Controls.AddRange(new Control[] { this.groupBox1, this.groupBox4, this.groupBox3 });
		// 
		// tabShiftLights
		// 
		this.label7 = new Label { Name = "label7", Text = "Point at a LED to see its number.", Location = new System.Drawing.Point(10, 10), AutoSize = true };
		this.panelShiftLight = new Panel { Name = "panelShiftLight", BorderStyle = BorderStyle.FixedSingle, Location = new System.Drawing.Point(10, 30), Size = new System.Drawing.Size(720, 150) };
		this.panelShiftLight.MouseClick += new MouseEventHandler(this.shiftLightLeds_MouseClick);
		this.panelShiftLight.MouseMove += new MouseEventHandler(this.shiftLightLeds_MouseMove);
		this.panelShiftLight.MouseLeave += new EventHandler(this.shiftLightLeds_MouseLeave);
		this.tabShiftLights.Controls.AddRange(new Control[] { this.label7, this.panelShiftLight });
		for (int i = 1; i <= 5; i++)
		{
			this.tabShiftLights.Controls.Add(new Panel { Name = "shiftLightLedBefore" + i, BackColor = System.Drawing.Color.DimGray, Location = new System.Drawing.Point(10 + (i - 1) * 30, 190), Size = new System.Drawing.Size(20, 20) });
		}
		this.chkSpeedLimiter = new CheckBox { Name = "chkSpeedLimiter", Text = "Speed limiter pattern", Location = new System.Drawing.Point(200, 190), AutoSize = true };
		this.chkDonBlinkGear = new CheckBox { Name = "chkDonBlinkGear", Text = "Don't blink gear", Location = new System.Drawing.Point(10, 220), AutoSize = true };
		this.chkDonBlinkGear.CheckedChanged += new EventHandler(this.chkDonBlinkGear_CheckedChanged);
		this.lblDontBlinkGear = new Label { Name = "lblDontBlinkGear", Text = "Gear", Location = new System.Drawing.Point(150, 223), AutoSize = true, Enabled = false };
		this.txtDontBlinkGear = new NumericUpDown { Name = "txtDontBlinkGear", Location = new System.Drawing.Point(200, 220), Width = 60, Maximum = 9, Enabled = false };
		this.tabShiftLights.Controls.AddRange(new Control[] { this.chkSpeedLimiter, this.chkDonBlinkGear, this.lblDontBlinkGear, this.txtDontBlinkGear });
		// 
		// tabOtherLEDs
		// 
		this.label8 = new Label { Name = "label8", Text = "Point at a LED to see what it shows.", Location = new System.Drawing.Point(10, 10), AutoSize = true };
		this.panelOtherLeds = new Panel { Name = "panelOtherLeds", BorderStyle = BorderStyle.FixedSingle, Location = new System.Drawing.Point(10, 30), Size = new System.Drawing.Size(720, 110) };
		this.panelOtherLeds.MouseClick += new MouseEventHandler(this.othertLeds_MouseClick);
		this.panelOtherLeds.MouseMove += new MouseEventHandler(this.otherLeds_MouseMove);
		this.panelOtherLeds.MouseLeave += new EventHandler(this.otherLeds_MouseLeave);
		this.tabOtherLEDs.Controls.AddRange(new Control[] { this.label8, this.panelOtherLeds });
		// 
		// WheelDisplayConfig
		// 
		this.Controls.Add(this.tabControl1);
		this.Name = "WheelDisplayConfig";
		this.Size = new System.Drawing.Size(750, 320);
	}

    /// <summary>
    /// Builds one group box holding a 0 to 255 track bar and a value label that starts at "0". The
    /// box is placed top pixels down the tab, and the given Scroll handler is wired to the bar. The
    /// bar and label names drop the group name's first three characters, so "grpLEDsRed" gives
    /// "trcLEDsRed" and "lblLEDsRed".
    /// </summary>
    private GroupBox BrightnessGroup(string name, string text, int top, out TrackBar trackBar, out Label label, EventHandler scroll)
	{
		GroupBox groupBox = new GroupBox { Name = name, Text = text, Location = new System.Drawing.Point(10, top), Size = new System.Drawing.Size(320, 75) };
		trackBar = new TrackBar { Name = "trc" + name.Substring(3), Maximum = 255, TickFrequency = 16, Location = new System.Drawing.Point(10, 20), Size = new System.Drawing.Size(240, 45) };
		trackBar.Scroll += scroll;
		label = new Label { Name = "lbl" + name.Substring(3), Text = "0", Location = new System.Drawing.Point(260, 25), AutoSize = true };
		groupBox.Controls.AddRange(new Control[] { trackBar, label });
		return groupBox;
	}
}
