using BririRo.Common.Data;
using BririRo.Plugins.NordaNorControllerPlugin;
using System;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    /// <summary>
    /// Binds one group to a telemetry item. The four result arrays are private or internal, so XML
    /// saving skips them; Evaluate fills them.
    /// </summary>
    [Serializable()]
    public class DisplayGroupSettingsNordaNor
    {
        #region Outputs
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
        #endregion

        #region Constructors
        public DisplayGroupSettingsNordaNor(){}
        #endregion

        #region Internals
        /// <summary>
        /// Hands out the array from the last Evaluate itself, not a copy; null before the first
        /// call.
        /// </summary>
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
            AdvanceSettings.GetEvaluator().Evaluate(this, data, out evaluationResultSegments, out evaluationResultBlinkSlow, out evaluationResultBlinkNorm, out evaluationResultBlinkFast);
        }

        #endregion
    }
}
