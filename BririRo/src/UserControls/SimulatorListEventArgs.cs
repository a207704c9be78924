/*
 * Event data naming a plugin by its code; one also carries an enabled flag.
 */
using System;

namespace BririRo.UserControls
{
	internal class PluginConfigClickedEventArgs : EventArgs
	{
		public string PluginCode;
	}

	internal class PluginEnabledEventArgs : EventArgs
	{
		public string PluginCode;
		public bool Enabled;
	}
}
