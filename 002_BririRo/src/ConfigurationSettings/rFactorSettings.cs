using System;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// rFactor's section: the game folder its configuration form stores (Folder).
    /// </summary>
    [Serializable]
    public class rFactorSettings
    {
        public string Folder { get; set; }
    }
}
