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
  private bool isDefault;
  private string label;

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

  /// <summary>
  /// The controller whose relays a reload of the settings (ReloadSettings) switches at once.
  /// </summary>
  public bool IsDefault
  {
    get => isDefault;
    set => isDefault = value;
  }

  /// <summary>
  /// The name the configuration form gives the board's tab.
  /// </summary>
  public string Label
  {
    get => label;
    set => label = value;
  }
}
