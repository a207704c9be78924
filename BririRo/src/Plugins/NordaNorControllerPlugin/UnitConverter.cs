/*
 * Converts data-item values between their native units and a chosen display unit. Convert goes
 * from the native unit to the display unit, and ConvertToNativeUnit goes back. The VoltageVolts
 * item accepts only Volts, and the temperature items accept only DegreeC or DegreeF; any other
 * unit throws. All other items return the value unchanged, whatever unit is given. Units supplies
 * the label strings that both methods compare against.
 */
using System.Diagnostics.CodeAnalysis;

using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal static class UnitConverter
    {
        /// <summary>
        /// Takes volts or degrees Celsius and returns the value in unit, e.g. 100 with DegreeF
        /// gives 212.
        /// </summary>
        internal static double Convert(DataItemsNordaNor dataItem, double value, string unit)
        {
            // The case lists here and in ConvertToNativeUnit must stay identical. If they differ,
            // converting a value and converting it back would not give the original value.
            switch (dataItem)
            {
                case DataItemsNordaNor.VoltageVolts:
                {
                    // The string == comparison is ordinal, so a null unit fails this test and
                    // throws as well.
                    if (unit == Units.Volts)
                    {
                        return value;
                    }

                    // Any unit other than Volts throws, including None.
                    throw new System.ArgumentOutOfRangeException(nameof(unit));
                }
                // Each temperature item needs its own case label here. A new temperature item left
                // out of this list falls to default and is returned unconverted.
                case DataItemsNordaNor.WaterTemp:
                case DataItemsNordaNor.OilTemp:
                case DataItemsNordaNor.AirTemp:
                case DataItemsNordaNor.RoadTemp:
                case DataItemsNordaNor.WheelFL_BrakeTemp:
                case DataItemsNordaNor.WheelFL_TempCenter:
                case DataItemsNordaNor.WheelFL_TempLeft:
                case DataItemsNordaNor.WheelFL_TempRight:
                case DataItemsNordaNor.WheelFR_BrakeTemp:
                case DataItemsNordaNor.WheelFR_TempCenter:
                case DataItemsNordaNor.WheelFR_TempLeft:
                case DataItemsNordaNor.WheelFR_TempRight:
                case DataItemsNordaNor.WheelRL_BrakeTemp:
                case DataItemsNordaNor.WheelRL_TempCenter:
                case DataItemsNordaNor.WheelRL_TempLeft:
                case DataItemsNordaNor.WheelRL_TempRight:
                case DataItemsNordaNor.WheelRR_BrakeTemp:
                case DataItemsNordaNor.WheelRR_TempCenter:
                case DataItemsNordaNor.WheelRR_TempLeft:
                case DataItemsNordaNor.WheelRR_TempRight:
                {
                    // A null unit matches neither case and reaches the throw below.
                    switch (unit)
                    {
                        case Units.DegreeC:
                            return value;
                        case Units.DegreeF:
                            // Worked example: 25 °C gives 25 * 1.8 + 32 = 77.
                            return value * 1.8 + 32;
                    }

                    // Only DegreeC and DegreeF are accepted for temperature; anything else throws.
                    throw new System.ArgumentOutOfRangeException(nameof(unit));
                }

                // Other items pass through unchanged whatever the unit.
                default:
                    return value;
            }

        }

        /// <summary>
        /// Inverse of Convert, e.g. 212 with DegreeF gives 100.
        /// </summary>
        internal static double ConvertToNativeUnit(DataItemsNordaNor dataItem, double value, string unit)
        {
            // Mirrors Convert's switch, item for item, so a value converted there and passed back
            // here returns to its native value.
            switch (dataItem)
            {
                case DataItemsNordaNor.VoltageVolts:
                {
                    if (unit == Units.Volts)
                    {
                        return value;
                    }

                    // Thrown for any unit other than Volts, including None and null, the same as
                    // in Convert.
                    throw new System.ArgumentOutOfRangeException(nameof(unit));
                }

                case DataItemsNordaNor.WaterTemp:
                case DataItemsNordaNor.OilTemp:
                case DataItemsNordaNor.AirTemp:
                case DataItemsNordaNor.RoadTemp:
                case DataItemsNordaNor.WheelFL_BrakeTemp:
                case DataItemsNordaNor.WheelFL_TempCenter:
                case DataItemsNordaNor.WheelFL_TempLeft:
                case DataItemsNordaNor.WheelFL_TempRight:
                case DataItemsNordaNor.WheelFR_BrakeTemp:
                case DataItemsNordaNor.WheelFR_TempCenter:
                case DataItemsNordaNor.WheelFR_TempLeft:
                case DataItemsNordaNor.WheelFR_TempRight:
                case DataItemsNordaNor.WheelRL_BrakeTemp:
                case DataItemsNordaNor.WheelRL_TempCenter:
                case DataItemsNordaNor.WheelRL_TempLeft:
                case DataItemsNordaNor.WheelRL_TempRight:
                case DataItemsNordaNor.WheelRR_BrakeTemp:
                case DataItemsNordaNor.WheelRR_TempCenter:
                case DataItemsNordaNor.WheelRR_TempLeft:
                case DataItemsNordaNor.WheelRR_TempRight:
                {
                    // As in Convert, the only accepted labels are the exact DegreeC and DegreeF
                    // strings.
                    switch (unit)
                    {
                        case Units.DegreeC:
                            return value;
                        case Units.DegreeF:
                            // Worked example: 77 °F gives (77 - 32) / 1.8 = 25. The 32 is
                            // subtracted before dividing, which reverses the order of Convert's
                            // steps.
                            return (value - 32) / 1.8;
                    }

                    throw new System.ArgumentOutOfRangeException(nameof(unit));
                }

                default:
                    // Items without a conversion are returned as they are, so they round-trip
                    // exactly.
                    return value;
            }

        }
    }

    /// <summary>
    /// Unit labels are compared by exact, case-sensitive string equality during conversion.
    /// </summary>
    public static class Units
    {
        /// <summary>
        /// None is a valid label but is not accepted for voltage or temperature items; passing it
        /// for those items throws.
        /// </summary>
        public const string None = "-";
        public const string Kmh = "Km/h";
        public const string Mph = "Mph";
        public const string Litres = "Litres";
        public const string Gallons = "Gallons";
        /// <summary>
        /// These labels include the degree sign. A caller must pass these constants, or strings
        /// equal to them character for character, to be accepted.
        /// </summary>
        public const string DegreeC = "°C";
        public const string DegreeF = "°F";
        public const string kPa = "kPa";
        public const string Bar = "Bar";
        public const string Psi = "Psi";
        public const string Perc = "%";
        public const string Rpm = "Rpm";
        public const string Km = "Km";
        public const string Miles = "Miles";
        public const string G = "G";
        public const string Volts = "Volts";
        public const string Kgh = "Kg/h";
    }
}
