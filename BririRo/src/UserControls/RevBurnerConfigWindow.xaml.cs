using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using BririRo.ConfigurationSettings;
using BririRo.Plugins.RevBurnerProto;

namespace BririRo.UserControls
{
    /// <summary>
    /// Configuration window for the RevBurner tachometer.
    /// Hosts the Max-RPM picker and the timer rows, with test, import and export.
    /// </summary>
    internal partial class RevBurnerConfigWindow : Window
    {
        private readonly TachometerPluginProto _plugin;
        private readonly List<TimerRowVm> _rows;

        /// <summary>
        /// This is the same array as RevBurnerSettings.Percentages; readonly stops reassignment,
        /// not element writes, so a change here shows up there too.
        /// </summary>
        private static readonly byte[] Percentages = RevBurnerSettings.Percentages;

        internal RevBurnerConfigWindow(TachometerPluginProto plugin)
        {
            _plugin = plugin;
            _rows = new List<TimerRowVm>();
            this.InitializeComponent();
        }

        /// <summary>
        /// Live data stops while the window is open, so the gauge shows only the tested rows.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _plugin.SuspendDataSend = true;
            LoadSettings(_plugin.TachometerSettings);
        }

        /// <summary>
        /// Live data goes on, with the stored table (a tested or unsaved one is dropped).
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _plugin.SuspendDataSend = false;
            _plugin.ReloadSettings();
        }

        /// <summary>
        /// One row per percentage step, with the pulses per minute of the table's timer value at
        /// that step (0 where the table has no such step); the max rpm is added to the choices
        /// when it is not one of them.
        /// </summary>
        private void LoadSettings(TachometerSettingsProto settings)
        {
            if (settings == null)
            {
                return;
            }
            cmbMaxRpm.Items.Clear();
            for (int rpm = 1000; rpm <= 30000; rpm += 1000)
            {
                cmbMaxRpm.Items.Add(rpm);
            }
            if (!cmbMaxRpm.Items.Contains((int)settings.MaxRpm))
            {
                cmbMaxRpm.Items.Add((int)settings.MaxRpm);
            }

            _rows.Clear();
            foreach (byte percent in Percentages)
            {
                int index = Array.IndexOf(settings.PercentValues, (ushort)percent);
                ushort timerValue = index >= 0 && index < settings.TimerValues.Length ? settings.TimerValues[index] : (ushort)0;
                _rows.Add(new TimerRowVm(percent, ConfigFormHelper.GetPulsePerMinute(timerValue), settings.MaxRpm));
            }
            lstRows.ItemsSource = null;
            lstRows.ItemsSource = _rows;
            cmbMaxRpm.SelectedItem = (int)settings.MaxRpm;
            UpdateRpmLabels();
        }

        private int GetSelectedMaxRpm()
        {
            return cmbMaxRpm.SelectedItem is int rpm ? rpm : 0;
        }

        /// <summary>
        /// Also raised when code sets the selection, such as while settings are loaded.
        /// </summary>
        private void cmbMaxRpm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateRpmLabels();
        }

        /// <summary>
        /// Each row shows the rpm of its step at the chosen max rpm.
        /// </summary>
        private void UpdateRpmLabels()
        {
            int maxRpm = GetSelectedMaxRpm();
            for (int i = 0; i < _rows.Count; i++)
            {
                _rows[i].RpmLabel = $"{Percentages[i]}% = {Percentages[i] * maxRpm / 100} rpm";
            }
        }

        // --- PPM number box + input validation ---

        private void NumBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !e.Text.All(char.IsDigit);
        }

        /// <summary>
        /// Enter triggers the IsDefault Save button without moving focus, so this may not have run
        /// for the box being edited when Save runs.
        /// </summary>
        private void NumBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var box = (TextBox)sender;
            if (box.DataContext is TimerRowVm row && int.TryParse(box.Text, out int ppm))
            {
                SetPpm(row, ppm);
            }
        }

        /// <summary>
        /// Every row's template wires to the same handlers; the sender's DataContext tells which
        /// row was clicked.
        /// </summary>
        private void PpmUp_Click(object sender, RoutedEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is TimerRowVm row && int.TryParse(row.Ppm, out int ppm))
            {
                SetPpm(row, ppm + 1);
                SendTestValue(row);
            }
        }

        private void PpmDown_Click(object sender, RoutedEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is TimerRowVm row && int.TryParse(row.Ppm, out int ppm))
            {
                SetPpm(row, ppm - 1);
                SendTestValue(row);
            }
        }

        /// <summary>
        /// Keeps the row's pulses per minute within the slider's range.
        /// </summary>
        private static void SetPpm(TimerRowVm row, int ppm)
        {
            ppm = Math.Max(TimerRowVm.SliderMin, Math.Min(TimerRowVm.SliderMax, ppm));
            row.Ppm = ppm.ToString();
            row.SliderPpm = ppm;
        }

        /// <summary>
        /// A max rpm is chosen and every row holds pulses per minute whose timer value the gauge
        /// takes.
        /// </summary>
        private bool ValidateInputs()
        {
            if (GetSelectedMaxRpm() <= 0)
            {
                MessageBox.Show(this, "Choose the max RPM.", Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            for (int i = 0; i < _rows.Count; i++)
            {
                if (!ushort.TryParse(_rows[i].Ppm, out ushort ppm) || ConfigFormHelper.GetTimerValue(ppm) > TachometerPluginProto.MAX_TIMER_VALUE)
                {
                    MessageBox.Show(this, $"The value at {Percentages[i]}% is not valid.", Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            return true;
        }

        private TachometerSettingsProto BuildSettings()
        {
            return new TachometerSettingsProto
            {
                MaxRpm = (ushort)GetSelectedMaxRpm(),
                PercentValues = Percentages.Select(percent => (ushort)percent).ToArray(),
                TimerValues = _rows.Select(row => ConfigFormHelper.GetTimerValue(ushort.Parse(row.Ppm))).ToArray()
            };
        }

        // --- Save / Cancel ---

        /// <summary>
        /// The table goes into the program's settings, which are written, and to the plugin.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateInputs())
            {
                return;
            }
            var settings = BuildSettings();
            settings.Save();
            Configuration.Instance.Save();
            _plugin.TachometerSettings = settings;
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// IsCancel also routes the Escape key here.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        // --- Test (per-row sweep) ---

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            if (((FrameworkElement)sender).DataContext is TimerRowVm row)
            {
                SendTestValue(row);
            }
        }

        /// <summary>
        /// Shared by every row's slider, and also raised when code sets a slider's value.
        /// </summary>
        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (((FrameworkElement)sender).DataContext is TimerRowVm row)
            {
                SetPpm(row, (int)e.NewValue);
                SendTestValue(row);
            }
        }

        /// <summary>
        /// The gauge moves to the row's timer value.
        /// </summary>
        private void SendTestValue(TimerRowVm row)
        {
            if (_plugin.SpecifiedDevice != null && ushort.TryParse(row.Ppm, out ushort ppm))
            {
                _plugin.SendTimerTestValue(ConfigFormHelper.GetTimerValue(ppm));
            }
        }

        // --- Import / Export ---

        /// <summary>
        /// Only the rows are replaced; nothing is stored until Save.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "RevBurner settings (*.xml)|*.xml|All files (*.*)|*.*" };
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            try
            {
                using (var stream = File.OpenRead(dialog.FileName))
                {
                    LoadSettings(TachometerSettingsProto.Reload(stream));
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, "Unable to import the values: " + exception.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (!ValidateInputs())
            {
                return;
            }
            var dialog = new SaveFileDialog { Filter = "RevBurner settings (*.xml)|*.xml", DefaultExt = ".xml" };
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            try
            {
                using (var stream = File.Create(dialog.FileName))
                {
                    BuildSettings().Save(stream);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, "Unable to export the values: " + exception.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
