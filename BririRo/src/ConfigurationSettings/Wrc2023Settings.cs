/*
 * Serializable settings holding one Port integer, zero unless set.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class Wrc2023Settings
    {
        public int Port { get; set; }
    }
}
