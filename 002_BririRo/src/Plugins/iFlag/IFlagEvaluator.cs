using System.Drawing;
using System.Runtime.CompilerServices;
using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.iFlag
{
    /// <summary>
    /// Core logic evaluator for iFlag.
    /// </summary>
    internal static class IFlagEvaluator
    {
        #region Static constructor and field initialization

        // Static field declarations
        private static Color BLACK_COLOR;
        private static Color PURPLE_COLOR;
        private static Color GREEN_COLOR;
        private static Color RED_COLOR;
        private static Color BLUE_COLOR;
        private static Color YELLOW_COLOR;
        private static Color ORANGE_COLOR;
        private static Color DIM_RED_COLOR;
        private static Color DIM_BLUE_COLOR;
        private static Color DIM_WHITE_COLOR;
        private static Color WHITE_COLOR;

        static IFlagEvaluator()
        {
            BLACK_COLOR = Color.Black;
            PURPLE_COLOR = Color.Purple;
            // Color.Lime is full green (0, 255, 0). Color.Green in System.Drawing is only (0, 128,
            // 0), so it would look dim beside the other full colours.
            GREEN_COLOR = Color.Lime;
            RED_COLOR = Color.Red;
            BLUE_COLOR = Color.Blue;
            YELLOW_COLOR = Color.Yellow;
            ORANGE_COLOR = Color.Orange;
            // The dim colours use 128 of 255 on their lit channels, about half of full intensity.
            DIM_RED_COLOR = Color.FromArgb(128, 0, 0);
            DIM_BLUE_COLOR = Color.FromArgb(0, 0, 128);
            DIM_WHITE_COLOR = Color.FromArgb(128, 128, 128);
            // WHITE_COLOR holds the same value as DIM_WHITE_COLOR, (128, 128, 128), so both names
            // give the same half-intensity grey.
            WHITE_COLOR = DIM_WHITE_COLOR;
        }

        #endregion

        #region Method Evaluate

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Evaluate(iFlagPluginSettings settings, IBririRoData data, out byte[] page1, out byte[] page2, out BlinkSpeedIFlag speed)
        {
            page1 = null;
            page2 = null;
            speed = default(BlinkSpeedIFlag);
        }

        #endregion

        #region Private helper methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ShouldBlink(int rpm, bool inGameShiftLight, double rpmPerc, int gear, bool ReadInGameShiftLight, byte DontBlinkGear, bool BlinkRpmPerc, byte RpmPerc, bool BlinkAbove, int RpmAbove, bool BlinkBelow, int RpmBelow)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyOverlay(byte[,,] pattern, Color?[] colors, double brightness,
                                       byte[] page1, byte[] page2)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ConvertPatternToBytes(byte[,,] pattern, Color[] colors, double brightness, byte page)
        {
            return null;
        }

        #endregion
    }
}
