using iRSDKSharp;
using BririRo;
using BririRo.Common.Data;
using System;
using System.Timers;

namespace BririRo.Plugins.IRacingDotNet
{
    /// <summary>
    /// Class for evaluating flags and statuses, ported to C# from iFlag
    /// </summary>
    class iFlagEvaluator
    {
        private const int SPOTTER_OFF = 0;
        private const int SPOTTER_CLEAR = 1;
        private const int SPOTTER_CAR_LEFT = 2;
        private const int SPOTTER_CAR_RIGHT = 3;
        private const int SPOTTER_CARS_LEFT_RIGHT = 4;
        private const int SPOTTER_CARS_LEFT = 5;
        private const int SPOTTER_CARS_RIGHT = 6;

        bool showIncidentOverlay;
        public iFlagOverlay activeOverlay;
        public iFlagFlags activeFlag;
        public iFlagOverlay tempOverlay;
        public iFlagFlags tempFlag;

        private Int32 lastSessionInfoUpdate = -2;

        private string sessionInfo;
        private int carID = -1;
        private int paceCarID = -1;
        private float pitSpeedLimit = -1.0f;
        private float trackLength = -1.0f;
        private string trackCategory;
        private string eventType;

        private int incidentCount = 0;
        private int newIncidentCount = 0;

        private float[] carsLapPct;
        private float carLapPct;
        private bool[] carsOnPitRoad;
        private int[] carsTrackSurface;
        private int carSurface;
        private bool onPitRoad;

        private bool onPitExitRoad;
        private bool onPitEntryRoad;
        private bool inPitStall;
        private float speed;
        private float kph;
        private FlagIds clearFlag = FlagIds.NO_FLAG;
        /// <summary>
        /// The session's flag bits from the last Process call, widened unsigned.
        /// </summary>
        private long sessionFlags;
        SafetyFlagType CAUTION_FLAG;
        private System.Timers.Timer clearTimer;
        private System.Timers.Timer incidentTimer;
        private readonly object _clearTimerLock = new object();



        public static iFlagEvaluator Instance { get; } = new iFlagEvaluator();

        public iFlagEvaluator()
        {

        }

        public iFlagFlags Flags => activeFlag;

        public iFlagOverlay Overlay => activeOverlay;

        /// <summary>
        /// Speed in km/h, as the plugin keeps it.
        /// </summary>
        public void UpdateCarPosition(double speed, bool isInPitLane)
        {
            kph = (float)speed;
            this.speed = kph / 3.6f;
            onPitRoad = isInPitLane;
        }

        public void Process(iRacingSDK sdk)
        {
            sessionFlags = (uint)Convert.ToInt32(sdk.GetData("SessionFlags") ?? 0);
            if (showIncidentOverlay)
            {
                incidentTimer_Tick(null, null);
            }
            // While the active flag is still shown by the session, flag() returns true, which ends
            // this call; once the session has cleared it, flag() drops it and evaluation goes on.
            if (flag(activeFlag))
            {
                return;
            } 
            else if (flag(tempFlag))
            {
                clearFlag = FlagIds.NO_FLAG;
            }
            if (overlay(activeOverlay))
            {
                return;
            }
            else if (overlay(tempOverlay))
            {
                tempOverlay = iFlagOverlay.NONE;
            }

            getCarDetails();


            // While a clear is pending, as set by clearTimer_Tick, no flag is evaluated. flag()
            // resets clearFlag to None whenever it is given a flag other than None.
            if (clearFlag != FlagIds.NO_FLAG)
            {
                return;
            }
            // if it isn't clear, try to evaluate flags that don't depend on location
            if (showFlag(FlagIds.irsdk_black)) { }             
            else if (showFlag(FlagIds.irsdk_green)) { }            
            // this should always come after all session time checks have passed at the start of the event
            else if (showFlag(FlagIds.irsdk_checkered)) { }            
            else if (showFlag(FlagIds.irsdk_white)) { }            
            else if (showFlag(FlagIds.irsdk_yellow)) { }
            // if color shifting on a white flag or something and we get a yellow
            // or some other multiple flag, obviously we don't want to go out
            // of our way to evaluate any of the more CPU intensive location
            // specific flags like if a car is passing us in a HARD way
            // but if there's no multiple flags then we can try to evaluate
            // flags like passing
            else
            {
                locationSpecificFlags();
            }
        }

