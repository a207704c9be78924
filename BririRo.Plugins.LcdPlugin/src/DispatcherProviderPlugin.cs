namespace BririRo.Plugins.LcdPlugin
{
    internal class DispatcherProviderPlugin : AbstractPlugin
    {
        private DispatcherProvider _dispatcherProvider;

        /// <summary>
        /// This method is called to initialize the plugin
        /// </summary>
        public override void Initialize()
        {
            // The instance is stored so Unload hands the same object back to the controller.
            pluginController.AddProvider(_dispatcherProvider = new DispatcherProvider());
        }

        /// <summary>
        /// This method is called to unload the plugin
        /// </summary>
        public override void Unload()
        {
            // Relies on Initialize having set the field; it is null before that.
            pluginController.RemoveProvider(_dispatcherProvider);
        }
    }
}
