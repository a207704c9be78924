namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// Offsets in a unit's SetButtonConfiguration report (as the plugin receives it, command first):
    /// the brightness, the gear that does not blink, then the rows of rotary encoders, toggle
    /// switches and rotary switches, one bit per control.
    /// </summary>
    internal abstract class AbstractController
    {
        internal const int SHIFT_LIGHTS_CAT_BYTE = 1;

        internal const int OTHER_LEDS_CAT_BYTE = 2;

        internal const int ROTARY_ENCODERS_ROW_1_BYTE = 3;

        internal const int ROTARY_ENCODERS_ROW_2_BYTE = 4;

        internal const int ROTARY_ENCODERS_ROW_3_BYTE = 5;

        internal const int TOGGLES_ROW_1_BYTE = 6;

        internal const int TOGGLES_ROW_2_BYTE = 7;

        internal const int TOGGLES_ROW_3_BYTE = 8;

        internal const int ROTARIES_ROW_1_BYTE = 9;

        internal const int ROTARIES_ROW_2_BYTE = 10;

        internal const int ROTARIES_ROW_3_BYTE = 11;
    }
}
