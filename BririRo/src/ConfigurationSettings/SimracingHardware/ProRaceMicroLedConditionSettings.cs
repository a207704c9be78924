/*
 * Holds one serializable LED condition entry: an Order, the ConditionSRH that triggers it, a
 * BlinkingSRH mode and the red, green and blue bytes to show.
 */
using System;

namespace BririRo.ConfigurationSettings.SimracingHardware;

[Serializable]
public class ProRaceMicroLedConditionSettings
{
    /// <summary>
    /// No setter checks its value, so any Order, a null Condition and any blinking mode are stored
    /// as given.
    /// </summary>
    private int _order;

    private ConditionSRH _condition;

    private BlinkingSRH _blinking;

    private byte _red;
    private byte _green;
    private byte _blue;

    public int Order
    {
        get => _order;
        set => _order = value;
    }

    public ConditionSRH Condition
    {
        get => _condition;
        set => _condition = value;
    }

    public BlinkingSRH Blinking
    {
        get => _blinking;
        set => _blinking = value;
    }

    /// <summary>
    /// Each channel is a byte, so 0 to 255.
    /// </summary>
    public byte Red
    {
        get => _red;
        set => _red = value;
    }

    public byte Green
    {
        get => _green;
        set => _green = value;
    }

    public byte Blue
    {
        get => _blue;
        set => _blue = value;
    }
}
