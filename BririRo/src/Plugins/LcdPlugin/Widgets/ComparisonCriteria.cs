namespace BririRo.Plugins.LcdPlugin.Widgets
{
    internal enum ComparisonCriteria
    {
        /// <summary>
        /// Equal is 0. The widgets name the criteria two ways (Equal/MoreThan and
        /// EqualTo/GreaterThan), so the second names are aliases of the same values.
        /// </summary>
        Equal, LessThan, GreaterThan, NotEqualTo, LessThanOrEqual, MoreThanOrEqual,
        EqualTo = Equal, MoreThan = GreaterThan, LessThanOrEqualTo = LessThanOrEqual, GreaterThanOrEqualTo = MoreThanOrEqual
    }
}
