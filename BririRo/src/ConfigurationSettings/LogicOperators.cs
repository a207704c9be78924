using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public enum LogicOperatorDLC
    {
        None,
        Or,
        And
    }

    /// <summary>
    /// And is 1 and Or is 2 here, the reverse of LogicOperatorDLC and LogicOperatorSPID; map by
    /// name.
    /// </summary>
    [Serializable]
    public enum LogicOperatorProShift
    {
        None,
        And,
        Or
    }

    [Serializable]
    public enum LogicOperatorRelayController
    {
        None,
        And,
        Or,
        Xor,
        /// <summary>
        /// Offered by no relay row; a relay with it follows its first criterion.
        /// </summary>
        Not
    }

    [Serializable]
    public enum LogicOperatorSPID
    {
        None,
        Or,
        And
    }
}
