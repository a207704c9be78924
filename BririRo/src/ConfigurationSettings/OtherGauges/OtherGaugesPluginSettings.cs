/*
 * Holds the saved settings of the gauge plugin: an on/off switch and a list of per-controller
 * settings, plus plain value holders for relays, a rev counter, small gauges and a speedometer,
 * and a set of unit labels. The classes only store data, through field-backed properties with no
 * checks, so whatever a caller or deserializer sets is kept as given. CreateDefault gives a
 * disabled plugin with an empty, non-null controller list. CreateOtherGaugesController builds one
 * controller's settings from its product id and sets its serial number. GetValueOf looks up speed
 * calibration points by quarter of the dial.
 */
using System.Collections.Generic;
using BririRo.Common.UsbLibrary;

namespace BririRo.ConfigurationSettings.OtherGauges
{
    /// <summary>
    /// Top level of the plugin's settings; a public parameterless constructor and public read/write
    /// properties let it be rebuilt from stored data.
    /// </summary>
    [System.Serializable]
    public class OtherGaugesPluginSettings
    {
        private bool enabled;
        /// <summary>
        /// Null after the bare constructor; CreateDefault gives a new, empty list.
        /// </summary>
        private List<OtherGaugesControllerSettings> otherGaugesControllers;

        public OtherGaugesPluginSettings() { }

        public bool Enabled
        {
            get
            {
                return enabled;
            } set
            {
                this.enabled = value;
            }
        }

        public List<OtherGaugesControllerSettings> OtherGaugesControllers
        {
            get
            {
                return this.otherGaugesControllers;
            }
            set
            {
                this.otherGaugesControllers = value;
            }
        }

        /// <summary>
        /// Returns the same list object as OtherGaugesControllers, not a copy, so a change through
        /// one name shows through the other; JsonIgnore keeps Json.NET from writing the list a
        /// second time under this name.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<OtherGaugesControllerSettings> OtherGaugesControllerSettings => this.otherGaugesControllers;

        /// <summary>
        /// The gauge devices the USB stack has handed the plugin; kept while the program runs, not saved.
        /// </summary>
        internal IList<SpecifiedDevice> OtherGaugesDevices { get; set; } = new List<SpecifiedDevice>();

        /// <summary>
        /// Builds the settings used when none exist yet, with an empty controller list.
        /// </summary>
        internal static OtherGaugesPluginSettings CreateDefault()
        {
            OtherGaugesPluginSettings settings = new OtherGaugesPluginSettings();
            settings.Enabled = false;
            // A non-null list lets callers add controllers straight away without a null check.
            settings.OtherGaugesControllers = new List<OtherGaugesControllerSettings>();

            return settings;
        }

        /// <summary>
        /// Builds settings for one controller but does not add them to OtherGaugesControllers; the
        /// caller must do that.
        /// </summary>
        internal static OtherGaugesControllerSettings CreateOtherGaugesController(string serialNumber, int productId)
        {
            // Qualified with the namespace because inside this class the bare name binds to the
            // OtherGaugesControllerSettings property (a List), not to the type, and that would not
            // compile.
            OtherGaugesControllerSettings settings = OtherGauges.OtherGaugesControllerSettings.CreateInstance(productId);
            settings.SerialNumber = serialNumber;
            return settings;
        }
    }


    /// <summary>
    /// Two independent relay flags; both are false after construction.
    /// </summary>
    [System.Serializable]
    public class RelaySettings
    {
        private bool switchOnOffWithBririRo;
        private bool switchOnOffWithSimulator;

        public RelaySettings()
        {

        }

        public bool SwitchOnOffWithBririRo
        {
            get
            {
                return switchOnOffWithBririRo;
            }
            set
            {
                switchOnOffWithBririRo = value;
            }
        }

        public bool SwitchOnOffWithSimulator
        {
            get
            {
                return switchOnOffWithSimulator;
            }
            set
            {
                switchOnOffWithSimulator = value;
            }
        }
    }

    /// <summary>
    /// Rev counter calibration: TimerValues holds points of the curve, and MaxRpm is a ushort, so
    /// it can only hold 0 to 65535.
    /// </summary>
    [System.Serializable]
    public class RevCounterSettings
    {
        private bool enabled;
        /// <summary>
        /// Null after the bare constructor; nothing here orders the entries or checks that their
        /// percentages differ.
        /// </summary>
        private RevCounterSettingsValue[] timerValues;
        private ushort maxRpm;

        public RevCounterSettings()
        { }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        public RevCounterSettingsValue[] TimerValues
        {
            get
            {
                return this.timerValues;
            }
            set
            {
                this.timerValues = value;
            }
        }

        public ushort MaxRpm
        {
            get
            {
                return this.maxRpm;
            }
            set
            {
                this.maxRpm = value;
            }

        }
    }

    /// <summary>
    /// One point of the rev counter curve. Percentage is a byte, so it can hold 0 to 255, and
    /// nothing limits it to 100.
    /// </summary>
    [System.Serializable]
    public class RevCounterSettingsValue
    {
        private byte percentage;
        private ushort timerValue;
        private ushort ppm;

        public RevCounterSettingsValue()
        { }

        /// <summary>
        /// Leaves Ppm at 0; set it through the property when it is known.
        /// </summary>
        public RevCounterSettingsValue(byte percentage, ushort timerValue)
        {
            this.percentage = percentage;
            this.timerValue = timerValue;
        }

        public byte Percentage
        {
            get
            {
                return this.percentage;
            }
            set
            {
                this.percentage = value;
            }
        }
        public ushort TimerValue
        {
            get
            {
                return this.timerValue;
            }
            set
            {
                this.timerValue = value;
            }
        }
        public ushort Ppm
        {
            get
            {
                return this.ppm;
            }
            set
            {
                this.ppm = value;
            }
        }


    }

