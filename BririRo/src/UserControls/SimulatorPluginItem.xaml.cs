/*
 * One row in a list of simulator plugins. Initialize stores the plugin and fills in its name and
 * logo. It shows the configure button only when the plugin supports a configuration screen.
 * Clicking that button opens the plugin's own configuration form as a modal dialog.
 */
using System.Windows.Controls;
using BririRo.Brand;
using BririRo.Common;

namespace BririRo.UserControls
{
	internal partial class SimulatorPluginItem : UserControl
	{
		private IDataInputPlugin _plugin;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SimulatorPluginItem()
		{
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Initialize(IDataInputPlugin plugin)
		{
			// Until Initialize runs, _plugin is null and a click on configure does nothing.
			_plugin = plugin;
			lblName.Text = plugin.PluginName;
			imgPlugin.Source = PluginLogos.CreateImageSource(plugin.PluginCode);
			btnConfigure.Visibility = plugin.SupportsConfigurationScreen
				? System.Windows.Visibility.Visible
				: System.Windows.Visibility.Collapsed;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnConfigure_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The plugin's own configuration form.
			BaseConfigForm configForm = _plugin?.PluginConfigForm;
			// A plugin without a form makes the click do nothing.
			if (configForm != null)
				configForm.ShowDialog();
		}
	}
}
