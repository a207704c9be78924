/*
 * Shows the current lap time on a group's digits and, when ShowForXSec and IsBestLap are set, can
 * hold the best lap time there instead for a set time, starting each time the lap time changes
 * while the car is active and in the pit lane. The freeze state lives in fields kept across calls,
 * and a System.Timers.Timer, raised on a thread-pool thread, clears the freeze flag when its
 * interval elapses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using BririRo.Common.Data;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    internal class LapTimeEvaluator : AdvanceSettingsEvaluator
    {
        /// <summary>
        /// Lap time at the last change; FreezeLapTime acts only when CurrentLapTime moves away from
        /// it by at least Consts.Tolerance.
        /// </summary>
        double lastCurrentLapTime;
        double frozenLapTime;
        bool freezeLapTime;
        readonly Timer frozenLapTimeTimer;

        public LapTimeEvaluator()
        {
            frozenLapTimeTimer = new Timer();
            frozenLapTimeTimer.Elapsed += frozenLapTimeTimer_Elapsed;

        }
        public override void Evaluate(DisplayGroupSettingsNordaNor displaySettings, IBririRoData data, out byte[] segments,
            out byte[] blinkSlow, out byte[] blinkNornm, out byte[] blinkFast)
        {
            segments = null;
            blinkSlow = null;
            blinkNornm = null;
            blinkFast = null;

            if (!(displaySettings.AdvanceSettings is LapTimeSettingsNordaNor settings))
            {
                return;
            }

            double value = data.CurrentLapTime;

            // With no lap time, DisplayDashesWhenNoTime fills every digit with the '.' pattern and
            // skips lap timing.
            if (settings.DisplayDashesWhenNoTime && value <= 0)
            {
                segments = new byte[Consts.NumberOfLeds];
                GetDashes(settings, segments);
                return;
            }

            bool showFrozenBesLapTimeForXSec = settings.ShowForXSec > 0;
            if (showFrozenBesLapTimeForXSec && settings.IsBestLap)
            {
                if (!frozenLapTimeTimer.Enabled)
                {
                    // Interval is only reset while the timer is stopped, so a changed setting
                    // applies to the next freeze: 5 seconds gives 5000 ms.
                    frozenLapTimeTimer.Interval = settings.ShowForXSec < 1 ? 1 : settings.ShowForXSec * 1000;
                }

                FreezeLapTime(data);
                if (freezeLapTime)
                {
                    value = frozenLapTime;
                }
            }

            // No time leaves the digits dark, or shows zeros with DisplayZerosWhenNoTime.
            segments = new byte[Consts.NumberOfLeds];
            if (value > 0 || settings.DisplayZerosWhenNoTime)
            {
                // Math.Max clamps a negative time, so with DisplayZerosWhenNoTime a value of -1 is
                // written as 0.00.
                Segments.Write(FormatLapTime(Math.Max(0, value), settings.TimeFormat), segments, settings.GetTotalNumberOfDigits());
            }

        }

        private void FreezeLapTime(IBririRoData data)
        {
            if (Math.Abs(data.CurrentLapTime - lastCurrentLapTime) < Consts.Tolerance)
            {
                return;
            }

            lastCurrentLapTime = data.CurrentLapTime;

            if (data.IsActive && data.IsInPitLane)
            {
                frozenLapTime = data.BestLapTime;


                freezeLapTime = true;

                // Stop then Start restarts the countdown, so each new lap-time value inside the
                // pit lane extends the hold.
                frozenLapTimeTimer.Stop();
                frozenLapTimeTimer.Start();
            }
        }

        private void frozenLapTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer would otherwise repeat, since AutoReset defaults to true; stopping makes
            // each hold end once.
            frozenLapTimeTimer.Stop();

            freezeLapTime = false;

        }

        /// <summary>
        /// Minutes, seconds and the format's decimals, split by points: 83.456 s gives "1.23",
        /// "1.23.4" or "1.23.456".
        /// </summary>
        private static string FormatLapTime(double seconds, LapTimeFormatNordaNor format)
        {
            TimeSpan time = TimeSpan.FromSeconds(seconds);
            // Minutes are truncated, not rounded: 125.9 s gives "2.05".
            string minutesAndSeconds = (int)time.TotalMinutes + "." + time.Seconds.ToString("00");
            switch (format)
            {
                case LapTimeFormatNordaNor.OneDecimalDigit:
                    // Integer division truncates to tenths: 456 ms gives 4.
                    return minutesAndSeconds + "." + time.Milliseconds / 100;
                case LapTimeFormatNordaNor.ThreeDecimalDigits:
                    return minutesAndSeconds + "." + time.Milliseconds.ToString("000");
                default:
                    return minutesAndSeconds;
            }
        }

        private static void GetDashes(LapTimeSettingsNordaNor lapTimeSettings, byte[] segments)
        {

            // Only the group's own digits are filled; a group with no digits stays all zero.
            for (byte i = 0; i < lapTimeSettings.GetTotalNumberOfDigits(); i++)
            {
                segments[i] = Segments.GetSegments('.');
            }


        }
    }
}