    /// <summary>
    /// Small gauge calibration: five ushort values for the 0, 25, 50, 75 and 100 % marks, the data
    /// item shown, a unit label, and two min/max ranges, one for displayed and one for native
    /// values. The class only stores these values: it neither converts between the ranges nor
    /// checks that the marks rise.
    /// </summary>
    [System.Serializable]
    public class SmallGaugeSettings
    {
        private bool enabled;
        private ushort perc0Value;
        private ushort perc25value;
        private ushort perc50Value;
        private ushort perc75Value;
        private ushort perc100Value;
        private DataItem data;
        private string unit;
        private double minValueDisplayedValue;
        private double maxValueDisplayedValue;
        private double minvalueNativeValue;
        private double maxValueNativeValue;

        public SmallGaugeSettings()
        { }
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        public ushort Perc0Value
        {
            get
            {
                return this.perc0Value;
            }
            set
            {
                this.perc0Value = value;
            }
        }
        public ushort Perc25Value
        {
            get
            {
                return this.perc25value;
            }
            set
            {
                this.perc25value = value;
            }
        }
        public ushort Perc50Value
        {
            get
            {
                return this.perc50Value;
            }
            set
            {
                this.perc50Value = value;
            }
        }
        public ushort Perc75Value
        {
            get
            {
                return this.perc75Value;
            }
            set
            {
                this.perc75Value = value;
            }
        }
        public ushort Perc100Value
        {
            get
            {
                return this.perc100Value;
            }
            set
            {
                this.perc100Value = value;
            }
        }
        public DataItem Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
        public string Unit
        {
            get
            {
                return unit;
            }
            set
            {
                this.unit = value;
            }
        }
        public double MinValueDisplayedValue
        {
            get
            {
                return minValueDisplayedValue;
            }
            set
            {
                this.minValueDisplayedValue = value;
            }
        }
        public double MaxValueDisplayedValue
        {
            get
            {
                return maxValueDisplayedValue;
            }
            set
            {
                this.maxValueDisplayedValue = value;
            }
        }
        public double MinValueNativeValue
        {
            get
            {
                return minvalueNativeValue;
            }
            set
            {
                this.minvalueNativeValue = value;
            }
        }
        public double MaxValueNativeValue
        {
            get
            {
                return maxValueNativeValue;
            }
            set
            {
                this.maxValueNativeValue = value;
            }
        }
    }

    /// <summary>
    /// Speedometer calibration: MaxSpeed as a ushort and MaxSpeedMs as a double, a km/h flag, and
    /// the pulse rates at points of the dial in Values.
    /// </summary>
    [System.Serializable]
    public class SpeedSettings
    {
        private bool enabled;
        private ushort maxSpeed;
        private double maxSpeedMs;
        private bool unitKmh;
        /// <summary>
        /// Null after the bare constructor; GetValueOf treats null as empty.
        /// </summary>
        private SpeedSettingsValue[] values;

        public SpeedSettings() { }
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        public ushort MaxSpeed
        {
            get
            {
                return this.maxSpeed;
            }
            set
            {
                this.maxSpeed = value;
            }
        }

        public double MaxSpeedMs
        {
            get
            {
                return this.maxSpeedMs;
            }
            set
            {
                this.maxSpeedMs = value;
            }
        }


        public bool UnitKmh
        {
            get
            {
                return this.unitKmh;
            }
            set
            {
                this.unitKmh = value;
            }
        }
        public SpeedSettingsValue[] Values
        {
            get
            {
                return this.values;
            }
            set
            {
                this.values = value;
            }
        }

        /// <summary>
        /// The pulse rate of a quarter of the dial (step 1 is 25 %, 4 is 100 %), 0 when it is not set.
        /// </summary>
        public int GetValueOf(byte step)
        {
            // A null Values array is read as empty, so the method returns 0 instead of throwing.
            foreach (SpeedSettingsValue value in this.values ?? new SpeedSettingsValue[0])
            {
                // step * 25 is computed as an int, so step 2 looks for Percentage 50 and step 4
                // for 100. Step 0 matches a 0 % entry. A step of 11 or more asks for 275 or more,
                // which no byte can hold, so the result is 0. If percentages repeat, the first
                // matching entry wins.
                if (value.Percentage == step * 25)
                    return value.PPM;
            }
            return 0;
        }

    }

    /// <summary>
    /// One speed calibration point. Its pulse rate is an int, while RevCounterSettingsValue keeps
    /// its rate as a ushort.
    /// </summary>
    [System.Serializable]
    public class SpeedSettingsValue
    {
        private byte percentage;
        private int ppm;

        public SpeedSettingsValue()
        { }

        /// <summary>
        /// The second argument is stored as PPM.
        /// </summary>
        public SpeedSettingsValue(byte percentage, int value)
        {
            this.percentage = percentage;
            this.ppm = value;
        }

        public byte Percentage
        {
            get
            {
                return this.percentage;
            }
            set
            {
                this.percentage = value;
            }
        }
        public int PPM
        {
            get
            {
                return this.ppm;
            }
            set
            {
                this.ppm = value;
            }
        }


    }

    /// <summary>
    /// Unit label strings for temperature, volume, percentage and pressure readings.
    /// </summary>
    internal static class Units
    {
        public const string DegreeC = "°C";
        public const string DegreeF = "°F";
        public const string Litres = "Litres";
        public const string Gallons = "Gallons";
        public const string Perc = "%";
        public const string kPa = "kPa";
        public const string Bar = "Bar";
        public const string Psi = "Psi";
    }
}
