/*
 * Field-only settings tree: a root holds a schema number and udp, lcd and dBox sections. The udp
 * section lists packet entries, each with structure and packet names, ip, port, rate in Hz and an
 * enabled flag.
 */
namespace BririRo.Plugins.Simulators.WRC2023
{
    public class WRC2023Configuration
    {
        public int schema;
        public UdpConfig udp;
        public LcdConfig lcd;
        public dBoxConfig dBox;
    }

    public class UdpConfig
    {
        public WRC2023ConfigurationPacket[] packets;
    }

    public class WRC2023ConfigurationPacket
    {
        public string structure;
        public string packet;
        public string ip;
        public int port;
        public int frequencyHz;
        public bool bEnabled;
    }

    public class LcdConfig
    {
        public bool bDisplayGears;
    }

    public class dBoxConfig
    {
        public bool bEnabled;
    }
}
