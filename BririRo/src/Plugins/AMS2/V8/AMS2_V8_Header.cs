/*  Automobilista 2
		Shared Memory
*/

using System;

namespace BririRo.Plugins.AMS2.V8
{
    /// <summary>
    /// Each member is a distinct power of two, so several can be set at once and one is tested with
    /// a bitwise AND. For example, 48 means CarAbs (16) plus CarHandbrake (32).
    /// </summary>
    [Flags]
    internal enum CarFlags
    {
        CarHeadlight = 1,
        CarEngineActive = 2,
        CarEngineWarning = 4,
        CarSpeedLimiter = 8,
        CarAbs = 16,
        CarHandbrake = 32,
    }

    internal enum CrashDamageState
    {
        CRASH_DAMAGE_NONE = 0,
        CRASH_DAMAGE_OFFTRACK = 1,
        CRASH_DAMAGE_LARGE_PROP = 2,
        CRASH_DAMAGE_SPINNING = 3,
        CRASH_DAMAGE_ROLLING = 4,
    }

    /// <summary>
    /// This enum has no [Flags] attribute: each value, 0 to 11, names one flag colour on its own
    /// rather than a combination.
    /// </summary>
    internal enum Flags
    {
        FLAG_COLOUR_NONE = 0,
        FLAG_COLOUR_GREEN = 1,
        FLAG_COLOUR_BLUE = 2,
        FLAG_COLOUR_WHITE_SLOW_CAR = 3,
        FLAG_COLOUR_WHITE_FINAL_LAP = 4,
        FLAG_COLOUR_RED = 5,
        FLAG_COLOUR_YELLOW = 6,
        FLAG_COLOUR_DOUBLE_YELLOW = 7,
        FLAG_COLOUR_BLACK_AND_WHITE = 8,
        FLAG_COLOUR_BLACK_ORANGE_CIRCLE = 9,
        FLAG_COLOUR_BLACK = 10,
        FLAG_COLOUR_CHEQUERED = 11,
    }

    internal enum FlagsReason
    {
        FLAG_REASON_NONE = 0,
        FLAG_REASON_SOLO_CRASH = 1,
        FLAG_REASON_VEHICLE_CRASH = 2,
        FLAG_REASON_VEHICLE_OBSTRUCTION = 3,
    }

    /// <summary>
    /// States are numbered 0 to 7, and 0, GAME_EXITED, is the value an unset field of this type
    /// holds.
    /// </summary>
    internal enum GameState
    {
        GAME_EXITED = 0,
        GAME_FRONT_END = 1,
        GAME_INGAME_PLAYING = 2,
        GAME_INGAME_PAUSED = 3,
        GAME_INGAME_INMENU_TIME_TICKING = 4,
        GAME_INGAME_RESTARTING = 5,
        GAME_INGAME_REPLAY = 6,
        GAME_FRONT_END_REPLAY = 7,
    }

    internal enum PitMode
    {
        PIT_MODE_NONE = 0,
        PIT_MODE_DRIVING_INTO_PITS = 1,
        PIT_MODE_IN_PIT = 2,
        PIT_MODE_DRIVING_OUT_OF_PITS = 3,
        PIT_MODE_IN_GARAGE = 4,
        PIT_MODE_DRIVING_OUT_OF_GARAGE = 5,
    }

    internal enum PitStopSchedule
    {
        PIT_SCHEDULE_NONE = 0,
        PIT_SCHEDULE_PLAYER_REQUESTED = 1,
        PIT_SCHEDULE_ENGINEER_REQUESTED = 2,
        PIT_SCHEDULE_DAMAGE_REQUESTED = 3,
        PIT_SCHEDULE_MANDATORY = 4,
        PIT_SCHEDULE_DRIVE_THROUGH = 5,
        PIT_SCHEDULE_STOP_GO = 6,
        PIT_SCHEDULE_PITSPOT_OCCUPIED = 7,
    }

    internal enum RaceState
    {
        RACESTATE_INVALID = 0,
        RACESTATE_NOT_STARTED = 1,
        RACESTATE_RACING = 2,
        RACESTATE_FINISHED = 3,
        RACESTATE_DISQUALIFIED = 4,
        RACESTATE_RETIRED = 5,
        RACESTATE_DNF = 6,
    }

    /// <summary>
    /// Holds one constant, 64; cast it to int to use it as a number.
    /// </summary>
    internal enum STOREDPARTECIPANTSMAX
    {
        STORED_PARTICIPANTS_MAX = 64,
    }

    internal enum SessionState
    {
        SESSION_INVALID = 0,
        SESSION_PRACTICE = 1,
        SESSION_TEST = 2,
        SESSION_QUALIFY = 3,
        SESSION_FORMATION_LAP = 4,
        SESSION_RACE = 5,
        SESSION_TIME_ATTACK = 6,
    }

    /// <summary>
    /// Holds one constant, 64, which is read with a cast to int just like STORED_PARTICIPANTS_MAX.
    /// </summary>
    internal enum StringMaxLength
    {
        StringLengthMax = 64,
    }
}
