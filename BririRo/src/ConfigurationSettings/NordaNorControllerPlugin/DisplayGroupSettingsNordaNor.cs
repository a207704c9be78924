/*
 * Describes one display group: a named data item with its unit, brightness and button, plus an
 * AdvanceSettings object whose evaluator turns live data into four per-digit byte arrays (segments
 * and slow, normal and fast blink). Evaluate stores those arrays. DisplaySettingsNordaNor.Evaluate
 * later copies one digit from them into the board frame, so the group must be evaluated first or
 * its digits are skipped. GetSegmentsInitialState builds a separate LED frame used before any data
 * arrives.
 */
using BririRo.Common.Data;
using BririRo.Plugins.NordaNorControllerPlugin;
using System;
using System.Linq;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable()]
    public class DisplayGroupSettingsNordaNor
    {
        #region Outputs
        /// <summary>
        /// These arrays stay null until the first Evaluate. As private fields with internal
        /// getters, they are not written by the JSON export.
        /// </summary>
        private byte[] evaluationResultSegments;
        private byte[] evaluationResultBlinkSlow;
        private byte[] evaluationResultBlinkNorm;
        private byte[] evaluationResultBlinkFast;
        #endregion

        #region Properties
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public DataItemsNordaNor DataItem { get; set; }
        public string Unit { get; set; }
        public AdvanceSettingsNordaNor AdvanceSettings { get; set; }
        /// <summary>
        /// Shown in the configuration form's group list; a value of zero or less shows as an empty cell.
        /// </summary>
        public int ReportTime { get; set; }
        public byte BrightnessLevel { get; set; }
        public string MediaNames { get; set; }
        public int ButtonID { get; set; }
        #endregion

        #region Constructors
        public DisplayGroupSettingsNordaNor(){}
        #endregion

        #region Internals
        internal byte[] EvaluationResultSegments 
        { 
            get 
            { 
                return evaluationResultSegments; 
            } 
        }
        
        internal byte[] EvaluationResultBlinkSlow 
        { 
            get 
            { 
                return evaluationResultBlinkSlow; 
            } 
        }

        internal byte[] EvaluationResultsBlinkNorm
        {
            get
            {
                return evaluationResultBlinkNorm;
            }
        }

        internal byte[] EvaluationResultBlinkFast
        {
            get
            {
                return evaluationResultBlinkFast;
            }
        }

        /// <summary>
        /// AdvanceSettings must be set or this throws. Each call replaces all four arrays.
        /// </summary>
        internal void Evaluate(IBririRoData data)
        {
            // The evaluator must assign all four out arrays. If it leaves a blink array null,
            // DisplaySettingsNordaNor.Evaluate writes 0 for that blink. If the segments array is
            // null, the digit is not touched at all.
            AdvanceSettings.GetEvaluator().Evaluate(this, data, out evaluationResultSegments, out evaluationResultBlinkSlow, out evaluationResultBlinkNorm, out evaluationResultBlinkFast);
        }

        /// <summary>
        /// The frame before any data: the LEDs of this group whose rule starts lit (LedInitialStateIsOn).
        /// </summary>
        internal byte[] GetSegmentsInitialState()
        {
            // All bytes start at zero, so every LED is off unless a rule below sets it.
            byte[] segments = new byte[Consts.NumberOfLeds];
            // Any other kind of AdvanceSettings, or a null LedSettings, gives the all-zero frame.
            if (AdvanceSettings is LedsAdvanceSettingsNordaNor leds && leds.LedSettings != null)
            {
                foreach (LedSettingsNordaNor led in leds.LedSettings.Where(led => led.LedInitialStateIsOn))
                {
                    foreach (int position in led.Led.MatrixPositions)
                    {
                        // Matrix positions count from 1, so position 1 lands in segments[0], and a
                        // position of 0 or above NumberOfLeds throws. OR lets several rules share
                        // one byte. For example, mixing bytes 0x01 and 0x04 at the same position
                        // give 0x05.
                        segments[position - 1] |= led.Led.MixingByte;
                    }
                }
            }
            return segments;
        }

        #endregion
    }
}
