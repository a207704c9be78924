/*
 * Declares the board-level evaluator contract: from the board's settings plus telemetry, a button
 * press or nothing, an implementation produces four frame arrays, the lit segments and the slow,
 * normal and fast blink masks.
 */
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;
using BririRo.Common.Data;
using BririRo.Common.Framework.Keys;
using BririRo.Common.Framework;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal abstract class AbstractNordaNorControllerEvaluator
    {
        protected AbstractNordaNorControllerEvaluator()
        {
        }

        /// <summary>
        /// Turns one telemetry sample into those four arrays for the board's display groups.
        /// </summary>
        public abstract void Evaluate(AbstractNordaNorControllerSettings settings, IBririRoData data,
            out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);

        /// <summary>
        /// Frame to show before any telemetry is evaluated, built from settings alone.
        /// </summary>
        public abstract void EvaluateLedsInitialState(AbstractNordaNorControllerSettings abstractSettings,
            out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);

        public abstract void EvaluateButtonPress(AbstractNordaNorControllerSettings settings, ButtonData buttonData, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast);

        /// <summary>
        /// Drops any state an implementation keeps between evaluations.
        /// </summary>
        public abstract void ClearBuffer();
    }

}
