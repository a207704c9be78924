/*
 * Serializable settings for one X27 controller: four motor settings and a maximum speed. Each
 * instance also owns its own evaluator.
 */
using System;

using BririRo.Plugins.X27MotorsControllerPlugin;


namespace BririRo.ConfigurationSettings.X27MotorsPluginSettings
{
    [Serializable]
    public class X27MotorsControllerSettings : X27MotorsAbstractControllerSettings
    {
        /// <summary>
        /// Each instance, including a deserialized one, creates a fresh evaluator here, and
        /// serialization does not carry it.
        /// </summary>
        [NonSerialized]
        private readonly X27MotorsEvaluator evaluator = new X27MotorsEvaluator();

        public X27MotorsControllerSettings()
        {
        }

        override internal AbstractEvaluator GetEvaluator()
        {
            return evaluator;
        }

        public MotorSettings Motor1Settings { get; set; }
        public MotorSettings Motor2Settings { get; set; }
        public MotorSettings Motor3Settings { get; set; }
        public MotorSettings Motor4Settings { get; set; }

        public byte MaxSpeed { get; set; }

        /// <summary>
        /// The motors go to their zero position with the next data.
        /// </summary>
        public void SendHome()
        {
            // Passes the request to the same evaluator that GetEvaluator returns.
            evaluator.SendHome();
        }

        /// <summary>
        /// Needs all four motor settings to be non-null; the defaults from CreateControllerSettings
        /// leave them null.
        /// </summary>
        public void UpdateToV2Format()
        {
            Motor1Settings.UpdateToV2Format();
            Motor2Settings.UpdateToV2Format();
            Motor3Settings.UpdateToV2Format();
            Motor4Settings.UpdateToV2Format();
        }
    }
}
