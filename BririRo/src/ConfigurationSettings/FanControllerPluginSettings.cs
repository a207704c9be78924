/*
 * Serializable settings for two kinds of fan controller, each kept under a serial number, plus the
 * code that turns game data into one PWM byte. Both kinds first get the speed in percent from
 * FanSpeed.Percent. That call may raise the adjusted maximum held in the controller's own field,
 * so the value carries over between Evaluate calls until ResetAdjustedMaxSpeedInMs sets it back.
 * Version 1 reads the PWM off a curve of points, while version 2 scales between a minimum and a
 * maximum PWM or uses a fixed one. Each Evaluate writes only buffer[1], so the buffer needs at
 * least two bytes.
 */
using System;
using System.Collections.Generic;

namespace BririRo.ConfigurationSettings
{
    #region FanControllerPluginSettings

    [Serializable]
    public class FanControllerPluginSettings
    {
        private Boolean enabled;
        private List<FanControllerSetting> controllersV1;
        private List<FanController2Settings> controllersV2;

        public Boolean Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public List<FanControllerSetting> ControllersV1 { get => controllersV1; set => controllersV1 = value; }

        public List<FanController2Settings> ControllersV2 { get => controllersV2; set => controllersV2 = value; }

        /// <summary>
        /// Both lists start empty rather than null, and the plugin starts off.
        /// </summary>
        internal static FanControllerPluginSettings CreateDefault() => new FanControllerPluginSettings { Enabled = false, ControllersV1 = new List<FanControllerSetting>(), ControllersV2 = new List<FanController2Settings>() };

        /// <summary>
        /// A new version 1 controller has an empty curve and a maximum speed of 0, so Percent gives
        /// 0 and Evaluate gives PWM 0.
        /// </summary>
        internal static FanControllerSetting CreateDefaultControllerVersion1(String serialNumber) => new FanControllerSetting { SerialNumber = serialNumber, SpeedSettings = new List<FanControllerSpeedSettings>() };

        /// <summary>
        /// Only the serial number is set: every PWM and speed field starts at 0, the flags at
        /// false, and ResetSpeedButton at null.
        /// </summary>
        internal static FanController2Settings CreateDefaultControllerVersion2(String serialNumber) => new FanController2Settings { SerialNumber = serialNumber };
    }

    #endregion

    #region FanControllerSetting

    [Serializable]
    public class FanControllerSetting
    {
        private String serialNumber;
        private List<FanControllerSpeedSettings> speedSettings;
        private ushort maxSpeedInUnits;
        /// <summary>
        /// No property exposes this field; FanSpeed.Percent raises it through ref while auto adjust
        /// is on.
        /// </summary>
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

        /// <summary>
        /// The highest speed seen counts no more: 100 % is MaxSpeedInMs again.
        /// </summary>
        internal void ResetAdjustedMaxSpeedInMs() => adjustedMaxSpeedInMs = maxSpeedInMs;

        /// <summary>
        /// Puts the PWM for the speed in buffer[1] (buffer[0] is left for the command): the speed
        /// in percent of the maximum speed, read along the curve of SpeedSettings (straight between
        /// its points, flat before the first and after the last; no points give 0).
        /// </summary>
        internal void Evaluate(Common.Data.IBririRoData data, byte[] buffer)
        {
            // Passing the field by ref lets Percent raise the adjusted maximum in place, so the
            // next call starts from the new value.
            double speedPerc = FanSpeed.Percent(data, maxSpeedInMs, autoAdjustMaxSpeed, ref adjustedMaxSpeedInMs);
            // Sorting a copy leaves the stored list in its own order, and a null list reads as no
            // points.
            var points = new List<FanControllerSpeedSettings>(speedSettings ?? new List<FanControllerSpeedSettings>());
            // CompareTo orders by SpeedPerc only, and List.Sort is unstable, so points with equal
            // SpeedPerc keep no set order.
            points.Sort();
            double pwm = 0;
            for (int index = 0; index < points.Count; index++)
            {
                var point = points[index];
                // The first point at or above the speed ends the search. With points (20 %, 50)
                // and (60 %, 150) and a speed of 40 %, the PWM is 50 + 100 * 20 / 40 = 100. At 10
                // % the first point is its own previous, so its PWM 50 holds flat.
                if (speedPerc <= point.SpeedPerc)
                {
                    var previous = index == 0 ? point : points[index - 1];
                    // Equal SpeedPerc at both ends would divide by zero, so the point's own PWM is
                    // used; this covers the first point and duplicate points.
                    pwm = point.SpeedPerc == previous.SpeedPerc ? point.Pwm
                        : previous.Pwm + (point.Pwm - previous.Pwm) * (speedPerc - previous.SpeedPerc) / (point.SpeedPerc - previous.SpeedPerc);
                    break;
                }
                // Past a point, its PWM holds, so a speed above the last point keeps the last PWM.
                pwm = point.Pwm;
            }
            // The value always lies between two byte PWMs, so the rounded result fits in 0 to 255.
            buffer[1] = (byte)Math.Round(pwm);
        }
    }

