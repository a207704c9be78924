using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings.Rexing
{
    /// <summary>
    /// Criteria used in comparing variables.
    /// </summary>
    [Serializable]
    public enum CriteriaRexing
    {
        /// <summary>
        /// Variables should be equal.
        /// </summary>
        [Description("=")]
        Equals = 0,

        /// <summary>
        /// First variable should be less.
        /// </summary>
        [Description("<")]
        SmallerThan = 1,

        /// <summary>
        /// First variable should be less or equal.
        /// </summary>
        [Description("<=")]
        SmallerThanEqual = 2,

        /// <summary>
        /// First variable should be larger or equal.
        /// </summary>
        [Description(">=")]
        GreaterThanEqual = 3,

        /// <summary>
        /// First variable should be larger.
        /// </summary>
        [Description(">")]
        GreaterThan = 4
    }
}
