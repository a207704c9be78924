using System;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// Ip stays null and Port zero until both are stored.
    /// </summary>
    [Serializable]
    public class RemoteBririRoSettings
    {
        public int Port { get; set; }
        public string Ip { get; set; }
        public bool AutoStart { get; set; }
    }
}
