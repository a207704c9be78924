using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.EmptyPlugin
{
    /// <summary>
    /// Minimal plugin that reports Simulator.EmptySimulator as its active simulator. Members it
    /// does not override take their behaviour from DataInputPluginBase.
    /// </summary>
    class EmptyPlugin : DataInputPluginBase
    {
        public override Simulator ActiveSimulator
        {
            get { return Simulator.EmptySimulator; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return false; }
        }

        public override string PluginName
        {
            get { return "No simulator"; }
        }

        /// <summary>
        /// No process: the window assigns this plugin itself.
        /// </summary>
        public override string[] SimProcessName
        {
            get { return new string[0]; }
        }

        public override string SimVersion
        {
            get { return Constants.Version.AnyVersion; }
        }

        public override System.Drawing.Image PluginImage
        {
            get { return null; }
        }
    }
}
