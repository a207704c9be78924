/*
 * Stores a single serializable port, initialised from DefaultValues.ForzaHorizon4Port, that the
 * setter replaces without validation.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class ForzaHorizon4Settings
    {
        private int _port = DefaultValues.ForzaHorizon4Port;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
