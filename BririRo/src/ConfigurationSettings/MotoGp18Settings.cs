/*
 * Serializable holder of one port, defaulting to DefaultValues.MotoGp18Port, with unchecked getter
 * and setter.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class MotoGp18Settings
    {
        private int _port = DefaultValues.MotoGp18Port;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
