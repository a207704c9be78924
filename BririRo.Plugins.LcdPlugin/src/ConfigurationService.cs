/*
 * Configuration service that exposes a read-only list of enabled plugin names; its Initialize does
 * nothing.
 */
using System;

namespace BririRo.Plugins.LcdPlugin
{
	class ConfigurationService : AbstractLcdStudioService, IConfigurationService
	{
		private readonly string[] enabledPlugins;

		public override void Initialize()
		{
		}

		public override string Description
		{
			get;
		}

		public String[] EnabledPlugins
		{
			get { return enabledPlugins; }
		}
	}
}
