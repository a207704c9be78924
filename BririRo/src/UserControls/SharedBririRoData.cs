using System;
using System.Collections.Generic;
using System.Reflection;
using BririRo.Common.Data;

namespace BririRo.Framework.SharedMemory
{
    /// <summary>
    /// The shared data the telemetry window shows: one value per name. A value counts as detected
    /// (IsEnhanced, WasDetected) once it has been set; the others keep their defaults.
    /// </summary>
    internal class SharedBririRoData
    {
        private readonly HashSet<string> detected = new HashSet<string>();
        private readonly Dictionary<string, object> others = new Dictionary<string, object>();

        public double Rpm, MaxRpm, Throttle, Brake, Clutch;
        public double mSpeedMS, mTrackTemp, mAmbTemp, mCarDist, mSessionTime, mFuelMin, mFuelMax, mFuelLow;
        public double mCurrentLapTimeOutput, mLastLapTimeOutput, mPreviousLapTimeOutput, mBestLapTimeOutput, mFastestLapTimeOutput, mEstimatedLapTimeOutput;
        public double mBestLeaderLapTimeOutput, mBestLeaderSector1TimeOutput, mBestLeaderSector2TimeOutput, mBestLeaderSector3TimeOutput;
        public double mBestSector1TimeOutput, mBestSector2TimeOutput, mBestSector3TimeOutput, mCurrentSector1TimeOutput, mCurrentSector2TimeOutput, mCurrentSector3TimeOutput;
        public double mTrackPositionDelta, mClosingRate, mPlayerCarAndCarInFront, mFFBValue, mTruckMaximumSpeed;
        public double mPressIL, mPressIR, mPressRL, mPressRR, mTyreTempKFLIRT, mTyreTempKFRIRT, mTyreTempKRLIRT, mTyreTempKRRIRT, mTyreWearFL, mTyreWearFR, mTyreWearRL, mTyreWearRR;
        /// <summary>
        /// Null until the motion seat reports its position.
        /// </summary>
        public double? mMotionSeatX, mMotionSeatY, mMotionSeatZ, mMotionSeatRoll, mMotionSeatPitch, mMotionSeatYaw;
        public double mMotionMainAxisGrade, mMotionMainAxisBankAngle, mMotionMainAxisLoad, mMotionForceHeading, mMotionTelemetryUpdateTime;
        public float mGLateralGSmooth, mGLongitudinalGSmooth;
        public double mTruckLogisticsCo2PerKmReduction, mTruckLogisticsSpeedChangeDurationSec, mTruckLogisticsEffectDurationRemainingSec;
        public double mTruckLogisticsCompletionBonus, mTruckLogisticsTimeBonus, mTruckLogisticsFuelBonus, mTruckLogisticsMessageFrequency;
        public long mTruckLogisticsCruiseRefusals, mTruckLogisticsCruiseOverrides, mTruckLogisticsSpeedChanges;
        public int mGearInt, mAccPresent, mLap, mTrackNumber, mRacerPosition, mPlayerLapsAndAhdLaps, mTruckLogisticsMode, mTruckLogisticsEffect;
        public int mDRSState, mDRSLevelActivation, mDRSCountAvailable, DRS_Reported_Status, DRS_CurrentState, DRS_RemainingActivationsInRace_Status, DRS_IsAvailableForUse;
        public int TCRTelemetryStatus, TCRwetTrackStatus, TCRdriverSelectedStyleStatus, TCRenvironmentalStyleStatus;
        public int mMotionPacketSequence, mMotionLightAttemptCounter, mMotionCheckSum, mMotionActivatedAxis, mMotionAvailableAxisBits;
        public bool mRedFlag, mBlueFlag, mYellowFlag, mBlackFlag, mInGarage, mCutTrack, mOffTrack, mInPit, mRaceStarting;
        public bool mTruckLogisticsSeriesDetected, mTruckLogisticsCruiseActive, mCruiseSpeedChangerActive, mIsOvertakingModeActive, mMotionPathChanged, mMotionAndFfbChanged;
        public string mSessionPhase, mTrackAndLayoutName, LS4LiveData;
        public float[] mLocalAcceleration, mTyreTemp, mTyreTempFR, mTyreTempRL, mTyreTempRR, mXSimFilterOut;
        public byte[] mIRacingStat, mDamageDisplayState, mFfbFuelSetting;
        public GuiInfo GuiData = new GuiInfo();

        internal class GuiInfo
        {
            public int GuiPosition;
            public MsgBoxInfo GuiMsgBox = new MsgBoxInfo();
        }

        internal class MsgBoxInfo
        {
            public double mTargetTotalSpeed;
            public int mImprove;
        }

        /// <summary>
        /// The value of that name, or null when there is none.
        /// </summary>
        public object this[string name]
        {
            get
            {
                FieldInfo field = GetType().GetField(name);
                if (field != null)
                    return field.GetValue(this);
                return others.TryGetValue(name, out object value) ? value : null;
            }
        }

