namespace BririRo.Plugins.GearIndicators
{
    /// <summary>
    /// The eight bits of one byte, set one by one (bit 0 is the lowest) and read as that byte.
    /// </summary>
    internal class BitField
    {
        private byte bits;

        public bool this[int bit]
        {
            get { return (bits & (1 << bit)) != 0; }
            set { bits = value ? (byte)(bits | (1 << bit)) : (byte)(bits & ~(1 << bit)); }
        }

        public byte ToByte()
        {
            return bits;
        }
    }
}
