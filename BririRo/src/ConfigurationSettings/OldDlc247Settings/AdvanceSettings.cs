/*
 * This is an abstract, empty base class for per-group advanced settings. The XmlInclude attributes
 * register its five subclasses so that XmlSerializer can write and read a base-typed property
 * holding any of them.
 */
using System;
using System.Xml.Serialization;

namespace BririRo.ConfigurationSettings.OldDlc247Settings
{
    [Serializable]
    [XmlInclude(typeof(GearValueSettings))]
    [XmlInclude(typeof(GeneralValuesSettings))]
    [XmlInclude(typeof(LedsAdvanceSettings))]
    [XmlInclude(typeof(GapTimeSettings))]
    [XmlInclude(typeof(LapTimeSettings))]
    public abstract class AdvanceSettings
    {
        
    }
}
