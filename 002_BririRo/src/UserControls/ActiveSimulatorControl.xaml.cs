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
			// A null plugin hides the whole control and leaves the label and logo as they were.
			if (plugin == null)
			{
				Visibility = System.Windows.Visibility.Collapsed;
				return;
			}
			Visibility = System.Windows.Visibility.Visible;
			lblSim.Text = plugin.Name;
			imgLogo.Source = LoadEmbeddedImage(PluginLogos.CodeToResourceName(plugin.Code));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static BitmapSource LoadEmbeddedImage(string resourceName)
		{
			// Any failure yields null, which leaves the logo empty.
			try
			{
				// The pack URI uses this assembly's short name, so the resource must be embedded
				// in this assembly.
				var uri = new Uri("pack://application:,,,/" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ";component/" + resourceName, UriKind.Absolute);
				return new BitmapImage(uri);
			}
			catch (Exception) { return null; }
		}
	}
}
