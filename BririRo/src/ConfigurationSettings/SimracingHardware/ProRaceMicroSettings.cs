/*
 * Serializable settings for one controller of this type: global brightness, a speed limiter
 * pattern toggle, shift light settings and per-LED settings. GetEvaluator hands out the evaluator
 * that turns them into LED output.
 */
using System;
using BririRo.Plugins.SimracingHardware;

namespace BririRo.ConfigurationSettings.SimracingHardware;

[Serializable]
public class ProRaceMicroSettings : AbstractControllerSettings
{
    /// <summary>
    /// NonSerialized keeps the evaluator out of serialized data.
    /// </summary>
    [NonSerialized] private readonly AbstractEvaluator evaluator;

    private LedSettingsSRH[] _shiftLightSettings;
    private ProRaceMicroLedSettings[] _proRaceMicroLedSettings;
    private byte _globalBrightness;
    private bool _showSpeedLimiterPattern;

    /// <summary>
    /// The parameterless constructor lets serializers create the object; the arrays stay null until
    /// they are set.
    /// </summary>
    public ProRaceMicroSettings()
    {
    }

    public byte GlobalBrightness
    {
        get => _globalBrightness;
        set => _globalBrightness = value;
    }

    public bool ShowSpeedLimiterPattern
    {
        get => _showSpeedLimiterPattern;
        set => _showSpeedLimiterPattern = value;
    }

    public override LedSettingsSRH[] ShiftLightSettings
    {
        get => _shiftLightSettings;
        set => _shiftLightSettings = value;
    }

    public ProRaceMicroLedSettings[] ProRaceMicroLedSettings
    {
        get => _proRaceMicroLedSettings;
        set => _proRaceMicroLedSettings = value;
    }

    /// <summary>
    /// When no evaluator is stored, it returns a new ProRaceMicroEvaluator bound to this object.
    /// </summary>
    internal override AbstractEvaluator GetEvaluator()
    {
        if (evaluator == null)
        {
            return new ProRaceMicroEvaluator(this);
        }

        return evaluator;
    }
}