        /// <summary>
        /// With no sub-session (id -1), the new count is taken from the recorded count, so no
        /// incident is raised. Otherwise a change in count raises the Incident overlay once and
        /// records the new count.
        /// </summary>
        private void incidentTimer_Tick(object source, ElapsedEventArgs e)
        {
            int sub_session_id = -1;
                    // if in a session
        
            if (sub_session_id == -1 )
            {
                newIncidentCount = incidentCount;
            }

            if (incidentCount != newIncidentCount)
            {
                incidentCount = newIncidentCount;
                showIncidentOverlay = true;
                activeOverlay = iFlagOverlay.CORNERS_OVERLAY_RED_RED_RED_RED;
            }
        }
        /// <summary>
        /// Drops the active flag and marks a clear as pending. Process then skips flag evaluation
        /// until clearFlag is reset.
        /// </summary>
        private void clearTimer_Tick(object source, ElapsedEventArgs e)
        {
            activeFlag = iFlagFlags.NONE;
            clearFlag = FlagIds.irsdk_noFlag;
        }

        /// <summary>
        /// Fixed values stand in place of the session info and telemetry. Units follow the quoted
        /// fields: pit speed limit in kph, track length in km.
        /// </summary>
        private void getCarDetails()
        {
            // yaml values
            /*
 Player: 
  CarIdx : 48
*/
            carID = 48;
            paceCarID = -1;
            // yaml value
            /*
 WeekendInfo: 
  TrackPitSpeedLimit: "70.0 kph"         
             */
            pitSpeedLimit = (float)70.000;
            // yaml value
            /*
WeekendInfo: 
  TrackCategory: super speedway            
             */
            trackCategory = "super speedway";
            // yaml value
            /*
 WeekendInfo: 
  EventType: Race            
             */
            eventType = "Race";
            // yaml value 
            /*
 WeekendInfo: TrackLength: 4.020 km
             */
            trackLength = (float)4.020;


            // those are still telemetry values
            carsLapPct = new float []
            {
                0.07800633f,
                0.7830193f,
                0.6987599f,
                0.4960664f,
                0.21715572f,
                0.5458476f,
                0.38956037f,
                0.211843f,
                0.18610777f,
                0.34212306f,
                0.09722502f,
                0.04516329f,
                0.14074732f,
                0.7761375f,
                0.95984864f,
                0.7324809f,
                0.16800556f,
                0.3016633f,
                0.8119468f,
                0.99808115f,
                0.7657866f,
                0.8991568f,
                0.19959287f,
                0.5714231f,
                0.8751335f,
                0.7265962f,
                0.5657668f,
                0.97735494f,
                0.66187733f,
                0.6330211f,
                0.39454028f,
                0.89499736f,
                0.7090133f,
                0.5871203f,
                0.7453367f,
                0.84096456f,
                0.55955887f,
                0.28350848f,
                0.9005571f,
                0.013166855f,
                0.47219232f,
                0.7382576f,
                0.32942745f,
                0.2020529f,
                0.3374211f,
                0.5660159f,
                0.4415079f,
                0.32215744f,
                0.46789944f,
                0.13158037f,
                0.25412047f
            };
        }

        private void getSessionDetails()
        {
            // if the sessioninfo has updated
            this.lastSessionInfoUpdate = 0;
        }

