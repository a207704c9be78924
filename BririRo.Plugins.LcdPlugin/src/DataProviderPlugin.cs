namespace BririRo.Plugins.LcdPlugin
{
    internal class DataProviderPlugin : AbstractPlugin
    {
        private DataProvider _dataProvider;

        /// <summary>
        /// This method is called to initialize the plugin
        /// </summary>
        public override void Initialize()
        {
            // The created provider is kept so Unload can remove that same instance.
            pluginController.AddProvider(_dataProvider = new DataProvider());
        }

        /// <summary>
        /// This method is called to unload the plugin
        /// </summary>
        public override void Unload()
        {
            // Removes the instance stored by Initialize, so Initialize must have run first.
            pluginController.RemoveProvider(_dataProvider);
        }
    }
}
