/*
 * Builds one settings tab per display the plugin owns, and holds back the writing. Each tab adds a
 * closure to saveActions that copies its controls into that display's SimScreenSettings2 object.
 * ReadConfiguration rebuilds every tab and replaces the closures. SaveConfiguration runs the
 * closures in tab order and then asks the plugin to reload its settings. Cancelling or closing the
 * form empties the list, so the closures can only run through a save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.LcdPlugin
{
	/// <summary>
	/// Configuration dialog holding a tab control and a label shown when no devices are enabled.
	/// Each display has a tab with its settings: description, design files, slideshow, button
	/// actions, brightness and inversion.
	/// </summary>
	internal class ConfigForm : BaseConfigForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Label lblNoDevices;

		/// <summary>
		/// Writes the values of each tab's controls back to its display's settings.
		/// </summary>
		private readonly List<Action> saveActions = new List<Action>();

		/// <summary>
		/// Builds the controls only; no configuration is read.
		/// </summary>
		public ConfigForm()
		{
			InitializeComponent();
		}

		public ConfigForm(LcdDisplayPlugin plugin)
		{
			// Controls must exist before ReadConfiguration runs, so InitializeComponent comes
			// first.
			this.InitializeComponent();
			this.Plugin = plugin;

			this.ReadConfiguration();

		}

		public LcdDisplayPlugin LcdPlugin => Plugin as LcdDisplayPlugin;
		protected override void CancelDialog()
		{
			saveActions.Clear();
		}

		protected override void ReadConfiguration()
		{
			// When Plugin is null or not an LcdDisplayPlugin, the list is empty, so only the
			// no-devices label shows.
			LoadConfigurationControls(LcdPlugin != null ? LcdPlugin.GetOwnDisplays() : new List<ManagedDisplay>());
		}

		protected override bool SaveConfiguration()
		{
			foreach (Action save in saveActions)
			{
				save();
			}
			LcdPlugin?.ReloadSettings();
			// Always reports success to the caller.
			return true;
		}

		private void LoadConfigurationControls(IList<ManagedDisplay> managedDisplays)
		{
			tabControl.TabPages.Clear();
			// Old closures point at controls of tabs that were just removed; keeping them would
			// make a save write stale values as well.
			saveActions.Clear();
			foreach (ManagedDisplay managedDisplay in managedDisplays)
			{
				AddConfigurationControl(managedDisplay);
			}
			lblNoDevices.Visible = managedDisplays.Count == 0;
			tabControl.Visible = managedDisplays.Count > 0;
		}

		private void AddConfigurationControl(ManagedDisplay managedDisplay)
		{
			// This settings object is changed directly by the closure below, so nothing is stored
			// until a save runs it.
			SimScreenSettings2 settings = LcdDisplayPlugin.GetDisplaySettings(managedDisplay.Display.Id);
			TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

			TextBox description = AddRow(table, "Description", new TextBox { Name = "description", Text = settings.Description });
			TextBox[] paths = new TextBox[5];
			string[] values = { settings.Path1, settings.Path2, settings.Path3, settings.Path4, settings.Path5 };
			for (int i = 0; i < paths.Length; i++)
			{
				paths[i] = AddRow(table, "Design " + (i + 1), new TextBox { Name = "path" + (i + 1), Text = values[i] });
			}
			CheckBox slideshow = AddRow(table, "Slideshow", new CheckBox { Name = "slideshow", Text = "Start the slideshow", Checked = settings.AutoStartSlideshow });
			// NumericUpDown throws ArgumentOutOfRangeException for a Value outside 0..Maximum. The
			// value is clamped first, so a stored 5000 shows as 3600, and saving writes 3600.
			NumericUpDown delay = AddRow(table, "Slideshow delay (s)", new NumericUpDown { Name = "slideshowDelay", Maximum = 3600, Value = Math.Max(0, Math.Min(3600, settings.SlideshowDelay)) });
			ComboBox button1 = AddRow(table, "Button 1", ButtonActionBox("buttonAction1", settings.ButtonAction1));
			ComboBox button2 = AddRow(table, "Button 2", ButtonActionBox("buttonAction2", settings.ButtonAction2));
			// Maximum 255 keeps the byte cast on save within range.
			NumericUpDown brightness = AddRow(table, "Brightness", new NumericUpDown { Name = "brightness", Maximum = 255, Value = settings.Brightness });
			CheckBox inversed = AddRow(table, "Inversed", new CheckBox { Name = "inversed", Text = "Light pixels off", Checked = settings.Inversed });

			// The tab title is "Desk (id)" when a description such as Desk exists, and the id
			// alone when it does not; Name always holds the id.
			TabPage tabPage = new TabPage(string.IsNullOrEmpty(settings.Description) ? managedDisplay.Display.Id : settings.Description + " (" + managedDisplay.Display.Id + ")");
			tabPage.Name = managedDisplay.Display.Id;
			tabPage.Controls.Add(table);
			tabControl.TabPages.Add(tabPage);

			saveActions.Add(() =>
			{
				settings.Description = description.Text;
				settings.Path1 = paths[0].Text;
				settings.Path2 = paths[1].Text;
				settings.Path3 = paths[2].Text;
				settings.Path4 = paths[3].Text;
				settings.Path5 = paths[4].Text;
				settings.AutoStartSlideshow = slideshow.Checked;
				settings.SlideshowDelay = (int)delay.Value;
				// ButtonActionBox always selects an item, and DropDownList allows no free text, so
				// the unboxing to LcdStudioKeys then byte has a value to convert.
				settings.ButtonAction1 = (byte)(LcdStudioKeys)button1.SelectedItem;
				settings.ButtonAction2 = (byte)(LcdStudioKeys)button2.SelectedItem;
				settings.Brightness = (byte)brightness.Value;
				settings.Inversed = inversed.Checked;
			});
		}

		private static ComboBox ButtonActionBox(string name, byte action)
		{
			ComboBox comboBox = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList };
			foreach (LcdStudioKeys key in Enum.GetValues(typeof(LcdStudioKeys)))
			{
				comboBox.Items.Add(key);
			}
			// A stored byte that matches no LcdStudioKeys member selects None, so saving writes
			// None's value back.
			comboBox.SelectedItem = Enum.IsDefined(typeof(LcdStudioKeys), (int)action) ? (LcdStudioKeys)action : LcdStudioKeys.None;
			return comboBox;
		}

		private static T AddRow<T>(TableLayoutPanel table, string label, T control) where T : Control
		{
			control.Dock = DockStyle.Fill;
			// With two columns, adding the label and then the control fills column 0 and column 1
			// of the same row, in order.
			table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
			return control;
		}

		private void ConfigForm_Load(object sender, EventArgs e)
		{
			// tabControl is anchored over most of the client area, so the base form's buttons are
			// raised above it to stay visible and clickable.
			btnOK.BringToFront();
			btnCancel.BringToFront();
		}

		private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			saveActions.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.lblNoDevices = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(464, 400);
			this.lblNoDevices.AutoSize = true;
			this.lblNoDevices.Location = new System.Drawing.Point(12, 12);
			this.lblNoDevices.Name = "lblNoDevices";
			this.lblNoDevices.Text = "No LCD display is connected.";
			this.ClientSize = new System.Drawing.Size(480, 450);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.lblNoDevices);
			this.Name = "ConfigForm";
			this.Text = "LCD Displays";
			this.Load += new EventHandler(this.ConfigForm_Load);
			this.FormClosing += new FormClosingEventHandler(this.ConfigForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
