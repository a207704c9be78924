/*
 * Constants and enums for the Project CARS 2 plugin: game, session, race and pit states, pit
 * schedules, flag colours and reasons, crash damage and car flag bits.
 */
using System;

namespace BririRo.Plugins.ProjectCars2.V8
{
    #region << STOREDPARTECIPANTSMAX >>

    /// <summary>
    /// A single-member enum used as the constant 64.
    /// </summary>
    internal enum STOREDPARTECIPANTSMAX
    {
        STORED_PARTICIPANTS_MAX = 64
    };

    #endregion << STOREDPARTECIPANTSMAX >>

    #region << StringMaxLength >>

    internal enum StringMaxLength
    {
        StringLengthMax = 64
    };

    #endregion << StringMaxLength >>

    #region << GameSessionState >>

    /// <summary>
    /// Game states start at GAME_EXITED as 0 and follow declaration order up to
    /// GAME_FRONT_END_REPLAY at 7.
    /// </summary>
    internal enum GameState
    {
        GAME_EXITED,
        GAME_FRONT_END,
        GAME_INGAME_PLAYING,
        GAME_INGAME_PAUSED,
        GAME_INGAME_INMENU_TIME_TICKING,
        GAME_INGAME_RESTARTING,
        GAME_INGAME_REPLAY,
        GAME_FRONT_END_REPLAY
    };

    #endregion << GameSessionState >>

    #region << SessionState >>

    internal enum SessionState
    {
        /// <summary>
        /// SESSION_INVALID is 0, so it is the default value of this enum; the last member,
        /// SESSION_TIME_ATTACK, is 6.
        /// </summary>
        SESSION_INVALID,
        SESSION_PRACTICE,
        SESSION_TEST,
        SESSION_QUALIFY,
        SESSION_FORMATION_LAP,
        SESSION_RACE,
        SESSION_TIME_ATTACK
    };

    #endregion << SessionState >>

    #region << RaceState >>

    internal enum RaceState
    {
        /// <summary>
        /// RACESTATE_INVALID is 0 and RACESTATE_DNF is 6.
        /// </summary>
        RACESTATE_INVALID,
        RACESTATE_NOT_STARTED,
        RACESTATE_RACING,
        RACESTATE_FINISHED,
        RACESTATE_DISQUALIFIED,
        RACESTATE_RETIRED,
        RACESTATE_DNF
    };

    #endregion << RaceState >>

    #region << PitMode >>

    internal enum PitMode
    {
        /// <summary>
        /// Pit modes from PIT_MODE_NONE as 0 to PIT_MODE_DRIVING_OUT_OF_GARAGE as 5.
        /// </summary>
        PIT_MODE_NONE,
        PIT_MODE_DRIVING_INTO_PITS,
        PIT_MODE_IN_PIT,
        PIT_MODE_DRIVING_OUT_OF_PITS,
        PIT_MODE_IN_GARAGE,
        PIT_MODE_DRIVING_OUT_OF_GARAGE
    };

    #endregion << PitMode >>

    #region << PitSchedule >>

    /// <summary>
    /// Eight schedules, from PIT_SCHEDULE_NONE as 0 to PIT_SCHEDULE_PITSPOT_OCCUPIED as 7;
    /// DRIVE_THROUGH is 5 and STOP_GO is 6.
    /// </summary>
    internal enum PitStopSchedule
    {
        PIT_SCHEDULE_NONE,
        PIT_SCHEDULE_PLAYER_REQUESTED,
        PIT_SCHEDULE_ENGINEER_REQUESTED,
        PIT_SCHEDULE_DAMAGE_REQUESTED,
        PIT_SCHEDULE_MANDATORY,
        PIT_SCHEDULE_DRIVE_THROUGH,
        PIT_SCHEDULE_STOP_GO,
        PIT_SCHEDULE_PITSPOT_OCCUPIED
    };

    #endregion << PitSchedule >>

    #region << Flags >>

    /// <summary>
    /// Flag colours.
    /// </summary>
    /// <remarks>
    /// Flag Colours (yellow, double_yellow and blue can also include blacks and whites as part of our attempts to fine tune TetraDash).
    /// </remarks>
    internal enum Flags
    {
        /// <summary>
        /// Twelve colours, from NONE as 0 to CHEQUERED as 11. White is split into slow car at 3 and
        /// final lap at 4, and yellow is 6.
        /// </summary>
        FLAG_COLOUR_NONE,
        FLAG_COLOUR_GREEN,
        FLAG_COLOUR_BLUE,
        FLAG_COLOUR_WHITE_SLOW_CAR,
        FLAG_COLOUR_WHITE_FINAL_LAP,
        FLAG_COLOUR_RED,
        FLAG_COLOUR_YELLOW,
        FLAG_COLOUR_DOUBLE_YELLOW,
        FLAG_COLOUR_BLACK_AND_WHITE,
        FLAG_COLOUR_BLACK_ORANGE_CIRCLE,
        FLAG_COLOUR_BLACK,
        FLAG_COLOUR_CHEQUERED
    };

    /// <summary>
    /// Flag reasons.
    /// <remarks>
    /// What events are triggering flags
    /// </remarks>
    /// </summary>
    internal enum FlagsReason
    {
        /// <summary>
        /// Flag reasons from FLAG_REASON_NONE as 0 to FLAG_REASON_VEHICLE_OBSTRUCTION as 3.
        /// </summary>
        FLAG_REASON_NONE,
        FLAG_REASON_SOLO_CRASH,
        FLAG_REASON_VEHICLE_CRASH,
        FLAG_REASON_VEHICLE_OBSTRUCTION
    };

    /// <summary>
    /// Crash Damage State
    /// </summary>
    /// <remarks>
    /// These are the different types of crash damage.
    /// </remarks>
    internal enum CrashDamageState
    {
        /// <summary>
        /// Crash damage states from CRASH_DAMAGE_NONE as 0 to CRASH_DAMAGE_ROLLING as 4.
        /// </summary>
        CRASH_DAMAGE_NONE,
        CRASH_DAMAGE_OFFTRACK,
        CRASH_DAMAGE_LARGE_PROP,
        CRASH_DAMAGE_SPINNING,
        CRASH_DAMAGE_ROLLING
    };

    [Flags]
    internal enum CarFlags
    {
        /// <summary>
        /// Bit flags 1, 2, 4, 8, 16 and 32; a value with engine active and speed limiter set is 2 +
        /// 8 = 10.
        /// </summary>
        CarHeadlight = 1 << 0,
        CarEngineActive = 1 << 1,
        CarEngineWarning = 1 << 2,
        CarSpeedLimiter = 1 << 3,
        CarAbs = 1 << 4,
        CarHandbrake = 1 << 5,
    };

    #endregion << Flags >>
}
