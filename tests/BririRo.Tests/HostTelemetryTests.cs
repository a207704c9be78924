/*
 * Checks the telemetry catalog against a fake input plugin's fixed values, formatted in metric and
 * imperial units, and the lap-time formatter's rounding. It also shows that times never set are
 * shown as dashes. The first test finds sensors by label, then writes raw keys into the shared
 * data to show which sensor reads which value.
 */
using BririRo.Framework.SharedMemory;
using BririRo.UserControls;
using System.Linq;
using Xunit;

namespace BririRo.Tests
{
    public class HostTelemetryTests
    {
        private class LapInput : Fakes.InputPlugin
        {
            public override int CurrentLap => 7;
            public override double CurrentLapTime => 83.4567;
            public override double BestLapTime => 80;
            public override double Speed => 180;
            public override double AirTempCelsius => 25;
        }

        /// <summary>
        /// 180 km/h is about 111.85 mph, shown as 112; 25 °C is 25 × 9 / 5 + 32 = 77 °F, shown to
        /// one decimal.
        /// </summary>
        [Theory]
        [InlineData(true, "180 km/h", "25.0 °C")]
        [InlineData(false, "112 mph", "77.0 °F")]
        public void TheCatalogShowsTheActiveSimulatorsDataInTheChosenUnits(bool metric, string speed, string airTemperature)
        {
            var context = new TelemetryContext { Data = SharedBririRoData.From(new LapInput()), Units = metric ? UnitSystem.Metric : UnitSystem.Imperial };
            var sensors = TelemetryCatalog.Build().SelectMany(s => s.Sensors).ToList();
            string Text(string label) => sensors.First(f => f.Label == label).Format(context);
            Assert.Equal("7", Text("Lap"));
            Assert.Equal("1:23.457", Text("Lap time"));
            Assert.Equal(speed, Text("Forward speed"));
            Assert.Equal(airTemperature, Text("Air temperature"));
            // The leader's best lap and the player's own sectors have values of their own, not the player's best lap or the leader's sectors.
            context.Data.Set("mBestLeaderSector1TimeOutput", 30.5);
            // The 80 s best lap shows as 1:20.000, the times never set show dashes, and only the
            // leader's sector 1 shows the 30.5 s just set.
            Assert.Equal(new[] { "1:20.000", "--:--.---", "--:--.---", "--:--.---", "0:30.500" }, new[] { "Best lap", "Best leader lap", "Best sector 1", "Sector 1", "Best leader sector 1" }.Select(Text));
            // Each tyre shows its own pressure and temperatures.
            context.Data.Set("mPressIL", 250.0);
            context.Data.Set("mTyreTempRL", new float[] { 360, 360, 360, 360, 360, 360 });
            string Tyre(string title, string label) => TelemetryCatalog.Build().Single(s => s.Title == title).Sensors.Single(f => f.Label == label).Format(context);
            // Setting a key for one tyre must change only that tyre's text, so the two tyres
            // differ.
            Assert.NotEqual(Tyre("Front left tyre", "Tyre pressure"), Tyre("Rear left tyre", "Tyre pressure"));
            Assert.NotEqual(Tyre("Front left tyre", "Left inside temperature"), Tyre("Rear left tyre", "Left inside temperature"));
        }

        /// <summary>
        /// 59.9996 rounds up to 60.000 and carries into the minute; 3725.5 stays in minutes as
        /// 62:05.500; 0.0004 rounds to zero milliseconds and, like a negative time, counts as
        /// missing.
        /// </summary>
        [Theory]
        [InlineData(83.4567, "1:23.457")]
        [InlineData(59.9996, "1:00.000")]
        [InlineData(3725.5, "62:05.500")]
        [InlineData(0.0004, "--:--.---")]
        [InlineData(-3, "--:--.---")]
        public void LapTimesRoundToMillisecondsAndMissingTimesShowDashes(double seconds, string text)
        {
            Assert.Equal(text, TelemetryCatalog.LapTime(seconds));
        }
    }
}
