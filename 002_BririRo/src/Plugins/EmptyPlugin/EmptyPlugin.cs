using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.Plugins.EmptyPlugin
{
    /// <summary>
    /// Minimal plugin that reports Simulator.Initializing_Max as its active simulator. Members it
    /// does not override take their behaviour from DataInputPluginBase.
    /// </summary>
    class EmptyPlugin : DataInputPluginBase
    {
        public override Simulator ActiveSimulator
        {
            get { return Simulator.Initializing_Max; }
        }

        public override bool SupportsConfigurationScreen
        {
            get { return true; }
        }

        public override string PluginName
        {
            get { return null; }
        }

        public override string[] SimProcessName
        {
            get { return null; }
        }

        public override string SimVersion
        {
            get { return null; }
        }

        public override System.Drawing.Image PluginImage
        {
            get { return null; }
        }
    }
}
