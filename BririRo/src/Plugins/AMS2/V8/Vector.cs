namespace BririRo.Plugins.AMS2.V8
{
    /// <summary>
    /// Vectors indices.
    /// </summary>
    internal enum Vector
    {
        /// <summary>
        /// X, Y and Z are 0, 1 and 2, the indices into three-element vectors.
        /// </summary>
        X,
        Y,
        Z
    }
}
