using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum CriteriaDLC
    {
        Equals,
        SmallerThan,
        SmallerThanEqual,
        GreaterThanEqual,
        GreaterThan,
        None
    }

    /// <summary>
    /// Order differs from CriteriaDLC: GreaterThan is 1 here but 4 there, so convert between them
    /// by name, not by number.
    /// </summary>
    [Serializable]
    public enum CriteriaProShift
    {
        Equals,
        GreaterThan,
        SmallerThan,
        GreaterThanEqual,
        SmallerThanEqual,
        /// <summary>
        /// Between the low and the high value, both included.
        /// </summary>
        In,
        /// <summary>
        /// Below the low or above the high value.
        /// </summary>
        OutSide
    }

    /// <summary>
    /// Same order as CriteriaProShift, so values carry over between these two.
    /// </summary>
    [Serializable]
    public enum CriteriaRelayController
    {
        Equals,
        GreaterThan,
        SmallerThan,
        GreaterThanEqual,
        SmallerThanEqual,
        /// <summary>
        /// No criterion: never met.
        /// </summary>
        None,
        NotEqual,
        /// <summary>
        /// Offered by no relay row (they remove it), so never met.
        /// </summary>
        BitTest
    }

    /// <summary>
    /// Only three rules with no or-equal forms; SmallerThan is 2 here but 1 in CriteriaDLC.
    /// </summary>
    [Serializable]
    public enum CriteriaSpid
    {
        Equals,
        GreaterThan,
        SmallerThan,
        GreaterOrEqualThan
    }
}
