using System.Diagnostics.CodeAnalysis;
using System.Linq;

using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class GearEvaluator : AdvanceSettingsEvaluator
    {
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments,
            out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNornm = null;
            blinkFast = null;

            // Other setting types leave all outputs null, so the group's digits stay dark.
            if (!(displaySettings.AdvanceSettings is GearValueSettingsNordaNor settings))
            {
                return;
            }

            segments = new byte[Consts.NumberOfLeds];

            int gear = data.Gear;
            byte numberOfDigits = settings.GetTotalNumberOfDigits();
            // RaceRoom gears below zero are shifted up by one before display, e.g. -1 shows as 0.
            if (data.GameName == "RaceRoom Racing Experience" && gear < 0)
            {
                gear += 1;
            }

            //trucks overide
            if (settings.TruckTransmission)
            {
                // Truck gearboxes show a configured text per gear instead of the number, and
                // the normal path is skipped.
                ProcessTrucksTransmission(settings, gear, numberOfDigits, segments);
                return;
            }


            ProcessNormalTransmission(gear, numberOfDigits, segments);
        }

        private void ProcessTrucksTransmission(GearValueSettingsNordaNor settings, int gear, byte numberOfDigits, byte[] segments)
        {
            // A gear with no entry leaves segments all zero, blanking the display.
            TruckGearSettings truckGear = settings.TruckGears?.FirstOrDefault(item => item.Gear == gear);
            if (truckGear == null)
            {
                return;
            }

            // The gear's text from the first digit on; characters beyond the digit count are
            // dropped.
            Segments.Write(truckGear.TruckGear, segments, numberOfDigits);
        }

        private void ProcessNormalTransmission(int gear, byte numberOfDigits, byte[] segments)
        {
            // Right-aligned, e.g. gear 3 on 2 digits gives " 3"; longer text keeps its leftmost
            // digits, so -12 on 2 digits shows "-1".
            string text = gear.ToString().PadLeft(numberOfDigits, ' ');
            for (byte i = 0; i < text.Length; i++)
            {
                if (i >= numberOfDigits)
                {
                    break;

                }
                segments[i] = Segments.GetSegments(text[i]);
            }
        }
    }
}
