/*
 * Describes one display group: what it shows (DataItem), whether it is on, its brightness and
 * unit, and its item-specific options in AdvanceSettings. Choosing the data item also chooses the
 * options type. Evaluate hands the group to the evaluator those options provide, and that
 * evaluator fills the four result arrays. The owning controller reads those arrays right after
 * each Evaluate call and merges them with the results of other groups.
 */
using System;
using System.Configuration;
using System.Xml.Serialization;

using BririRo.Common;
using BririRo.Common.Data;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class DisplayGroupSettings
    {
        private string name;
        private bool enabled;
        private byte brightness;
        private string unit;
        /// <summary>
        /// Its concrete type decides which evaluator Evaluate uses, and it is null until DataItem
        /// or AdvanceSettings is set.
        /// </summary>
        private AdvanceSettings advanceSettings;
        private DataItemsDLC dataItem;

        /// <summary>
        /// Holds the output of the last Evaluate: segment bytes and three blink masks, reassigned
        /// through out parameters on every call and null before the first one.
        /// </summary>
        private byte[] evaluationResultSegments;
        private byte[] evaluationResultBlinkSlow;
        private byte[] evaluationResultBlinkNorm;
        private byte[] evaluationResultBlinkFast;

        public DisplayGroupSettings()
        {

        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public DataItemsDLC DataItem
        {
            get
            {
                return dataItem;
            }
            // Setting the data item replaces AdvanceSettings with a fresh default for its value
            // type, discarding earlier options. Assign AdvanceSettings after DataItem to keep
            // custom options.
            set
            {
                dataItem = value;

                // Example: LastLapTime and SplitLap both map to LapTimeSettings, and GapFromNext
                // maps to GapTimeSettings.
                switch (dataItem)
                {
                    case DataItemsDLC.Gear:
                        advanceSettings = new GearValueSettings();
                        break;
                    case DataItemsDLC.LapTime:
                    case DataItemsDLC.BestLapTime:
                    case DataItemsDLC.LastLapTime:
                    case DataItemsDLC.SplitLap:
                        advanceSettings = new LapTimeSettings();
                        break;
                    case DataItemsDLC.GapFromLeader:
                    case DataItemsDLC.GapFromNext:
                        advanceSettings = new GapTimeSettings();
                        break;
                    case DataItemsDLC.DeltaToBestLap:
                    case DataItemsDLC.DeltaToSessionBestLap:
                    case DataItemsDLC.DeltaToSessionLastLap:
                        advanceSettings = new DeltaTimeSettings();
                        break;
                    // Every other item, including the LEDs item used by the shift groups, falls
                    // back to general value options.
                    default:
                        advanceSettings = new GeneralValuesSettings();
                        break;
                    }
            }
        }

        public byte Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                unit = value;
            }
        }

        /// <summary>
        /// The controller whose displays show this group; the DLC247 plugin sets it.
        /// </summary>
        internal DLC247ControllerSettings Controller { get; set; }

        /// <summary>
        /// Display groups of this class are the DLC247's.
        /// </summary>
        internal string HardwareType => Plugins.DLC247.DefaultSettings.ControllerType;

        /// <summary>
        /// A value set here is kept as given and is not checked against DataItem; Evaluate then
        /// uses the evaluator of this object's type.
        /// </summary>
        public AdvanceSettings AdvanceSettings
        {
            get
            {
                return advanceSettings;
            }
            set
            {
                advanceSettings = value;
            }
        }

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

        internal void Evaluate(IBririRoData data)
        {
            // GetEvaluator builds the evaluator on the first call for this options object and
            // reuses it afterwards. This throws NullReferenceException if AdvanceSettings is still
            // null.
            advanceSettings.GetEvaluator().Evaluate(this, data, out evaluationResultSegments, out evaluationResultBlinkSlow, out evaluationResultBlinkNorm, out evaluationResultBlinkFast);
        }
    }
}
