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
    return null;
  }

  internal static RelayControllerSetting CreateDefaultController(string serialNumber)
  {
    return null;
  }

  public bool Enabled
  {
      get => false;
      set { }
  }

  public List<RelayControllerSetting> Controllers
  {
    get => controllers;
    set => controllers = value;
  }
}
