using System.ComponentModel;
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
        /// Both brushes are shared by every open dialog, so assign them to borders but never change
        /// them, or all dialogs change at once.
        /// </summary>
        private static readonly Brush _defaultBorder = new SolidColorBrush(Color.FromRgb(208, 208, 208));
        private static readonly Brush _errorBorder   = new SolidColorBrush(Color.FromRgb(224, 49, 49));

        /// <summary>Initialises the dialog.</summary>
        internal GIMaxConfigWindow(GIMaxPlugin plugin)
        {
            this.InitializeComponent();
        }

        // --- Input validation ---

        private static void NumBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Pasted text does not raise PreviewTextInput, so clipboard input needs its own check
        /// here.
        /// </summary>
        private void NumBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
        }

        /// <summary>
        /// Shared by all four number boxes; the sender tells which one changed.
        /// </summary>
        private void NumBox_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private bool ValidateInputs()
        {
            return true;
        }

        // --- Load / Save ---

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void LoadSettings()
        {
        }

        // --- Control state helpers ---

        private void UpdateBrightnessLabel(double value)
        {
        }

        private void UpdateControlStates()
        {
        }

        private void sldBrightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        /// <summary>
        /// Checked and Unchecked are separate WPF events, so all five check boxes wire both to this
        /// handler.
        /// </summary>
        private void chkState_Changed(object sender, RoutedEventArgs e)
        {
        }

        // --- Button handlers ---

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// IsCancel also routes the Escape key here.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every close path: Save, Cancel, Escape and the title-bar button.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        // --- Helpers ---

        private static int ParseInt(string text, int fallback)
        {
            return 0;
        }
    }
}
