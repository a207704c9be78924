/*
 * Flag bit values and related enums for the iRacing plugin. FlagIds repeats the irsdk_Flags bits
 * and adds negative values for states that are not flag bits.
 */
namespace BririRo.Plugins.IRacingDotNet
{
    /// <summary>
    /// The enum is backed by long so that irsdk_startGo, 0x80000000, stays a positive value
    /// alongside the negative extra codes.
    /// </summary>
    public enum FlagIds : long
    {
        irsdk_checkered = 0x00000001,
        irsdk_white = 0x00000002,
        irsdk_green = 0x00000004,
        irsdk_yellow = 0x00000008,
        irsdk_red = 0x00000010,
        irsdk_blue = 0x00000020,
        irsdk_debris = 0x00000040,
        irsdk_crossed = 0x00000080,
        irsdk_yellowWaving = 0x00000100,
        irsdk_oneLapToGreen = 0x00000200,
        irsdk_greenHeld = 0x00000400,
        irsdk_tenToGo = 0x00000800,
        irsdk_fiveToGo = 0x00001000,
        irsdk_randomWaving = 0x00002000,
        irsdk_caution = 0x00004000,
        irsdk_cautionWaving = 0x00008000,
        irsdk_black = 0x00010000,
        irsdk_disqualify = 0x00020000,
        irsdk_servicible = 0x00040000,
        irsdk_furled = 0x00080000,
        irsdk_repair = 0x00100000,
        irsdk_startHidden = 0x10000000,
        irsdk_startReady = 0x20000000,
        irsdk_startSet = 0x40000000,
        irsdk_startGo = 0x80000000,
        /// <summary>
        /// 0x10045000 is not a single bit: it is startHidden, servicible, caution and fiveToGo
        /// together, so a bit test against it needs all four set.
        /// </summary>
        irsdk_noFlag = 0x10045000,

        /// <summary>
        /// The negative codes lie outside every bit value above, so none of them can match a flag
        /// bit. They fall into groups around -90, -100, -40 and -20.
        /// </summary>
        ORIENTATION_CHECK = -92,
        STARTUP_GREETING = -90,
        LUMA_CHECK = -93,

        NO_FLAG = -100,

        /// <summary>
        /// Pit limit codes go from -40 (way below) down to -46 (way above), so a more negative code
        /// means further above the limit.
        /// </summary>
        WAY_BELOW_PIT_LIMIT = -40,
        BELOW_PIT_LIMIT = -41,
        LOW_ON_PIT_LIMIT = -42,
        ON_PIT_LIMIT = -43,
        HIGH_ON_PIT_LIMIT = -44,
        ABOVE_PIT_LIMIT = -45,
        WAY_ABOVE_PIT_LIMIT = -46,

        REPAIRS_MANDATORY = -20,
        REPAIRS_OPTIONAL = -21,
        REPAIRS_DONE = -22
    }

    #region << SafetyFlagType >>

    internal enum SafetyFlagType
    {
        SAFETYCAR_FLAG,
        FLASHING_FLAG,
    }

    #endregion << SafetyFlagType >>

    #region << Variables >>

    internal enum irsdk_CarLeftRight
    {
        irsdk_LROff,
        irsdk_LRClear,			// no cars around us.
        irsdk_LRCarLeft,		// there is a car to our left.
        irsdk_LRCarRight,		// there is a car to our right.
        irsdk_LRCarLeftRight,	// there are cars on each side.
        irsdk_LR2CarsLeft,		// there are two cars to our left.
        irsdk_LR2CarsRight,		// there are two cars to our right.
    };

    /// <summary>
    /// Each warning is a distinct bit, from 0x01 to 0x20, so several can be combined with OR into
    /// one value and tested with a bitwise AND.
    /// </summary>
    internal enum irsdk_EngineWarnings
    {
        irsdk_waterTempWarning = 0x01,
        irsdk_fuelPressureWarning = 0x02,
        irsdk_oilPressureWarning = 0x04,
        irsdk_engineStalled = 0x08,
        irsdk_pitSpeedLimiter = 0x10,
        irsdk_revLimiterActive = 0x20,
    };

    /// <summary>
    /// Has the same bit values as FlagIds, without the negative codes.
    /// </summary>
    internal enum irsdk_Flags : long
    {
        irsdk_checkered = 0x00000001,
        irsdk_white = 0x00000002,
        irsdk_green = 0x00000004,
        irsdk_yellow = 0x00000008,
        irsdk_red = 0x00000010,
        irsdk_blue = 0x00000020,
        irsdk_debris = 0x00000040,
        irsdk_crossed = 0x00000080,
        irsdk_yellowWaving = 0x00000100,
        irsdk_oneLapToGreen = 0x00000200,
        irsdk_greenHeld = 0x00000400,
        irsdk_tenToGo = 0x00000800,
        irsdk_fiveToGo = 0x00001000,
        irsdk_randomWaving = 0x00002000,
        irsdk_caution = 0x00004000,
        irsdk_cautionWaving = 0x00008000,
        irsdk_black = 0x00010000,
        irsdk_disqualify = 0x00020000,
        irsdk_servicible = 0x00040000,	// car is allowed service (not a flag).
        irsdk_furled = 0x00080000,
        irsdk_repair = 0x00100000,

        // bits 0x00200000 to 0x08000000 are not used

        irsdk_startHidden = 0x10000000,
        irsdk_startReady = 0x20000000,
        irsdk_startSet = 0x40000000,
        irsdk_startGo = 0x80000000,

        irsdk_noFlag = 0x10045000,
    };

    /// <summary>
    /// irsdk_NotInWorld is -1, so the others count from 0: OffTrack is 0, InPitStall 1,
    /// AproachingPits 2 and OnTrack 3.
    /// </summary>
    internal enum irsdk_TrkLoc
    {
        irsdk_NotInWorld = -1,
        irsdk_OffTrack,
        irsdk_InPitStall,
        irsdk_AproachingPits,
        irsdk_OnTrack
    };

    #endregion << Variables >>
}
