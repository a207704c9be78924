using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using BririRo.ConfigurationSettings;
using BririRo.Common.Data;

namespace BririRo.Plugins.iFlag
{
    /// <summary>
    /// Core logic evaluator for iFlag. The panel is a matrix of ROWS x COLUMNS RGB LEDs. A flag or
    /// overlay is drawn from its name: the shape before FLAG (or OVERLAY), then the colours its
    /// shape numbers 0, 1, 2..., then the blink speed. Each shape has two pages, which alternate
    /// at that speed; an overlay (NOCOLOR: left as it is) and the gear digit are drawn over the
    /// flag.
    /// </summary>
    internal static class IFlagEvaluator
    {
        internal const int ROWS = 8;
        internal const int COLUMNS = 8;

        /// <summary>
        /// A pattern's value for a LED it leaves as it is.
        /// </summary>
        private const byte CLEAR = byte.MaxValue;

        /// <summary>
        /// 3x5 glyphs, row by row ('#' lit), of the characters in GLYPHS.
        /// </summary>
        private const string GLYPHS = "0123456789RNFSC";
        private const string FONT = "####.##.##.####" + ".#.##..#..#.###" + "###..#####..###" + "###..####..####" + "#.##.####..#..#" +
                                    "####..###..####" + "####..####.####" + "###..#..#..#..#" + "####.#####.####" + "####.####..####" +
                                    "##.#.###.#.##.#" + "#.###########.#" + "####..##.#..#.." + "####..###..####" + "####..#..#..###";

        private static readonly string[] WRENCH = { ".....#.#", ".....###", "....###.", "...###..", "..###...", ".###....", "###.....", ".#......" };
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

        /// <summary>
        /// The two pages (reports) of the flag, the overlays and the gear the data and the settings
        /// give, at the settings' brightness (of the full 255), and how fast they alternate.
        /// Repair flags need RepairsOverlay, pit speed flags PitSpeedLimit; the spotter overlays
        /// need SpotterOverlay, the incident corners IncidentOverlay (IncidentStyle gives their
        /// size), closed pits ClosedPitsOverlay and the other crossed overlays ShowStartLights.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Evaluate(iFlagPluginSettings settings, IBririRoData data, out byte[] page1, out byte[] page2, out BlinkSpeedIFlag speed)
        {
            double brightness = settings.Brightness / 255.0;
            int cornerSize = (int)settings.IncidentStyle + 1;

            string flag = data.iFlagFlags.ToString();
            if ((!settings.RepairsOverlay && (flag.StartsWith("WRENCH_") || flag.StartsWith("MEATBALL_"))) ||
                (!settings.PitSpeedLimit && (flag.StartsWith("TOO_HIGH_") || flag.StartsWith("ENOUGH_") || flag.StartsWith("TOO_LOW_"))))
            {
                flag = iFlagFlags.NONE.ToString();
            }
            Parse(flag, out string shape, out Color?[] flagColors, out speed);
            byte[,,] flagPattern = Pattern(shape, flagColors.Length, cornerSize);
            Color[] colors = flagColors.Select(color => color ?? BLACK_COLOR).ToArray();
            page1 = ConvertPatternToBytes(flagPattern, colors, brightness, 0);
            page2 = ConvertPatternToBytes(flagPattern, colors, brightness, 1);

            iFlagOverlay overlay = data.iFlagOverlay;
            if (overlay != iFlagOverlay.NONE && Enum.IsDefined(typeof(iFlagOverlay), overlay) && Shown(settings, overlay))
            {
                Parse(overlay.ToString(), out string overlayShape, out Color?[] overlayColors, out _);
                ApplyOverlay(Pattern(overlayShape, overlayColors.Length, cornerSize), overlayColors, brightness, page1, page2);
            }

            int gear = data.Gear;
            int glyph = GLYPHS.IndexOf(gear < 0 ? 'R' : gear == 0 ? 'N' : gear <= 9 ? (char)('0' + gear) : ' ');
            if (settings.GearIndicatorEnabled && glyph >= 0)
            {
                double rpmPerc = data.MaxRPM > 0 ? 100.0 * data.RPM / data.MaxRPM : 0;
                bool blink = ShouldBlink(data.RPM, data.ShiftLight, rpmPerc, gear, settings.ShiftLightInGame, settings.DontBlinkGear,
                    settings.ShiftLightRpmPerc, settings.RpmPerc, settings.BlinkGearIndicator, settings.Rpm, settings.BlinkBelow, settings.RpmBelow);
                var gearPattern = new byte[2, ROWS, COLUMNS];
                for (int page = 0; page < 2; page++)
                    for (int row = 0; row < ROWS; row++)
                        for (int column = 0; column < COLUMNS; column++)
                            gearPattern[page, row, column] = (page == 0 || !blink) && Lit(glyph, 1, 2, row, column) ? (byte)0 : CLEAR;
                Color gearColor = Color.FromArgb(settings.GearIndicatorColorRed, settings.GearIndicatorColorGreen, settings.GearIndicatorColorBlue);
                ApplyOverlay(gearPattern, new Color?[] { gearColor }, brightness, page1, page2);
            }
        }