    /// <summary>
    /// The speed of the data (km/h) in percent of a maximum speed in m/s. With auto adjust the
    /// maximum grows to the highest speed seen.
    /// </summary>
    internal static class FanSpeed
    {
        internal static double Percent(Common.Data.IBririRoData data, ushort maxSpeedInMs, bool autoAdjustMaxSpeed, ref ushort adjustedMaxSpeedInMs)
        {
            // data.Speed is read as km/h, and dividing by 3.6 gives m/s: 72 km/h is 20 m/s.
            double speedInMs = data.Speed / 3.6;
            double maxSpeed = maxSpeedInMs;
            if (autoAdjustMaxSpeed)
            {
                // The adjusted maximum only grows, and only once the speed passes both maxima.
                // With a maximum of 20 m/s, 25.1 m/s sets it to 26, because it rounds up. The cap
                // keeps the ushort cast from wrapping.
                if (speedInMs > Math.Max(maxSpeedInMs, adjustedMaxSpeedInMs))
                    adjustedMaxSpeedInMs = (ushort)Math.Min(ushort.MaxValue, Math.Ceiling(speedInMs));
                // The set maximum stays the floor even when the adjusted one is lower, for example
                // 0 on a new controller.
                maxSpeed = Math.Max(maxSpeedInMs, adjustedMaxSpeedInMs);
            }
            // A maximum of 0 gives 0 instead of dividing by zero. Otherwise the result is clamped
            // to 0..100, so a speed above the maximum without auto adjust reads 100.
            return maxSpeed <= 0 ? 0 : Math.Max(0, Math.Min(100, speedInMs * 100 / maxSpeed));
        }
    }

    #endregion

    #region FanControllerSpeedSettings

    [Serializable]
    public class FanControllerSpeedSettings : IComparable<FanControllerSpeedSettings>
    {
        private byte speedPerc;
        private byte pwm;

        public byte SpeedPerc { get => speedPerc; set => speedPerc = value; }

        public byte Pwm { get => pwm; set => pwm = value; }

        public FanControllerSpeedSettings() { }

        public FanControllerSpeedSettings(byte speedPerc, byte pwm)
        {
            this.speedPerc = speedPerc;
            this.pwm = pwm;
        }

        /// <summary>
        /// PWM plays no part, so two points with the same SpeedPerc compare equal.
        /// </summary>
        public int CompareTo(FanControllerSpeedSettings other) => speedPerc.CompareTo(other.speedPerc);
    }

    #endregion

    #region FanController2Settings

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

        /// <summary>
        /// The highest speed seen counts no more: 100 % is MaxSpeedInMs again.
        /// </summary>
        internal void ResetAdjustedMaxSpeedInMs() => adjustedMaxSpeedInMs = maxSpeedInMs;

        /// <summary>
        /// Puts the PWM for the speed in buffer[1] (buffer[0] is left for the command): the fixed
        /// PWM when the fan runs at a fixed speed; else 0 below 5 km/h unless the fan runs there
        /// too, and otherwise from the minimum to the maximum PWM along the speed in percent of
        /// the maximum speed.
        /// </summary>
        internal void Evaluate(Common.Data.IBririRoData data, byte[] buffer)
        {
            double speedPerc = FanSpeed.Percent(data, maxSpeedInMs, autoAdjustMaxSpeed, ref adjustedMaxSpeedInMs);
            // A fixed speed wins over the 5 km/h rule and ignores the speed, though Percent has
            // already run and may have raised the adjusted maximum.
            if (runAtFixedSpeed)
                buffer[1] = fixedSpeedPwm;
            else if (data.Speed < 5 && !runFanBelow5Kmh)
                buffer[1] = 0;
            else
                buffer[1] = (byte)Math.Round(minimumSpeedPwm + (maximumSpeedPwm - minimumSpeedPwm) * speedPerc / 100);
        }
    }

    #endregion

    #region FanControllerButton

    [Serializable]
    public class FanControllerButton
    {
        private int serialNumber;
        private int buttonNumber;

        public Int32 SerialNumber { get => serialNumber; set => serialNumber = value; }

        public Int32 ButtonNumber { get => buttonNumber; set => buttonNumber = value; }

        /// <summary>
        /// Both the serial number and the button number must be equal.
        /// </summary>
        internal bool Match(int serialNumber, int buttonNumber) => this.serialNumber == serialNumber && this.buttonNumber == buttonNumber;
    }

    #endregion
}
