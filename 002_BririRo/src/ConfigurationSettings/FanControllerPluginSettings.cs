using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings
{
    #region FanControllerPluginSettings

    /// <summary>
    /// Marked [Serializable], so runtime binary serialization stores the private fields. Renaming
    /// or retyping one changes the stored shape.
    /// </summary>
    [Serializable]
    public class FanControllerPluginSettings
    {
        private Boolean enabled;
        /// <summary>
        /// Two lists are kept side by side, one per controller settings type, and each type has its
        /// own default factory below.
        /// </summary>
        private List<FanControllerSetting> controllersV1;
        private List<FanController2Settings> controllersV2;

        public Boolean Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public List<FanControllerSetting> ControllersV1 { get => controllersV1; set => controllersV1 = value; }

        public List<FanController2Settings> ControllersV2 { get => controllersV2; set => controllersV2 = value; }

        internal static FanControllerPluginSettings CreateDefault() => new FanControllerPluginSettings { Enabled = false, ControllersV1 = new List<FanControllerSetting>(), ControllersV2 = new List<FanController2Settings>() };

        internal static FanControllerSetting CreateDefaultControllerVersion1(String serialNumber) => null;

        internal static FanController2Settings CreateDefaultControllerVersion2(String serialNumber) => null;
    }

    #endregion

    #region FanControllerSetting

    /// <summary>
    /// Settings for one fan controller keyed by serial number. Its speed curve is a list of
    /// FanControllerSpeedSettings points.
    /// </summary>
    [Serializable]
    public class FanControllerSetting
    {
        private String serialNumber;
        private List<FanControllerSpeedSettings> speedSettings;
        /// <summary>
        /// A ushort holds 0–65535, so no maximum speed can exceed 65535 in either unit.
        /// </summary>
        private ushort maxSpeedInUnits;
        private ushort adjustedMaxSpeedInMs;
        private ushort maxSpeedInMs;
        private bool autoAdjustMaxSpeed;
        private Boolean unitKmh;

        public String SerialNumber { get => serialNumber; set => serialNumber = value; }

        public List<FanControllerSpeedSettings> SpeedSettings { get => speedSettings; set => speedSettings = value; }

        public ushort MaxSpeedInUnits { get => maxSpeedInUnits; set => maxSpeedInUnits = value; }

        public ushort MaxSpeedInMs { get => maxSpeedInMs; set => maxSpeedInMs = value; }

        public bool AutoAdjustMaxSpeed { get => autoAdjustMaxSpeed; set => autoAdjustMaxSpeed = value; }

        public Boolean UnitKmh { get => unitKmh; set => unitKmh = value; }

        internal void ResetAdjustedMaxSpeedInMs() { }

        internal void Evaluate(Common.Data.IBririRoData data, byte[] buffer) { }
    }

    #endregion

    #region FanControllerSpeedSettings

    /// <summary>
    /// One point of a speed-to-power curve. Both values are bytes, limited to 0–255. IComparable
    /// lets a List of points be ordered with List.Sort() without a supplied comparer.
    /// </summary>
    [Serializable]
    public class FanControllerSpeedSettings : IComparable<FanControllerSpeedSettings>
    {
        private byte speedPerc;
        private byte pwm;

        public byte SpeedPerc { get => speedPerc; set => speedPerc = value; }

        public byte Pwm { get => pwm; set => pwm = value; }

        public FanControllerSpeedSettings() { }

        public FanControllerSpeedSettings(byte speedPerc, byte pwm) { }

        public int CompareTo(FanControllerSpeedSettings other) => 0;
    }

    #endregion

    #region FanController2Settings

    /// <summary>
    /// Controller settings with a reset button, minimum and maximum PWM bounds and an optional
    /// fixed PWM. Every PWM value is a byte, 0–255.
    /// </summary>
    [Serializable]
    public class FanController2Settings
    {
        private FanControllerButton resetSpeedButton;
        private String serialNumber;
        private byte minimumSpeedPwm;
        private byte maximumSpeedPwm;
        private bool runAtFixedSpeed;
        private byte fixedSpeedPwm;
        private ushort maxSpeedInUnits;
        private bool autoAdjustMaxSpeed;
        private ushort adjustedMaxSpeedInMs;
        private ushort maxSpeedInMs;
        private bool unitKmh;
        private bool runFanBelow5Kmh;

        public FanControllerButton ResetSpeedButton { get => resetSpeedButton; set => resetSpeedButton = value; }

        public String SerialNumber { get => serialNumber; set => serialNumber = value; }

        public byte MinimimSpeedPwm { get => minimumSpeedPwm; set => minimumSpeedPwm = value; }

        public byte MaximumSpeedPwm { get => maximumSpeedPwm; set => maximumSpeedPwm = value; }

        public bool RunAtFixedSpeed { get => runAtFixedSpeed; set => runAtFixedSpeed = value; }

        public byte FixedSpeedPwm { get => fixedSpeedPwm; set => fixedSpeedPwm = value; }

        public ushort MaxSpeedInUnits { get => maxSpeedInUnits; set => maxSpeedInUnits = value; }

        public bool AutoAdjustMaxSpeed { get => autoAdjustMaxSpeed; set => autoAdjustMaxSpeed = value; }

        public ushort MaxSpeedInMs { get => maxSpeedInMs; set => maxSpeedInMs = value; }

        public bool UnitKmh { get => unitKmh; set => unitKmh = value; }

        public bool RunFanBelow5Kmh { get => runFanBelow5Kmh; set => runFanBelow5Kmh = value; }

        internal void ResetAdjustedMaxSpeedInMs() { }

        internal void Evaluate(Common.Data.IBririRoData data, byte[] buffer) { }
    }

    #endregion

    #region FanControllerButton

    /// <summary>
    /// Identifies a button by the serial number of its device and its number on that device.
    /// </summary>
    [Serializable]
    public class FanControllerButton
    {
        private int serialNumber;
        private int buttonNumber;

        public Int32 SerialNumber { get => serialNumber; set => serialNumber = value; }

        public Int32 ButtonNumber { get => buttonNumber; set => buttonNumber = value; }

        internal bool Match(int serialNumber, int buttonNumber) => true;
    }

    #endregion
}
