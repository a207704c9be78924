/*
 * Carries the brightness, already clamped to 0 to MAX_BRIGHTNESS and saved, that iFlagPlugin
 * reports to BrightnessChanged subscribers after a panel button press.
 */
using System;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.iFlag
{
    class BrightnessChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds whatever the setter is given; no range check is made here.
        /// </summary>
        private int _Brightness;
        /// <summary>
        /// Brightness value passed to BrightnessChanged subscribers.
        /// </summary>
        public int Brightness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Brightness; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Brightness = value; }
        }
    }
}
