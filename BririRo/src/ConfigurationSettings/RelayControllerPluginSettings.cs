/*
 * Holds the relay-controller plugin's settings, an enabled flag and the list of boards, and builds
 * their defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace BririRo.ConfigurationSettings;

[Serializable]
public class RelayControllerPluginSettings
{
  private bool enabled;
  private List<RelayControllerSetting> controllers;

  internal static RelayControllerPluginSettings CreateDefault()
  {
    // It starts disabled with an empty list rather than null, so boards can be added at once.
    return new RelayControllerPluginSettings { Enabled = false, Controllers = new List<RelayControllerSetting>() };
  }

  /// <summary>
  /// A board of eight relays (bits 0 to 7 of the first relay byte), none of them on a data item yet.
  /// </summary>
  internal static RelayControllerSetting CreateDefaultController(string serialNumber)
  {
    var result = new RelayControllerSetting { SerialNumber = serialNumber, RelaySettings = new List<RelaySetting>() };
    for (byte i = 0; i < 8; i++)
    {
      // Names count from 1 while the loop index counts from 0, so i = 2 gives "Relay 3".
      result.RelaySettings.Add(new RelaySetting("Relay " + (i + 1), (byte)(i + 1), 0, i, DataItemsRelayController.None, CriteriaRelayController.None, 0, 0, null));
    }
    return result;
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

  /// <summary>
  /// This is the same list object as Controllers, not a copy; JsonIgnore keeps JSON from writing it
  /// twice.
  /// </summary>
  [Newtonsoft.Json.JsonIgnore]
  public List<RelayControllerSetting> RelayControllerSettings => controllers;
}
