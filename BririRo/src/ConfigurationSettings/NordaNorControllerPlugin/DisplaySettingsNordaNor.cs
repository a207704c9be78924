using System;
using System.Linq;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    /// <summary>
    /// One digit of a controller, linked to its display group by DisplayGroupName.
    /// </summary>
    [Serializable()]
    public class DisplaySettingsNordaNor : IComparable<DisplaySettingsNordaNor>
    {
        #region Members
        DisplayGroupSettingsNordaNor displayGroupSettings;
        private string displayGroupName;
        #endregion

        #region Properties
        public string SerialNumber { get; set; }
        public string Name { get; set; }
        public byte Order { get; set; }
        public byte Bank { get; set; }
        public byte ByteIndex { get; set; }
        public byte DigitPosition { get; set; }
        public string DisplayGroupName { get; set; }
        #endregion

        #region Constructors
        public DisplaySettingsNordaNor(){ }
        /// <summary>
        /// DigitPosition and DisplayGroupName stay unset here; Bank defaults to 0.
        /// </summary>
        public DisplaySettingsNordaNor(string serialNumber, string name, byte order, byte byteIndex, byte bank = 0)
        {
            SerialNumber = serialNumber;
            Name = name;
            Order = order;
            ByteIndex = byteIndex;
            Bank = bank;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Sorts by Order, then by ByteIndex descending. For example, two digits with Order 1 and
        /// ByteIndex 0 and 2 sort with ByteIndex 2 first.
        /// </summary>
        public int CompareTo(DisplaySettingsNordaNor other)
        {
            // Order of values
            if (Order != other.Order) return Order.CompareTo(other.Order);

            // Order of digits within a number
            return ByteIndex > other.ByteIndex ? -1 : 1;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Returns the first group whose Name equals DisplayGroupName, compared case-sensitively,
        /// and null when none matches; Evaluate then shows that group. A null array throws.
        /// </summary>
        internal DisplayGroupSettingsNordaNor GetDisplayGroup(DisplayGroupSettingsNordaNor[] dgs)
        {
            displayGroupSettings = null;
            foreach (DisplayGroupSettingsNordaNor d in dgs)
            {
                if (d.Name == this.DisplayGroupName) return displayGroupSettings = d;
            }
            return null;
        }

        /// <summary>
        /// Puts digit DigitPosition of its group's last results at this digit's place on the board
        /// (Bank, ByteIndex); without a group, or results, the place is left as it is.
        /// </summary>
        internal void Evaluate(byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            if (displayGroupSettings?.EvaluationResultSegments == null)
            {
                return;
            }
            int position = Bank * Consts.BytesPerBank + ByteIndex;
            segments[position] = displayGroupSettings.EvaluationResultSegments[DigitPosition];
            blinkSlow[position] = displayGroupSettings.EvaluationResultBlinkSlow?[DigitPosition] ?? 0;
            blinkNorm[position] = displayGroupSettings.EvaluationResultsBlinkNorm?[DigitPosition] ?? 0;
            blinkFast[position] = displayGroupSettings.EvaluationResultBlinkFast?[DigitPosition] ?? 0;
        }
        #endregion

        #region Private methods
        private bool ControllerEvaluation(AbstractNordaNorControllerSettings c)
        {
            return SerialNumber == c.SerialNumber;
        }
        private bool DisplayGroupEvaluation(DisplayGroupSettingsNordaNor dg)
        {
            return DisplayGroupName == dg.Name; 
        }

        private bool DigitPositionEvaluation(DisplayGroupSettingsNordaNor dg)
        {
            return true;
        }
        #endregion
    }
}
