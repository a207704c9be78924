using BririRo.Common;
using System.Drawing;

namespace BririRo.Tests.Fakes
{
    /// <summary>
    /// The smallest input plugin, for tests of the base classes.
    /// </summary>
    internal class InputPlugin : DataInputPluginBase
    {
        public override bool SupportsConfigurationScreen => false;
        public override string PluginName => "Test input";
        public override Image PluginImage => null;
        public override string[] SimProcessName => new[] { "test" };
        public override string SimVersion => "1";
    }
}
