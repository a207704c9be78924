using System;
using System.ComponentModel;

namespace BririRo.ConfigurationSettings
{
    /// <summary>
    /// A class to contain the settings for each display connected to the system
    /// </summary>
    [Serializable]
    public class DisplaySettings : IComparable<DisplaySettings>
    {
        #region Fields
        /// <exclude />
        DisplayGroupSettings displayGroupSettings;
        /// <exclude />
        string displayGroupName;
        #endregion

        #region Properties

        [DisplayName("Serial"),ReadOnly(true)]
        /// <summary>
        /// Gets or sets the serial number of the display.
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the order of the displays in the system. DOES NOT MAP TO INTERNAL DISPLAY NUMBER
        /// </summary>
        public byte Order { get; set; }
        /// <summary>
        /// Gets or sets the byte index of the display.  DOES NOT MAP TO ORDER NUMBER
        /// </summary>
        public byte ByteIndex { get; set; }
        /// <summary>
        /// Gets the the highest digit position for the display.  Use this instead of the Size/Position property of the DIsplayGroup
        /// </summary>
        public byte DigitPosition { get; set; }
        /// <summary>
        /// Gets or sets the name of the display group.
        /// </summary>
        public string DisplayGroupName { get; set; }
        /// <summary>
        /// Gets or sets the number of digits of the display, from ByteIndex on.
        /// </summary>
        public int Digits { get; set; }
        /// <summary>
        /// Gets or sets the display group shown on the display; its name is kept in DisplayGroupName.
        /// </summary>
        internal DisplayGroupSettings DisplayGroup
        {
            get { return displayGroupSettings; }
            set
            {
                displayGroupSettings = value;
                DisplayGroupName = value?.Name;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplaySettings"/> class.
        /// </summary>
        public DisplaySettings()
        {
        }

        public DisplaySettings(string serialNumber, string name, byte order, byte byteIndex)
        {
            // Trim throws on a null name. The serial number is stored exactly as given.
            name = name.Trim();
            this.Name = name;

            this.SerialNumber = serialNumber;

            this.Order = order;
            this.ByteIndex = byteIndex;
        }
        #endregion

        #region Public Members
        public int CompareTo(DisplaySettings other)
        {
            if (other == null)
            {
                throw new NullReferenceException();
            }
            // Displays sort by serial number using culture-sensitive string comparison. A null
            // SerialNumber on this instance throws, and so does a null argument.
            return (this.SerialNumber.CompareTo(other.SerialNumber));
        }

        /// <summary>
        /// Gets DisplayGroupnSettings for this display from a list of dispaly groups
        /// </summary>
        /// <param name="dgs">List of DIsplayGroups to search</param>
        /// <returns>The matching DisplayGroup</returns>
        internal DisplayGroupSettings GetDisplayGroup(DisplayGroupSettings[] dgs)
        {
            // This returns the first group whose name equals DisplayGroupName exactly, including
            // case. It returns null when no group matches, and a null array throws.
            foreach (DisplayGroupSettings dg in dgs)
            {
                if (dg.Name == DisplayGroupName)
                    return dg;
            }
            return null;
        }

        #endregion





    }


}
