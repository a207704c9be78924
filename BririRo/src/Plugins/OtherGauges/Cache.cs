namespace BririRo.Plugins.OtherGauges
{
    /// <summary>
    /// Where each value sits in the 24-byte packet of a 5-inch gauge (offsets chosen here; the
    /// packet is the gauge's own).
    /// </summary>
    internal static class Cache
    {
        /// <summary>
        /// 1 for the 4.7in displays, which support the HID value.
        /// </summary>
        internal const int HardwareID = 0;

        /// <summary>
        /// The rev counter's pulse rate, high byte first, and whether it is a new value.
        /// </summary>
        internal const int RevValueMsb = 1;
        internal const int RevValueLsb = 2;
        internal const int StatusRev = 3;

        /// <summary>
        /// The gauge timer: its fraction, then its high byte.
        /// </summary>
        internal const int TimerValue1 = 4;
        internal const int TimerValue2 = 5;

        /// <summary>
        /// The low screen's timer value, high byte first.
        /// </summary>
        internal const int MinRevValue1 = 6;
        internal const int MinRevValue2 = 7;

        /// <summary>
        /// The high screen's timer value, high byte first.
        /// </summary>
        internal const int MaxRevValue1 = 8;
        internal const int MaxRevValue2 = 9;

        internal const int OilValueMsb = 10;
        internal const int OilValueLsb = 11;
        internal const int StatusOil = 12;

        internal const int TempValueMsb = 13;
        internal const int TempValueLsb = 14;
        internal const int StatusTemp = 15;

        /// <summary>
        /// How the fan is driven, and its speed.
        /// </summary>
        internal const int BoostNn = 16;
        internal const int BoostPp = 17;

        internal const int ReadyWarningStatus = 18;
        internal const int WarnOil = 19;
        internal const int WarnRev = 20;
    }

    /// <summary>
    /// How the gauge drives its fan.
    /// </summary>
    internal enum Fan1FlagValue : byte
    {
        Pwm = 0x01
    }

    internal enum Fan1Speed : byte
    {
        FullSpeed = 0xFF
    }
}
