using BririRo.Common;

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
    }
}
