using System;
using Newtonsoft.Json;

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

        /// <summary>
        /// Ip and Port under the names the main window reads.
        /// </summary>
        [JsonIgnore]
        public string ipAddress { get => Ip; set => Ip = value; }
        [JsonIgnore]
        public int port { get => Port; set => Port = value; }
    }
}
