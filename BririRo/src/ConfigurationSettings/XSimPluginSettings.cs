/*
 * Groups one XSimDataItemSettings entry per telemetry value (engine gauges, per-wheel pressure and
 * temperatures, lap and position data), so each value is configured on its own. No property has an
 * initializer, so each entry stays null until assigned or deserialized, and readers must allow for
 * that. Because each entry's ExtraSettings is typed as BaseExtraSettings, any entry can carry a
 * GearPositionExtraSettings.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class XSimPluginSettings
    {
        public XSimDataItemSettings GearIndicatorSettings { get; set; }
        public XSimDataItemSettings RpmSettings { get; set; }
        public XSimDataItemSettings SpeedSettings { get; set; }
        public XSimDataItemSettings FuelLitersSettings { get; set; }
        public XSimDataItemSettings WaterTempSettings { get; set; }
        public XSimDataItemSettings OilTempSettings { get; set; }
        public XSimDataItemSettings OilPressSettings { get; set; }
        public XSimDataItemSettings TurboPressSettings { get; set; }
        /// <summary>
        /// Each wheel has five entries in the same order: pressure, brake temperature, then left,
        /// centre and right tyre temperature; FL, FR, RL and RR repeat this pattern.
        /// </summary>
        public XSimDataItemSettings WheelFLPress { get; set; }
        public XSimDataItemSettings WheelFLBrakeTemp { get; set; }
        public XSimDataItemSettings WheelFLTempLeft { get; set; }
        public XSimDataItemSettings WheelFLTempCenter { get; set; }
        public XSimDataItemSettings WheelFLTempRight { get; set; }
        public XSimDataItemSettings WheelFRPress { get; set; }
        public XSimDataItemSettings WheelFRBrakeTemp { get; set; }
        public XSimDataItemSettings WheelFRTempLeft { get; set; }
        public XSimDataItemSettings WheelFRTempCenter { get; set; }
        public XSimDataItemSettings WheelFRTempRight { get; set; }
        public XSimDataItemSettings WheelRLPress { get; set; }
        public XSimDataItemSettings WheelRLBrakeTemp { get; set; }
        public XSimDataItemSettings WheelRLTempLeft { get; set; }
        public XSimDataItemSettings WheelRLTempCenter { get; set; }
        public XSimDataItemSettings WheelRLTempRight { get; set; }
        public XSimDataItemSettings WheelRRPress { get; set; }
        public XSimDataItemSettings WheelRRBrakeTemp { get; set; }
        public XSimDataItemSettings WheelRRTempLeft { get; set; }
        public XSimDataItemSettings WheelRRTempCenter { get; set; }
        public XSimDataItemSettings WheelRRTempRight { get; set; }
        /// <summary>
        /// Race-progress entries, configured with the same fields as the gauge entries above.
        /// </summary>
        public XSimDataItemSettings CurrentLapSettings { get; set; }
        public XSimDataItemSettings PositionSettings { get; set; }
        public XSimDataItemSettings CurrentLapTime { get; set; }
        public XSimDataItemSettings LastLapTime { get; set; }
        public XSimDataItemSettings BestLapTime { get; set; }
    }
}
