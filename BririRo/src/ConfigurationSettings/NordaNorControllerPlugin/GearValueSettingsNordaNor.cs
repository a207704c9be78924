/*
 * Gear-value advance settings for a group. They hold shift-light options (the in-game light,
 * blinking by RPM or by percentage, and a gear above which blinking is skipped) and a
 * truck-transmission switch with its per-gear table. They also carry the evaluator that
 * EvaluatorsService holds for this type, and the value takes a single digit.
 */
using BririRo.Common.Data;
using BririRo.Plugins.NordaNorControllerPlugin;
using System;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable()]
    public class GearValueSettingsNordaNor : AdvanceSettingsNordaNor
    {
        #region Properties
        public bool ReadInGameShiftLight { get; set; }
        public bool BlinkRpmEnabled { get; set; }
        public bool BlinkPercEnabled { get; set; }
        public int BlinkRpm { get; set; }
        public byte BlinkPerc { get; set; }
        public bool DontBlinkAboveGearEnabled { get; set; }
        public byte DontBlinkAboveGearValue { get; set; }
        public bool TruckTransmission { get; set; }
        /// <summary>
        /// Has no default value, so it stays null until it is set or read from a file.
        /// </summary>
        public TruckGearSettings[] TruckGears { get; set; }
        #endregion

        #region Constructor
        public GearValueSettingsNordaNor() : base() { }
        #endregion

        #region Override methods
        /// <summary>
        /// The evaluator for this type is the NordaNor plugin's one (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<GearValueSettingsNordaNor>();
        }
        #endregion

        internal override byte GetTotalNumberOfDigits()
        {
            // A single digit, so the group needs only one display position.
            return 1;
        }
    }
}
