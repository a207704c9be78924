namespace BririRo.Plugins.X27MotorsControllerPlugin
{
    /// <summary>
    /// The evaluator a motor controller's settings hand out. The plugin drives the motors itself (X27.cs), so no
    /// member is read from it yet.
    /// </summary>
    internal abstract class AbstractEvaluator
    {
    }

    internal class X27MotorsEvaluator : AbstractEvaluator
    {
    }
}
