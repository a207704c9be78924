using Shared;
using System;
using System.ComponentModel;
using static FocusControl.FocusControlWrapper;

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

        /// <summary>
        /// Sets the brightness.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        internal void SetBrightness( byte[] buffer)
        {
            // Brightness bytes for a bottom display start at offset 9 and for a top display at
            // offset 1. For example, element ByteIndex 2 lands in buffer[11] or buffer[3], so the
            // buffer must reach the highest index plus 9.
            foreach (DisplayGroupSettings dg in displayGroupSettings.Controller.DisplayGroups)
            {
                bool b = isBottomDisplay(dg);
                // The index counts elements in enumeration order and selects both the brightness
                // slot and the blink slot for each element.
                byte index = 0;
                foreach (ElementSettings element in dg.SegmentGroup.Elements)
                {
                    byte brightness = dg.SegmentGroup.BrightnessSettings.GetBrightness(index);
                    if (b)
                    {
                        buffer[9 + element.ByteIndex] = brightness;
                    }
                    else if (isTopDisplay(dg))
                    {
                        buffer[1 + element.ByteIndex] = brightness;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Segments for a bottom display go to segments[ByteIndex], and for a top display to
        /// segments[1 + ByteIndex]. Blink speed codes are 1 for fast, 2 for normal and 3 for slow.
        /// Any other code, an inactive evaluator or a non-blinking element leaves every blink mask
        /// unchanged.
        /// </summary>
        internal void Evaluate(byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
            foreach (DisplayGroupSettings dg in displayGroupSettings.Controller.DisplayGroups)
            {
                bool b = isBottomDisplay(dg);
                byte index = 0;
                foreach (ElementSettings element in dg.SegmentGroup.Elements)
                {
                    byte bi = element.ByteIndex;
                    bool isBlink = dg.SegmentGroup.BlinkingSettings.GetBlinking(index);
                    byte blinkIndex = dg.SegmentGroup.BlinkingSettings.GetBlinkingSpeed(index);
                    // The group evaluator is read again for every element, so its current value
                    // applies to each one.
                    bool blinkActive = dg.SegmentGroup.BlinkingSettings.Evaluator.Value;

                    if (b)
                    {
                        segments[bi] = element.Segments;
                        if (!blinkActive || isBlink == false)
                        {
                        }
                        else if (blinkIndex == 1)
                        {
                            // On a bottom display, blink bits from every element are ORed together
                            // into byte 0 of the mask.
                            blinkFast[0] |= element.Segments;
                        }
                        else if (blinkIndex == 2)
                        {
                            blinkNorm[0] |= element.Segments;
                        }
                        else if (blinkIndex == 3)
                        {
                            blinkSlow[0] |= element.Segments;
                        }
                    }
                    else // Bottom display to top display
                    {
                        // This branch runs only when the bottom check was false.
                        if (isTopDisplay(dg))
                        {
                            segments[1 + bi] = element.Segments;

                            if (!blinkActive || isBlink == false)
                            {
                            }
                            else if (blinkIndex == 1)
                            {
                                blinkFast[1 + bi] |= element.Segments;
                            }
                            else if (blinkIndex == 2)
                            {
                                blinkNorm[1 + bi] = element.Segments;
                            }
                            else if (blinkIndex == 3)
                            {
                                blinkSlow[1 + bi] = element.Segments;
                            }
                        }
                    }
                    index++;
                }
            }

        }
        #endregion


        #region Private Methods

        private bool isBottomDisplay(DLC247ControllerSettings c)
        {
            // A display counts as bottom when its controller has a single display or its Order is
            // odd. For example, Orders 1 and 3 are bottom, while 0 and 2 are not.
            return c.NumberOfDisplays == 1 || this.Order % 2 != 0;
        }

        private bool isBottomDisplay(DisplayGroupSettings dg)
        {
            return isBottomDisplay(dg.Controller);
        }

        private bool isTopDisplay(DisplayGroupSettings dg)
        {
            // This is true whenever the controller has two displays or the Order is even.
            return displayGroupSettings.Controller.NumberOfDisplays == 2 || this.Order % 2 == 0;
        }

        #endregion



    }


}
