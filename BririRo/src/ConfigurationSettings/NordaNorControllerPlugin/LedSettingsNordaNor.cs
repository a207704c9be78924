/*
 * Holds one LED rule for a NordaNor board: the frame byte and bit it drives, a data item with up
 * to two criteria, their values and a logic operator, three blink settings, a button binding, and
 * its initial and invert state. Each field has a plain read/write property for serialization. The
 * internal Led and Blinking members build a fresh result on every read, and CompareTo lets a list
 * of rules be sorted by Order. LedPosition is the small type that Led returns.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    [Serializable]
    public class LedSettingsNordaNor : IComparable<LedSettingsNordaNor>
    {
        private string name;
        /// <summary>
        /// Becomes the single entry of Led.MatrixPositions and is the only key CompareTo sorts on.
        /// </summary>
        private byte order;
        /// <summary>
        /// Led shifts 1 left by this value into a byte mask: 0 gives 0x01 and 7 gives 0x80, while 8
        /// or more moves the bit past the byte and the cast leaves 0.
        /// </summary>
        private byte bitIndex;

        private DataItemsNordaNor data;
        private string unit;

        private Criteria criteria1;
        private double criteriaValue1;
        private double displayedValue1;

        private Criteria criteria2;
        private double criteriaValue2;
        private double displayedValue2;
        private LogicOperator logicOperator;

        /// <summary>
        /// Any of the three may be null; Blinking skips nulls and looks at fast first, so a
        /// blinking fast rule wins over normal or slow ones even when those blink too.
        /// </summary>
        private BlinkingSettings slowBlinkSettings;
        private BlinkingSettings normBlinkSettings;
        private BlinkingSettings fastBlinkSettings;

        private int buttonControllerId;
        private int buttonNumber;

        private bool ledInitialStateIsOn;
        private bool invertLed;

        public string Name
        {
            get => name; set => name = value;
        }
        public byte Order
        {
            get => order; set => order = value;
        }
        public byte BitIndex
        {
            get => bitIndex; set => bitIndex = value;
        }
        public DataItemsNordaNor Data
        {
            get => data; set => data = value;
        }
        public string Unit
        {
            get => unit;
            set => unit = value;
        }
        public Criteria Criteria1
        {
            get => criteria1; set => criteria1 = value;
        }
        public double CriteriaValue1
        {
            get => criteriaValue1;
            set => criteriaValue1 = value;
        }
        public double DisplayedValue1
        {
            get => displayedValue1;
            set => displayedValue1 = value;
        }
        public Criteria Criteria2
        {
            get => criteria2;
            set => criteria2 = value;
        }
        public double CriteriaValue2
        {
            get => criteriaValue2;
            set => criteriaValue2 = value;
        }
        public double DisplayedValue2
        {
            get => displayedValue2;
            set => displayedValue2 = value;
        }
        public LogicOperator Operator
        {
            get => logicOperator;
            set => logicOperator = value;
        }
        public BlinkingSettings SlowBlinkSettings
        {
            get => slowBlinkSettings;
            set => slowBlinkSettings = value;
        }
        public BlinkingSettings NormBlinkSettings
        {
            get => normBlinkSettings;
            set => normBlinkSettings = value;
        }

        public BlinkingSettings FastBlinkSettings
        {
            get => fastBlinkSettings;
            set => fastBlinkSettings = value;
        }

        public int ButtonControllerId
        {
            get => buttonControllerId;
            set => buttonControllerId = value;
        }
        public int ButtonNumber
        {
            get => buttonNumber;
            set => buttonNumber = value;
        }

        public bool LedInitialStateIsOn
        {
            get => ledInitialStateIsOn;
            set => ledInitialStateIsOn = value;
        }
        public bool InvertLed
        {
            get => invertLed;
            set => invertLed = value;
        }

        /// <summary>
        /// Items that are flags although the data may hold them as numbers: any value from 1 up is on.
        /// </summary>
        internal static readonly DataItemsNordaNor[] FlagItems =
        {
            DataItemsNordaNor.WhiteFlag, DataItemsNordaNor.BlackFlag, DataItemsNordaNor.RedFlag,
            DataItemsNordaNor.YellowFlag, DataItemsNordaNor.BlueFlag, DataItemsNordaNor.GreenFlag
        };

        /// <summary>
        /// Where the LED sits in the board's frame: byte Order (1-based), bit BitIndex.
        /// </summary>
        internal LedPosition Led => new LedPosition { MatrixPositions = new int[] { order }, MixingByte = (byte)(1 << bitIndex) };

        /// <summary>
        /// The blink rule in force: the first of fast, normal and slow whose mode blinks; none blinks
        /// without one.
        /// </summary>
        internal BlinkingSettings Blinking => new[] { fastBlinkSettings, normBlinkSettings, slowBlinkSettings }
            .FirstOrDefault(blinking => blinking != null && blinking.BlinkMode != BlinkMode.DontBlink) ?? new BlinkingSettings();

        #region Constructors
        /// <summary>
        /// Needed to rebuild an instance from serialized data; every field starts at its default,
        /// so all three blink settings are null and Blinking hands back a fresh default
        /// BlinkingSettings.
        /// </summary>
        public LedSettingsNordaNor() { }
        /// <summary>
        /// Sets only position, data, criteria, unit and operator; blink settings stay null and the
        /// button and LED state fields stay 0 or false.
        /// </summary>
        public LedSettingsNordaNor(string name, byte order, byte bitIndex, DataItemsNordaNor dataItem, Criteria criteria1, double criteriaValue1, double displayedValue1, Criteria criteria2, double criteriaValue2, double displayedValue2, string unit, LogicOperator logicOperator)
        {
            Name = name;
            Order = order;
            BitIndex = bitIndex;
            Data = dataItem;
            Criteria1 = criteria1;
            CriteriaValue1 = criteriaValue1;
            DisplayedValue1 = displayedValue1;
            Criteria2 = criteria2;
            CriteriaValue2 = criteriaValue2;
            DisplayedValue2 = displayedValue2;
            Unit = unit;
            Operator = logicOperator;
        }
        #endregion Constructors

        /// <summary>
        /// Sorting a List&lt;LedSettingsNordaNor&gt; without an explicit comparer orders the rules
        /// through this method.
        /// </summary>
        public int CompareTo(LedSettingsNordaNor other)
        {
            // Compares the byte Order values alone, so two rules with the same Order compare as 0,
            // and List.Sort is unstable and may swap them; a null other throws
            // NullReferenceException.
            return Order.CompareTo(other.Order);
        }
    }

    /// <summary>
    /// The frame bytes (1-based) an LED lights and the bits it takes in each.
    /// </summary>
    internal class LedPosition
    {
        /// <summary>
        /// When built by LedSettingsNordaNor.Led this holds exactly one position.
        /// </summary>
        public int[] MatrixPositions { get; set; }
        /// <summary>
        /// For example BitIndex 2 gives 0x04.
        /// </summary>
        public byte MixingByte { get; set; }
    }
}
