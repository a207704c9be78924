/*
 * Dialog that edits the GI Max plugin's settings held in Configuration.Instance. On load it copies
 * those settings into the brightness slider, the check boxes and four number boxes. It then
 * enables each box from its check box and gives invalid boxes a red border. Typing and pasting are
 * limited to digits, and each text change recolours the border. Save refuses while any enabled box
 * is invalid, writes the controls back, saves the configuration and has the plugin apply it.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.GIMax;

namespace BririRo.UserControls
{
    /// <summary>
    /// Settings dialog for the GI Max Shift-Indicator plugin.
    /// Allows configuring brightness, RPM thresholds, and a gear-blink suppression.
    /// </summary>
    internal partial class GIMaxConfigWindow : Window
    {
        private readonly GIMaxPlugin _plugin;
        /// <summary>
        /// Grey border for boxes that pass IsValid; static, so every window shares these two
        /// brushes.
        /// </summary>
        private static readonly Brush _defaultBorder = new SolidColorBrush(Color.FromRgb(208, 208, 208));
        private static readonly Brush _errorBorder   = new SolidColorBrush(Color.FromRgb(224, 49, 49));

        /// <summary>
        /// The GI-Max settings the window edits; Save writes the boxes into them.
        /// </summary>
        private static GIMaxSettings Settings => Configuration.Instance.ConfigurationSettings.GIMaxSettings;

        /// <summary>Initialises the dialog.</summary>
        internal GIMaxConfigWindow(GIMaxPlugin plugin)
        {
            _plugin = plugin;
            this.InitializeComponent();
            // Each number box drops non-digit keystrokes; Window_Closing removes these same
            // handlers again.
            foreach (TextBox box in new[] { txtRpmBelow, txtRpmAbove, txtRpmPerc, txtDontBlinkGear })
            {
                box.PreviewTextInput += NumBox_PreviewTextInput;
            }
        }

        // --- Input validation ---

        private static void NumBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled drops the typed text, so a minus sign, separator or letter never
            // reaches the box.
            e.Handled = !e.Text.All(char.IsDigit);
        }

        private void NumBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            var text = e.DataObject.GetData(typeof(string)) as string;
            // Data that is not text (null) or text with any non-digit cancels the whole paste.
            if (text == null || !text.All(char.IsDigit))
            {
                e.CancelCommand();
            }
        }

        private void NumBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var box = (TextBox)sender;
            box.BorderBrush = IsValid(box) ? _defaultBorder : _errorBorder;
        }

        /// <summary>
        /// A box in use holds a whole number (the percentage up to 100, the gear up to 255); a box
        /// not in use may hold anything.
        /// </summary>
        private bool IsValid(TextBox box)
        {
            // A disabled box counts as valid, so an unchecked option never blocks Save.
            if (!box.IsEnabled)
            {
                return true;
            }
            // For example, "150" fails in the percentage box and "300" fails in the gear box,
            // while the RPM boxes take any non-negative int. Empty text fails TryParse.
            int maximum = box == txtRpmPerc ? 100 : box == txtDontBlinkGear ? 255 : int.MaxValue;
            int value;
            return int.TryParse(box.Text, out value) && value >= 0 && value <= maximum;
        }

        private bool ValidateInputs()
        {
            return new[] { txtRpmBelow, txtRpmAbove, txtRpmPerc, txtDontBlinkGear }.All(IsValid);
        }

        // --- Load / Save ---

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Settings load first, so the enable and border pass sees the loaded text and check
            // states.
            LoadSettings();
            UpdateControlStates();
        }

        private void LoadSettings()
        {
            var settings = Settings;
            sldBrightness.Value = settings.Brightness;
            UpdateBrightnessLabel(sldBrightness.Value);
            chkBelow.IsChecked = settings.BlinkBelow;
            txtRpmBelow.Text = settings.RpmBelow.ToString();
            chkAbove.IsChecked = settings.Blink;
            txtRpmAbove.Text = settings.Rpm.ToString();
            chkRpmPerc.IsChecked = settings.ShiftLightRpmPerc;
            txtRpmPerc.Text = settings.RpmPerc.ToString();
            chkInGame.IsChecked = settings.ShiftLightInGame;
            // A gear of 0 means the option is off: the box is unchecked and shows "0".
            chkDontBlinkGear.IsChecked = settings.DontBlinkGear != 0;
            txtDontBlinkGear.Text = settings.DontBlinkGear.ToString();
        }

        // --- Control state helpers ---

        private void UpdateBrightnessLabel(double value)
        {
            // Truncates rather than rounds; 37.8 shows as 37.
            lblBrightness.Text = ((int)value).ToString();
        }

        /// <summary>
        /// Each number box is in use while its check box is checked.
        /// </summary>
        private void UpdateControlStates()
        {
            txtRpmBelow.IsEnabled = chkBelow.IsChecked == true;
            txtRpmAbove.IsEnabled = chkAbove.IsChecked == true;
            txtRpmPerc.IsEnabled = chkRpmPerc.IsChecked == true;
            txtDontBlinkGear.IsEnabled = chkDontBlinkGear.IsChecked == true;
            foreach (TextBox box in new[] { txtRpmBelow, txtRpmAbove, txtRpmPerc, txtDontBlinkGear })
            {
                box.BorderBrush = IsValid(box) ? _defaultBorder : _errorBorder;
            }
        }

        private void sldBrightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider raises this while InitializeComponent builds it, before the label exists.
            if (lblBrightness != null)
            {
                UpdateBrightnessLabel(e.NewValue);
            }
        }

        private void chkState_Changed(object sender, RoutedEventArgs e)
        {
            // Check changes made before the window has loaded are ignored, because Window_Loaded
            // runs UpdateControlStates itself after loading.
            if (IsLoaded)
            {
                UpdateControlStates();
            }
        }

        // --- Button handlers ---

        /// <summary>
        /// Writes the boxes into the settings, saves them and sends the brightness to the devices.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Returns without a message; the red borders are the only sign of the problem.
            if (!ValidateInputs())
            {
                return;
            }
            var settings = Settings;
            // The byte cast truncates the fraction, so 12.9 is stored as 12.
            settings.Brightness = (byte)sldBrightness.Value;
            settings.BlinkBelow = chkBelow.IsChecked == true;
            // Disabled boxes skip validation, so unparseable text there keeps the stored value
            // through the fallback.
            settings.RpmBelow = ParseInt(txtRpmBelow.Text, settings.RpmBelow);
            settings.Blink = chkAbove.IsChecked == true;
            settings.Rpm = ParseInt(txtRpmAbove.Text, settings.Rpm);
            settings.ShiftLightRpmPerc = chkRpmPerc.IsChecked == true;
            settings.RpmPerc = (byte)ParseInt(txtRpmPerc.Text, settings.RpmPerc);
            settings.ShiftLightInGame = chkInGame.IsChecked == true;
            // Unchecked stores 0, the same value LoadSettings reads as off.
            settings.DontBlinkGear = chkDontBlinkGear.IsChecked == true ? (byte)ParseInt(txtDontBlinkGear.Text, settings.DontBlinkGear) : (byte)0;
            // Writes the configuration, then has the plugin apply the new values; setting
            // DialogResult ends the ShowDialog call.
            Configuration.Instance.Save();
            _plugin.ApplySettings();
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            foreach (TextBox box in new[] { txtRpmBelow, txtRpmAbove, txtRpmPerc, txtDontBlinkGear })
            {
                box.PreviewTextInput -= NumBox_PreviewTextInput;
            }
        }

        // --- Helpers ---

        private static int ParseInt(string text, int fallback)
        {
            int value;
            // Gives the fallback for empty, non-numeric or out-of-range text.
            return int.TryParse(text, out value) ? value : fallback;
        }
    }
}
