namespace BririRo.Common.Data
{
    /// <summary>
    /// A vector in the simulator's space (acceleration, velocity, position).
    /// </summary>
    internal class SpaceVector
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
