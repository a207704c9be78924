/*
 * Holds static state shared by the button-board configuration panels. The panels' checkboxes are
 * tagged with input numbers and folded into two bit masks, ToggleSwitches and RotaryEncoders.
 * Every button event passed to ProcessButtonStateAndMovingAverage has its interval smoothed per
 * board, and a toggle input is recorded in the odd or even lit list. The order of boxes in each
 * call matters, because position i becomes bit i of a mask and input i+1. Because the fields are
 * static, every panel and board shares the same masks and toggle lists; only the interval averages
 * are kept per serial number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BririRo.Common.Framework.Keys;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// What the configuration panels of the boards with buttons share: the button LED arrays, which
    /// inputs are toggle switches and rotary encoders, the lit toggle LEDs and the button timing.
    /// </summary>
    internal static partial class PluginUtilities
    {
        /// <summary>
        /// One array per pair of inputs (01-02 … 31-32), eight bytes each.
        /// </summary>
        internal static readonly byte[] ledArray0102 = new byte[8];
        internal static readonly byte[] ledArray0304 = new byte[8];
        internal static readonly byte[] ledArray0506 = new byte[8];
        internal static readonly byte[] ledArray0708 = new byte[8];
        internal static readonly byte[] ledArray0910 = new byte[8];
        internal static readonly byte[] ledArray1112 = new byte[8];
        internal static readonly byte[] ledArray1314 = new byte[8];
        internal static readonly byte[] ledArray1516 = new byte[8];
        internal static readonly byte[] ledArray1718 = new byte[8];
        internal static readonly byte[] ledArray1920 = new byte[8];
        internal static readonly byte[] ledArray2122 = new byte[8];
        internal static readonly byte[] ledArray2324 = new byte[8];
        internal static readonly byte[] ledArray2526 = new byte[8];
        internal static readonly byte[] ledArray2728 = new byte[8];
        internal static readonly byte[] ledArray2930 = new byte[8];
        internal static readonly byte[] ledArray3132 = new byte[8];

        /// <summary>
        /// The odd and even toggle-switch inputs that are on, so their LEDs are lit.
        /// </summary>
        internal static readonly List<int> ledOddToggle = new List<int>();
        /// <summary>
        /// Even-numbered inputs (2, 4 … 32) that are on; ProcessButtonStateAndMovingAverage picks
        /// the list by the button number's parity.
        /// </summary>
        internal static readonly List<int> ledEvenToggle = new List<int>();

        /// <summary>
        /// Bit n-1 set: input n is a toggle switch.
        /// </summary>
        internal static uint ToggleSwitches;

        /// <summary>
        /// Bit k set: inputs 2k+1 and 2k+2 are the two directions of a rotary encoder.
        /// </summary>
        internal static uint RotaryEncoders;

        /// <summary>
        /// The moving average of the interval between button events, per board serial number.
        /// </summary>
        private static readonly Dictionary<string, double> averageIntervals = new Dictionary<string, double>();

        /// <summary>
        /// Each toggle box's Tag is the input number it stands for (1..32).
        /// </summary>
        internal static void PopulateToggleButtonNumbers(ref CheckBox chkToggle01, ref CheckBox chkToggle02, ref CheckBox chkToggle03,
            ref CheckBox chkToggle04, ref CheckBox chkToggle05, ref CheckBox chkToggle06,
            ref CheckBox chkToggle07, ref CheckBox chkToggle08, ref CheckBox chkToggle09,
            ref CheckBox chkToggle10, ref CheckBox chkToggle11, ref CheckBox chkToggle12,
            ref CheckBox chkToggle13, ref CheckBox chkToggle14, ref CheckBox chkToggle15,
            ref CheckBox chkToggle16, ref CheckBox chkToggle17, ref CheckBox chkToggle18,
            ref CheckBox chkToggle19, ref CheckBox chkToggle20, ref CheckBox chkToggle21,
            ref CheckBox chkToggle22, ref CheckBox chkToggle23, ref CheckBox chkToggle24,
            ref CheckBox chkToggle25, ref CheckBox chkToggle26, ref CheckBox chkToggle27,
            ref CheckBox chkToggle28, ref CheckBox chkToggle29, ref CheckBox chkToggle30,
            ref CheckBox chkToggle31, ref CheckBox chkToggle32)
        {
            // Box order fixes the numbering: the box at position i gets Tag i+1, which is also bit
            // i in the mask chkToggle_CheckedChanged builds. The two stay aligned only if both
            // calls pass the boxes in the same order.
            CheckBox[] boxes = { chkToggle01, chkToggle02, chkToggle03, chkToggle04, chkToggle05, chkToggle06, chkToggle07,
                chkToggle08, chkToggle09, chkToggle10, chkToggle11, chkToggle12, chkToggle13, chkToggle14,
                chkToggle15, chkToggle16, chkToggle17, chkToggle18, chkToggle19, chkToggle20, chkToggle21,
                chkToggle22, chkToggle23, chkToggle24, chkToggle25, chkToggle26, chkToggle27, chkToggle28,
                chkToggle29, chkToggle30, chkToggle31, chkToggle32 };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Tag holds a boxed int, so readers must unbox it as int.
                boxes[i].Tag = i + 1;
            }
        }

        /// <summary>
        /// Each encoder box's Tag is the first of its two input numbers (1, 3 … 31).
        /// </summary>
        internal static void PopulateRotaryEncoderButtonNumbers(ref CheckBox chkRotaryEncoder0102, ref CheckBox chkRotaryEncoder0304,
            ref CheckBox chkRotaryEncoder0506, ref CheckBox chkRotaryEncoder0708,
            ref CheckBox chkRotaryEncoder0910, ref CheckBox chkRotaryEncoder1112,
            ref CheckBox chkRotaryEncoder1314, ref CheckBox chkRotaryEncoder1516,
            ref CheckBox chkRotaryEncoder1718, ref CheckBox chkRotaryEncoder1920,
            ref CheckBox chkRotaryEncoder2122, ref CheckBox chkRotaryEncoder2324,
            ref CheckBox chkRotaryEncoder2526, ref CheckBox chkRotaryEncoder2728,
            ref CheckBox chkRotaryEncoder2930, ref CheckBox chkRotaryEncoder3132)
        {
            // Position i covers inputs 2i+1 and 2i+2, and its bit in RotaryEncoders is i; for
            // example, the fourth box (0708, i = 3) gets Tag 7.
            CheckBox[] boxes = { chkRotaryEncoder0102, chkRotaryEncoder0304, chkRotaryEncoder0506, chkRotaryEncoder0708,
                chkRotaryEncoder0910, chkRotaryEncoder1112, chkRotaryEncoder1314, chkRotaryEncoder1516,
                chkRotaryEncoder1718, chkRotaryEncoder1920, chkRotaryEncoder2122, chkRotaryEncoder2324,
                chkRotaryEncoder2526, chkRotaryEncoder2728, chkRotaryEncoder2930, chkRotaryEncoder3132 };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Tag = 2 * i + 1;
            }
        }

        /// <summary>
        /// Any change rebuilds the whole ToggleSwitches mask from all 32 boxes, so the sender is
        /// not needed; the boxes are passed by ref but only read.
        /// </summary>
        internal static void chkToggle_CheckedChanged(object sender, ref CheckBox chkToggle01, ref CheckBox chkToggle02, ref CheckBox chkToggle03,
            ref CheckBox chkToggle04, ref CheckBox chkToggle05, ref CheckBox chkToggle06,
            ref CheckBox chkToggle07, ref CheckBox chkToggle08, ref CheckBox chkToggle09,
            ref CheckBox chkToggle10, ref CheckBox chkToggle11, ref CheckBox chkToggle12,
            ref CheckBox chkToggle13, ref CheckBox chkToggle14, ref CheckBox chkToggle15,
            ref CheckBox chkToggle16, ref CheckBox chkToggle17, ref CheckBox chkToggle18,
            ref CheckBox chkToggle19, ref CheckBox chkToggle20, ref CheckBox chkToggle21,
            ref CheckBox chkToggle22, ref CheckBox chkToggle23, ref CheckBox chkToggle24,
            ref CheckBox chkToggle25, ref CheckBox chkToggle26, ref CheckBox chkToggle27,
            ref CheckBox chkToggle28, ref CheckBox chkToggle29, ref CheckBox chkToggle30,
            ref CheckBox chkToggle31, ref CheckBox chkToggle32)
        {
            ToggleSwitches = Mask(chkToggle01, chkToggle02, chkToggle03, chkToggle04, chkToggle05, chkToggle06, chkToggle07,
                chkToggle08, chkToggle09, chkToggle10, chkToggle11, chkToggle12, chkToggle13, chkToggle14,
                chkToggle15, chkToggle16, chkToggle17, chkToggle18, chkToggle19, chkToggle20, chkToggle21,
                chkToggle22, chkToggle23, chkToggle24, chkToggle25, chkToggle26, chkToggle27, chkToggle28,
                chkToggle29, chkToggle30, chkToggle31, chkToggle32);
        }

        /// <summary>
        /// Works the same way for the 16 encoder boxes, so only the low 16 bits of RotaryEncoders
        /// can be set: bit k for the pair starting at input 2k+1.
        /// </summary>
        internal static void chkRotaryEncoder_CheckedChanged(object sender, ref CheckBox chkRotaryEncoder0102, ref CheckBox chkRotaryEncoder0304,
            ref CheckBox chkRotaryEncoder0506, ref CheckBox chkRotaryEncoder0708,
            ref CheckBox chkRotaryEncoder0910, ref CheckBox chkRotaryEncoder1112,
            ref CheckBox chkRotaryEncoder1314, ref CheckBox chkRotaryEncoder1516,
            ref CheckBox chkRotaryEncoder1718, ref CheckBox chkRotaryEncoder1920,
            ref CheckBox chkRotaryEncoder2122, ref CheckBox chkRotaryEncoder2324,
            ref CheckBox chkRotaryEncoder2526, ref CheckBox chkRotaryEncoder2728,
            ref CheckBox chkRotaryEncoder2930, ref CheckBox chkRotaryEncoder3132)
        {
            RotaryEncoders = Mask(chkRotaryEncoder0102, chkRotaryEncoder0304, chkRotaryEncoder0506, chkRotaryEncoder0708,
                chkRotaryEncoder0910, chkRotaryEncoder1112, chkRotaryEncoder1314, chkRotaryEncoder1516,
                chkRotaryEncoder1718, chkRotaryEncoder1920, chkRotaryEncoder2122, chkRotaryEncoder2324,
                chkRotaryEncoder2526, chkRotaryEncoder2728, chkRotaryEncoder2930, chkRotaryEncoder3132);
        }

        /// <summary>
        /// Bit i set for each checked box i.
        /// </summary>
        internal static uint Mask(params CheckBox[] boxes)
        {
            uint mask = 0;
            for (int i = 0; i < boxes.Length; i++)
            {
                if (boxes[i].Checked)
                {
                    // C# masks a uint shift count to its low five bits, so only the first 32 boxes
                    // get distinct bits; a 33rd would land on bit 0 again.
                    mask |= 1u << i;
                }
            }
            return mask;
        }

        /// <summary>
        /// Smooths the event interval (three parts the board's average, one part the new
        /// interval) and, for a toggle switch that is no encoder input, keeps its LED lit while
        /// the switch is on.
        /// </summary>
        internal static void ProcessButtonStateAndMovingAverage(ButtonData buttonData)
        {
            // The read, the blend and the store happen under one lock, so two events for the same
            // board cannot both read the same old average.
            lock (averageIntervals)
            {
                double average;
                // This is a moving average weighted 3:1 toward history; for example, a stored
                // average of 20 and a new interval of 40 give (60 + 40) / 4 = 25. A board's first
                // event is taken as it is. The smoothed value replaces EventInterval on the
                // ButtonData itself, so later readers of this event see it.
                buttonData.EventInterval = averageIntervals.TryGetValue(buttonData.SerialNumber, out average)
                    ? (average * 3 + buttonData.EventInterval) / 4
                    : buttonData.EventInterval;
                averageIntervals[buttonData.SerialNumber] = buttonData.EventInterval;
            }

            // Button numbers start at 1, so input is the bit index: button 1 is bit 0.
            int input = buttonData.ButtonNumber - 1;
            // Only toggle inputs that are not part of an encoder continue. input / 2 finds the
            // encoder pair; for example, button 6 gives input 5 and encoder bit 2, the pair 5-6.
            // Numbers outside 1..32 leave before any shift.
            if (input < 0 || input > 31 || (ToggleSwitches & (1u << input)) == 0 || (RotaryEncoders & (1u << (input / 2))) != 0)
            {
                return;
            }
            // Odd buttons are tracked in ledOddToggle and even ones in ledEvenToggle.
            List<int> toggles = buttonData.ButtonNumber % 2 == 1 ? ledOddToggle : ledEvenToggle;
            // Removing first and adding only when on keeps each number in its list at most once. A
            // press adds it, a release leaves it out, and repeated presses add no duplicate.
            toggles.Remove(buttonData.ButtonNumber);
            if (buttonData.Status)
            {
                toggles.Add(buttonData.ButtonNumber);
            }
        }
    }
}
