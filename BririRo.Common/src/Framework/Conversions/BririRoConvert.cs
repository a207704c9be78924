using BririRo.Common;
using System.Globalization;

namespace BririRo.Framework.Conversions
{
    /// <summary>
    /// The program's unit conversions (ISimConvert), shared through Instance.
    /// </summary>
    internal class BririRoConvert : ISimConvert
    {
        private const double KelvinOffset = 273.15;
        private const double LitresPerGallon = 3.785411784;
        private const double MetresPerMile = 1609.344;
        private const double PsiPerBar = 14.503773773;

        public static BririRoConvert Instance { get; } = new BririRoConvert();

        public double CelsiusToKelvin(double celsius) => celsius + KelvinOffset;

        public double FahrenheitToKelvin(double fahrenheit) => (fahrenheit - 32) * 5 / 9 + KelvinOffset;

        public double GallonsToLitres(double gallons) => gallons * LitresPerGallon;

        public double KelvinToCelsius(double kelvin) => kelvin - KelvinOffset;

        public double KelvinToFahrenheit(double kelvin) => (kelvin - KelvinOffset) * 9 / 5 + 32;

        public double KmhToMS(double kmh) => kmh / 3.6;

        public double LitresToGallons(double litres) => litres / LitresPerGallon;

        public double MphToMS(double mph) => mph * MetresPerMile / 3600;

        public double MSToKmh(double ms) => ms * 3.6;

        public double MSToMph(double ms) => ms * 3600 / MetresPerMile;

        public double RadsPerSecToRevPerMin(double radps) => radps * 60 / (2 * System.Math.PI);

        public double BarToPsi(double bars) => bars * PsiPerBar;

        public double BarToKiloPascal(double bars) => bars * 100;

        public double PsiToBar(double psi) => psi / PsiPerBar;

        public double PsiToKiloPascal(double psi) => psi / PsiPerBar * 100;

        public double KiloPascalToBar(double kPa) => kPa / 100;

        public double KiloPascalToPsi(double kPa) => kPa / 100 * PsiPerBar;

        public double KmToMiles(double km) => km * 1000 / MetresPerMile;

        public double MilesToKm(double miles) => miles * MetresPerMile / 1000;

        /// <summary>
        /// A value of the given data key in its own unit, with the given number of decimals; the caller adds the unit.
        /// </summary>
        public string GetConvertedValue(string key, double v, int decimals) => ConvertValue(v, null, decimals);

        /// <summary>
        /// A value of the given data key in the metric or imperial unit of that key, with the unit: Kelvin (mTyreTemp)
        /// and Celsius (mCoolantTemp) as °C/°F, bar (TyrePress) as bar/psi, litres (mFuelLevel) as l/gal, m/s
        /// (mSpeedMS) as km/h/mph, metres (mCarDist) as km/mi.
        /// </summary>
        public string GetConvertedValue(bool metric, string key, double v)
        {
            switch (key)
            {
                case "mTyreTemp":
                    return metric ? ConvertValue(KelvinToCelsius(v), "°C", 1) : ConvertValue(KelvinToFahrenheit(v), "°F", 1);
                case "mCoolantTemp":
                    return GetConvertedValue(metric, "mTyreTemp", CelsiusToKelvin(v));
                case "TyrePress":
                    return metric ? ConvertValue(v, "bar", 2) : ConvertValue(BarToPsi(v), "psi", 1);
                case "mFuelLevel":
                    return metric ? ConvertValue(v, "l", 2) : ConvertValue(LitresToGallons(v), "gal", 2);
                case "mSpeedMS":
                    return metric ? ConvertValue(MSToKmh(v), "km/h", 0) : ConvertValue(MSToMph(v), "mph", 0);
                case "mCarDist":
                    return metric ? ConvertValue(v / 1000, "km", 3) : ConvertValue(KmToMiles(v / 1000), "mi", 3);
                default:
                    return ConvertValue(v, null, 2);
            }
        }

        /// <summary>
        /// The value with the given number of decimals (a point as separator), then the unit after a space unless it is blank.
        /// </summary>
        public string ConvertValue(double v, string unit, int decimals)
        {
            string text = v.ToString("F" + decimals, CultureInfo.InvariantCulture);
            return string.IsNullOrWhiteSpace(unit) ? text : text + " " + unit;
        }
    }
}
