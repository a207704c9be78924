using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.RevBurner;

namespace BririRo.UserControls
{
    /// <summary>
    /// Configuration window for the RevBurner tachometer.
    /// Hosts the Max-RPM picker and the timer rows, with test, import and export.
    /// </summary>
    internal partial class RevBurnerConfigWindow : Window
    {
        private readonly TachometerPlugin _plugin;
        private readonly List<TimerRowVm> _rows;

        /// <summary>
        /// This is the same array as RevBurnerSettings.Percentages; readonly stops reassignment,
        /// not element writes, so a change here shows up there too.
        /// </summary>
        private static readonly byte[] Percentages = RevBurnerSettings.Percentages;

        internal RevBurnerConfigWindow(TachometerPlugin plugin)
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void LoadSettings(TachometerSettings settings)
        {
        }

        private int GetSelectedMaxRpm()
        {
            return 0;
        }

        /// <summary>
        /// Also raised when code sets the selection, such as while settings are loaded.
        /// </summary>
        private void cmbMaxRpm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        // --- PPM number box + input validation ---

        private void NumBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Enter triggers the IsDefault Save button without moving focus, so this may not have run
        /// for the box being edited when Save runs.
        /// </summary>
        private void NumBox_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Every row's template wires to the same handlers; the sender's DataContext tells which
        /// row was clicked.
        /// </summary>
        private void PpmUp_Click(object sender, RoutedEventArgs e)
        {
        }

        private void PpmDown_Click(object sender, RoutedEventArgs e)
        {
        }

        private bool ValidateInputs()
        {
            return true;
        }

        private TachometerSettings BuildSettings()
        {
            return null;
        }

        // --- Save / Cancel ---

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// IsCancel also routes the Escape key here.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }

        // --- Test (per-row sweep) ---

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shared by every row's slider, and also raised when code sets a slider's value.
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        private void SendTestValue(TimerRowVm row)
        {
        }

        // --- Import / Export ---

        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
