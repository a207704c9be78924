using BririRo.ConfigurationSettings.SimracingHardware;

namespace BririRo.Plugins.SimracingHardware
{
    /// <summary>
    /// The ProRace4: the ProRace5's displays, gear digit and LEDs, read from ProRace4Settings.
    /// </summary>
    internal class ProRace4Evaluator : ProRace5Evaluator
    {
        private readonly ProRace4Settings wds;

        public ProRace4Evaluator(ProRace4Settings wds)
        {
            this.wds = wds;
        }

        protected override ProRaceDisplayedDataItem[] LeftDisplayItems => wds.LeftDisplayItems;

        protected override ProRaceDisplayedDataItem[] RightDisplayItems => wds.RightDisplayItems;

        protected override LedSettingsSRH[] ShiftLightSettings => wds.ShiftLightSettings;

        protected override LedSettingsSRH[] OtherLedsSettings => wds.OtherLedsSettings;

        protected override bool ShowSpeedLimiterPattern => wds.ShowSpeedLimiterPattern;

        protected override bool ShowDescriptionOnDataChanges => wds.ShowDescriptionOnDataChanges;

        protected override int PagingButton(int serialNumber, int buttonNumber)
        {
            return wds.LeftDisplayPrevButton?.Match(serialNumber, buttonNumber) == true ? 0
                : wds.LeftDisplayNextButton?.Match(serialNumber, buttonNumber) == true ? 1
                : wds.RightDisplayPrevButton?.Match(serialNumber, buttonNumber) == true ? 2
                : wds.RightDisplayNextButton?.Match(serialNumber, buttonNumber) == true ? 3
                : -1;
        }
    }
}
