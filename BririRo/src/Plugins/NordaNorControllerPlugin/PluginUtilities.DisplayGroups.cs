using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BririRo.ConfigurationSettings.NordaNorControllerPlugin;

namespace BririRo.Plugins.NordaNorControllerPlugin
{
    /// <summary>
    /// The display groups of a board as the configuration panels edit them (New, Edit, Delete).
    /// </summary>
    internal static partial class PluginUtilities
    {
        /// <summary>
        /// ChooseDataItem names its choices after the data items, except these.
        /// </summary>
        private static readonly Dictionary<string, DataItemsNordaNor> ChoiceNames = new Dictionary<string, DataItemsNordaNor>
        {
            { "currentlaptime", DataItemsNordaNor.LapTime },
            { "spitlap", DataItemsNordaNor.SplitLap },
            { "oilpress", DataItemsNordaNor.OilPressure },
            { "turnlightleft", DataItemsNordaNor.TurnLeft },
            { "turnlightright", DataItemsNordaNor.TurnRight },
            { "turnlightany", DataItemsNordaNor.TurnAny },
        };

        /// <summary>
        /// Encoder k (bit k) takes inputs 2k+1 and 2k+2, bits 2k and 2k+1.
        /// </summary>
        internal static uint EncoderInputs(uint encoders)
        {
            uint inputs = 0;
            for (int k = 0; k < 16; k++)
            {
                if ((encoders & (1u << k)) != 0)
                {
                    inputs |= 3u << (2 * k);
                }
            }
            return inputs;
        }

        /// <summary>
        /// New: the data item chosen becomes a display group of the board, its digits on the
        /// board's free places. Null when nothing is chosen.
        /// </summary>
        internal static DisplayGroupSettingsNordaNor NewDisplayGroup(AbstractNordaNorControllerSettings settings, string serialNumber)
        {
            DataItemInfo info = ChooseDataItem(new DataItemInfo(), false);
            if (info == null)
            {
                return null;
            }
            string name = info.DisplayName;
            for (int number = 2; settings.DisplayGroups.Any(displayGroup => displayGroup.Name == name); number++)
            {
                name = info.DisplayName + " " + number;
            }
            DisplayGroupSettingsNordaNor group = new DisplayGroupSettingsNordaNor { Name = name, Enabled = true };
            settings.DisplayGroups.Add(group);
            SetDataItem(settings, group, info.DataItem, serialNumber);
            return group;
        }

        /// <summary>
        /// Edit: a group of LEDs gets (or changes) the LED rule of the data item or button chosen,
        /// its blinking set in BlinkingLedWithCriteria; another group shows the data item chosen.
        /// </summary>
        internal static bool EditDisplayGroup(AbstractNordaNorControllerSettings settings, DisplayGroupSettingsNordaNor group, string serialNumber)
        {
            LedsAdvanceSettingsNordaNor ledGroup = group.AdvanceSettings as LedsAdvanceSettingsNordaNor;
            DataItemInfo info = ChooseDataItem(new DataItemInfo { Identifier = "rd" + group.DataItem }, ledGroup != null);
            if (info == null)
            {
                return false;
            }
            if (ledGroup == null)
            {
                SetDataItem(settings, group, info.DataItem, serialNumber);
                return true;
            }

            LedSettingsNordaNor led = ledGroup.LedSettings.FirstOrDefault(l => l.Data == info.DataItem && l.ButtonNumber == info.ButtonNumber) ?? NewLed(settings, info);
            if (led == null)
            {
                return false;
            }
            using (BlinkingLedWithCriteria dialog = new BlinkingLedWithCriteria { LedSettings = led, Data = info.DataItem, Units = UnitsOf(info.DataItem) })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }
            if (!ledGroup.LedSettings.Contains(led))
            {
                ledGroup.LedSettings.Add(led);
            }
            return true;
        }

        internal static void DeleteDisplayGroup(AbstractNordaNorControllerSettings settings, DisplayGroupSettingsNordaNor group)
        {
            settings.DisplayGroups.Remove(group);
            settings.DisplaySettings.RemoveAll(display => display.DisplayGroupName == group.Name);
        }

        /// <summary>
        /// The data item chosen in ChooseDataItem (LED items and buttons only for a group of LEDs),
        /// or null when nothing is.
        /// </summary>
        private static DataItemInfo ChooseDataItem(DataItemInfo current, bool leds)
        {
            using (ChooseDataItem dialog = new ChooseDataItem { DataItemInfo = current, LEDsDataItems = leds, ShowButtonsTab = leds })
            {
                if (dialog.ShowDialog() != DialogResult.OK || dialog.DataItemInfo?.Identifier == null)
                {
                    return null;
                }
                DataItemInfo info = dialog.DataItemInfo;
                info.DataItem = DataItemOf(info);
                return info.DataItem == DataItemsNordaNor.None ? null : info;
            }
        }

        /// <summary>
        /// The data item a choice of ChooseDataItem stands for: by its name (without "rd"), else by
        /// its text against the data items' descriptions; None when neither matches.
        /// </summary>
        internal static DataItemsNordaNor DataItemOf(DataItemInfo info)
        {
            if (info.Identifier == "rbButton")
            {
                return DataItemsNordaNor.Button;
            }
            string name = Key(info.Identifier.StartsWith("rd") ? info.Identifier.Substring(2) : info.Identifier);
            DataItemsNordaNor item;
            if (ChoiceNames.TryGetValue(name, out item))
            {
                return item;
            }
            foreach (DataItemsNordaNor dataItem in Enum.GetValues(typeof(DataItemsNordaNor)))
            {
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(typeof(DataItemsNordaNor).GetField(dataItem.ToString()), typeof(DescriptionAttribute));
                if (Key(dataItem.ToString()) == name || (description != null && Key(description.Description) == Key(info.DisplayName)))
                {
                    return dataItem;
                }
            }
            return DataItemsNordaNor.None;
        }

