/*
 * Holds a serializable byte patch setting defaulting to DefaultValues.NeedForSpeedShiftPatch;
 * values are limited to 0 to 255.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class NeedForSpeedShiftSettings
    {
        private byte _patch = DefaultValues.NeedForSpeedShiftPatch;

        public byte Patch
        {
            get { return _patch; }
            set { _patch = value; }
        }
    }
}
