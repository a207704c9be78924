/*
 * Constants and enums for the Project CARS plugin: participant and string maxima, tyre order, flag
 * colours, car flag bits and pit schedules.
 */
using System;

namespace BririRo.Plugins.ProjectCars.V5
{
    #region << STOREDPARTECIPANTSMAX >>

    /// <summary>
    /// Used as a named constant; its only member holds 64.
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

    #region << Tyres >>

    /// <summary>
    /// Tyre indices 0 to 3, in the order front left, front right, rear left, rear right.
    /// </summary>
    internal enum Tyres
    {
        TyreFrontLeft,
        TyreFrontRight,
        TyreRearLeft,
        TyreRearRight
    };

    #endregion << Tyres >>

    #region << Flags >>

    /// <summary>
    /// Flag colours.
    /// </summary>
    /// <remarks>
    /// Flag Colours  (yellow, double_yellow and blue can also include blacks and whites as part of our attempts to fine tune TetraDash).
    /// </remarks>
    internal enum Flags
    {
        /// <summary>
        /// FlagColourNone is 0, and the values then follow declaration order up to
        /// FlagColourChequered at 7.
        /// </summary>
        FlagColourNone,
        FlagColourGreen,
        FlagColourBlue,
        FlagColourWhite,
        FlagColourYellow,
        FlagColourDoubleYellow,
        FlagColourBlack,
        FlagColourChequered
    };

    #endregion << Flags >>

    #region << Participants >>

    [Flags]
    internal enum CarFlags
    {
        /// <summary>
        /// Each car flag is a distinct bit from 1 to 32, so flags combine with OR; for example,
        /// headlight plus ABS is 1 + 16 = 17.
        /// </summary>
        CarHeadlight = 1 << 0,
        CarEngineActive = 1 << 1,
        CarEngineWarning = 1 << 2,
        CarSpeedLimiter = 1 << 3,
        CarAbs = 1 << 4,
        CarHandbrake = 1 << 5,
    };

    #endregion << Participants >>

    #region << Pit Stop Schedule >>

    internal enum PitStopSchedule
    {
        PitScheduleNone,
        PitScheduleStandard,
        PitScheduleDriveThrough,
        PitScheduleStopGo
    };

    #endregion << Pit Stop Schedule >>
}