        /// <summary>
        /// An overlay shown only when its setting allows it.
        /// </summary>
        private static bool Shown(iFlagPluginSettings settings, iFlagOverlay overlay)
        {
            switch (overlay)
            {
                case iFlagOverlay.WARN_L_OVERLAY_BLACK_PURPLE:
                case iFlagOverlay.WARN_R_OVERLAY_BLACK_PURPLE:
                case iFlagOverlay.WARN_LR_OVERLAY_BLACK_PURPLE:
                    return settings.SpotterOverlay;
                case iFlagOverlay.CORNERS_OVERLAY_RED_RED_RED_RED:
                    return settings.IncidentOverlay;
                case iFlagOverlay.CROSSED_FLAG_NOCOLOR_RED_BLACK_RED_RED:
                    return settings.ClosedPitsOverlay;
                default:
                    return settings.ShowStartLights;
            }
        }

        /// <summary>
        /// A name's shape, colours (NOCOLOR: none) and speed (SLOW when it names none). NONE is
        /// dark, TEST lights every LED white.
        /// </summary>
        private static void Parse(string name, out string shape, out Color?[] colors, out BlinkSpeedIFlag speed)
        {
            string[] words = name.Split('_');
            int mark = Array.FindIndex(words, word => word == "FLAG" || word == "OVERLAY");
            speed = BlinkSpeedIFlag.SLOW;
            if (mark < 0)
            {
                shape = name;
                colors = new Color?[] { name == "TEST" ? WHITE_COLOR : BLACK_COLOR };
                return;
            }
            shape = string.Join("_", words, 0, mark);
            var rest = words.Skip(mark + 1).ToList();
            if (Enum.TryParse(rest.Last(), out BlinkSpeedIFlag named))
            {
                speed = named;
                rest.RemoveAt(rest.Count - 1);
            }
            colors = rest.Select(ColorOf).ToArray();
        }

        private static Color? ColorOf(string word)
        {
            switch (word)
            {
                case "BLACK": return BLACK_COLOR;
                case "PURPLE": return PURPLE_COLOR;
                case "GREEN": return GREEN_COLOR;
                case "RED": return RED_COLOR;
                case "BLUE": return BLUE_COLOR;
                case "YELLOW": return YELLOW_COLOR;
                case "ORANGE": return ORANGE_COLOR;
                case "DIMRED": return DIM_RED_COLOR;
                case "DIMBLUE": return DIM_BLUE_COLOR;
                case "DIMWHITE": return DIM_WHITE_COLOR;
                case "WHITE": return WHITE_COLOR;
                default: return null;
            }
        }

        /// <summary>
        /// The colour number of every LED of a shape's two pages.
        /// </summary>
        private static byte[,,] Pattern(string shape, int colors, int cornerSize)
        {
            var pattern = new byte[2, ROWS, COLUMNS];
            for (int page = 0; page < 2; page++)
                for (int row = 0; row < ROWS; row++)
                    for (int column = 0; column < COLUMNS; column++)
                        pattern[page, row, column] = Led(shape, colors, cornerSize, page, row, column);
            return pattern;
        }

