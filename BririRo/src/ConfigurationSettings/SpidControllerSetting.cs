/*
 * Holds the stored settings for one SPID device and turns live data into a display frame and a
 * shift-light flag. Matches picks the setting for an attached device by product id plus serial
 * number or id. Evaluate reads values from IBririRoData using the name of a DataItemsSpid member
 * as the key. It converts them with EvaluateDoubleData according to a unit string and may write
 * segment bits through ConvertToBuffer. It then scales the frame by Brightness and clears
 * positions according to the display and shift-light blink rules. Settings are plain fields behind
 * properties, and the constructor supplies defaults that Evaluate relies on, such as a disabled
 * second shift-light condition.
 */
using System;
using System.Xml.Serialization;
using BririRo.Common.Data;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class SpidControllerSetting
    {
        /// <summary>
        /// The PID that is unique for this SPID device.
        /// </summary>
        private int _productId;

		public int ProductId
        {
            get
            {
                return this._productId;
            }
            set
            {
                this._productId = value;
            }
        }

        /// <summary>
        /// Is only required if multiple SPIDs with the same product Id are attached to the computer.
        /// </summary>
        private string _serialNumber;

		public string SerialNumber
        {
            get
            {
                return this._serialNumber;
            }
            set
            {
                this._serialNumber = value;
            }
        }

        /// <summary>
        /// Is only required if multiple SPIDs with the same product Id are attached to the computer.
        /// </summary>
        private string _id;

		public string ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

		/// <summary>
		/// Multiplier applied to every byte of buff in Evaluate after the digits are written; 0
		/// zeroes the whole frame, and the default is 15.
		/// </summary>
		private byte _brightness;

		public byte Brightness
        {
            get
            {
                return this._brightness;
            }
            set
            {
                this._brightness = value;
            }
        }

		/// <summary>
		/// When true, ConvertToBuffer is called only for display values of 1000 or more, and then
		/// without the leading position; when false, every value is converted.
		/// </summary>
		private bool _showThreeDigits;

		public bool ShowThreeDigits
        {
            get
            {
                return this._showThreeDigits;
            }
            set
            {
                this._showThreeDigits = value;
            }
        }

		/// <summary>
		/// Its ToString() name is the key passed to IBririRoData.GetValue, so renaming a
		/// DataItemsSpid member changes which value is read.
		/// </summary>
		private DataItemsSpid _displayData;

		public DataItemsSpid DisplayData
        {
            get
            {
                return this._displayData;
            }
            set
            {
                this._displayData = value;
            }
        }

        /// <summary>
        /// Unit string handed to EvaluateDoubleData; null or empty keeps the raw value, only
        /// truncated to int.
        /// </summary>
        private string _displayUnit;

		public string DisplayUnit
        {
            get
            {
                return this._displayUnit;
            }
            set
            {
                this._displayUnit = value;
            }
        }

		/// <summary>
		/// Any mode other than DontBlink turns on the display blink test; NeverWhenShiftLight and
		/// OppositeWhenShiftLight also decide the blink mask when only the shift light fired.
		/// </summary>
		private BlinkModeSpid _displayBlinkMode;

		public BlinkModeSpid DisplayBlinkMode
        {
            get
            {
                return this._displayBlinkMode;
            }
            set
            {
                this._displayBlinkMode = value;
            }
        }

		private CriteriaSpid _displayBlinkCriteria;

		public CriteriaSpid DisplayBlinkCriteria
        {
            get
            {
                return this._displayBlinkCriteria;
            }
            set
            {
                this._displayBlinkCriteria = value;
            }
        }

		/// <summary>
		/// Compared against the converted display value using DisplayBlinkCriteria; the byte cast
		/// of that result becomes the mask of display positions that are kept.
		/// </summary>
		private double _displayBlinkValue;

		public double DisplayBlinkValue
        {
            get
            {
                return this._displayBlinkValue;
            }
            set
            {
                this._displayBlinkValue = value;
            }
        }

		/// <summary>
		/// DontBlink skips the whole shift-light evaluation, so Evaluate then returns false;
		/// NeverWhenShiftLight and OppositeWhenShiftLight also mask the display blink result.
		/// </summary>
		private BlinkModeSpid _shiftLightBlinkMode;

		public BlinkModeSpid ShiftLightBlinkMode
        {
            get
            {
                return this._shiftLightBlinkMode;
            }
            set
            {
                this._shiftLightBlinkMode = value;
            }
        }

		/// <summary>
		/// When true, the shift light additionally needs bririRoData.IsActive; when false the game
		/// state is ignored.
		/// </summary>
		private bool _shiftLightInGameState;

		public bool ShiftLightInGameState
        {
            get
            {
                return this._shiftLightInGameState;
            }
            set
            {
                this._shiftLightInGameState = value;
            }
        }

		private DataItemsSpid _shiftLightData1;

		public DataItemsSpid ShiftLightData1
        {
            get
            {
                return this._shiftLightData1;
            }
            set
            {
                this._shiftLightData1 = value;
            }
        }

        private string _shiftLightUnit1;

		public string ShiftLightUnit1
        {
            get
            {
                return this._shiftLightUnit1;
            }
            set
            {
                this._shiftLightUnit1 = value;
            }
        }

		private CriteriaSpid _shiftLightOnCriteria1;

		public CriteriaSpid ShiftLightOnCriteria1
        {
            get
            {
                return this._shiftLightOnCriteria1;
            }
            set
            {
                this._shiftLightOnCriteria1 = value;
            }
        }

		/// <summary>
		/// Threshold for the first condition, compared in the unit given by ShiftLightUnit1 because
		/// the live value is converted before the comparison.
		/// </summary>
		private double _shiftLightOnValue1;

		public double ShiftLightOnValue1
        {
            get
            {
                return this._shiftLightOnValue1;
            }
            set
            {
                this._shiftLightOnValue1 = value;
            }
        }

		private double _shiftLightOnValueNativeUnit1;

		public double ShiftLightOnValueNativeUnit1
        {
            get
            {
                return this._shiftLightOnValueNativeUnit1;
            }
            set
            {
                this._shiftLightOnValueNativeUnit1 = value;
            }
        }
		/// <summary>
		/// Or combines the two conditions with ||; any other value is treated as And.
		/// </summary>
		private LogicOperatorSPID _shiftLightLogicOp;

		public LogicOperatorSPID ShiftLightLogicOp
        {
            get
            {
                return this._shiftLightLogicOp;
            }
            set
            {
                this._shiftLightLogicOp = value;
            }
        }

		private DataItemsSpid _shiftLightData2;

		public DataItemsSpid ShiftLightData2
        {
            get
            {
                return this._shiftLightData2;
            }
            set
            {
                this._shiftLightData2 = value;
            }
        }

        private string _shiftLightUnit2;

		public string ShiftLightUnit2
        {
            get
            {
                return this._shiftLightUnit2;
            }
            set
            {
                this._shiftLightUnit2 = value;
            }
        }

		private CriteriaSpid _shiftLightOnCriteria2;

		public CriteriaSpid ShiftLightOnCriteria2
        {
            get
            {
                return this._shiftLightOnCriteria2;
            }
            set
            {
                this._shiftLightOnCriteria2 = value;
            }
        }

		private double _shiftLightOnValue2;

		public double ShiftLightOnValue2
        {
            get
            {
                return this._shiftLightOnValue2;
            }
            set
            {
                this._shiftLightOnValue2 = value;
            }
        }

		/// <summary>
		/// Acts as the switch for the second condition: Evaluate reads ShiftLightData2 only when
		/// this magnitude is at least 0.001, otherwise the second result counts as true.
		/// </summary>
		private double _shiftLightOnValueNativeUnit2;

		public double ShiftLightOnValueNativeUnit2
        {
            get
            {
                return this._shiftLightOnValueNativeUnit2;
            }
            set
            {
                this._shiftLightOnValueNativeUnit2 = value;
            }
        }

        /// <summary>
        /// Defaults: brightness 15, RPM shown with three digits, both blink modes off, and a second
        /// condition on MaxRpm that stays disabled because ShiftLightOnValueNativeUnit2 starts at
        /// 0.0.
        /// </summary>
        public SpidControllerSetting()
        {
            this._productId = 25862;
            this._serialNumber = null;
            this._id = null;
            this._brightness = 15;
            this._showThreeDigits = true;
            this._displayData = DataItemsSpid.Rpm;
            this._displayUnit = null;
            this._displayBlinkMode = BlinkModeSpid.DontBlink;
            this._displayBlinkCriteria = CriteriaSpid.GreaterThan;
            this._displayBlinkValue = 0.0;
            this._shiftLightBlinkMode = BlinkModeSpid.DontBlink;
            this._shiftLightInGameState = true;
            this._shiftLightData1 = DataItemsSpid.Rpm;

            this._shiftLightUnit1 = null;
            this._shiftLightOnCriteria1 = CriteriaSpid.GreaterThan;
            this._shiftLightOnValue1 = 0.0;
            this._shiftLightOnValueNativeUnit1 = 0.0;
            this._shiftLightLogicOp = LogicOperatorSPID.Or;
            this._shiftLightData2 = DataItemsSpid.MaxRpm;

            this._shiftLightUnit2 = null;
            this._shiftLightOnCriteria2 = CriteriaSpid.GreaterOrEqualThan;
            this._shiftLightOnValue2 = 0.0;
            this._shiftLightOnValueNativeUnit2 = 0.0;
        }


        /// <summary>
        /// Needs an equal product id and a string equal to either SerialNumber or ID; string ==
        /// compares by value and treats two nulls as equal, so a null argument matches a setting
        /// whose SerialNumber or ID is still null.
        /// </summary>
        public bool Matches(int productId, string idOrSerialNumber)
        {
            if (this.ProductId != productId)
                return false;

            return this.SerialNumber == idOrSerialNumber || this.ID == idOrSerialNumber;
        }

        /// <summary>
        /// Fills buff with the display's segments and returns whether the shift light is lit.
        /// </summary>
        internal bool Evaluate(IBririRoData bririRoData, byte[] buff)
        {
            // displayData is already an int here, so the digit check and the blink test below both
            // see the truncated, unit-converted value.
            var displayData = EvaluateDoubleData(bririRoData.GetValue<double>(DisplayData.ToString()), DisplayUnit);

            // Integer division makes this true from 1000 up: 999 / 10 is 99, 1000 / 10 is 100.
            // With ShowThreeDigits on and a smaller value, buff is not written here, and whatever
            // the caller put in it is what gets scaled and masked below.
            var forceNoTrailingZeros = (ShowThreeDigits && (displayData / 10 >= 100));
            if (!ShowThreeDigits || forceNoTrailingZeros)
            {
                ConvertToBuffer(buff, displayData, forceNoTrailingZeros);
            }

            // Scaling happens before masking, so blanked positions end up 0 whatever the
            // Brightness.
            for (var i = 0; i < buff.Length; i++)
            {
                buff[i] *= Brightness;
            }

            byte blinkResult = 0;
            if (DisplayBlinkMode != BlinkModeSpid.DontBlink)
            {
                blinkResult = (byte)CriteriaSpid.Evaluate(DisplayBlinkCriteria, displayData, DisplayBlinkValue);
            }

            byte blinkResultShiftLight = 0;
            if (ShiftLightBlinkMode != BlinkModeSpid.DontBlink)
            {
                // Starts true so that, with ShiftLightInGameState off, the game state never blocks
                // the light.
                var gameStateResult = true;

                if (ShiftLightInGameState)
                {
                    gameStateResult = bririRoData.IsActive;
                }

                var shiftLightValue1 = EvaluateDoubleData(bririRoData.GetValue<double>(ShiftLightData1.ToString()), ShiftLightUnit1);
                // A negative converted value never satisfies the condition, whatever the criteria;
                // the condition counts only when CriteriaSpid.Evaluate returns exactly 255.
                var result1 = shiftLightValue1 >= 0 && CriteriaSpid.Evaluate(ShiftLightOnCriteria1, shiftLightValue1, ShiftLightOnValue1) == 255;
                var result2 = true;

                if (Math.Abs(ShiftLightOnValueNativeUnit2) >= 0.001)
                {
                    var shiftLightValue2 = EvaluateDoubleData(bririRoData.GetValue<double>(ShiftLightData2.ToString()), ShiftLightUnit2);
                    result2 = shiftLightValue2 >= 0 && CriteriaSpid.Evaluate(ShiftLightOnCriteria2, shiftLightValue2, ShiftLightOnValue2) == 255;
                }

                bool shiftLightActive;
                // With the second condition disabled, result2 stays true, so under And the first
                // condition alone decides.
                if (ShiftLightLogicOp == LogicOperatorSPID.Or)
                {
                    shiftLightActive = result1 || result2;
                }
                else
                {
                    shiftLightActive = result1 && result2;
                }

                // blinkResultShiftLight is therefore only 0 or 255, which the bit operations below
                // rely on.
                if (shiftLightActive && gameStateResult)
                {
                    blinkResultShiftLight = 255;
                }

            }

            // True whenever either side produced a nonzero result; it selects the rewrite of
            // blinkResult below.
            var overwriteSkipValue = blinkResult > 0 || blinkResultShiftLight > 0;
            if (overwriteSkipValue)
            {

                // Here blinkResult is 0, so the shift light must be 255: NeverWhenShiftLight gives
                // ~255 = 0, OppositeWhenShiftLight gives 255, and other display modes leave 0.
                if (blinkResult == 0)
                {
                    if (DisplayBlinkMode == BlinkModeSpid.NeverWhenShiftLight)
                    {
                        blinkResult = (byte)~blinkResultShiftLight;
                    }
                    else if (DisplayBlinkMode == BlinkModeSpid.OppositeWhenShiftLight)
                    {
                        blinkResult = blinkResultShiftLight;
                    }
                }
                else
                {
                    // The display blink is set. With the shift light at 255, NeverWhenShiftLight
                    // clears it (x & 0) and OppositeWhenShiftLight keeps it (x & 255). With the
                    // shift light at 0, the first keeps it and the second clears it.
                    if (ShiftLightBlinkMode == BlinkModeSpid.NeverWhenShiftLight)
                    {
                        blinkResult = (byte)(blinkResult & (byte)~blinkResultShiftLight);
                    }
                    else if (ShiftLightBlinkMode == BlinkModeSpid.OppositeWhenShiftLight)
                    {
                        blinkResult = (byte)(blinkResult & blinkResultShiftLight);
                    }
                }
            }

            if (blinkResult > 0)
            {
                var skip = overwriteSkipValue == false && blinkResultShiftLight > 0 && ShiftLightBlinkMode == BlinkModeSpid.BlinkOpposite;
                // Each of the five buff positions has one bit in blinkResult, from 0x20 for
                // position 0 down to 0x02 for position 4, and a position whose bit is clear is set
                // to 0. Example: 0x30 keeps positions 0 and 1 and blanks 2 to 4, while 255 blanks
                // nothing. buff needs at least five bytes.
                for (byte i = 0; i < 5; i++)
                {
                    var mask = (byte)(0x20 >> i);
                    if (skip == false && (blinkResult & mask) == 0)
                    {
                        // the segment where normally on, should now be off
                        buff[i] = 0;
                    }

                    skip = overwriteSkipValue == false && blinkResultShiftLight > 0 && ShiftLightBlinkMode == BlinkModeSpid.BlinkOpposite;
                }
            }

            // The return value reports only the shift light; display blinking shows up solely in
            // buff.
            return blinkResultShiftLight > 0;
        }

        /// <summary>
        /// ORs a pattern into buff[0..4] for each of five decimal positions, from charPosition 4
        /// down to the units at 0; existing bits in buff are kept. A position's pattern depends
        /// only on charPosition and on which preBuff entries already carry bit 0, not on the digit;
        /// valueToTransfer only decides whether a position is written.
        /// </summary>
        private void ConvertToBuffer(byte[] buff, double convertedValue, bool forceNoTrailingZeros)
        {
            // Truncates toward zero; a negative value is below 1 at every position, so only
            // positions 4 and 3 are written, and none if forceNoTrailingZeros is set.
            var valueToTransfer = (int)convertedValue;
            var preBuff = new byte[5];

            preBuff[0] = 0x20; //f
            preBuff[1] = 0x10; //e
            preBuff[2] = 0x08; //d
            preBuff[3] = 0x04; //c
            preBuff[4] = 0x02; //b

            for (var charPosition = 4; charPosition >= 0; charPosition--)
            {
                // Runs before the skip test, so bit 0 accumulates: while position p is handled,
                // entries p through 4 carry it. Moving it after the continue would change the
                // patterns of every lower position.
                preBuff[charPosition] ^= 0x01;

                // Empty units, tens and hundreds are skipped, while positions 4 and 3 are still
                // written unless forceNoTrailingZeros. Example: 5 writes positions 4, 3 and 0;
                // 1234 without force writes all five; 0 writes only 4 and 3.
                if (valueToTransfer / Math.Pow(10, charPosition) < 1)
                {
                    if (charPosition < 3 || forceNoTrailingZeros)
                    {
                        continue;
                    }
                }
                else
                {
                    // Strips the leading digit, e.g. 1234 at position 3 becomes 234, so the next
                    // lower position tests the remainder.
                    valueToTransfer -= (int)(valueToTransfer / Math.Pow(10, charPosition)) * (int)Math.Pow(10, charPosition);
                }

                for (byte i = 1; i <= 5; i++)
                {
                    // Subtraction binds tighter than >>, so the shift is 4 - charPosition. buff[0]
                    // takes preBuff[4] and buff[4] takes preBuff[0]; at position 4 there is no
                    // shift, so buff gets 0x03, 0x04, 0x08, 0x10, 0x20.
                    buff[i - 1] |= (byte)(preBuff[5 - i] >> 4 - charPosition);
                }
            }
        }

        /// <summary>
        /// Converts a raw value into the unit named by unit and truncates toward zero. A unit
        /// ending in "_minute" multiplies by 60 (2.5 becomes 150) and "_hour" by 3600. "Celsius"
        /// subtracts 273.15 (300.0 becomes 26). "Kelvin", unknown units, and null or empty all pass
        /// the value through. Suffix checks come first, and all names compare case-sensitively.
        /// </summary>
        internal static int EvaluateDoubleData(double value, string unit)
        {
            if (string.IsNullOrEmpty(unit))
            {
                return (int)(value);
            }
            else if (unit.EndsWith("_minute"))
            {
                return (int)(value * 60);
            }
            else if (unit.EndsWith("_hour"))
            {
                return (int)(value * 3600);
            }
            else if (unit.Equals("Celsius"))
            {
                return (int)(value - 273.15);
            }
            else if (unit.Equals("Kelvin"))
            {
                return (int)(value);
            }

            return (int)(value);
        }

        /// <summary>
        /// Reverses EvaluateDoubleData for the same unit strings but keeps the fraction: 150 with a
        /// "_minute" unit gives 2.5, and 26.85 with "Celsius" gives 300.0. Feeding its result back
        /// through EvaluateDoubleData returns the original value truncated, apart from
        /// floating-point rounding.
        /// </summary>
        internal static double EvaluateDoubleDataInverted(double value, string unit)
        {
            if (string.IsNullOrEmpty(unit))
            {
                return value;
            }
            else if (unit.EndsWith("_minute"))
            {
                return (value / 60);
            }
            else if (unit.EndsWith("_hour"))
            {
                return (value / 3600);
            }
            else if (unit.Equals("Celsius"))
            {
                return (value + 273.15);
            }
            else if (unit.Equals("Kelvin"))
            {
                return value;
            }

            return value;
        }
    }
}
