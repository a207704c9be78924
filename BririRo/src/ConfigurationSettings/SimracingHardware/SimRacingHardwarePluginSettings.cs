/*
 * Serializable settings for the sim racing hardware plugin: whether it is enabled, and the list of
 * configured controllers. Factories provide an empty default and the first settings for a newly
 * found controller.
 */
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings.SimracingHardware;

[Serializable]
public class SimRacingHardwarePluginSettings
{
    private bool _enabled = true;
    private List<AbstractControllerSettings> proRaceControllers;

    public bool Enabled
    {
        get => _enabled;
        set => _enabled = value;
    }

    internal static SimRacingHardwarePluginSettings CreateDefault()
    {
        var settings = new SimRacingHardwarePluginSettings();

        // A plain new instance leaves the list null; the default replaces it with an empty list.
        settings.ProRaceControllers = new List<AbstractControllerSettings>();

        return settings;
    }

    internal static AbstractControllerSettings CreateProRaceController(string serialNumber, int productId)
    {
        // Always builds ProRaceMicroSettings, whatever productId is. Its LED setting arrays are
        // empty, so the controller starts with no LEDs configured.
        var settings = new ProRaceMicroSettings
        {
            SerialNumber = serialNumber,
            ProductId = productId,
            GlobalBrightness = 62, // the maximum of ProRaceMicroConfig's brightness track bar
            ShiftLightSettings = [],
            ProRaceMicroLedSettings = []
        };

        return settings;
    }

    public List<AbstractControllerSettings> ProRaceControllers
    {
        get => proRaceControllers;
        set => proRaceControllers = value;
    }
}
