/*
 * Holds the settings of one data item as a plain mutable record: a display name, a
 * DataItemsNordaNor value, optional units, flags for criteria, display and LED roles, a button
 * controller id and button number, and an initial LED state. Each property just reads or writes
 * its own backing field (Identifier is an auto-property), with no validation or link between them,
 * so callers must keep related values consistent themselves, such as Units against HasUnit.
 */
using System;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    class DataItemInfo
    {
        private String displayName;
        private DataItemsNordaNor dataItem;
        private bool hasUnit;
        private String[] units;
        private bool showCriteria;
        private bool isDisplayDataItem;
        private bool isLedDataItem;
        private int buttonControllerId;
        private int buttonNumber;
        private bool ledInitialStateIsOn;

        /// <summary>
        /// The constructor sets nothing, so until assigned, strings and Units are null, bools false
        /// and ints zero.
        /// </summary>
        public DataItemInfo()
        {

        }

        /// <summary>
        /// The name of the choice made in ChooseDataItem ("rbButton" for a board button).
        /// </summary>
        public string Identifier { get; set; }

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public DataItemsNordaNor DataItem
        {
            get { return this.dataItem; }
            set { this.dataItem = value; }
        }

        public bool HasUnit
        {
            get { return this.hasUnit; }
            set { this.hasUnit = value; }
        }

        /// <summary>
        /// The array reference is stored and returned as given, so element changes made through
        /// either side are seen by the other.
        /// </summary>
        public String[] Units
        {
            get { return this.units; }
            set { this.units = value; }
        }

        public bool ShowCriteria
        {
            get { return this.showCriteria; }
            set { this.showCriteria = value; }
        }

        public bool IsDisplayDataItem
        {
            get { return this.isDisplayDataItem; }
            set { this.isDisplayDataItem = value; }
        }

        public bool IsLedDataItem
        {
            get { return this.isLedDataItem; }
            set { this.isLedDataItem = value; }
        }

        public int ButtonControllerId
        {
            get { return this.buttonControllerId; }
            set { this.buttonControllerId = value; }
        }

        public int ButtonNumber
        {
            get { return this.buttonNumber; }
            set { this.buttonNumber = value; }
        }

        public bool LedInitialStateIsOn
        {
            get { return this.ledInitialStateIsOn; }
            set { this.ledInitialStateIsOn = value; }
        }
    }
}
