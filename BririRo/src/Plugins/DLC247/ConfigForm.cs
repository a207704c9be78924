/*
 * Edits which display group each display of every DLC247 controller shows and how many digits it
 * takes. ReadConfiguration builds a fixed set of rows per controller into the rows dictionary.
 * ValidateData, SaveConfiguration and the test button all read that dictionary back through each
 * row's Save. Digits are handed out in row order, so a display's first digit depends on the
 * group-showing rows above it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BririRo.Common;
using BririRo.Common.Framework.UI;
using BririRo.ConfigurationSettings;

namespace BririRo.Plugins.DLC247
{
    /// <summary>
    /// The DLC247 settings: for each controller one row per display (a SingleDisplayControl) with the
    /// display group it shows and its number of digits. The displays that show a group take the
    /// device's digits one after the other, from the first.
    /// </summary>
    internal class ConfigForm : BaseConfigForm
    {
        /// <summary>
        /// Prepended as a dummy group for every controller; a row set to it takes no digits and is
        /// left out of the saved displays.
        /// </summary>
        private const string NoDisplayGroup = "<none>";

        private readonly DLC247Plugin plugin;
        private readonly FlowLayoutPanel panel;
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        /// <summary>
        /// Each controller's rows in screen order; a row's position plus one is the Order its
        /// display is saved with.
        /// </summary>
        private readonly Dictionary<DLC247ControllerSettings, List<SingleDisplayControl>> rows = new Dictionary<DLC247ControllerSettings, List<SingleDisplayControl>>();

        public ConfigForm(DLC247Plugin plugin) : base(plugin)
        {
            this.plugin = plugin;
            this.Text = plugin.PluginName;
            this.ClientSize = new Size(440, 420);
            this.panel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                Location = new Point(0, 0),
                Size = new Size(440, 375),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            this.Controls.Add(this.panel);
        }

        protected override void ReadConfiguration()
        {
            foreach (DLC247ControllerSettings controller in this.plugin.DataProfile.Controllers)
            {
                this.panel.Controls.Add(new Label { Text = "DLC247 " + controller.SerialNumber, AutoSize = true });
                DisplayGroupSettings[] displayGroups = new[] { new DisplayGroupSettings { Name = NoDisplayGroup } }.Concat(controller.DisplayGroups).ToArray();
                List<DisplaySettings> displays = controller.DisplaySettings ?? new List<DisplaySettings>();
                this.rows[controller] = new List<SingleDisplayControl>();
                // Always SegmentsCount rows, five, whatever was saved; saved displays are matched
                // to rows by position, and rows with nothing saved start at one digit.
                for (int i = 0; i < DefaultSettings.SegmentsCount; i++)
                {
                    DisplaySettings display = i < displays.Count ? displays[i] : new DisplaySettings { Digits = 1 };
                    // A display whose group isn't found among the choices falls back to the none
                    // entry, which the line above puts at index 0.
                    display.DisplayGroup = display.GetDisplayGroup(displayGroups) ?? displayGroups[0];
                    SingleDisplayControl row = new SingleDisplayControl();
                    row.Initialize(displayGroups, display);
                    row.TestButtonClicked += this.Row_TestButtonClicked;
                    this.rows[controller].Add(row);
                    this.panel.Controls.Add(row);
                }
            }
        }

        /// <summary>
        /// The digits of the displays that show a group must fit on the device.
        /// </summary>
        protected override bool ValidateData()
        {
            bool valid = true;
            foreach (List<SingleDisplayControl> controllerRows in this.rows.Values)
            {
                // A running total per controller, so the error lands on the first row where it
                // passes five and on every row after. Example: rows of 2, 2 and 2 digits total 2,
                // 4 and 6, so only the third is marked. An empty message clears an old mark.
                int digits = 0;
                foreach (SingleDisplayControl row in controllerRows)
                {
                    DisplaySettings display = row.Save();
                    digits += display.DisplayGroupName == NoDisplayGroup ? 0 : display.Digits;
                    bool fits = digits <= DefaultSettings.SegmentsCount;
                    this.errorProvider.SetError(row, fits ? "" : "A DLC247 has " + DefaultSettings.SegmentsCount + " digits.");
                    valid &= fits;
                }
            }
            return valid;
        }

        protected override bool SaveConfiguration()
        {
            foreach (KeyValuePair<DLC247ControllerSettings, List<SingleDisplayControl>> controllerRows in this.rows)
            {
                controllerRows.Key.DisplaySettings = this.Displays(controllerRows.Key, controllerRows.Value).ToList();
            }
            this.plugin.ReloadSettings();
            return true;
        }

        /// <summary>
        /// The displays of the rows that show a group, each on the digits after the one before.
        /// </summary>
        private IEnumerable<DisplaySettings> Displays(DLC247ControllerSettings controller, List<SingleDisplayControl> controllerRows)
        {
            // byteIndex advances only for rows that show a group, while order counts every row.
            // Example: rows of 2 digits, none, then 3 digits give Display 1 at byte 0 and Display
            // 3 at byte 2.
            byte byteIndex = 0;
            byte order = 0;
            foreach (SingleDisplayControl row in controllerRows)
            {
                // Lazy: a row's Save runs only as the result is enumerated, so SaveConfiguration's
                // ToList and the test handler each read the rows' current values.
                DisplaySettings display = row.Save();
                order++;
                if (display.DisplayGroupName == NoDisplayGroup)
                {
                    continue;
                }
                display.SerialNumber = controller.SerialNumber;
                display.Name = "Display " + order;
                display.Order = order;
                display.ByteIndex = byteIndex;
                byteIndex += (byte)display.Digits;
                yield return display;
            }
        }

        /// <summary>
        /// Lights every segment of the display's digits.
        /// </summary>
        private void Row_TestButtonClicked(object sender, TestClickedEventArgs e)
        {
            SingleDisplayControl tested = (SingleDisplayControl)sender;
            DLC247ControllerSettings controller = this.rows.First(controllerRows => controllerRows.Value.Contains(tested)).Key;
            // Uses the rows' current, unsaved values. A row set to none yields no display, so an
            // all-zero array is sent.
            DisplaySettings display = this.Displays(controller, this.rows[controller]).FirstOrDefault(d => d.Order == this.rows[controller].IndexOf(tested) + 1);
            byte[] segments = new byte[DefaultSettings.SegmentsCount];
            // Also bounded by the array, so a display reaching past the last digit lights only
            // those in range: ByteIndex 3 with 3 digits lights digits 3 and 4.
            for (int i = 0; display != null && i < display.Digits && display.ByteIndex + i < segments.Length; i++)
            {
                segments[display.ByteIndex + i] = 0xFF;
            }
            this.plugin.ConfigSendCommand(controller.SerialNumber, Command.SetDisplays, segments);
        }
    }
}
