using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace BririRo.ConfigurationSettings;

[Serializable]
[XmlRoot("ControllerSetting")]
public class RelayControllerSetting
{
  private string serialNumber;
  private List<RelaySetting> relaySettings;

  public string SerialNumber
  {
    get => serialNumber;
    set => serialNumber = value;
  }

  public List<RelaySetting> RelaySettings
  {
    get => relaySettings;
    set => relaySettings = value;
  }
}
