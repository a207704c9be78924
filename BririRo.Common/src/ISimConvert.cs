/*
 * Unit conversions for temperature, volume, speed, rotation, pressure and distance, all taking and
 * returning double so callers can chain them.
 */
namespace BririRo.Common
{
	internal interface ISimConvert
	{
		double CelsiusToKelvin(double celsius);

		double FahrenheitToKelvin(double fahrenheit);

		double GallonsToLitres(double gallons);

		double KelvinToCelsius(double kelvin);

		double KelvinToFahrenheit(double kelvin);

		double KmhToMS(double kmh);

		double LitresToGallons(double litres);

		double MphToMS(double mph);

		double MSToKmh(double ms);

		double MSToMph(double ms);

		/// <summary>
		/// The standard relation for this pair is rpm = rad/s × 60 / (2π), so 100 rad/s is about
		/// 955 rpm.
		/// </summary>
		double RadsPerSecToRevPerMin(double radps);

		double BarToPsi(double bars);

		double BarToKiloPascal(double bars);

		double PsiToBar(double psi);

		double PsiToKiloPascal(double psi);

		double KiloPascalToBar(double kPa);

		double KiloPascalToPsi(double kPa);

		double KmToMiles(double km);

		double MilesToKm(double miles);
	}
}
