/*
 * Holds the DLC247 plugin's persisted state and builds a new controller's default layout. A
 * controller owns an ordered list of display groups. On each update, its Evaluate asks every group
 * to evaluate itself against the current data and merges the per-group results into shared segment
 * and blink buffers. CreateDefaultController fills a new controller with 24 groups: nine enabled
 * shift-LED groups, then fifteen disabled groups, one for each data item from 9 to 23.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml.Serialization;

using BririRo.Common.Data;
using BririRo.ConfigurationSettings.DDU;

namespace BririRo.ConfigurationSettings
{
    [Serializable()]
    public class DLC247PluginSettings
    {
        private bool enabled;
        private List<DLC247ControllerSettings> controllers;

        public DLC247PluginSettings()
        {

        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public List<DLC247ControllerSettings> Controllers
        {
            get
            {
                return controllers;
            }
            set
            {
                controllers = value;
            }
        }

        /// <summary>
        /// The default state is disabled with an empty, non-null controller list, so callers can
        /// add to Controllers without a null check.
        /// </summary>
        internal static DLC247PluginSettings CreateDefault()
        {
            DLC247PluginSettings settings = new DLC247PluginSettings
            {
                Enabled = false,
                Controllers = new List<DLC247ControllerSettings>()
            };

            return settings;
        }

        /// <summary>
        /// Builds the default group layout for a new controller: the shift-led groups show the LEDs
        /// item, the others the data items 9 to 23 of DataItemsDLC.
        /// </summary>
        internal static DLC247ControllerSettings CreateDefaultController(string serialNumber)
        {
            // DisplaySettings starts as an empty list, and only DisplayGroups is filled below.
            DLC247ControllerSettings controller = new DLC247ControllerSettings
            {
                SerialNumber = serialNumber,
                DisplayGroups = new List<DisplayGroupSettings>(),
                DisplaySettings = new List<DisplaySettings>()
            };

            // Twenty passes yield 24 groups because pass 4 adds five: passes 0 to 3 add one each
            // (4), pass 4 adds five (9 so far), and passes 5 to 19 add one each (15 more).
            for (int i = 0; i < 20; i++)
            {
                if (i < 4)
                {
                    {
                        // Shift Leds 1 to 4 are named from i + 1, so pass 0 gives Shift Leds 1 and
                        // pass 3 gives Shift Leds 4.
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = "Shift Leds " + (i + 1).ToString(),
                            Enabled = true,
                            Brightness = 255
                        };

                        // This is set after the initializer so that the DataItem setter also gives
                        // the group its default AdvanceSettings for that item.
                        group.DataItem = DataItemsDLC.LEDs;

                        controller.DisplayGroups.Add(group);
                    }
                }
                else if (i == 4)
                {
                    {
                        // Shift Leds 5 is the only shift group created at reduced brightness, 128
                        // instead of 255.
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = "Shift Leds 5",
                            Enabled = true,
                            Brightness = 128
                        };

                        group.DataItem = DataItemsDLC.LEDs;
                        controller.DisplayGroups.Add(group);
                    }
                    //SHIFT_DIN_LARGE_1
                    {
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = "Shift Leds 6 (1)",
                            Enabled = true,
                            Brightness = 255
                        };

                        group.DataItem = DataItemsDLC.LEDs;
                        controller.DisplayGroups.Add(group);
                    }
                    //SHIFT_DIN_LARGE_2
                    {
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = "Shift Leds 6 (2)",
                            Enabled = true,
                            Brightness = 255
                        };

                        group.DataItem = DataItemsDLC.LEDs;
                        controller.DisplayGroups.Add(group);
                    }
                    //SHIFT_DIN_LARGE_3
                    {
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = "Shift Leds 6 (3)",
                            Enabled = true,
                            Brightness = 255
                        };

                        group.DataItem = DataItemsDLC.LEDs;
                        controller.DisplayGroups.Add(group);
                    }
                    //SHIFT_DIN_LARGE_4
                    {
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = "Shift Leds 6 (4)",
                            Enabled = true,
                            Brightness = 255
                        };

                        group.DataItem = DataItemsDLC.LEDs;
                        controller.DisplayGroups.Add(group);
                    }
               }
                else
                {
                    {
                        // These groups read entry i + 4, so i 5 maps to entry 9 and i 19 to entry
                        // 23. They start disabled and take the item's name.
                        DisplayGroupSettings group = new DisplayGroupSettings
                        {
                            Name = ((DataItemsDLC)(i + 4)).ToString(),
                            Enabled = false,
                            Brightness = 255
                        };

                        group.DataItem = (DataItemsDLC)(i + 4);
                        controller.DisplayGroups.Add(group);
                    }
                }
            }

            return controller;
        }

    }

    /// <summary>
    /// Represents one controller, identified by SerialNumber, with its groups and display settings;
    /// both lists are replaced whole by their property setters.
    /// </summary>
    [Serializable]
    public class DLC247ControllerSettings
    {
        private string serialNumber;
        private List<DisplayGroupSettings> displayGroups;
        private List<DisplaySettings> displaySettings;

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

        public List<DisplayGroupSettings> DisplayGroups
        {
            get
            {
                return displayGroups;
            }
            set
            {
                displayGroups = value;
            }
        }

        public List<DisplaySettings> DisplaySettings
        {
            get
            {
                return displaySettings;
            }
            set
            {
                displaySettings = value;
            }
        }

        /// <summary>
        /// Merges all groups into the caller's buffers for one update. The buffers are OR-ed into
        /// and never cleared here, so anything already set in them stays set. Each buffer must be
        /// at least as long as the longest group result, because index i is used on all four.
        /// Example: if group A gives segment byte 0x0F and group B gives 0xF0 at the same index,
        /// the merged byte is 0xFF.
        /// </summary>
        internal void Evaluate(IBririRoData data, byte[] segments, byte[] blinkSlow, byte[] blinkNorm, byte[] blinkFast)
        {
                // A null group list becomes empty, so the loop runs zero times.
                if (displayGroups == null) displayGroups = new List<DisplayGroupSettings>();

                foreach (DisplayGroupSettings group in displayGroups)
                {
                    group.Evaluate(data);
                    // The segment array's length drives the loop, so the three blink arrays a
                    // group returns must be at least that long.
                    for (int i = 0; i < group.EvaluationResultSegments.Length; i++)
                    {
                        // Segment bits are combined bitwise, so groups that share a position light
                        // the union of their segments.
                        segments[i] |= group.EvaluationResultSegments[i];
                        // Blink flags become all-or-nothing: any non-zero value, such as 1 or
                        // 0x20, becomes 255, so one blinking group makes the whole byte blink.
                        blinkSlow[i] |= (byte)((group.EvaluationResultBlinkSlow[i] != 0) ? 255 : 0);
                        blinkNorm[i] |= (byte)((group.EvaluationResultsBlinkNorm[i] != 0) ? 255 : 0);
                        blinkFast[i] |= (byte)((group.EvaluationResultBlinkFast[i] != 0) ? 255 : 0);
                    }
                }

        }
    }
}
