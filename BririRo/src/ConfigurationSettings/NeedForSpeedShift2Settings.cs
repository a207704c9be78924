/*
 * Stores a byte-sized patch value, so only 0 to 255 fit, initialised from
 * DefaultValues.NeedForSpeedShift2Patch.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class NeedForSpeedShift2Settings
    {
        private byte _patch = DefaultValues.NeedForSpeedShift2Patch;

        public byte Patch
        {
            get { return _patch; }
            set { _patch = value; }
        }
    }
}
