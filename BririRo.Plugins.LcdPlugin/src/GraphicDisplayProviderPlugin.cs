namespace BririRo.Plugins.LcdPlugin
{
    internal class GraphicDisplayProviderPlugin : AbstractPlugin
    {
        private GraphicDisplayProvider _graphicDisplayProvider;

        /// <summary>
        /// This method is called to initialize the plugin
        /// </summary>
        public override void Initialize()
        {
            // Assigns and registers in one step so Unload can later remove exactly this provider.
            pluginController.AddProvider(_graphicDisplayProvider = new GraphicDisplayProvider());
        }

        /// <summary>
        /// This method is called to unload the plugin
        /// </summary>
        public override void Unload()
        {
            // Removes the provider created in Initialize, so it must follow that call.
            pluginController.RemoveProvider(_graphicDisplayProvider);
        }
    }
}
