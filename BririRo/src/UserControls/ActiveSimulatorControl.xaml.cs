/*
 * Shows which simulator plugin is active. SetSimulator hides the control when given null;
 * otherwise it shows the plugin's name and logo. SimulatorName and Running let callers change the
 * label text and mark the simulator as being read by showing its name in bold. The logo is loaded
 * as a pack URI resource of the running assembly, and any failure leaves no image.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BririRo.Brand;
using BririRo.Common;

namespace BririRo.UserControls
{
	internal partial class ActiveSimulatorControl : UserControl
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ActiveSimulatorControl()
		{
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetSimulator(IDataInputPlugin plugin)
		{
			// A null plugin only collapses the control, so the label and logo keep their old
			// contents.
			if (plugin == null)
			{
				Visibility = System.Windows.Visibility.Collapsed;
				return;
			}
			Visibility = System.Windows.Visibility.Visible;
			lblSim.Text = plugin.PluginName;
			// PluginLogos turns the plugin code into a resource path. If loading fails, Source
			// becomes null and the logo stays blank instead of throwing.
			imgLogo.Source = LoadEmbeddedImage(PluginLogos.CodeToResourceName(plugin.PluginCode));
		}

		/// <summary>
		/// The name shown, such as "None" while no simulator is chosen.
		/// </summary>
		internal string SimulatorName
		{
			get { return lblSim.Text; }
			set { lblSim.Text = value; }
		}

		/// <summary>
		/// Whether the simulator's data is being read; its name is shown in bold while it is.
		/// </summary>
		internal bool Running
		{
			// Running has no field of its own; the label's font weight holds its state.
			get { return lblSim.FontWeight == System.Windows.FontWeights.Bold; }
			set { lblSim.FontWeight = value ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static BitmapSource LoadEmbeddedImage(string resourceName)
		{
			try
			{
				// The URI takes the running assembly's short name plus the resource path under its
				// component root. The catch below handles a missing resource.
				var uri = new Uri("pack://application:,,,/" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ";component/" + resourceName, UriKind.Absolute);
				return new BitmapImage(uri);
			}
			catch (Exception) { return null; }
		}
	}
}