        private static string Key(string text)
        {
            return (text ?? "").Replace(" ", "").Replace("_", "").Replace(".", "").ToLowerInvariant();
        }

        /// <summary>
        /// The units a data item can be shown in, the first by default.
        /// </summary>
        internal static string[] UnitsOf(DataItemsNordaNor dataItem)
        {
            if (dataItem == DataItemsNordaNor.VoltageVolts)
            {
                return new[] { Units.Volts };
            }
            try
            {
                UnitConverter.Convert(dataItem, 0, Units.DegreeC);
                UnitConverter.Convert(dataItem, 0, Units.None);
                return new[] { Units.None };
            }
            catch (ArgumentOutOfRangeException)
            {
                return new[] { Units.DegreeC, Units.DegreeF };
            }
        }

        /// <summary>
        /// The group shows the data item: its kind of settings, its default unit and as many digits
        /// as those settings take, on the board's first free places.
        /// </summary>
        private static void SetDataItem(AbstractNordaNorControllerSettings settings, DisplayGroupSettingsNordaNor group, DataItemsNordaNor dataItem, string serialNumber)
        {
            group.DataItem = dataItem;
            group.Unit = UnitsOf(dataItem)[0];
            group.AdvanceSettings = AdvanceSettingsFor(dataItem);
            settings.DisplaySettings.RemoveAll(display => display.DisplayGroupName == group.Name);
            byte order = (byte)settings.DisplayGroups.IndexOf(group);
            for (byte digit = 0; digit < group.AdvanceSettings.GetTotalNumberOfDigits(); digit++)
            {
                int place = Enumerable.Range(0, Consts.NumberOfLeds).Where(p => !Used(settings, p)).DefaultIfEmpty(-1).First();
                if (place < 0)
                {
                    break;
                }
                settings.DisplaySettings.Add(new DisplaySettingsNordaNor(serialNumber, group.Name + " " + (digit + 1), order, (byte)(place % Consts.BytesPerBank), (byte)(place / Consts.BytesPerBank))
                {
                    DigitPosition = digit,
                    DisplayGroupName = group.Name
                });
            }
        }

        private static AdvanceSettingsNordaNor AdvanceSettingsFor(DataItemsNordaNor dataItem)
        {
            switch (dataItem)
            {
                case DataItemsNordaNor.Gear:
                    return new GearValueSettingsNordaNor();
                case DataItemsNordaNor.LapTime:
                case DataItemsNordaNor.BestLapTime:
                case DataItemsNordaNor.LastLapTime:
                case DataItemsNordaNor.SplitLap:
                    return new LapTimeSettingsNordaNor();
                case DataItemsNordaNor.GapFromLeader:
                case DataItemsNordaNor.GapFromNext:
                case DataItemsNordaNor.GapFromBehind:
                    return new GapTimeSettingsNordaNor();
                case DataItemsNordaNor.DeltaToBestLap:
                case DataItemsNordaNor.DeltaToSessionBestLap:
                case DataItemsNordaNor.DeltaToSessionLastLap:
                case DataItemsNordaNor.DeltaToOptimalLap:
                case DataItemsNordaNor.DeltaToSessionOptimalLap:
                    using (DeltaTimesSettingsControl control = new DeltaTimesSettingsControl())
                    {
                        return control.Save();
                    }
                case DataItemsNordaNor.LEDs:
                    LedsAdvanceSettingsNordaNor leds = new LedsAdvanceSettingsNordaNor();
                    leds.LoadDefaultLedSettings();
                    return leds;
                default:
                    return new GeneralValuesSettingsNordaNor { NumberOfIntegers = 3 };
            }
        }

        /// <summary>
        /// A new LED rule, lit while its data item is above 0 (a flag: while it is on), on the first
        /// free bit of the first byte that holds no digit.
        /// </summary>
        private static LedSettingsNordaNor NewLed(AbstractNordaNorControllerSettings settings, DataItemInfo info)
        {
            List<LedSettingsNordaNor> leds = settings.DisplayGroups.Select(displayGroup => displayGroup.AdvanceSettings).OfType<LedsAdvanceSettingsNordaNor>().SelectMany(ledGroup => ledGroup.LedSettings).ToList();
            for (int place = 0; place < Consts.NumberOfLeds; place++)
            {
                if (settings.DisplaySettings.Any(display => display.Bank * Consts.BytesPerBank + display.ByteIndex == place))
                {
                    continue;
                }
                for (byte bit = 0; bit < 8; bit++)
                {
                    if (!leds.Any(led => led.Order == place + 1 && led.BitIndex == bit))
                    {
                        return new LedSettingsNordaNor(info.DisplayName, (byte)(place + 1), bit, info.DataItem, Criteria.GreaterThan, 0, 0, Criteria.Equals, 0, 0, UnitsOf(info.DataItem)[0], LogicOperator.None)
                        {
                            ButtonControllerId = info.ButtonControllerId,
                            ButtonNumber = info.ButtonNumber,
                            LedInitialStateIsOn = info.LedInitialStateIsOn
                        };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A place of the frame holds a digit or LEDs.
        /// </summary>
        private static bool Used(AbstractNordaNorControllerSettings settings, int place)
        {
            return settings.DisplaySettings.Any(display => display.Bank * Consts.BytesPerBank + display.ByteIndex == place)
                || settings.DisplayGroups.Select(displayGroup => displayGroup.AdvanceSettings).OfType<LedsAdvanceSettingsNordaNor>()
                    .SelectMany(ledGroup => ledGroup.LedSettings).Any(led => led.Order == place + 1);
        }
    }
}
