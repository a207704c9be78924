/*
 * Serializable holder of a port that begins at DefaultValues.DirtRally2Port and is stored exactly
 * as set.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class DirtRally2Settings
    {
        private int _port = DefaultValues.DirtRally2Port;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
