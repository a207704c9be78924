namespace NascarRacing2003
{
	using System.Windows.Forms;
	using BririRo.Common;

	/// <summary>
	/// The plugin stores no settings, so the form only tells how the data is read.
	/// </summary>
	internal class ConfigurationForm : BaseConfigForm
	{
		private const string INSTRUCTIONS = "Nothing to set up: the plugin reads the game's telemetry while NASCAR Racing 2003 runs a session.";

		private Label lblText;

		public ConfigurationForm(NascarRacing2003Plugin plugin) : base(plugin)
		{
			lblText = new Label { AutoSize = false, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 60), Text = INSTRUCTIONS };
			Controls.Add(lblText);
			ClientSize = new System.Drawing.Size(384, 120);
			Text = plugin.PluginName;
		}
	}
}
