/*
 * Serializable settings holding one Patch byte, zero unless set.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class TduSettings
    {
        public byte Patch { get; set; }
    }
}
