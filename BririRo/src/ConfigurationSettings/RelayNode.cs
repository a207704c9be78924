using System;
using System.Linq;

using BririRo.Common.Data;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class RelaySetting : IComparable<RelaySetting>
    {
        private string name;
        private byte order;
        private byte byteIndex;
        private byte bitIndex;

        private DataItemsRelayController dataItem;
        private CriteriaRelayController criteria;
        private double criteriaValue;
        private double displayedValue;
        private string displayedUnit;

        private CriteriaRelayController criteria2;
        private double criteriaValue2;
        private double displayedValue2;
        private LogicOperatorRelayController logicOperator;

        private RelayControllerBlinkingSettings slowBlinkSettings = new RelayControllerBlinkingSettings { BlinkNever = true };
        private RelayControllerBlinkingSettings normBlinkSettings = new RelayControllerBlinkingSettings { BlinkNever = true };
        private bool relayOnOffWithBririRo;

        private int relayHoldHighMs;
        private bool monitorAcc;
        private short tuneOptions;
        private short adjustOptions;
        private short adjust2Options;
        private bool outputState;
        private byte relayOutput;

        public RelaySetting()
        {
        }

        public RelaySetting(string name, byte order, byte byteIndex, byte bitIndex, DataItemsRelayController dataItem, CriteriaRelayController criteria1, double criteriaValue1, double displayedValue1, string displayedUnit)
        {
            Name = name;
            Order = order;

            ByteIndex = byteIndex;
            BitIndex = bitIndex;

            Data = dataItem;
            Criteria = criteria1;
            CriteriaValue = criteriaValue1;
            DisplayedValue = displayedValue1;
            DisplayedUnit = displayedUnit;
        }

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public byte Order
        {
            get { return order; }
            set { order = value; }
        }

        public byte ByteIndex
        {
            get { return byteIndex; }
            set { byteIndex = value; }
        }

        public byte BitIndex
        {
            get { return bitIndex; }
            set { bitIndex = value; }
        }

        public DataItemsRelayController Data
        {
            get { return dataItem; }
            set { dataItem = value; }
        }

        public string DisplayedUnit
        {
            get { return displayedUnit; }
            set { displayedUnit = value; }
        }

        public CriteriaRelayController Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }

        public double CriteriaValue
        {
            get { return criteriaValue; }
            set
            {
                criteriaValue = value;
                if (Data != null && Data.DbcType == DbcMetrics.DbcMetricKind.Flag)
                    criteriaValue = Math.Round(criteriaValue);
            }
        }

        public double DisplayedValue
        {
            get { return displayedValue; }
            set { displayedValue = value; }
        }

        public CriteriaRelayController Criteria2
        {
            get { return criteria2; }
            set { criteria2 = value; }
        }

        public double CriteriaValue2
        {
            get { return criteriaValue2; }
            set
            {
                criteriaValue2 = value;
                if (Data != null && Data.DbcType == DbcMetrics.DbcMetricKind.Flag)
                    criteriaValue2 = Math.Round(criteriaValue2);
            }
        }

        public double DisplayedValue2
        {
            get { return displayedValue2; }
            set { displayedValue2 = value; }
        }

        public LogicOperatorRelayController Operator
        {
            get { return logicOperator; }
            set { logicOperator = value; }
        }

        public RelayControllerBlinkingSettings SlowBlinkSettings
        {
            get { return slowBlinkSettings; }
            set { slowBlinkSettings = value; }
        }

        public RelayControllerBlinkingSettings NormBlinkSettings
        {
            get { return normBlinkSettings; }
            set { normBlinkSettings = value; }
        }

        public bool SwitchRelayOnOffWithBririRo
        {
            get
            {
#if DEBUG
#else
                // only one relay can be set to switch with bririro at a time
                foreach (RelaySetting relaySetting in BririRo.Configuration.Instance.ConfigurationSettings.RelayControllerSettings.Controllers.SelectMany(controller => controller.RelaySettings))
                {
                    if (relaySetting != this)
                    {
                        if (relaySetting.relayOnOffWithBririRo)
                        {
                            relayOnOffWithBririRo = false;
                        }
                    }
                }
#endif
                return relayOnOffWithBririRo;
            }
            set
            {
                relayOnOffWithBririRo = value;
            }
        }

        /// <summary>
        /// Milliseconds the relay stays on after its criteria stop being met.
        /// </summary>
        public int RelayHoldHighMs
        {
            get { return relayHoldHighMs; }
            set { relayHoldHighMs = value; }
        }

        public bool MonitorAcc
        {
            get { return monitorAcc; }
            set { monitorAcc = value; }
        }

        public short TuneOptions
        {
            get { return tuneOptions; }
            set { tuneOptions = value; }
        }

        public short AdjustOptions
        {
            get { return adjustOptions; }
            set { adjustOptions = value; }
        }

        public short Adjust2Options
        {
            get { return adjust2Options; }
            set { adjust2Options = value; }
        }

        public bool OutputState
        {
            get { return outputState; }
            set { outputState = value; }
        }

        public byte RelayOutput
        {
            get { return relayOutput; }
            set { relayOutput = value; }
        }

        /// <summary>
        /// The blinking as the blink dialogs choose it, kept in NormBlinkSettings and
        /// SlowBlinkSettings: always at one speed, never, or as their criteria decide.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public BlinkingEnum Blinking
        {
            get
            {
                if (NormBlinkSettings != null && NormBlinkSettings.BlinkAlways)
                    return BlinkingEnum.BlinkAtNormFrequency;
                if (SlowBlinkSettings != null && SlowBlinkSettings.BlinkAlways)
                    return BlinkingEnum.BlinkAtLowFrequency;
                if ((NormBlinkSettings == null || NormBlinkSettings.BlinkNever) && (SlowBlinkSettings == null || SlowBlinkSettings.BlinkNever))
                    return BlinkingEnum.NeverBlink;
                return BlinkingEnum.BlinkDependingOnCriteria;
            }
            set
            {
                NormBlinkSettings = NormBlinkSettings ?? new RelayControllerBlinkingSettings();
                SlowBlinkSettings = SlowBlinkSettings ?? new RelayControllerBlinkingSettings();
                NormBlinkSettings.BlinkAlways = value == BlinkingEnum.BlinkAtNormFrequency;
                NormBlinkSettings.BlinkNever = value == BlinkingEnum.NeverBlink || value == BlinkingEnum.BlinkAtLowFrequency;
                SlowBlinkSettings.BlinkAlways = value == BlinkingEnum.BlinkAtLowFrequency;
                SlowBlinkSettings.BlinkNever = value == BlinkingEnum.NeverBlink || value == BlinkingEnum.BlinkAtNormFrequency;
            }
        }
        #endregion

        public int CompareTo(RelaySetting other)
        {
            return ByteIndex.CompareTo(other.ByteIndex);
        }

        internal void Evaluate(IBririRoData bririRoData, byte[] buff)
        {
            switch (Data.DbcType)
            {
                case DbcMetrics.DbcMetricKind.Byte:
                    byte bValue = bririRoData.GetRelayDataByteValue(dataItem);
                    EvaluateDoubleValue(bValue, buff);
                    break;
                case DbcMetrics.DbcMetricKind.Flag:
                    bool flagValue = bririRoData.GetRelayDataFlagValue(dataItem);
                    EvaluateFlagValue(flagValue, buff);
                    break;
                case DbcMetrics.DbcMetricKind.Int:
                    short iValue = bririRoData.GetRelayDataIntValue(dataItem);
                    EvaluateDoubleValue(iValue, buff);
                    break;
                case DbcMetrics.DbcMetricKind.Real:
                    double rValue = bririRoData.GetRelayDataRealValue(dataItem);
                    EvaluateDoubleValue(rValue, buff);
                    break;
                default:
                    break;
            }
        }

        private void EvaluateDoubleValue(double value, byte[] buff)
        {
            bool result = false;

            RelayControllerModeListType mode = Criteria is RelayControllerModeListType ? (RelayControllerModeListType)Criteria : RelayControllerModeListType.And;

            switch (mode)
            {
                case RelayControllerModeListType.Never:
                    result = Criteria.EvaluateExpression(value, CriteriaValue);
                    break;
                case RelayControllerModeListType.And:
                    bool result1 = Criteria.EvaluateExpression(value, CriteriaValue);
                    bool result2 = Criteria2.EvaluateExpression(value, CriteriaValue2);

                    if (Operator == LogicOperatorRelayController.And)
                    {
                        result = result1 && result2;
                    }
                    else if (Operator == LogicOperatorRelayController.Or)
                    {
                        result = result1 || result2;
                    }
                    else if (Operator == LogicOperatorRelayController.Xor)
                    {
                        result = result1 ^ result2;
                    }
                    else
                    {
                        result = result1;
                    }
                    break;
                case RelayControllerModeListType.Always:
                default:
                    result = true;
                    break;
            }

            if (result)
            {
                if (CheckBlinkConditions(NormBlinkSettings, value))
                {
                    buff[ByteIndex] = buff[ByteIndex].ToggleBit(BitIndex);
                }
                else if (CheckBlinkConditions(SlowBlinkSettings, value))
                {
                    buff[ByteIndex] = buff[ByteIndex].ToggleBitEveryHalfSecond(BitIndex);
                }
                else
                {
                    buff[ByteIndex] = buff[ByteIndex].SetBit(BitIndex);
                }
            }
            else
            {
                buff[ByteIndex] = buff[ByteIndex].ClearBit(BitIndex);
            }
        }

        /// <summary>
        /// No settings or BlinkNever: no blinking; BlinkAlways: blinking; else the criteria decide.
        /// </summary>
        private static bool CheckBlinkConditions(RelayControllerBlinkingSettings blinkSettings, double value)
        {
            if (blinkSettings == null || blinkSettings.BlinkNever)
                return false;

            RelayControllerModeListType blinkMode = blinkSettings.BlinkAlways ? RelayControllerModeListType.Always : RelayControllerModeListType.And;
            switch (blinkMode)
            {
                case RelayControllerModeListType.Never:
                    bool result = blinkSettings.Criteria1.EvaluateExpression(value, blinkSettings.CriteriaValue1);
                    return result;
                case RelayControllerModeListType.And:
                    bool result1 = blinkSettings.Criteria1.EvaluateExpression(value, blinkSettings.CriteriaValue1);
                    bool result2 = blinkSettings.Criteria2.EvaluateExpression(value, blinkSettings.CriteriaValue2);

                    if (blinkSettings.Operator == LogicOperatorRelayController.And)
                    {
                        return result1 && result2;
                    }
                    else if (blinkSettings.Operator == LogicOperatorRelayController.Or)
                    {
                        return result1 || result2;
                    }
                    else
                    {
                        return result1;
                    }
                case RelayControllerModeListType.Always:
                default:
                    return true;
            }
        }

        private void EvaluateFlagValue(bool value, byte[] buff)
        {
            if (value)
            {
                if (CheckBlinkConditions(NormBlinkSettings, value ? 1 : 0))
                {
                    buff[ByteIndex] = buff[ByteIndex].ToggleBit(BitIndex);
                }
                else if (CheckBlinkConditions(SlowBlinkSettings, value ? 1 : 0))
                {
                    buff[ByteIndex] = buff[ByteIndex].ToggleBitEveryHalfSecond(BitIndex);
                }
                else
                {
                    buff[ByteIndex] = buff[ByteIndex].SetBit(BitIndex);
                }
            }
            else
            {
                buff[ByteIndex] = buff[ByteIndex].ClearBit(BitIndex);
            }
        }
    }

    [Serializable]
    public class RelayControllerBlinkingSettings
    {
        private bool alwaysBlink;
        private bool neverBlink;
        private BlinkModeRelayController blinkMode;
        private CriteriaRelayController criteria;
        private double criteriaValue;
        private double displayedValue;
        private CriteriaRelayController criteria2;
        private double criteriaValue2;
        private double displayedValue2;
        private LogicOperatorRelayController logicOperator;
        private string unit;

        /// <summary>
        /// With neither BlinkAlways nor BlinkNever set, the criteria decide.
        /// </summary>
        public bool BlinkAlways
        {
            get { return alwaysBlink; }
            set { alwaysBlink = value; }
        }

        public bool BlinkNever
        {
            get { return neverBlink; }
            set { neverBlink = value; }
        }

        public BlinkModeRelayController BlinkMode
        {
            get { return blinkMode; }
            set { blinkMode = value; }
        }

        public CriteriaRelayController Criteria1
        {
            get { return criteria; }
            set { criteria = value; }
        }

        public double CriteriaValue1
        {
            get { return criteriaValue; }
            set { criteriaValue = value; }
        }

        public double DisplayedValue1
        {
            get { return displayedValue; }
            set { displayedValue = value; }
        }

        public CriteriaRelayController Criteria2
        {
            get { return criteria2; }
            set { criteria2 = value; }
        }

        public double CriteriaValue2
        {
            get { return criteriaValue2; }
            set { criteriaValue2 = value; }
        }

        public double DisplayedValue2
        {
            get { return displayedValue2; }
            set { displayedValue2 = value; }
        }

        public LogicOperatorRelayController Operator
        {
            get { return logicOperator; }
            set { logicOperator = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
    }
}
