/*
 * Shows and edits one unit's LED conditions and brightness, and drives the unit's LEDs live while
 * the page is open. Initialize must run first: it keeps the settings object, builds one
 * DDULedConfiguration form per LED through LoadSettings, and starts a one-second timer that
 * resends the brightness frame. Every preview, test or brightness frame in this class passes
 * through PluginSendCommand, which hands it to the plugin and remembers the latest frames of the
 * three shift groups. The preset buttons, Import and the wizard change the settings and then call
 * LoadSettings to rebuild the forms. Save writes the brightness and the forms' LED lists into a
 * settings object, and Export serializes such a copy to XML.
 */
using BririRo.Common.UsbLibrary;
using BririRo.ConfigurationSettings.PrecisionSimEngineering;
using BririRo.Plugins.ZenteVel.DDU_R;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace BririRo.Plugins.ZenteVel
{
    /// <summary>
    /// Settings screen for one PSE unit. pnlLeds holds one DDULedConfiguration form per LED of the
    /// unit (the shift-light array first, then the function LEDs), in ledForms in the same order.
    /// </summary>
    internal class DDUConfig : UserControl, IBaseControllerConfig
    {
        #region Fields
        /// <summary>
        /// The settings the page shows and edits; Save copies them into the settings it is given.
        /// </summary>
        private AbstractPseControllerSettings controllerSettings;

        /// <summary>
        /// Fires timer_callback every 1000 ms after a first 1000 ms delay. It is created in
        /// Initialize, paused and restarted by btnTest_Click, and disposed and cleared by Unload.
        /// </summary>
        private System.Threading.Timer timer;

        /// <summary>
        /// One form per LED, shift lights first and then function LEDs. A form's position in this
        /// list is its LedIndex and its slot in the frames that SetShiftLightLed and
        /// ShowShiftLights build.
        /// </summary>
        private readonly List<DDULedConfiguration> ledForms = new List<DDULedConfiguration>();

        /// <summary>
        /// Created here rather than in InitializeComponent and added to tabLeds by the constructor.
        /// It is anchored on all sides with AutoScroll on, so a long list of LED forms scrolls
        /// inside it.
        /// </summary>
        private readonly Panel pnlLeds = new Panel { Location = new Point(0, 260), Size = new Size(718, 259), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AutoScroll = true };

        private readonly Button btnShiftLightWizard = new Button { Text = "Shift Lights Wizard", Location = new Point(224, 56), Size = new Size(214, 34), BackColor = Color.White };

        /// <summary>
        /// Diameter in pixels of each LED drawn on the preview. LedBounds places shift lights
        /// LED_SIZE + 2 apart and function LEDs LED_SIZE * 2 apart.
        /// </summary>
        private const int LED_SIZE = 10;
        #endregion

        #region Properties
        private PrecisionSimEngineeringPlugin Plugin { get; set; }
        private SpecifiedDevice specifiedDevice { get; set; }
        /// <summary>
        /// Taken from the settings in Initialize. Import stamps these values onto imported
        /// settings, and Save skips the target properties with these two names.
        /// </summary>
        public string SerialNumber { get; private set; }
        public int ProductId { get; private set; }
        /// <summary>
        /// Clipboard shared by every condition row on this screen: a row's copy button sets it,
        /// each LED's Paste adds a copy of it.
        /// </summary>
        internal DduLedConditionSettings CopiedLedCondition { get; set; } = null;
        /// <summary>
        /// The last frame sent for ShiftLeds1, ShiftLeds2 and ShiftLeds3, set by PluginSendCommand.
        /// The array reference is stored as given, so later writes to the caller's array show here.
        /// </summary>
        internal byte[] TempLedData1 { get; set; }
        internal byte[] TempLedData2 { get; set; }
        internal byte[] TempLedData3 { get; set; }
        #endregion

        #region Ctor
        public DDUConfig()
        {
            // InitializeComponent must run first, because it creates tabLeds and panelShiftLight,
            // which the next lines use. The Paint handler is attached here because the designer
            // code does not subscribe it.
            this.InitializeComponent();
            this.tabLeds.Controls.Add(this.pnlLeds);
            this.tabLeds.Controls.Add(this.btnShiftLightWizard);
            this.btnShiftLightWizard.Click += this.btnShiftLightWizard_Click;
            this.panelShiftLight.Paint += this.panelShiftLight_Paint;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shows the settings and starts the brightness frames to the unit.
        /// </summary>
        public void Initialize(SpecifiedDevice device, AbstractPseControllerSettings controllerSetting, PrecisionSimEngineeringPlugin plugin)
        {
            // The settings object is kept by reference, so the preset buttons change the caller's
            // settings directly.
            this.controllerSettings = controllerSetting;
            this.Plugin = plugin;
            this.specifiedDevice = device as SpecifiedDevice;
            this.SerialNumber = controllerSetting.SerialNumber;
            this.ProductId = controllerSetting.ProductId;
            // LoadSettings runs before the timer exists, so the first brightness frame already
            // carries the clamped trackbar value.
            this.LoadSettings(this.controllerSettings);
            this.timer = new System.Threading.Timer(this.timer_callback, null, 1000, 1000);
        }

        /// <summary>
        /// The trackbar's range is 1 to 10, so the result is the trackbar value as a byte. For
        /// example, 5 gives 5.
        /// </summary>
        internal byte CurrentBrightnessValue() => (byte)(this.trcBrightness.Value == 0 ? 0 : this.trcBrightness.Value);

        /// <summary>
        /// The frame goes to the device, after the plugin's configuration command and the group,
        /// before it is recorded. Only ShiftLeds1 to ShiftLeds3 are recorded; other groups are sent
        /// and then dropped.
        /// </summary>
        internal void PluginSendCommand(LedsGroups ledsGroup, byte[] data)
        {
            // The frame is sent before it is recorded below, so an exception from the plugin
            // leaves the recorded frame unchanged.
            this.Plugin.ConfigSendCommand(this.specifiedDevice, ledsGroup, data);
            // Logs the frame as hex pairs in builds with DEBUG defined. A brightness frame at
            // level 5 prints FF-14-05-00.
            Debug.Print(BitConverter.ToString(data));
            switch (ledsGroup)
            {
                case LedsGroups.ShiftLeds1:
                    {
                        this.TempLedData1 = data;
                        return;
                    }
                case LedsGroups.ShiftLeds2:
                    {
                        this.TempLedData2 = data;
                        return;
                    }
                case LedsGroups.ShiftLeds3:
                    {
                        this.TempLedData3 = data;
                        return;
                    }
            }
        }

        /// <summary>
        /// Lights one LED of the unit (the others dark) to preview a colour: an All frame laid out
        /// as the evaluator's frames, at the page's brightness.
        /// </summary>
        internal void SetShiftLightLed(int ledIndex, Color color, BlinkingPSE? blinking)
        {
            int leds = this.ledForms.Count;
            // Frame layout: three bytes R, G, B per LED in LED order, then one blink byte for
            // every four LEDs, rounded up. With 12 LEDs that is 36 + 15 / 4 = 39 bytes.
            byte[] frame = new byte[leds * 3 + (leds + 3) / 4];
            // An index outside 0 to leds - 1, such as the -1 from btnTest_Click, leaves every byte
            // of the frame zero.
            if (ledIndex >= 0 && ledIndex < leds)
            {
                // Each channel goes through AbstractEvaluator.AdjustBrightness with the current
                // trackbar value.
                frame[ledIndex * 3] = AbstractEvaluator.AdjustBrightness(color.R, this.CurrentBrightnessValue());
                frame[ledIndex * 3 + 1] = AbstractEvaluator.AdjustBrightness(color.G, this.CurrentBrightnessValue());
                frame[ledIndex * 3 + 2] = AbstractEvaluator.AdjustBrightness(color.B, this.CurrentBrightnessValue());
                // Each LED gets two blink bits and each byte holds four LEDs, lowest bits first.
                // LED 5 writes byte leds * 3 + 1 with its blink value shifted left by 2. A null
                // blinking counts as BlinkingPSE.None.
                frame[leds * 3 + ledIndex / 4] = (byte)((int)(blinking ?? BlinkingPSE.None) << (ledIndex % 4 * 2));
            }
            this.PluginSendCommand(LedsGroups.All, frame);
        }

        /// <summary>
        /// Lights every shift light of the unit in one colour (the function LEDs dark).
        /// </summary>
        internal void ShowShiftLights(Color color)
        {
            // The count is the shift-array length, so only the shift lights are given a colour.
            // The function LEDs follow them in the frame and stay zero.
            this.ShowShiftLights(Enumerable.Repeat(color, this.controllerSettings.DduShiftArrayLedSettings.Length).ToList());
        }

        /// <summary>
        /// Lights the shift lights in the colours given, one per shift light in order (the
        /// function LEDs dark).
        /// </summary>
        internal void ShowShiftLights(IList<Color> colors)
        {
            int leds = this.ledForms.Count;
            // Same layout as in SetShiftLightLed. The blink bytes stay zero.
            byte[] frame = new byte[leds * 3 + (leds + 3) / 4];
            // Colours beyond the number of forms are ignored, and LEDs beyond the number of
            // colours stay zero. For example, 3 colours on 12 LEDs light only LEDs 0 to 2.
            for (int ledIndex = 0; ledIndex < Math.Min(colors.Count, leds); ledIndex++)
            {
                frame[ledIndex * 3] = AbstractEvaluator.AdjustBrightness(colors[ledIndex].R, this.CurrentBrightnessValue());
                frame[ledIndex * 3 + 1] = AbstractEvaluator.AdjustBrightness(colors[ledIndex].G, this.CurrentBrightnessValue());
                frame[ledIndex * 3 + 2] = AbstractEvaluator.AdjustBrightness(colors[ledIndex].B, this.CurrentBrightnessValue());
            }
            this.PluginSendCommand(LedsGroups.All, frame);
        }

        /// <summary>
        /// The text of an enum value: its Description, or its name.
        /// </summary>
        internal static string Describe(Enum value)
        {
            // GetField looks up the enum member by its name. A value with no member of that name,
            // such as an undefined number, gives null, and the result falls back to ToString.
            DescriptionAttribute description = value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }

        /// <summary>
        /// Brightness frame: two fixed leading bytes, the trackbar value third and zero fourth. It
        /// is called by the timer and directly by trcBrightness_Scroll.
        /// </summary>
        private void timer_callback(object state) => this.PluginSendCommand(LedsGroups.Brightness, new byte[4]
        {
            byte.MaxValue,
            (byte) 20,
            this.CurrentBrightnessValue(),
            (byte) 0
        });

        /// <summary>
        /// One form per LED: the shift-light array, then the function LEDs.
        /// </summary>
        private void LoadSettings(AbstractPseControllerSettings settings)
        {
            // Clamped to the trackbar's 1 to 10 range, because assigning a value outside Minimum
            // to Maximum throws. A stored 0 shows as 1, and a stored 15 shows as 10.
            this.trcBrightness.Value = Math.Max(this.trcBrightness.Minimum, Math.Min(this.trcBrightness.Maximum, (int)settings.GlobalBrightness));
            // Old forms are removed from the panel and disposed before the list is cleared, so
            // each reload replaces every form instead of adding more.
            foreach (DDULedConfiguration form in this.ledForms)
            {
                this.pnlLeds.Controls.Remove(form);
                form.Dispose();
            }
            this.ledForms.Clear();
            // A null list counts as empty. Save later reads each form's LedSettings back into the
            // two lists, split at the shift-light count.
            DduLedSettings[] leds = (settings.DduShiftArrayLedSettings ?? new DduLedSettings[0]).Concat(settings.DduFunctionLedSettings ?? new DduLedSettings[0]).ToArray();
            for (int index = 0; index < leds.Length; index++)
            {
                // Shift lights and function LEDs are numbered from 1 separately: with 3 shift
                // lights, index 3 is titled "Function LED 1". TopLevel false lets a form sit
                // inside the panel.
                DDULedConfiguration control = new DDULedConfiguration()
                {
                    LedSettings = leds[index],
                    LedIndex = (byte)index,
                    DduConfigScreen = this,
                    Text = (index < settings.DduShiftArrayLedSettings.Length ? "Shift light " + (index + 1) : "Function LED " + (index - settings.DduShiftArrayLedSettings.Length + 1)),
                    Dock = DockStyle.Top,
                    TopLevel = false
                };
                this.ledForms.Add(control);
            }
            // Docked to the top, so the last added is shown first: add them from the last.
            foreach (DDULedConfiguration control in Enumerable.Reverse(this.ledForms))
            {
                this.pnlLeds.Controls.Add((Control)control);
                control.Show();
            }
            // Repaints the preview from the new forms' first conditions.
            this.panelShiftLight.Invalidate();
        }

        #endregion

        #region File Methods
        /// <summary>
        /// Salvar Alterações: copies the page's settings into abstractControllerSettings (the
        /// unit's product id and serial number stay), with the brightness and the LED lists of the
        /// forms.
        /// </summary>
        public void Save(AbstractPseControllerSettings abstractControllerSettings)
        {
            // When the target is another object, such as Export's clone, every writable public
            // property is copied across by reflection. ProductId and SerialNumber are skipped,
            // matched by name.
            if (abstractControllerSettings != this.controllerSettings)
            {
                foreach (PropertyInfo property in abstractControllerSettings.GetType().GetProperties().Where(p => p.CanWrite && p.Name != nameof(ProductId) && p.Name != nameof(SerialNumber)))
                {
                    property.SetValue(abstractControllerSettings, property.GetValue(this.controllerSettings));
                }
            }
            // Brightness and the LED lists are written after the reflection copy, so they come
            // from the page rather than from controllerSettings.
            abstractControllerSettings.GlobalBrightness = (byte)this.trcBrightness.Value;
            // The split point is the page's own shift-light count. With 8 shift lights and 12
            // forms, forms 0 to 7 become the shift array and forms 8 to 11 the function list.
            int shiftLeds = this.controllerSettings.DduShiftArrayLedSettings.Length;
            abstractControllerSettings.DduShiftArrayLedSettings = this.ledForms.Take(shiftLeds).Select(f => f.LedSettings).ToArray();
            abstractControllerSettings.DduFunctionLedSettings = this.ledForms.Skip(shiftLeds).Select(f => f.LedSettings).ToArray();
        }

        #endregion

        #region Unload
        public void Unload()
        {
            // The null check lets Unload run before Initialize or more than once.
            this.timer?.Dispose();
            this.timer = null;
        }
        #endregion

        #region Led Color
        private void SetColor(byte[] data, Color color, int index)
        {
            // Writes R, G, B at offsets 12, 13 and 14 past index in the caller's buffer. A black
            // colour, or brightness 0, keeps the raw colour.
            data[12 + index] = color.R;
            data[13 + index] = color.G;
            data[14 + index] = color.B;
            if ((color.R == (byte)0 && color.G == (byte)0 && color.B == (byte)0) || this.trcBrightness.Value == 0)
                return;
            // Each channel of a non-black colour gains 128 - brightness * 10, capped at 255. At
            // brightness 5 the gain is 78, so 100 becomes 178 and 200 becomes 255. At brightness
            // 10 the gain is 28.
            data[12 + index] = (byte)Math.Min(255, (int)data[12 + index] + (int)(byte)(128 - (int)(byte)this.trcBrightness.Value * 10));
            data[13 + index] = (byte)Math.Min(255, (int)data[13 + index] + (int)(byte)(128 - (int)(byte)this.trcBrightness.Value * 10));
            data[14 + index] = (byte)Math.Min(255, (int)data[14 + index] + (int)(byte)(128 - (int)(byte)this.trcBrightness.Value * 10));
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Sends the new brightness to the unit at once.
        /// </summary>
        private void trcBrightness_Scroll(object sender, EventArgs e)
        {
            // The callback ignores its argument, so it also serves as the immediate send.
            this.timer_callback(null);
        }
        /// <summary>
        /// Where the preview draws LED index: the shift lights in a row, the function LEDs in a
        /// row below.
        /// </summary>
        private Rectangle LedBounds(int index)
        {
            // Before Initialize, controllerSettings is null and every index counts as a function
            // LED. With 8 shift lights, index 3 sits at x = 4 + 3 * 12 = 40, y = 20. Index 9 is
            // the second function LED, at x = 4 + 1 * 20 = 24, y = 60.
            int shiftLeds = this.controllerSettings?.DduShiftArrayLedSettings.Length ?? 0;
            return index < shiftLeds
                ? new Rectangle(4 + index * (LED_SIZE + 2), 20, LED_SIZE, LED_SIZE)
                : new Rectangle(4 + (index - shiftLeds) * (LED_SIZE * 2), 60, LED_SIZE, LED_SIZE);
        }
        /// <summary>
        /// The LED drawn at x, y on the preview, or -1.
        /// </summary>
        private int GetLedHit(int x, int y)
        {
            // Checks the LEDs in index order. The rectangles do not overlap, so at most one
            // matches. Rectangle.Contains excludes the right and bottom edges.
            for (int index = 0; index < this.ledForms.Count; index++)
            {
                if (this.LedBounds(index).Contains(x, y))
                    return index;
            }
            return -1;
        }
        /// <summary>
        /// Each LED in the colour of its first condition, dark without one.
        /// </summary>
        private void panelShiftLight_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            for (int index = 0; index < this.ledForms.Count; index++)
            {
                // The condition with the lowest Order is used, whatever its place in the list. An
                // LED with no conditions is drawn DimGray.
                DduLedConditionSettings first = this.ledForms[index].LedSettings.Conditions.OrderBy(c => c.Order).FirstOrDefault();
                using (Brush brush = new SolidBrush(first == null ? Color.DimGray : Color.FromArgb(first.Red, first.Green, first.Blue)))
                {
                    e.Graphics.FillEllipse(brush, this.LedBounds(index));
                }
            }
        }
        /// <summary>
        /// Click-a-LED: shows and selects the clicked LED's conditions. Every click ends with a
        /// repaint of the preview.
        /// </summary>
        private void panelShiftLight_MouseClick(object sender, MouseEventArgs e)
        {
            int indexClickedLed = this.GetLedHit(e.X, e.Y);
            if (indexClickedLed != -1)
            {
                // The panel is scrolled to the clicked LED's form before the form is selected, so
                // it is in view.
                this.pnlLeds.ScrollControlIntoView(this.ledForms[indexClickedLed]);
                this.ledForms[indexClickedLed].Select();
            }
            this.panelShiftLight.Invalidate();
        }
        private void panelShiftLight_MouseLeave(object sender, EventArgs e) => this.panelShiftLight.Invalidate();
        /// <summary>
        /// Shows a hand cursor only over a drawn LED, using the same hit test as a click.
        /// </summary>
        private void panelShiftLight_MouseMove(object sender, MouseEventArgs e) => this.panelShiftLight.Cursor = this.GetLedHit(e.X, e.Y) != -1 ? Cursors.Hand : Cursors.Default;
        /// <summary>
        /// The StreamReader detects the encoding from the byte order mark. The reader rejects a DTD
        /// and resolves no external resources. Any failure or a null result leaves the current
        /// settings in place, and no message is shown. The imported settings keep this unit's
        /// product id and serial number.
        /// </summary>
        private void btnInport_Click(object sender, EventArgs e)
        {
            if (this.ofd.ShowDialog((IWin32Window)this) != DialogResult.OK)
                return;
            this.Import(this.ofd.FileName);
        }

        internal void Import(string fileName)
        {
            AbstractPseControllerSettings settings = (AbstractPseControllerSettings)null;
            using (StreamReader streamReader = new StreamReader(fileName, true))
            {
                try
                {
                    // The serializer uses the runtime type of the current settings, so the file's
                    // root must match that concrete type.
                    settings = (AbstractPseControllerSettings)new XmlSerializer(this.controllerSettings.GetType()).Deserialize(XmlReader.Create((TextReader)streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                }
                catch (Exception ex)
                {
                    return;
                }
                finally
                {
                    streamReader.Close();
                }
            }
            if (settings == null)
                return;
            settings.ProductId = this.ProductId;
            settings.SerialNumber = this.SerialNumber;
            // The imported object replaces controllerSettings, so later Save, Export and preset
            // clicks work on it.
            this.controllerSettings = settings;
            this.LoadSettings(this.controllerSettings);
        }

        /// <summary>
        /// Works on a clone, because Save replaces the LED lists and must not touch the live
        /// controllerSettings. FileMode.Create overwrites an existing file.
        /// </summary>
        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            if (this.sfd.ShowDialog((IWin32Window)this) != DialogResult.OK)
                return;
            this.Export(this.sfd.FileName);
        }

        internal void Export(string fileName)
        {
            // The clone is a different object, so Save takes its reflection-copy branch before
            // writing the brightness and LED lists into it.
            AbstractPseControllerSettings controllerSettings = this.controllerSettings.Clone();
            this.Save(controllerSettings);
            try
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                {
                    new XmlSerializer(controllerSettings.GetType()).Serialize((Stream)fileStream, (object)controllerSettings);
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening the file or serializing ends here with a message box.
                // The returned DialogResult is not used.
                int num = (int)MessageBox.Show("File save failed!");
            }
        }
        /// <summary>
        /// Stops the timer (-1 is Timeout.Infinite) so brightness frames do not mix with the test
        /// frames. Runs on the UI thread and lights each condition of each LED for 500 ms in turn,
        /// so the screen is blocked meanwhile.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            this.timer.Change(-1, -1);
            foreach (DDULedConfiguration tabLed in this.ledForms)
            {
                // Conditions are shown in Order, and each condition's blink value goes into its
                // frame. With 12 LEDs of 2 conditions each, the test lasts 12 s.
                foreach (DduLedConditionSettings condition in tabLed.LedSettings.Conditions.OrderBy(c => c.Order))
                {
                    this.SetShiftLightLed(tabLed.LedIndex, Color.FromArgb(condition.Red, condition.Green, condition.Blue), condition.Blinking);
                    Thread.Sleep(500);
                }
            }
            // -1 is out of range, so an all-zero frame ends the test.
            this.SetShiftLightLed(-1, Color.Black, null);
            // Restarts the timer with the same 1000 ms delay and period as Initialize.
            this.timer.Change(1000, 1000);
        }
        private void btnDeleteAllLedsSettings_Click(object sender, EventArgs e)
        {
            foreach (DDULedConfiguration tabLed in this.ledForms)
            {
                // ToList takes a snapshot, because removing from the list being enumerated would
                // throw InvalidOperationException.
                foreach (DduLedConditionSettings condition in tabLed.LedSettings.Conditions.ToList())
                    tabLed.LedSettings.Conditions.Remove(condition);
            }
            // Rebuilds the forms so none still shows the removed conditions.
            this.LoadSettings(this.controllerSettings);
        }

        /// <summary>
        /// Shift-light preset: shift light i of n lights from Rpm % 60 + 35 * i / n, green in the
        /// first third, yellow in the second, blue in the last. Replaces their conditions.
        /// </summary>
        private void btnLedsQuickConfig_Click(object sender, EventArgs e)
        {
            // Edits the live array elements, so no Save is needed before LoadSettings.
            DduLedSettings[] shiftLights = this.controllerSettings.DduShiftArrayLedSettings;
            Color[] colors = { Color.FromArgb(0, byte.MaxValue, 0), Color.FromArgb(byte.MaxValue, byte.MaxValue, 0), Color.FromArgb(0, 128, byte.MaxValue) };
            for (int index = 0; index < shiftLights.Length; index++)
            {
                // index * 3 / n, with integer division, picks the colour band. With 10 lights,
                // indices 0 to 3 give 0, indices 4 to 6 give 1 and indices 7 to 9 give 2. It never
                // reaches 3 because index < n, and with no lights the loop never divides.
                Color color = colors[index * 3 / shiftLights.Length];
                shiftLights[index].Conditions.Clear();
                // Thresholds rise in integer steps. With 10 lights they are 60, 63, 67, 70, 74,
                // 77, 81, 84, 88 and 91 percent. Order is not set here.
                shiftLights[index].Conditions.Add(new DduLedConditionSettings
                {
                    Condition = new ConditionPSE { DataItem = DataItemPSE.RpmPerc, Criteria1 = CriteriaPSE.GreaterThanEqual, CriteriaValue1 = 60 + 35 * index / shiftLights.Length, Unit = UnitConverter.UnitsPSE.Perc },
                    Red = color.R,
                    Green = color.G,
                    Blue = color.B
                });
            }
            this.LoadSettings(this.controllerSettings);
        }
        /// <summary>
        /// The shift-light wizard edits the page's settings; they are shown again when it closes.
        /// </summary>
        private void btnShiftLightWizard_Click(object sender, EventArgs e)
        {
            // Saving into the page's own settings writes only the brightness and the forms' LED
            // lists, so the wizard starts from what the page shows.
            this.Save(this.controllerSettings);
            using (DduShiftLightWizard2 wizard = new DduShiftLightWizard2 { DduConfigurationScreen = this, Settings = this.controllerSettings })
            {
                // ShowDialog is modal and returns once the wizard closes.
                wizard.ShowDialog(this);
            }
            // Rebuilds the forms from whatever the wizard changed.
            this.LoadSettings(this.controllerSettings);
        }
        /// <summary>
        /// Speed limiter preset: every shift light shows the speed limiter's alternate pattern
        /// first, before its other conditions; then the pattern's colours and speed are chosen.
        /// </summary>
        private void btnSpeedLimiterAlternatePattern_Click(object sender, EventArgs e)
        {
            foreach (DduLedSettings shiftLight in this.controllerSettings.DduShiftArrayLedSettings)
            {
                // Removing any existing pattern condition first keeps repeated clicks from
                // stacking copies. Conditions whose Condition is null are kept.
                shiftLight.Conditions.RemoveAll(c => c.Condition?.DataItem == DataItemPSE.SpeedLimiterAlternatePattern);
                shiftLight.Conditions.Insert(0, new DduLedConditionSettings
                {
                    Condition = new ConditionPSE { DataItem = DataItemPSE.SpeedLimiterAlternatePattern }
                });
                // Renumbers Order from 0 so that sorting by Order matches list order. Previous
                // orders 0 and 1 become 1 and 2, behind the new condition at 0.
                for (int index = 0; index < shiftLight.Conditions.Count; index++)
                    shiftLight.Conditions[index].Order = index;
            }
            // Reloads before the dialog opens, so the forms already show the inserted condition.
            this.LoadSettings(this.controllerSettings);
            using (SpeedLimiterAlternatePattern pattern = new SpeedLimiterAlternatePattern { Config = this, DduSettings = this.controllerSettings })
            {
                pattern.ShowDialog(this);
            }
        }
        #endregion
        #region Components
        /// <summary> 
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components are disposed here. The timer is released by Unload.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBrightness = new System.Windows.Forms.TabPage();
            this.grpBrightness = new System.Windows.Forms.GroupBox();
            this.trcBrightness = new System.Windows.Forms.TrackBar();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.tabLeds = new System.Windows.Forms.TabPage();
            this.btnSpeedLimiterAlternatePattern = new System.Windows.Forms.Button();
            this.btnLedsQuickConfig = new System.Windows.Forms.Button();
            this.btnClearAllLedsSettings = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.panelShiftLight = new System.Windows.Forms.Panel();
            this.btnExportSettings = new System.Windows.Forms.Button();
            this.btnInport = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.btnTest = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabBrightness.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.trcBrightness).BeginInit();
            this.tabLeds.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabBrightness);
            this.tabControl.Controls.Add(this.tabLeds);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(726, 545);
            this.tabControl.TabIndex = 6;
            // 
            // tabBrightness
            // 
            this.tabBrightness.AutoScroll = true;
            this.tabBrightness.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.tabBrightness.BackColor = System.Drawing.Color.Black;
            this.tabBrightness.Controls.Add(this.grpBrightness);
            this.tabBrightness.Location = new System.Drawing.Point(4, 22);
            this.tabBrightness.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabBrightness.Name = "tabBrightness";
            this.tabBrightness.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabBrightness.Size = new System.Drawing.Size(718, 519);
            this.tabBrightness.TabIndex = 0;
            this.tabBrightness.Text = "Brightness";
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.trcBrightness);
            this.grpBrightness.Controls.Add(this.lblBrightness);
            this.grpBrightness.ForeColor = System.Drawing.Color.White;
            this.grpBrightness.Location = new System.Drawing.Point(6, 3);
            this.grpBrightness.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.grpBrightness.Size = new System.Drawing.Size(149, 336);
            this.grpBrightness.TabIndex = 0;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness";
            // 
            // trcBrightness
            // 
            this.trcBrightness.LargeChange = 2;
            this.trcBrightness.Location = new System.Drawing.Point(99, 23);
            this.trcBrightness.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.trcBrightness.Maximum = 10;
            this.trcBrightness.Minimum = 1;
            this.trcBrightness.Name = "trcBrightness";
            this.trcBrightness.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trcBrightness.Size = new System.Drawing.Size(36, 308);
            this.trcBrightness.TabIndex = 2;
            this.trcBrightness.TickFrequency = 2;
            this.trcBrightness.Value = 5;
            this.trcBrightness.Scroll += new System.EventHandler(this.trcBrightness_Scroll);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.Location = new System.Drawing.Point(11, 19);
            this.lblBrightness.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(54, 13);
            this.lblBrightness.TabIndex = 0;
            this.lblBrightness.Text = "Brightness";
            // 
            // tabLeds
            // 
            this.tabLeds.AutoScroll = true;
            this.tabLeds.BackColor = System.Drawing.Color.Black;
            this.tabLeds.Controls.Add(this.btnSpeedLimiterAlternatePattern);
            this.tabLeds.Controls.Add(this.btnLedsQuickConfig);
            this.tabLeds.Controls.Add(this.btnClearAllLedsSettings);
            this.tabLeds.Controls.Add(this.label7);
            this.tabLeds.Controls.Add(this.panelShiftLight);
            this.tabLeds.Location = new System.Drawing.Point(4, 22);
            this.tabLeds.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabLeds.Name = "tabLeds";
            this.tabLeds.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tabLeds.Size = new System.Drawing.Size(718, 519);
            this.tabLeds.TabIndex = 1;
            this.tabLeds.Text = "Leds";
            // 
            // btnSpeedLimiterAlternatePattern
            // 
            this.btnSpeedLimiterAlternatePattern.BackColor = System.Drawing.Color.White;
            this.btnSpeedLimiterAlternatePattern.Location = new System.Drawing.Point(4, 56);
            this.btnSpeedLimiterAlternatePattern.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnSpeedLimiterAlternatePattern.Name = "btnSpeedLimiterAlternatePattern";
            this.btnSpeedLimiterAlternatePattern.Size = new System.Drawing.Size(215, 34);
            this.btnSpeedLimiterAlternatePattern.TabIndex = 195;
            this.btnSpeedLimiterAlternatePattern.Text = "Speed Limiter Alternate Pattern";
            this.btnSpeedLimiterAlternatePattern.UseVisualStyleBackColor = false;
            this.btnSpeedLimiterAlternatePattern.Click += new System.EventHandler(this.btnSpeedLimiterAlternatePattern_Click);
            // 
            // btnLedsQuickConfig
            // 
            this.btnLedsQuickConfig.BackColor = System.Drawing.Color.White;
            this.btnLedsQuickConfig.Location = new System.Drawing.Point(224, 14);
            this.btnLedsQuickConfig.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnLedsQuickConfig.Name = "btnLedsQuickConfig";
            this.btnLedsQuickConfig.Size = new System.Drawing.Size(214, 38);
            this.btnLedsQuickConfig.TabIndex = 194;
            this.btnLedsQuickConfig.Text = "Leds Quick Config";
            this.btnLedsQuickConfig.UseVisualStyleBackColor = false;
            this.btnLedsQuickConfig.Click += new System.EventHandler(this.btnLedsQuickConfig_Click);
            // 
            // btnClearAllLedsSettings
            // 
            this.btnClearAllLedsSettings.BackColor = System.Drawing.Color.White;
            this.btnClearAllLedsSettings.Location = new System.Drawing.Point(4, 14);
            this.btnClearAllLedsSettings.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnClearAllLedsSettings.Name = "btnClearAllLedsSettings";
            this.btnClearAllLedsSettings.Size = new System.Drawing.Size(215, 38);
            this.btnClearAllLedsSettings.TabIndex = 192;
            this.btnClearAllLedsSettings.Text = "Delete All Leds";
            this.btnClearAllLedsSettings.UseVisualStyleBackColor = false;
            this.btnClearAllLedsSettings.Click += new System.EventHandler(this.btnDeleteAllLedsSettings_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(368, 276);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 59;
            this.label7.Text = "Preview";
            // 
            // panelShiftLight
            // 
            this.panelShiftLight.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelShiftLight.Location = new System.Drawing.Point(318, 32);
            this.panelShiftLight.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.panelShiftLight.Name = "panelShiftLight";
            this.panelShiftLight.Size = new System.Drawing.Size(171, 223);
            this.panelShiftLight.TabIndex = 0;
            this.panelShiftLight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseClick);
            this.panelShiftLight.MouseLeave += new System.EventHandler(this.panelShiftLight_MouseLeave);
            this.panelShiftLight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelShiftLight_MouseMove);
            // 
            // btnExportSettings
            // 
            this.btnExportSettings.BackColor = System.Drawing.Color.White;
            this.btnExportSettings.Location = new System.Drawing.Point(590, 559);
            this.btnExportSettings.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnExportSettings.Name = "btnExportSettings";
            this.btnExportSettings.Size = new System.Drawing.Size(132, 33);
            this.btnExportSettings.TabIndex = 132;
            this.btnExportSettings.Text = "Export";
            this.btnExportSettings.UseVisualStyleBackColor = false;
            this.btnExportSettings.Click += new System.EventHandler(this.btnExportSettings_Click);
            // 
            // btnInport
            // 
            this.btnInport.BackColor = System.Drawing.Color.White;
            this.btnInport.Location = new System.Drawing.Point(452, 559);
            this.btnInport.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(132, 33);
            this.btnInport.TabIndex = 131;
            this.btnInport.Text = "Import";
            this.btnInport.UseVisualStyleBackColor = false;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(0, 599);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(108, 47);
            this.btnTest.TabIndex = 133;
            this.btnTest.Text = "Test Leds";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // DDUConfig
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnExportSettings);
            this.Controls.Add(this.btnInport);
            this.Controls.Add(this.btnTest);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Name = "DDUConfig";
            this.Size = new System.Drawing.Size(726, 645);
            this.tabControl.ResumeLayout(false);
            this.tabBrightness.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            this.grpBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.trcBrightness).EndInit();
            this.tabLeds.ResumeLayout(false);
            this.tabLeds.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBrightness;
        private System.Windows.Forms.GroupBox grpBrightness;
        private System.Windows.Forms.TrackBar trcBrightness;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.TabPage tabLeds;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelShiftLight;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnExportSettings;
        private System.Windows.Forms.Button btnInport;
        private System.Windows.Forms.Button btnClearAllLedsSettings;
        private System.Windows.Forms.Button btnLedsQuickConfig;
        private System.Windows.Forms.Button btnSpeedLimiterAlternatePattern;

        /// <summary>
        /// Gives the same result as CurrentBrightnessValue: the trackbar value, 1 to 10, as a byte.
        /// </summary>
        private byte GetBrightnessByte()
        {
            return (byte)(this.trcBrightness.Value == 0 ? 0U : ((uint)this.trcBrightness.Value));
        }
        #endregion
    }
}
