using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BririRo.UserControls
{
    /// <summary>
    /// A row displayed in the main window's device list.
    /// Shows plugin name, LED status, enable toggle, Configure button, and an
    /// [...] overflow menu for additional actions.
    /// </summary>
    internal partial class DeviceCardControl : UserControl, IHardwareControl
    {
        private bool _enabled;
        private string _statusText;
        private string _statusNote;

        /// <summary>Plugin identifier — used to tell listeners which plugin triggered an event.</summary>
        public string PluginCode { get; set; }

        /// <summary>Display name for this plugin.</summary>
        public string PluginName
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        /// <summary>Always <c>true</c>; kept for IHardwareControl compatibility.</summary>
        public bool ShowSwitch
        {
            // The setter discards the value, so assigning false has no effect and the getter still
            // returns true.
            get { return true; }
            set { }
        }

        /// <summary>Always <c>true</c>.</summary>
        public bool HasConfig
        {
            // Assignments are ignored here as well; reading back always gives true.
            get { return true; }
            set { }
        }

        /// <summary>Whether the plugin is switched on; the overflow menu's Enabled item shows it.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                menuToggle.IsChecked = value;
            }
        }

        /// <summary>The LED state last set.</summary>
        public LedColor State { get; set; }

        /// <summary>The status text for the current state.</summary>
        public string DisplayStatus
        {
            get { return Enabled ? "Enabled" : "Disabled"; }
        }

        /// <summary>The settings tab the card stands for; Configure reports it.</summary>
        public string TabCode { get; private set; }

        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; ShowStatus(); }
        }

        /// <summary>A note shown after the status, such as "not connected".</summary>
        public string StatusNote
        {
            get { return _statusNote; }
            set { _statusNote = value; ShowStatus(); }
        }

        public Visibility IndicatorMenuVisibility
        {
            get { return statusDot.Visibility; }
            set { statusDot.Visibility = value; }
        }

        public Brush IndicatorColor
        {
            get { return statusDot.Fill; }
            set { statusDot.Fill = value; }
        }

        /// <summary>Whether the overflow menu offers the Enabled switch.</summary>
        public Visibility ActivationMenuVisibility
        {
            get { return menuToggle.Visibility; }
            set { menuToggle.Visibility = value; }
        }

        /// <summary>Raised when the user clicks the Configure button.</summary>
        public event EventHandler<PluginConfigClickedEventArgs> ConfigClicked;

        /// <summary>Raised when the user toggles the enabled switch.</summary>
        public event EventHandler<PluginEnabledEventArgs> EnableChanged;

        EventHandler<PluginEnabledEventArgs> IHardwareControl.EnableChanged
        {
            get { return EnableChanged; }
            set { EnableChanged = value; }
        }

        /// <summary>Initialises the card with default values.</summary>
        public DeviceCardControl()
        {
            this.InitializeComponent();
        }

        public void SetTabCode(string tabCode)
        {
            TabCode = tabCode;
        }

        /// <summary>
        /// Sets the card's visual state.
        /// </summary>
        /// <param name="ledColor">Current LED state that drives the background tint and colour dot.</param>
        /// <param name="enabled"><c>true</c> if the plugin is currently active.</param>
        public void SetState(LedColor ledColor, bool enabled)
        {
            State = ledColor;
            statusDot.SetResourceReference(Shape.FillProperty, ControlZ.GetIndicatorResourceKey(ledColor.ToString()));
            if (enabled)
                stateBg.SetResourceReference(Border.BackgroundProperty, ControlZ.GetIndicatorResourceKey(ledColor + "Tint"));
            else
                stateBg.Background = Brushes.Transparent;
        }

        /// <summary>
        /// The plugin's status: whether it is switched on, and the LED.
        /// </summary>
        public void SetHardwareStatus(LedColor ledColor, bool enabled)
        {
            Enabled = enabled;
            SetState(ledColor, enabled);
        }

        /// <summary>
        /// Sets the status text and note, then the visual state.
        /// </summary>
        public void SetStatus(string status, LedColor ledColor, bool enabled, string note)
        {
            _statusText = status;
            _statusNote = note;
            ShowStatus();
            SetState(ledColor, enabled);
        }

        private void ShowStatus()
        {
            lblStatus.Text = string.IsNullOrEmpty(_statusNote) ? _statusText : _statusText + " (" + _statusNote + ")";
        }

        private void btnConfigure_Click(object sender, RoutedEventArgs e)
        {
            ConfigClicked?.Invoke(this, new PluginConfigClickedEventArgs { PluginCode = TabCode });
        }

        /// <summary>
        /// WPF opens a button's ContextMenu only on right-click, so a left-click on the overflow
        /// button reaches only this handler, which opens the menu.
        /// </summary>
        private void btnOverflow_Click(object sender, RoutedEventArgs e)
        {
            btnOverflow.ContextMenu.PlacementTarget = btnOverflow;
            btnOverflow.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Handles the overflow menu's Enabled item, the card's on/off toggle.
        /// </summary>
        private void menuToggle_Click(object sender, RoutedEventArgs e)
        {
            Enabled = !Enabled;
            EnableChanged?.Invoke(this, new PluginEnabledEventArgs { PluginCode = PluginCode, Enabled = Enabled });
        }
    }
}
