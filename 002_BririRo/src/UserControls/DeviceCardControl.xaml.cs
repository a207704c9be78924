using System;
using System.Windows;
using System.Windows.Controls;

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

        /// <summary>Plugin identifier — used to tell listeners which plugin triggered an event.</summary>
        public string PluginCode { get; set; }

        /// <summary>Display name for this plugin.</summary>
        public string PluginName { get; set; }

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

        /// <summary>Raised when the user clicks the Configure button.</summary>
        public event EventHandler<PluginConfigClickedEventArgs> ConfigClicked;

        /// <summary>Raised when the user toggles the enabled switch.</summary>
        public event EventHandler<PluginEnabledEventArgs> EnableChanged;

        /// <summary>Initialises the card with default values.</summary>
        public DeviceCardControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets the card's visual state.
        /// </summary>
        /// <param name="ledColor">Current LED state that drives the background tint and colour dot.</param>
        /// <param name="enabled"><c>true</c> if the plugin is currently active.</param>
        public void SetState(LedColor ledColor, bool enabled)
        {
        }

        private void btnConfigure_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// WPF opens a button's ContextMenu only on right-click, so a left-click on the overflow
        /// button reaches only this handler.
        /// </summary>
        private void btnOverflow_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the overflow menu's Enabled item, the card's on/off toggle.
        /// </summary>
        private void menuToggle_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
