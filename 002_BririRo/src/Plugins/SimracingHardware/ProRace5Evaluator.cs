using BririRo.Common.Data;
using System;
using System.Timers;

namespace BririRo.Plugins.SimracingHardware
{
    internal class ProRace5Evaluator : AbstractProRace2Evaluator
    {
        private readonly BririRo.ConfigurationSettings.SimracingHardware.ProRace5Settings wds;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread. Fields such as freezeLapTime
        /// and frozenLapTime may then be used from two threads at once.
        /// </summary>
        private readonly Timer frozenLapTimeTimer;
        private bool freezeLapTime = false;
        private double frozenLapTime;
        private double lastCurrentLapTime;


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

        private const int dataItemDescriptionDelay = 1500;

        private DateTime showDataItemDescriptionTimeStart;
        private bool showDataItemDescription = false;
        private ConfigurationSettings.SimracingHardware.ProRaceDisplayedDataItem dataItemDescription;

        private int counter1 = 0;

        private int counter2 = 0;

        public ProRace5Evaluator(ConfigurationSettings.SimracingHardware.ProRace5Settings wds)
        {
        }

        public void ProcessButton(int serialNumber, int buttonNumber)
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

        /// <summary>
        /// isLeftDisplay picks the display group to fill. The helpers below come in separate _Left_
        /// and _Right_ versions, so a change to one side must be repeated on the other.
        /// </summary>
        private void ProcessSmallDisplays(BririRo.Common.Data.IBririRoData data, byte[] buff, bool isLeftDisplay)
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
        /// This is static, like EvaluateFlag and EvaluateNumericValue. Its result depends only on
        /// the arguments and never on evaluator state such as freezeLapTime or the description
        /// timer.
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

        private void EvaluateSystemTime_Right_Display(byte[] buff, double systemTime, bool showSeconds)
        {
        }

        private void EvaluateSystemTime_Left_Display(byte[] buff, double systemTime, bool showSeconds)
        {
        }

        private void EvaluateLapTime_Mssmmm_Right_Displays(byte[] buff, double lapTime)
        {
        }

        private void EvaluateLapTime_Mssmmm_Left_Displays(byte[] buff, double lapTime)
        {
        }

        private void EvaluateLapTime_Mssm_Right_Displays(byte[] buff, double lapTime)
        {
        }

        private void EvaluateLapTime_Mssm_Left_Displays(byte[] buff, double lapTime)
        {
        }

        private void EvaluateLapTime_Mss_Left_Displays(byte[] buff, double lapTime)
        {
        }

        private void EvaluateLapTime_Mss_Right_Displays(byte[] buff, double lapTime)
        {
        }

        private void DisplayChar_Left_Displays(byte[] buff, byte pos, char c)
        {
        }

        private void DisplayChar_Right_Displays(byte[] buff, byte pos, char c)
        {
        }

        private void DisplayNumericValue_OneDecimalDigit_Left_Displays(byte[] buff, double value)
        {
        }

        private void DisplayNumericValue_OneDecimalDigit_Right_Displays(byte[] buff, double value)
        {
        }

        /// <summary>
        /// C# requires every out parameter to be assigned before the method returns. All four
        /// arrays come back null here, so callers must check for null before indexing them.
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
