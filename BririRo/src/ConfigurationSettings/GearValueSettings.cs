/*
 * Display options for the gear item: whether to read the game's shift light, and blink settings
 * that switch between an rpm threshold and a percent threshold, with an optional limit by gear. It
 * reports a two-digit width and gets its evaluator from the DLC247 plugin's service.
 */
using System;

using BririRo.Common.Data;
using BririRo.Plugins.DLC247;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class GearValueSettings : AdvanceSettings
    {
        private bool readInGameShiftLight;
        private bool blinkRpmEnabled; //the blinking feature of the calsses switch to rpm or perc
        private bool blinkPercEnabled; //the blinking feature of the calsses switch to rpm or perc
        /// <summary>
        /// This is an int because rpm thresholds such as 7500 do not fit the byte used for the
        /// percent.
        /// </summary>
        private int blinkRpm; //in rpm
        /// <summary>
        /// Stored as a byte with a range of 0 to 255, and this class sets no upper bound at 100.
        /// </summary>
        private byte blinkPerc; //in percent
        private bool dontBlinkAboveGearEnabled; //the dont blink above gear feature
        private byte dontBlinkAboveGearValue; //the gear above shouldn't blink

        public GearValueSettings()
        {

        }

        public bool ReadInGameShiftLight
        {
            get
            {
                return readInGameShiftLight;
            }
            set
            {
                readInGameShiftLight = value;
            }
        }

        public bool BlinkRpmEnabled
        {
            get
            {
                return blinkRpmEnabled;
            }
            set
            {
                blinkRpmEnabled = value;
            }
        }

        public bool BlinkPercEnabled
        {
            get
            {
                return blinkPercEnabled;
            }
            set
            {
                blinkPercEnabled = value;
            }
        }

        public int BlinkRpm
        {
            get
            {
                return blinkRpm;
            }
            set
            {
                blinkRpm = value;
            }
        }

        public byte BlinkPerc
        {
            get
            {
                return blinkPerc;
            }
            set
            {
                blinkPerc = value;
            }
        }

        public bool DontBlinkAboveGearEnabled
        {
            get
            {
                return dontBlinkAboveGearEnabled;
            }
            set
            {
                dontBlinkAboveGearEnabled = value;
            }
        }

        public byte DontBlinkAboveGearValue
        {
            get
            {
                return dontBlinkAboveGearValue;
            }
            set
            {
                dontBlinkAboveGearValue = value;
            }
        }

        /// <summary>
        /// The evaluator for this type is the DLC247 plugin's (EvaluatorsService).
        /// </summary>
        protected override void SetEvaluator()
        {
            // Runs on the first GetEvaluator call for each options object, including after loading
            // from disk.
            evaluator = EvaluatorsService.GetEvaluator<GearValueSettings>();
        }

        internal override byte GetTotalNumberOfDigits()
        {
            // Two digits, compared with 10 for the time items.
            return 2;
        }
    }
}
