using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace BririRo.ConfigurationSettings;

/// <summary>
/// Relay settings: an Enabled switch plus one RelayControllerSetting per controller, keyed by
/// serial number.
/// </summary>
[Serializable]
public class RelayControllerPluginSettings
{
  private bool enabled;
  private List<RelayControllerSetting> controllers;

  internal static RelayControllerPluginSettings CreateDefault()
  {
    return new RelayControllerPluginSettings { Enabled = false, Controllers = new List<RelayControllerSetting>() };
  }

  internal static RelayControllerSetting CreateDefaultController(string serialNumber)
  {
    return null;
  }

  public bool Enabled
  {
      get => enabled;
      set => enabled = value;
  }

  public List<RelayControllerSetting> Controllers
  {
    get => controllers;
    set => controllers = value;
  }

  [Newtonsoft.Json.JsonIgnore]
  public List<RelayControllerSetting> RelayControllerSettings => controllers;
}
