using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;
using BririRo.Plugins.NordaNorControllerPlugin;

namespace BririRo.ConfigurationSettings.NordaNorControllerPlugin
{
    /// <summary>
    /// Represents lap time LED settings.
    /// </summary>
    [Serializable]
    public class LapTimeSettingsNordaNor : AdvanceSettingsNordaNor
	{
        private LapTimeFormatNordaNor timeFormat;
		/// <summary>
		/// The two no-time flags are independent. This class does not keep them exclusive, so both
		/// may be saved as true.
		/// </summary>
		private bool displayDashesWhenNoTime;
		private bool displayZerosWhenNoTime;

		public LapTimeFormatNordaNor TimeFormat
		{
			get => timeFormat;
			set => timeFormat = value;
		}
		public bool DisplayDashesWhenNoTime
		{
			get => displayDashesWhenNoTime;
			set => displayDashesWhenNoTime = value;
		}
		public bool DisplayZerosWhenNoTime
		{
			get => displayZerosWhenNoTime;
			set => displayZerosWhenNoTime = value;
		}
		/// <summary>
		/// With ShowForXSec above zero, the best lap is held on the display for that many seconds
		/// each time the lap clock moves in the pit lane.
		/// </summary>
		public bool IsBestLap { get; set; }
		public int ShowForXSec { get; set; }

        protected override void SetEvaluator()
        {
            evaluator = EvaluatorsService.GetEvaluator<LapTimeSettingsNordaNor>();
        }

        /// <summary>
        /// Minutes and seconds take three digits (m.ss), one decimal a fourth, three decimals six.
        /// </summary>
        internal override byte GetTotalNumberOfDigits()
        {
            switch (timeFormat)
            {
                case LapTimeFormatNordaNor.OneDecimalDigit:
                    return 4;
                case LapTimeFormatNordaNor.ThreeDecimalDigits:
                    return 6;
                default:
                    return 3;
            }
        }


		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild the settings on
		/// load.
		/// </summary>
		public LapTimeSettingsNordaNor() : base()
        {

        }
	}
}
