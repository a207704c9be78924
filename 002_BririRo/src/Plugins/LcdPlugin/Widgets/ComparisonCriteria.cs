namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum ComparisonCriteria
    {
        /// <summary>
        /// Equal is 0; there is no less-or-equal or greater-or-equal choice.
        /// </summary>
        Equal, LessThan, GreaterThan
    }
}
