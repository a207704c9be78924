/*
 * Holds one port starting at DefaultValues.F12025Port; the property getter and setter touch only
 * that field.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class F12025Settings
    {
        private int _port = DefaultValues.F12025Port;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
