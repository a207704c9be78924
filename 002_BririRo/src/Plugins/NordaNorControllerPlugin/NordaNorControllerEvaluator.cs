using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.Data;
using BririRo.Common.Framework.Keys;
using System.Diagnostics.CodeAnalysis;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// Evaluates the single display group picked by the Device and Display button data items.
    /// </summary>
    internal class NordaNorControllerEvaluator : AbstractNordaNorControllerEvaluator
    {
        byte[] lastSentSegments;
        byte[] lastSentBlinkSlow;
        byte[] lastSentBlinkNorm;
        byte[] lastSentBlinkFast;

        /// <summary>
        /// The arrays returned last are kept and reused for any output an evaluator leaves null.
        /// </summary>
        public override void Evaluate(AbstractNordaNorControllerSettings abstractSettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            var devices = ((NordaNorControllerPluginSettings)abstractSettings).GetSortedDevicesList();

            // Device and display are matched by data item against the current button selections.
            var deviceIndex = devices.FindIndex(device => device.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Device));
            var displayIndex = devices[deviceIndex].DisplayGroups.FindIndex(display => display.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Display));

            var settings = (DisplayGroupSettingsNordaNor) devices[deviceIndex].DisplayGroups[displayIndex];
            // GetEvaluator is generic, so reflection closes it over the runtime settings type;
            // typeof(T) then matches the dictionary key exactly.
            AdvanceSettingsEvaluator evaluator = (AdvanceSettingsEvaluator)typeof(EvaluatorsService)
                .GetMethod(nameof(EvaluatorsService.GetEvaluator))
                .MakeGenericMethod(settings.GetType())
                .Invoke(null, null);

            // With no evaluator the previous arrays are resent; before the first successful
            // evaluation they are null.
            if (evaluator == null)
            {
                segments = lastSentSegments;
                blinkSlow = lastSentBlinkSlow;
                blinkNorm = lastSentBlinkNorm;
                blinkFast = lastSentBlinkFast;
                return;
            }

            evaluator.Evaluate(settings, data, out byte[] s, out byte[] bs, out byte[] bhn, out byte[] bf);
            
            // Each null output falls back separately, so an evaluator can update segments alone
            // and keep earlier blink masks.
            segments = s ?? lastSentSegments;

            blinkSlow = bs ?? lastSentBlinkSlow;
            blinkNorm = bhn ?? lastSentBlinkNorm;
            blinkFast = bf ?? lastSentBlinkFast;

            // The stored references are the returned arrays themselves, not copies.
            lastSentSegments = segments;
            lastSentBlinkSlow = blinkSlow;
            lastSentBlinkNorm = blinkNorm;
            lastSentBlinkFast = blinkFast;
        }

        public override void EvaluateButtonPress(AbstractNordaNorControllerSettings abstractSettings, ButtonData buttonData,
            out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            //skip
            segments = new byte[] { };
            // Button presses yield empty arrays, not null.
            blinkSlow = new byte[] { };
            blinkNorm = new byte[] { };
            blinkFast = new byte[] { };
        }

        public override void ClearBuffer()
        {

        }

        /// <summary>
        /// Segments come from the display group's own initial state; all blink masks start zeroed.
        /// </summary>
        public override void EvaluateLedsInitialState(AbstractNordaNorControllerSettings abstractSettings, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            var pluginSettings = ((NordaNorControllerPluginSettings) abstractSettings);
            var devices = pluginSettings.GetSortedDevicesList();

            var deviceIndex = devices.FindIndex(device => device.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Device));
            var displayIndex = devices[deviceIndex].DisplayGroups.FindIndex(display => display.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Display));
            var settings = (DisplayGroupSettingsNordaNor)devices[deviceIndex].DisplayGroups[displayIndex];

            segments = settings.GetSegmentsInitialState();
            blinkSlow = new byte[Consts.NumberOfLeds];
            blinkNorm = new byte[Consts.NumberOfLeds];
            blinkFast = new byte[Consts.NumberOfLeds];

        }
    }

    /// <summary>
    /// Same flow for NordaNorNoButtonsPluginSettings. Selection still reads the button data items
    /// through NordaNorControllerPluginSettings.GetDataItem.
    /// </summary>
    internal class NordaNorNoButtonsControllerEvaluator : AbstractNordaNorControllerEvaluator
    {
        byte[] lastSentSegments;
        byte[] lastSentBlinkSlow;
        byte[] lastSentBlinkNorm;
        byte[] lastSentBlinkFast;

        /// <summary>
        /// The arrays returned last are kept and reused for any output an evaluator leaves null.
        /// </summary>
        public override void Evaluate(AbstractNordaNorControllerSettings abstractSettings, IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            var devices = ((NordaNorNoButtonsPluginSettings)abstractSettings).GetSortedDevicesList();

            var deviceIndex = devices.FindIndex(device => device.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Device));
            var displayIndex = devices[deviceIndex].DisplayGroups.FindIndex(display => display.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Display));

            var settings = (DisplayGroupSettingsNordaNor)devices[deviceIndex].DisplayGroups[displayIndex];
            AdvanceSettingsEvaluator evaluator = (AdvanceSettingsEvaluator)typeof(EvaluatorsService)
                .GetMethod(nameof(EvaluatorsService.GetEvaluator))
                .MakeGenericMethod(settings.GetType())
                .Invoke(null, null);

            // With no evaluator the previous arrays are resent; before the first successful
            // evaluation they are null.
            if (evaluator == null)
            {
                segments = lastSentSegments;
                blinkSlow = lastSentBlinkSlow;
                blinkNorm = lastSentBlinkNorm;
                blinkFast = lastSentBlinkFast;
                return;
            }

            evaluator.Evaluate(settings, data, out byte[] s, out byte[] bs, out byte[] bhn, out byte[] bf);


            segments = s ?? lastSentSegments;

            blinkSlow = bs ?? lastSentBlinkSlow;
            blinkNorm = bhn ?? lastSentBlinkNorm;
            blinkFast = bf ?? lastSentBlinkFast;

            lastSentSegments = segments;
            lastSentBlinkSlow = blinkSlow;
            lastSentBlinkNorm = blinkNorm;
            lastSentBlinkFast = blinkFast;
        }

        public override void EvaluateButtonPress(AbstractNordaNorControllerSettings abstractSettings, ButtonData buttonData,
            out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            //skip
            segments = new byte[] { };
            // Button presses yield empty arrays, not null.
            blinkSlow = new byte[] { };
            blinkNorm = new byte[] { };
            blinkFast = new byte[] { };
        }

        public override void ClearBuffer()
        {

        }

        /// <summary>
        /// Segments come from the display group's initial state; blink masks start zeroed.
        /// </summary>
        public override void EvaluateLedsInitialState(AbstractNordaNorControllerSettings abstractSettings, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            var pluginSettings = ((NordaNorNoButtonsPluginSettings)abstractSettings);
            var devices = pluginSettings.GetSortedDevicesList();

            var deviceIndex = devices.FindIndex(device => device.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Device));
            var displayIndex = devices[deviceIndex].DisplayGroups.FindIndex(display => display.DataItem == NordaNorControllerPluginSettings.GetDataItem(ButtonsIdentifires.Display));
            var settings = (DisplayGroupSettingsNordaNor)devices[deviceIndex].DisplayGroups[displayIndex];

            segments = settings.GetSegmentsInitialState();
            blinkSlow = new byte[Consts.NumberOfLeds];
            blinkNorm = new byte[Consts.NumberOfLeds];
            blinkFast = new byte[Consts.NumberOfLeds];
        }
    }
}