        /// <summary>
        /// Sets the value of that name and marks it detected.
        /// </summary>
        public void Set(string name, object value)
        {
            FieldInfo field = GetType().GetField(name);
            if (field != null)
                field.SetValue(this, value);
            else
                others[name] = value;
            detected.Add(name);
        }

        /// <summary>
        /// Whether the value (or, with no name, the group) has been supplied.
        /// </summary>
        public bool IsEnhanced(string group, string name)
        {
            return detected.Contains(name ?? group);
        }

        public bool WasDetected(string name)
        {
            return detected.Contains(name);
        }

        /// <summary>
        /// The shared data of a simulator's readings, or null without one. Temperatures are
        /// given in Kelvin and the speed in metres per second (the readings' Speed is km/h).
        /// </summary>
        public static SharedBririRoData From(IBririRoData data)
        {
            if (data == null)
                return null;
            SharedBririRoData shared = new SharedBririRoData();
            shared.Set("Rpm", (double)data.RPM);
            shared.Set("MaxRpm", (double)data.MaxRPM);
            shared.Set("Throttle", data.Throttle);
            shared.Set("Brake", data.Brake);
            shared.Set("Clutch", data.Clutch);
            shared.Set("mGearInt", data.Gear);
            shared.Set("mSpeedMS", data.Speed / 3.6);
            shared.Set("mLap", data.CurrentLap);
            shared.Set("mRacerPosition", data.Position);
            shared.Set("mCurrentLapTimeOutput", data.CurrentLapTime);
            shared.Set("mLastLapTimeOutput", data.LastLapTime);
            shared.Set("mBestLapTimeOutput", data.BestLapTime);
            shared.Set("mRedFlag", data.RedFlag);
            shared.Set("mBlueFlag", data.BlueFlag);
            shared.Set("mYellowFlag", data.YellowFlag);
            shared.Set("mBlackFlag", data.BlackFlag);
            shared.Set("mInPit", data.Pit);
            shared.Set("mTrackTemp", data.RoadTempCelsius + 273.15);
            shared.Set("mAmbTemp", data.AirTempCelsius + 273.15);
            shared.Set("mPlayerCarAndCarInFront", data.GapFromNext);
            shared.Set("mPlayerLapsAndAhdLaps", data.LapsFromNext);
            shared.Set("mTyreWearFL", data.WheelFrontLeftWear);
            shared.Set("mTyreWearFR", data.WheelFrontRightWear);
            shared.Set("mTyreWearRL", data.WheelRearLeftWear);
            shared.Set("mTyreWearRR", data.WheelRearRightWear);
            shared.Set("mTyreTempKFLIRT", data.WheelFrontLeftTempBrake + 273.15);
            shared.Set("mTyreTempKFRIRT", data.WheelFrontRightTempBrake + 273.15);
            shared.Set("mTyreTempKRLIRT", data.WheelRearLeftTempBrake + 273.15);
            shared.Set("mTyreTempKRRIRT", data.WheelRearRightTempBrake + 273.15);
            return shared;
        }
    }

    /// <summary>
    /// Reads the text held in a byte block: ASCII up to the first zero byte.
    /// </summary>
    internal class DashHelper
    {
        public string ReadString(byte[] bytes)
        {
            if (bytes == null)
                return "";
            int length = Array.IndexOf(bytes, (byte)0);
            return System.Text.Encoding.ASCII.GetString(bytes, 0, length < 0 ? bytes.Length : length);
        }
    }
}

namespace BririRo.Notifications
{
    /// <summary>
    /// The notices that new shared data has arrived. Publish raises DataChanged; the named pipe
    /// that brings a remote program's data is not part of this code.
    /// </summary>
    internal static class NotificationsNamedPipeServer
    {
        public static event EventHandler<BririRo.Common.Framework.SharedBririRoDataEventArgs> DataChanged;

        /// <summary>
        /// When the last data arrived; MinValue before any.
        /// </summary>
        public static DateTime LastDataUtc { get; private set; } = DateTime.MinValue;

        public static void Publish(BririRoData data)
        {
            LastDataUtc = DateTime.UtcNow;
            DataChanged?.Invoke(null, new BririRo.Common.Framework.SharedBririRoDataEventArgs(data));
        }
    }
}

namespace BririRo.Common
{
    /// <summary>
    /// The regular feed of shared data: the notices of NotificationsNamedPipeServer.
    /// </summary>
    internal static class DataFeed
    {
        /// <summary>
        /// Whether no data has arrived for that long.
        /// </summary>
        public static bool IsRunningDry(TimeSpan span)
        {
            return DateTime.UtcNow - BririRo.Notifications.NotificationsNamedPipeServer.LastDataUtc > span;
        }
    }
}
