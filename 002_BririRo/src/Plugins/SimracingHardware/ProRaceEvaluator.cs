using BririRo.Common.Data;
using System;
using System.Timers;

namespace BririRo.Plugins.SimracingHardware
{
    internal class ProRaceEvaluator : AbstractEvaluator
    {
        /// <summary>
        /// These indices are public and not readonly, so any code holding the evaluator can change
        /// them. Fields without an initializer start at 0.
        /// </summary>
        public byte LEFT_DISPLAY_1_BYTE_INDEX = 0;
        public byte LEFT_DISPLAY_2_BYTE_INDEX;
        public byte LEFT_DISPLAY_3_BYTE_INDEX;
        public byte GEAR_INDICATOR_BYTE_INDEX = 3;
        public byte RIGHT_DISPLAY_1_BYTE_INDEX = 4;
        public byte RIGHT_DISPLAY_2_BYTE_INDEX;
        public byte RIGHT_DISPLAY_3_BYTE_INDEX = 6;
        public byte RIGHT_DISPLAY_4_BYTE_INDEX;
        public byte RIGHT_DISPLAY_5_BYTE_INDEX = 8;
        public byte RIGHT_DISPLAY_6_BYTE_INDEX;
        private readonly BririRo.ConfigurationSettings.SimracingHardware.ProRaceSettings wds;

        public int CurrentLeftDisplayDataIndex
        {
            get { return 0; }
            set { }
        }

        public int CurrentRightDisplayDataIndex
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. freezeLapTime, frozenLapTime
        /// and lastCurrentLapTime may then be shared between two threads.
        /// </summary>
        private readonly Timer frozenLapTimeTimer;
        private bool freezeLapTime = false;
        private double frozenLapTime;
        private double lastCurrentLapTime;

        private const int dataItemDescriptionDelay = 1500;

        private DateTime showDataItemDescriptionTimeStart;
        private bool showDataItemDescription = false;
        private ConfigurationSettings.SimracingHardware.ProRaceDisplayedDataItem dataItemDescription;

        public ProRaceEvaluator(ConfigurationSettings.SimracingHardware.ProRaceSettings wds)
        {
        }

        /// <summary>
        /// This takes a ProRaceButtons value. ProRace5Evaluator instead identifies a button by
        /// serial number and button number.
        /// </summary>
        public void ProcessButton(ConfigurationSettings.SimracingHardware.ProRaceButtons button)
        {
        }

        /// <summary>
        /// This has the ElapsedEventHandler signature. When attached to frozenLapTimeTimer, it runs
        /// on a thread-pool thread, not on the thread that calls Evaluate.
        /// </summary>
        private void frozenLapTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        private void FreezeLapTime(IBririRoData data)
        {
        }

        private void ProcessLeftDisplays(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
        }

        private void ProcessGearIndicator(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
        }

        private void ProcessOtherLeds(IBririRoData data, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
        }

        private void ProcessRevLights(IBririRoData data, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
        }

        /// <summary>
        /// This is static, like EvaluateFlag and EvaluateNumericValue. The result depends only on
        /// data and condition, never on instance fields.
        /// </summary>
        private static bool CheckCondition(BririRo.Common.Data.IBririRoData data, ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            return true;
        }

        private static bool EvaluateFlag(bool flag, ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            return true;
        }

        private static bool EvaluateNumericValue(double value, BririRo.ConfigurationSettings.SimracingHardware.ConditionSRH condition)
        {
            return true;
        }

        private void EvaluateSystemTime(byte[] buff, double systemTime)
        {
        }

        private void EvaluateLapTime_Mssmmm(byte[] buff, double lapTime)
        {
        }

        private void EvaluateLapTime_Mssm(byte[] buff, double lapTime)
        {
        }

        private void EvaluateDeltaTime(byte[] buff, double deltaTime)
        {
        }

        private void EvaluateTime_Hmmss(byte[] buff, double time)
        {
        }

        private void EvaluateLapTime_Mss(byte[] buff, double lapTime)
        {
        }

        private void DisplayNumericValueLeftDisplays_NoDecimalDigit(byte[] buff, double value)
        {
        }

        private void DisplayNumericValueRightDisplays_TwoDecimalDigits(byte[] buff, double value)
        {
        }

        private void ProcessRightDisplays(BririRo.Common.Data.IBririRoData data, byte[] buff)
        {
        }

        private void DisplayDataItemDescription(byte[] buff)
        {
        }

        private int counter1 = 0;

        private int counter2 = 0;

        /// <summary>
        /// C# requires each out parameter to be assigned before returning. All four arrays are null
        /// here, so callers must not index them without a null check.
        /// </summary>
        public override void Evaluate(BririRo.ConfigurationSettings.SimracingHardware.AbstractControllerSettings displaySettings, BririRo.Common.Data.IBririRoData data, out byte[] segments, out byte[] blinkSlow, out byte[] blinkNorm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNorm = null;
            blinkFast = null;
        }
    }
}
