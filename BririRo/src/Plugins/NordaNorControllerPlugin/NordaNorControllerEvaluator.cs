using System;
using System.Linq;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.Data;
using BririRo.Common.Framework.Keys;
using System.Diagnostics.CodeAnalysis;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Evaluates the display groups of a board with buttons into the board's frame.
    /// </summary>
    internal class NordaNorControllerEvaluator : AbstractNordaNorControllerEvaluator
    {
        /// <summary>
        /// Every enabled display group is evaluated, then put on the board: a group with digits
        /// through the board's DisplaySettings (one per digit: group digit DigitPosition at Bank,
        /// ByteIndex), a group without digits (LEDs) bit by bit over the whole frame. A group that
        /// fails (e.g. a unit the converter does not handle) stays dark; the others still show.
        /// </summary>
        public override void Evaluate(AbstractNordaNorControllerSettings abstractSettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            EvaluateDisplayGroups(abstractSettings, data, out segments, out blinkSlow, out blinkNorm, out blinkFast);
        }

        internal static void EvaluateDisplayGroups(AbstractNordaNorControllerSettings settings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            segments = new byte[Consts.NumberOfLeds];
            blinkSlow = new byte[Consts.NumberOfLeds];
            blinkNorm = new byte[Consts.NumberOfLeds];
            blinkFast = new byte[Consts.NumberOfLeds];

            DisplayGroupSettingsNordaNor[] displayGroups = settings.DisplayGroups.Where(displayGroup => displayGroup.Enabled).ToArray();
            foreach (DisplayGroupSettingsNordaNor displayGroup in displayGroups)
            {
                try
                {
                    displayGroup.Evaluate(data);
                }
                catch (Exception ex)
                {
                    Logger.SingleInstance.Debug("NordaNor: display group " + displayGroup.Name + " was not evaluated: " + ex.Message);
                    continue;
                }

                if (displayGroup.AdvanceSettings.GetTotalNumberOfDigits() == 0)
                {
                    Merge(displayGroup.EvaluationResultSegments, segments);
                    Merge(displayGroup.EvaluationResultBlinkSlow, blinkSlow);
                    Merge(displayGroup.EvaluationResultsBlinkNorm, blinkNorm);
                    Merge(displayGroup.EvaluationResultBlinkFast, blinkFast);
                }
            }

            foreach (DisplaySettingsNordaNor display in settings.DisplaySettings)
            {
                display.GetDisplayGroup(displayGroups);
                display.Evaluate(segments, blinkSlow, blinkNorm, blinkFast);
            }
        }

        /// <summary>
        /// ORs a group's frame into the board's, so an LED is on if any group turns it on.
        /// </summary>
        private static void Merge(byte[] groupFrame, byte[] frame)
        {
            for (int i = 0; groupFrame != null && i < groupFrame.Length; i++)
            {
                frame[i] |= groupFrame[i];
            }
        }

        public override void EvaluateButtonPress(AbstractNordaNorControllerSettings abstractSettings, ButtonData buttonData,
            out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            //skip
            segments = new byte[] { };
            // Button presses yield empty arrays, not null.
            blinkSlow = new byte[] { };
            blinkNorm = new byte[] { };
            blinkFast = new byte[] { };
        }

        /// <summary>
        /// Nothing is kept between evaluations: each display group holds its own last results.
        /// </summary>
        public override void ClearBuffer()
        {

        }

        /// <summary>
        /// Segments come from the display groups' own initial states; all blink masks start zeroed.
        /// </summary>
        public override void EvaluateLedsInitialState(AbstractNordaNorControllerSettings abstractSettings, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            EvaluateInitialState(abstractSettings, out segments, out blinkSlow, out blinkNorm, out blinkFast);
        }

        internal static void EvaluateInitialState(AbstractNordaNorControllerSettings settings, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            segments = new byte[Consts.NumberOfLeds];
            foreach (DisplayGroupSettingsNordaNor displayGroup in settings.DisplayGroups.Where(displayGroup => displayGroup.Enabled))
            {
                Merge(displayGroup.GetSegmentsInitialState(), segments);
            }
            blinkSlow = new byte[Consts.NumberOfLeds];
            blinkNorm = new byte[Consts.NumberOfLeds];
            blinkFast = new byte[Consts.NumberOfLeds];
        }
    }

    /// <summary>
    /// Same flow for the board without buttons.
    /// </summary>
    internal class NordaNorNoButtonsControllerEvaluator : AbstractNordaNorControllerEvaluator
    {
        public override void Evaluate(AbstractNordaNorControllerSettings abstractSettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            NordaNorControllerEvaluator.EvaluateDisplayGroups(abstractSettings, data, out segments, out blinkSlow, out blinkNorm, out blinkFast);
        }

        public override void EvaluateButtonPress(AbstractNordaNorControllerSettings abstractSettings, ButtonData buttonData,
            out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            //skip
            segments = new byte[] { };
            // Button presses yield empty arrays, not null.
            blinkSlow = new byte[] { };
            blinkNorm = new byte[] { };
            blinkFast = new byte[] { };
        }

        /// <summary>
        /// Nothing is kept between evaluations: each display group holds its own last results.
        /// </summary>
        public override void ClearBuffer()
        {

        }

        /// <summary>
        /// Segments come from the display groups' initial states; blink masks start zeroed.
        /// </summary>
        public override void EvaluateLedsInitialState(AbstractNordaNorControllerSettings abstractSettings, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            NordaNorControllerEvaluator.EvaluateInitialState(abstractSettings, out segments, out blinkSlow, out blinkNorm, out blinkFast);
        }
    }
}
