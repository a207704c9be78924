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

        protected override void SetEvaluator()
        {
        }

        internal override byte GetTotalNumberOfDigits()
        {
            return 0;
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
