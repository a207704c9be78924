using System.Linq;
using BririRo.ConfigurationSettings;
using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// The LEDs of a ProRace3: 9 shift lights in the bits of frame bytes 13 and 14, and the 8
    /// other LEDs (start button, encoders, frame) in byte 15.
    /// </summary>
    internal static class ProRace3LedHelper
    {
        private const int SHIFT_LIGHTS = 9;

        private const int OTHER_LEDS = 8;

        private const int SHIFT_LIGHTS_BYTE = 13;

        private const int OTHER_LEDS_BYTE = 15;

        /// <summary>
        /// Gives the settings the LEDs they lack, each off until it gets a condition.
        /// </summary>
        internal static void Defaults(ProRace3Settings settings)
        {
            if (settings.ShiftLightSettings == null)
            {
                settings.ShiftLightSettings = Enumerable.Range(0, SHIFT_LIGHTS).Select(i => Led(i, SHIFT_LIGHTS_BYTE)).ToArray();
            }
            if (settings.OtherLedsSettings == null)
            {
                settings.OtherLedsSettings = Enumerable.Range(0, OTHER_LEDS).Select(i => Led(i, OTHER_LEDS_BYTE)).ToArray();
            }
        }

        private static LedSettingsSRH Led(int index, int firstByte)
        {
            return new LedSettingsSRH { Order = (byte)index, ByteIndex = (byte)(firstByte + index / 8), BitIndex = (byte)(index % 8) };
        }
    }

    /// <summary>
    /// The ProRace3 page's LED editing.
    /// </summary>
    internal static class IRacingHelper
    {
        /// <summary>
        /// Lets the user pick the colour of shift light index.
        /// </summary>
        internal static void LedSettingsEdit(ProRace3Settings settings, int index, string title)
        {
            EditColor(settings.ShiftLightSettings?.ElementAtOrDefault(index), title);
        }

        /// <summary>
        /// Lets the user pick the colour of other LED index.
        /// </summary>
        internal static void LedSettingsEdit(ProRace3Settings settings, int index, int tooltipIndex)
        {
            EditColor(settings.OtherLedsSettings?.ElementAtOrDefault(index), null);
        }

        private static void EditColor(LedSettingsSRH led, string title)
        {
            if (led == null)
            {
                return;
            }
            using (System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog { Color = led.Color })
            {
                if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    led.Color = colorDialog.Color;
                }
            }
        }

        /// <summary>
        /// Rev lights: shift light i lights from 50% of the rpm range up in even steps, and all of
        /// them blink fast from 95%.
        /// </summary>
        internal static void LedSettingsQuickConfig(ProRace3Settings settings, string deviceName)
        {
            ProRace3LedHelper.Defaults(settings);
            LedSettingsSRH[] shiftLights = settings.ShiftLightSettings;
            for (int i = 0; i < shiftLights.Length; i++)
            {
                shiftLights[i].NoBlinkCondition = RpmAbove(50 + 45.0 * i / shiftLights.Length);
                shiftLights[i].BlinkFastCondition = RpmAbove(95);
            }
        }

        private static ConditionSRH RpmAbove(double percent)
        {
            return new ConditionSRH { AlwaysTrue = false, DataItem = DataItemSRH.RpmPerc, Criteria1 = CriteriaSRH.GreaterThanEqual, CriteriaValue1 = percent };
        }
    }
}
