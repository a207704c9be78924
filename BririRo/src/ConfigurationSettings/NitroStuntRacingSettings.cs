/*
 * Keeps one serializable port whose starting value is read from a DefaultValues constant and is
 * overwritable through Port.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class NitroStuntRacingSettings
    {
        private int _port = DefaultValues.NoLimits2Port;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