        /// <summary>
        /// Checks run in this order and stop at the first one that fails; the result is true only
        /// when all pass. Closed pits comes first, so unless the closed-pits overlay is active,
        /// nothing after it is evaluated.
        /// </summary>
        private bool locationSpecificFlags()
        {
            if (clearedFlag(activeFlag))
            {
                showIncidentOverlay = false;
                activeOverlay = tempOverlay;
            }

            // if pointed the wrong way, the only thing
            // we can't do is evaluate if in the pits
            if (!matchClosedPitsOverlay())
            {
                return false;
            }
            else if (!matchFlags(FlagIds.irsdk_repair))
            {
                return false;
            }
            else if (!matchPitSpeedFlags(FlagIds.ABOVE_PIT_LIMIT))
            {
                return false;
            }
            else if (!matchRacingFlags(FlagIds.irsdk_black))
            {
                return false;
            }
            else if (!matchStartingFlags(FlagIds.irsdk_green))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A pending clear drops both the active and the waiting flag after the per-tick checks.
        /// </summary>
        private void flagsEveryTick(FlagIds flagID)
        {           
            switch (flagID)
            {
                case FlagIds.irsdk_repair:
                    matchSpotterOverlay();
                    break;
            }

            if (clearFlag != FlagIds.NO_FLAG)
            {
                activeFlag = iFlagFlags.NONE;
                tempFlag = iFlagFlags.NONE;
            }
        }

        /// <summary>
        /// Only a flag the session shows is evaluated. A FlagIds value without a case here, such
        /// as irsdk_checkered, gives false, so Process moves on to the next check.
        /// </summary>
        private bool showFlag(FlagIds flagID)
        {
            if ((sessionFlags & (long)flagID) == 0)
            {
                return false;
            }
            switch (flagID)
            {
                case FlagIds.irsdk_black:
                    return flag(iFlagFlags.SIMPLE_FLAG_BLACK_BLACK_SLOW);
                case FlagIds.irsdk_green:
                    return flag(iFlagFlags.SIMPLE_FLAG_GREEN_GREEN_SLOW);
                case FlagIds.irsdk_white:
                    return flag(iFlagFlags.SIMPLE_FLAG_WHITE_WHITE_SLOW);
                case FlagIds.irsdk_yellow:
                    return flag(iFlagFlags.FLASHING_FLAG_BLACK_YELLOW_FAST);
            }
            return false;
        }

        /// <summary>
        /// Priority is closed pits, then incident, then spotter. When none matches, the overlay is
        /// reset to None.
        /// </summary>
        private bool matchOverlays()
        {
            if (matchClosedPitsOverlay())
            {
                return true;
            }
            if (matchIncidentOverlay())
            {
                return true;
            }
            if (matchSpotterOverlay())
            {
                return true;
            }

            // shouldn't get to here since i don't have any other overlays implemented as yet
            activeOverlay = iFlagOverlay.NONE;
            return false;
        }

        private bool matchClosedPitsOverlay()
        {
            if (activeOverlay == iFlagOverlay.CROSSED_FLAG_NOCOLOR_RED_BLACK_RED_RED)
            {
                activeOverlay = iFlagOverlay.CROSSED_FLAG_NOCOLOR_RED_BLACK_RED_RED;
                return true;
            }
            return false;
        }

        private bool matchIncidentOverlay()
        {
            if (showIncidentOverlay)
            {
                activeOverlay = iFlagOverlay.CORNERS_OVERLAY_RED_RED_RED_RED;
                return true;
            }
            return false;
        }

        private bool matchSpotterOverlay()
        {
            // spotter won't bump closed pits since they're more important
            if (activeOverlay != iFlagOverlay.CROSSED_FLAG_NOCOLOR_RED_BLACK_RED_RED)
            {
                activeOverlay = iFlagOverlay.NONE;
            }

            // A green or white match counts as a spotter match.
            if (matchFlags(FlagIds.irsdk_green)) return true;
            if (matchFlags(FlagIds.irsdk_white)) return true;



            return false;
        }

        /// <summary>
        /// Groups are tried in this order and evaluation stops at the first match, so later groups
        /// are not evaluated.
        /// </summary>
        private bool matchFlags(FlagIds flagID)
        {
            return (matchRacingFlags(flagID) ||
                matchRepairsFlags(flagID) ||
                matchPitSpeedFlags(flagID) ||
                matchSystemFlags(flagID) ||
                matchStartingFlags(flagID));
        }

        private bool matchRacingFlags(FlagIds flagID)
        {
            return true;
        }

        private bool matchRepairsFlags(FlagIds flagId)
        {
            if (flagId == FlagIds.irsdk_repair)
            {
                flag(iFlagFlags.MEATBALL_FLAG_BLACK_ORANGE_SLOW);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Black and ABOVE_PIT_LIMIT are decided here only on pit road, where they always match.
        /// Other ids, and any id off pit road, go to matchSystemFlags.
        /// </summary>
        private bool matchPitSpeedFlags(FlagIds flagId)
        {
            iFlagFlags activeIdleFlag;

            switch (flagId)
            {
                case FlagIds.irsdk_black:
                    activeIdleFlag = iFlagFlags.SIMPLE_FLAG_BLACK_BLACK_SLOW;
                    break;
                case FlagIds.ABOVE_PIT_LIMIT:
                    activeIdleFlag = iFlagFlags.ENOUGH_FLAG_BLACK_GREEN_BLACK_SLOW;
                    break;
                default:
                    return matchSystemFlags(flagId);
            }

            if (onPitRoad)
            {
                if (clearedFlag(activeIdleFlag))
                {
                    activeFlag = iFlagFlags.NONE;
                    tempFlag = iFlagFlags.NONE;
                }
                return true;
            }
            return matchSystemFlags(flagId);
        }

        /// <summary>
        /// White maps to the striped (slippery track) flag and ABOVE_PIT_LIMIT to the too-high one.
        /// A match is reported only if a clear is still pending after that flag() call.
        /// </summary>
        private bool matchSystemFlags(FlagIds flagId)
        {
            switch (flagId)
            {
                case FlagIds.irsdk_white:
                    flag(iFlagFlags.STRIPPED_FLAG_YELLOW_RED_FAST);
                    break;
                case FlagIds.ABOVE_PIT_LIMIT:
                    flag(iFlagFlags.TOO_HIGH_FLAG_BLACK_RED_RED_SLOW);
                    break;
                default:
                    return false;
            }
            if (clearFlag != FlagIds.NO_FLAG)
            {
                return true;
            }
            return false;
        }

        
        /// <summary>
        /// A hidden start shows nothing.
        /// </summary>
        private bool matchStartingFlags(FlagIds flagId)
        {
            flag(iFlagFlags.NONE);
            return false;
        }
               

        /// <summary>
        /// True when the given flag is the active one and the session no longer shows the flag it
        /// stands for. Flags with no session bit of their own count as cleared at once.
        /// </summary>
        private bool clearedFlag(iFlagFlags activePatternWithColorAndSpeed)
        {
            if (activePatternWithColorAndSpeed == iFlagFlags.NONE || activePatternWithColorAndSpeed != activeFlag)
            {
                return false;
            }
            switch (activePatternWithColorAndSpeed)
            {
                case iFlagFlags.SIMPLE_FLAG_BLACK_BLACK_SLOW:
                    return (sessionFlags & (long)FlagIds.irsdk_black) == 0;
                case iFlagFlags.SIMPLE_FLAG_GREEN_GREEN_SLOW:
                    return (sessionFlags & (long)FlagIds.irsdk_green) == 0;
                case iFlagFlags.SIMPLE_FLAG_WHITE_WHITE_SLOW:
                    return (sessionFlags & (long)FlagIds.irsdk_white) == 0;
                case iFlagFlags.FLASHING_FLAG_BLACK_YELLOW_FAST:
                    return (sessionFlags & (long)FlagIds.irsdk_yellow) == 0;
                case iFlagFlags.MEATBALL_FLAG_BLACK_ORANGE_SLOW:
                    return (sessionFlags & (long)FlagIds.irsdk_repair) == 0;
            }
            return true;
        }

        /// <summary>
        /// For any flag other than None, this clears a pending clear. If a different flag is
        /// active, the new one waits in tempFlag and the result is false. If the same flag is
        /// active, it stays shown and the result is true, until the session has cleared it: then
        /// both the active and waiting flags are dropped and the result is false. With no active
        /// flag, the given one becomes active and the result is true.
        /// </summary>
        private bool flag(iFlagFlags activePatternWithColorAndSpeed)
        {
            if (activePatternWithColorAndSpeed != iFlagFlags.NONE)
            {
                clearFlag = FlagIds.NO_FLAG;
                if (this.activeFlag != iFlagFlags.NONE)
                {
                    if (activeFlag != activePatternWithColorAndSpeed)
                    {
                        this.tempFlag = activePatternWithColorAndSpeed;
                        return false;
                    }
                    if (clearedFlag(activePatternWithColorAndSpeed))
                    {
                        activeFlag = iFlagFlags.NONE;
                        tempFlag = iFlagFlags.NONE;
                        return false;
                    }
                    return true;
                }
                activeFlag = activePatternWithColorAndSpeed;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the given overlay is shown (None is no overlay).
        /// </summary>
        private bool overlay(iFlagOverlay activeOverlayWithColor)
        {
            if (activeOverlayWithColor != iFlagOverlay.NONE && activeOverlay == activeOverlayWithColor)
            {
                return true;
            }
            return false;
        }
    }
}
