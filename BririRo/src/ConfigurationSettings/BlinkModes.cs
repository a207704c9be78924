/*
 * Blink settings for four kinds of device, one enum each. The members share names but not sets:
 * only DLC has Always, and only Spid has the shift-light cases.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum BlinkModeDLC247
    {
        DontBlink,
        BlinkSlow,
        BlinkNormal,
        BlinkFast,
        /// <summary>
        /// Always is value 4 here, while in BlinkModeSpid value 4 is NeverWhenShiftLight.
        /// </summary>
        Always
    }

    [Serializable]
    public enum BlinkModeProShift
    {
        DontBlink,
        BlinkSlow,
        BlinkNormal,
        BlinkFast
    }

    [Serializable]
    public enum BlinkModeRelayController
    {
        DontBlink,
        BlinkSlow,
        BlinkNormal
    }

    [Serializable]
    public enum BlinkModeSpid
    {
        DontBlink,
        BlinkSlow,
        BlinkNormal,
        BlinkFast,
        NeverWhenShiftLight,
        OppositeWhenShiftLight,
        BlinkOpposite
    }
}
