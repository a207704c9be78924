/*
 * Holds two serializable ints, a port defaulting to DefaultValues.F12016Port and a race-position
 * adjustment starting at zero.
 */
using System;
using BririRo.Game;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class F12016Settings
    {
        private int _port = DefaultValues.F12016Port;
        /// <summary>
        /// Zero by default; the setter stores any int, including negatives, without clamping.
        /// </summary>
        private int _adjustRacePosition = 0;

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public int AdjustRacePosition
        {
            get { return _adjustRacePosition; }
            set { _adjustRacePosition = value; }
        }
    }
}
