using System;

namespace BririRo.Plugins.ProjectCars.V4
{
    #region << StringMaxLength >>

    internal enum StringMaxLength
    {
        /// <summary>
        /// The maximum string length is 64; buffers sized from it must use the same value.
        /// </summary>
        StringLengthMax = 64//stringLength_MAX
    }

    #endregion << StringMaxLength >>

    #region << Tyres >>

    internal enum Tyres
    {
        /// <summary>
        /// Tyre order is 0 to 3, front left first, and is used for array indices.
        /// </summary>
        TyreFrontLeft,
        TyreFrontRight,
        TyreRearLeft,
        TyreRearRight
    }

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
        FlagColourNone,
        FlagColourGreen,
        FlagColourBlue,
        FlagColourWhite,
        FlagColourYellow,
        FlagColourDoubleYellow,
        FlagColourBlack,
        FlagColourChequered
    }

    #endregion << Flags >>

    #region << Participants >>

    [Flags]
    internal enum CarFlags
    {
        /// <summary>
        /// Each flag is one bit, so several can be set together: CarAbs plus CarHandbrake is 48.
        /// </summary>
        CarHeadlight = 1 << 0,
        CarEngineActive = 1 << 1,
        CarEngineWarning = 1 << 2,
        CarSpeedLimiter = 1 << 3,
        CarAbs = 1 << 4,
        CarHandbrake = 1 << 5,
    }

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