        private static byte Led(string shape, int colors, int cornerSize, int page, int row, int column)
        {
            bool edge = row == 0 || column == 0 || row == ROWS - 1 || column == COLUMNS - 1;
            bool top = row < cornerSize, bottom = row >= ROWS - cornerSize, left = column < cornerSize, right = column >= COLUMNS - cornerSize;
            switch (shape)
            {
                // the first colour, then the second
                case "SIMPLE": return (byte)page;
                // the colour, then the third (or the background)
                case "FLASHING": return (byte)(page == 0 ? 1 : colors > 2 ? 2 : 0);
                // the top half, then the bottom half
                case "HALF": return (byte)((row < ROWS / 2) == (page == 0) ? 1 : 0);
                // a band at the top, in the middle or at the bottom, edged by the third colour
                case "TOO_HIGH": return (byte)(row < 2 ? 1 : row < 4 ? 2 : 0);
                case "ENOUGH": return (byte)(row == 3 || row == 4 ? 1 : row == 2 || row == 5 ? 2 : 0);
                case "TOO_LOW": return (byte)(row >= 6 ? 1 : row >= 4 ? 2 : 0);
                case "WRENCH": return (byte)(WRENCH[row][column] == '#' ? 1 : 0);
                case "F": return (byte)(Lit(GLYPHS.IndexOf('F'), 1, 2, row, column) ? 1 : 0);
                case "SAFETYCAR": return (byte)(Lit(GLYPHS.IndexOf('S'), 1, 1, row, column) || Lit(GLYPHS.IndexOf('C'), 1, 5, row, column) ? page + 1 : 0);
                // both diagonals, a colour for each arm from the centre (top left, top right, bottom right, bottom left)
                case "CROSSED": return (byte)(row != column && row + column != COLUMNS - 1 ? 0 : row < ROWS / 2 ? (column < COLUMNS / 2 ? 1 : 2) : (column < COLUMNS / 2 ? 4 : 3));
                case "WAVING": return (byte)((row + column + 2 * page) % 4 < 2 ? 1 : 0);
                case "INVERTED": return (byte)(edge ? 1 : 0);
                case "FURLED": return (byte)(column == 3 || column == 4 ? page + 1 : 0);
                case "DIAGONAL_STRIPE": return (byte)(Math.Abs(row + column - (COLUMNS - 1)) <= 1 ? 1 : 0);
                case "STRIPPED": return (byte)((column / 2 + page) % 2);
                case "MEATBALL": return (byte)((row - 3.5) * (row - 3.5) + (column - 3.5) * (column - 3.5) <= 6.25 ? 1 : 0);
                case "CHECKERED": return (byte)((row / 2 + column / 2 + page) % 2);
                // overlays: the outer column in the second colour, the next in the first
                case "WARN_L": return column == 0 ? (byte)1 : column == 1 ? (byte)0 : CLEAR;
                case "WARN_R": return column == COLUMNS - 1 ? (byte)1 : column == COLUMNS - 2 ? (byte)0 : CLEAR;
                case "WARN_LR": return column == 0 || column == COLUMNS - 1 ? (byte)1 : column == 1 || column == COLUMNS - 2 ? (byte)0 : CLEAR;
                case "CORNERS": return top && left ? (byte)0 : top && right ? (byte)1 : bottom && right ? (byte)2 : bottom && left ? (byte)3 : CLEAR;
                default: return 0;
            }
        }

        /// <summary>
        /// Whether the LED is one of the glyph's, drawn with its top left corner at top, left.
        /// </summary>
        private static bool Lit(int glyph, int top, int left, int row, int column)
        {
            int glyphRow = row - top, glyphColumn = column - left;
            return glyphRow >= 0 && glyphRow < 5 && glyphColumn >= 0 && glyphColumn < 3 && FONT[glyph * 15 + glyphRow * 3 + glyphColumn] == '#';
        }

        /// <summary>
        /// The LED's colour at the brightness into a page: red, green and blue after the command.
        /// </summary>
        private static void Put(byte[] page, int row, int column, Color color, double brightness)
        {
            int index = 1 + 3 * (row * COLUMNS + column);
            page[index] = (byte)Math.Round(color.R * brightness);
            page[index + 1] = (byte)Math.Round(color.G * brightness);
            page[index + 2] = (byte)Math.Round(color.B * brightness);
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// The gear blinks with the game's shift light, at or above the rpm percentage or the rpm,
        /// or below the low rpm, each where its setting is on; never in the gear not to blink (0:
        /// none).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ShouldBlink(int rpm, bool inGameShiftLight, double rpmPerc, int gear, bool ReadInGameShiftLight, byte DontBlinkGear, bool BlinkRpmPerc, byte RpmPerc, bool BlinkAbove, int RpmAbove, bool BlinkBelow, int RpmBelow)
        {
            if (DontBlinkGear != 0 && gear == DontBlinkGear)
            {
                return false;
            }
            return (ReadInGameShiftLight && inGameShiftLight) ||
                (BlinkRpmPerc && rpmPerc >= RpmPerc) ||
                (BlinkAbove && rpm >= RpmAbove) ||
                (BlinkBelow && rpm < RpmBelow);
        }

        /// <summary>
        /// Paints the pattern's first page over page1 and its second over page2, except where it
        /// names no colour (CLEAR, NOCOLOR).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyOverlay(byte[,,] pattern, Color?[] colors, double brightness,
                                       byte[] page1, byte[] page2)
        {
            for (int page = 0; page < 2; page++)
                for (int row = 0; row < ROWS; row++)
                    for (int column = 0; column < COLUMNS; column++)
                    {
                        byte number = pattern[page, row, column];
                        if (number < colors.Length && colors[number].HasValue)
                        {
                            Put(page == 0 ? page1 : page2, row, column, colors[number].Value, brightness);
                        }
                    }
        }

        /// <summary>
        /// One page of the pattern as a report: the SetLeds command, then each LED's colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ConvertPatternToBytes(byte[,,] pattern, Color[] colors, double brightness, byte page)
        {
            var bytes = new byte[1 + ROWS * COLUMNS * 3];
            bytes[0] = (byte)Command.SetLeds;
            for (int row = 0; row < ROWS; row++)
                for (int column = 0; column < COLUMNS; column++)
                {
                    byte number = pattern[page, row, column];
                    Put(bytes, row, column, number < colors.Length ? colors[number] : BLACK_COLOR, brightness);
                }
            return bytes;
        }

        #endregion
    }
}
