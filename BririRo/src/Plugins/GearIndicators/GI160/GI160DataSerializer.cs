using System.Collections.Generic;

namespace BririRo.Plugins.GearIndicators.GI160
{
    /// <summary>
    /// Turns a GI160EvaluatorResult into a sequence of USB packets. The caller sends each element
    /// as one report.
    /// </summary>
    internal class GI160DataSerializer : AbstractDataSerializer
    {
        /// <summary>
        /// Serialize the config data for transmission over USB.
        /// Metadata:  This function has an iterator (uses yield), so the caller must use foreach to get the returned values.
        /// </summary>
        /// <returns>An iterator to get the next value.</returns>
        public override IEnumerable<byte[]> SerializeForUsbTransmission(AbstractEvaluatorResult result)
        {
            //  Convert result to GI160EvaluatorResult.
            var evaluatorResult = (GI160EvaluatorResult) result;

            foreach (var value in GetChangedValuesBytes(evaluatorResult))
            {
                yield return value;
            }
        }

        /// <summary>
        /// Get the variable values in byte array form.
        /// </summary>
        /// <returns>Byte array of all evaluated input data</returns>
        private IEnumerable<byte[]> GetChangedValuesBytes(AbstractEvaluatorResult result)
        {
            //  Convert result to GI160EvaluatorResult.
            var evaluatorResult = (GI160EvaluatorResult) result;

            //  Test for no data.
            if (result.Length == 0)
            {
                yield return new byte[] {0x68, 0x00, 0xA1}; // clear display msg
                yield break;
            }

            // Serialize shift light data.
            for (var i = 0; i < evaluatorResult.ShiftLights.Length; i++)
            {
                var ledStateToSend = evaluatorResult.ShiftLights[i];
                // Null entries are lights that Evaluate left unset because they are disabled, and
                // they produce no packet.
                if (ledStateToSend == null) continue;
                var write_mask_S = false;

                var bitmask = new BitField();
                bitmask[0] = true; // always write to H bit

                if (ledStateToSend.Blinking)
                {
                    bitmask[1] = true; // blink
                    write_mask_S = true;
                }

                if (ledStateToSend.Color == ConfigurationSettings.GearIndicators.LedColorGI.GREEN)
                {
                    bitmask[2] = true; // green
                    write_mask_S = true;
                }

                if (ledStateToSend.Color == ConfigurationSettings.GearIndicators.LedColorGI.BLUE)
                {
                    bitmask[3] = true; // blue
                    write_mask_S = true;
                }

                // Bit 4 is set only when no blink, green or blue bit was set, which means a steady
                // red or off light.
                if (!write_mask_S)
                {
                    bitmask[4] = true; // red only create blank passthrough character that we can then flash to off
                }

                var serializedData = bitmask.ToByte();
                yield return new byte[]
                {
                    0x8B, (byte) i, serializedData
                }; // bitmask _ address _ cc_command

                // A steady red light gets a second packet after its bitmask packet.
                if (ledStateToSend.Color == ConfigurationSettings.GearIndicators.LedColorGI.RED &&
                    ledStateToSend.Blinking == false)
                {
                    yield return new byte[]
                        {0x68, 18, (byte) (char) (i + 65)}; // A=65, B=66, ect to address 1,2,ect
                }
            }

            // Serialize gear indicator data.
            var indicator = evaluatorResult.GearIndicator;
            // When the gear is 0 and the colour is OFF, no gear packets are sent and the display
            // is left as it was.
            if (indicator.GearValue != 0 || indicator.Color != ConfigurationSettings.GearIndicators.LedColorGI.OFF)
            {
                var blink = indicator.Blinking;
                // Gear values are stored one higher than sent. Neutral 1 becomes 0 and is sent as
                // 0x3B, reverse 9 becomes 8 and is sent as 0x43, and second gear (3) is sent as 0x3D.
                var gearValue = indicator.GearValue - 1;

                /* Build start frame to enter passthrough: */
                yield return new byte[] {0x68, 0x14, 0xA1}; // clear display msg
                // These four packets must stay in order: enter passthrough, then mode, then gear,
                // then exit.
                yield return new byte[]
                {
                    (byte) (0x3C | (blink ? 0x08 : 0x00))
                }; //08 at the end represents the BLINK where 3C is normal display.
                yield return new byte[]
                {
                    (byte) (0x3B + gearValue)
                }; //gear indicator (01=Gear 1, 09=Gear 8)
                yield return new byte[] {0x68, 0x00, 0xA3}; // exit out of passthrough
            }
        }
    }
}
