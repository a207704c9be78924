using System;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// The section of rFactor, rFactor 2 and Simraceway: the game folder their configuration forms store (Folder).
    /// </summary>
    [Serializable]
    public class rFactorSettings
    {
        public string Folder { get; set; }
    }
}
