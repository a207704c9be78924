using BririRo.Common.Data;
using BririRo.ConfigurationSettings.X27MotorsPluginSettings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririRo.Plugins.X27MotorsControllerPlugin
{
    /// <summary>
    /// The evaluator a motor controller's settings hand out: it turns the telemetry into the motors' positions.
    /// </summary>
    internal abstract class AbstractEvaluator
    {
        /// <summary>
        /// One GaugeValue report per enabled motor, putting it where its data item's value lies on its scale.
        /// </summary>
        public abstract IList<byte[]> Evaluate(X27MotorsControllerSettings settings, IBririRoData data);

        /// <summary>
        /// The next evaluation sends every enabled motor to its zero position.
        /// </summary>
        public abstract void SendHome();
    }

    internal class X27MotorsEvaluator : AbstractEvaluator
    {
        private bool home;

        public override void SendHome()
        {
            home = true;
        }

        /// <summary>
        /// Motors 1 to 4 are channels 0 to 3.
        /// </summary>
        public override IList<byte[]> Evaluate(X27MotorsControllerSettings settings, IBririRoData data)
        {
            bool sendHome = home;
            home = false;

            MotorSettings[] motors = { settings.Motor1Settings, settings.Motor2Settings, settings.Motor3Settings, settings.Motor4Settings };
            var reports = new List<byte[]>();
            for (byte channel = 0; channel < motors.Length; channel++)
            {
                MotorSettings motor = motors[channel];
                if (motor == null || !motor.Enabled)
                    continue;

                ushort steps = sendHome ? (ushort)0 : GetSteps(motor, motor.Data.GetValue(data));
                reports.Add(new byte[] { (byte)OutputPluginCommand.GaugeValue, channel, (byte)(steps >> 8), (byte)(steps & 0xFF), 0, 0, 0, 0 });
            }
            return reports;
        }

        /// <summary>
        /// The value's place between the motor's native minimum and maximum (0 to 100 %), turned into steps by
        /// the motor's scale steps (straight between two of them, held at the first and the last); without scale
        /// steps the whole range is MOTOR_STEPS.
        /// </summary>
        internal static ushort GetSteps(MotorSettings motor, double nativeValue)
        {
            double range = motor.MaxValueNativeValue - motor.MinValueNativeValue;
            double percentage = range == 0 ? 0 : Math.Max(0, Math.Min(100, (nativeValue - motor.MinValueNativeValue) * 100 / range));

            List<MotorScaleStepSettings> scaleSteps = (motor.ScaleSteps ?? new MotorScaleStepSettings[0]).OrderBy(s => s.Percentage).ToList();
            if (scaleSteps.Count == 0)
                return (ushort)Math.Round(percentage * X27MotorsPlugin.MOTOR_STEPS / 100);

            if (percentage <= scaleSteps[0].Percentage)
                return scaleSteps[0].StepsValue;

            for (int i = 1; i < scaleSteps.Count; i++)
            {
                if (percentage <= scaleSteps[i].Percentage)
                {
                    MotorScaleStepSettings low = scaleSteps[i - 1], high = scaleSteps[i];
                    return (ushort)Math.Round(low.StepsValue + (high.StepsValue - low.StepsValue) * (percentage - low.Percentage) / (high.Percentage - low.Percentage));
                }
            }
            return scaleSteps[scaleSteps.Count - 1].StepsValue;
        }
    }

    /// <summary>
    /// The GaugeValue reports last sent to a device, by channel.
    /// </summary>
    internal class CachedItem
    {
        public IDictionary<byte, byte[]> Reports { get; } = new Dictionary<byte, byte[]>();
    }
}
