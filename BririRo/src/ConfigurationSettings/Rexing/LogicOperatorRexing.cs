/*
 * Sets how Rexing conditions combine: None (0), Or (1) or And (2).
 */
using System;

namespace BririRo.ConfigurationSettings.Rexing
{
    [Serializable]
    public enum LogicOperatorRexing
    {
        None = 0,
        Or,
        And,
    }
}
