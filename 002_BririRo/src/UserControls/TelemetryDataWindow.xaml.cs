using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using BririRo.Common;
using BririRo.Common.Framework;
using BririRo.Framework.SharedMemory;
using BririRo.Plugins.XSim;

namespace BririRo.UserControls
{
    /// <summary>
    /// Live telemetry inspector.
    ///
    /// Rows are created once per (tab, section, key) and then just have their value
    /// patched in place, so the scroll position, the tab selection and the search
    /// filter survive every refresh.
    /// </summary>
    internal partial class TelemetryDataWindow : Window
    {
        #region Singleton

        private static TelemetryDataWindow instance;

        // Kept across instances so the unit choice survives reopening the window.
        private static UnitSystem lastUnits = UnitSystem.Metric;

        /// <summary>
        /// Only one window exists at a time: a second call restores and activates the open one.
        /// </summary>
        public static void ShowWindow()
        {
            if (instance != null)
            {
                if (instance.WindowState == WindowState.Minimized)
                    instance.WindowState = WindowState.Normal;
                instance.Activate();
                return;
            }

            var window = new TelemetryDataWindow();
            instance = window;
            window.Show();
            window.Activate();
        }

        #endregion

        #region Presentation

        private static readonly Brush CardBorder = Frozen("#E3E7EB");

        private static readonly Brush LabelBrush = Frozen("#4A5560");
        private static readonly Brush ValueBrush = Frozen("#1F2933");

        // Present, but zero/false/empty.
        private static readonly Brush EmptyBrush = Frozen("#AAB4BE");

        private static readonly Brush MutedBrush = Frozen("#8A96A3");
        private static readonly Brush RowLineBrush = Frozen("#F0F2F4");

        private static readonly Brush ChipOffBg = Frozen("#F1F3F5");
        private static readonly Brush ChipOffDot = Frozen("#C9D1D9");

        private static readonly Brush RpmGreen = Frozen("#40C057");
        private static readonly Brush RpmAmber = Frozen("#FAB005");
        private static readonly Brush RpmRed = Frozen("#E03131");

        private static readonly Brush StatusLive = Frozen("#40C057");
        private static readonly Brush StatusIdle = Frozen("#AAAAAA");

        #endregion

        #region State

        private readonly object dataLock = new object();
        private readonly TelemetryContext context = new TelemetryContext();
        private readonly List<TabView> tabViews = new List<TabView>();
        private readonly DispatcherTimer timer;

        private DateTime lastDataUtc = DateTime.MinValue;
        private SharedMemoryReader<XSimData> xsimReader;

        private string query = "";

        private bool ready;

        private const int DefaultMaxRpm = 8000;
        private int estimatedMaxRpm;
        private string estimatedForPlugin;
        private string statusPlugin;

        #endregion

        #region Construction

        private TelemetryDataWindow()
        {
            InitializeComponent();

            unitsCombo.ItemsSource = new[] { UnitSystem.Metric, UnitSystem.Imperial };
            unitsCombo.SelectedItem = lastUnits;
            context.Units = lastUnits;

            // TelemetryWindowFps must be positive: 25 gives a 40 ms interval, while 0 makes it
            // infinite and FromMilliseconds throws.
            timer = new DispatcherTimer(DispatcherPriority.Render)
            {
                Interval = TimeSpan.FromMilliseconds(1000.0 / AppSettings.Instance.TelemetryWindowFps)
            };
            timer.Tick += Timer_Tick;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The event is static, so it must be removed on close or the closed window stays
            // reachable through it.
            Notifications.NotificationsNamedPipeServer.DataChanged += NotificationServer_DataChanged;
            timer.Start();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Notifications.NotificationsNamedPipeServer.DataChanged -= NotificationServer_DataChanged;
            timer.Stop();
            Common.Framework.DataFeed.TryUnlockMemory();
            if (xsimReader != null)
            {
                xsimReader.Dispose();
                xsimReader = null;
            }
            // Cleared last so the next ShowWindow call builds a fresh window.
            instance = null;
        }

        private void NotificationServer_DataChanged(object sender, SharedBririRoDataEventArgs args)
        {
            // Only the arrival time is kept; it stays DateTime.MinValue until the first
            // notification.
            lastDataUtc = DateTime.UtcNow;
        }

        /// <summary>
        /// Reads the latest XSim frame from its mapped file.
        /// </summary>
        private void ReadXSim()
        {
            // The reader is kept across refreshes and only rebuilt when the source
            // changes.
            if (xsimReader != null && xsimReader.SourceName != XSimTelemetry.Source.MemoryName)
            {
                xsimReader.Dispose();
                xsimReader = null;
            }
            if (xsimReader == null)
            {
                xsimReader = new SharedMemoryReader<XSimData>(XSimTelemetry.Source.MemoryName);
                if (!xsimReader.Open())
                    return;
            }

            XSimData raw;
            if (!xsimReader.TryRead(out raw))
                return;

            // The mapped frame is copied in only when the regular feed has been silent for two
            // packet periods, e.g. 20 ms for a 10 ms period.
            if (Common.DataFeed.IsRunningDry(TimeSpan.FromMilliseconds(XSimData.PacketPeriodMs * 2)))
                Common.XSimData.CurrentInstance.PopulateFrom(raw);
        }

        #endregion

        #region Tree

        /// <summary>
        /// One tab of the tree and the sections shown on it.
        /// </summary>
        private sealed class TabView
        {
            public string Name;
            public TabItem Item;
            public TextBlock NoMatch;
            public readonly List<SectionView> Sections = new List<SectionView>();
        }

        private sealed class SectionView
        {
            public TelemetrySection Section;
            public FrameworkElement Root;
            public readonly List<RowView> Rows = new List<RowView>();
            public readonly List<ChipView> Chips = new List<ChipView>();

            // Tyre strip cells, when the section has one.
            public Border[] TyreCells;
            public TextBlock[] TyreCellTexts;
        }

        private sealed class RowView
        {
            public ValueField Field;
            public FrameworkElement Root;
            public TextBlock Value;
            public string LastText;
            public bool TextMatch;
        }

        private sealed class ChipView
        {
            public FlagField Field;
            public Border Root;
            public Ellipse Dot;
            public TextBlock Text;
            public bool? LastState;
            public bool TextMatch;
        }

        #endregion

        #region Filter

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Trimmed, so a query of only spaces counts as empty and brings the hint back.
            query = (searchBox.Text ?? "").Trim();
            searchHint.Visibility = query.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
            Refresh();
        }

        private void Option_Changed(object sender, RoutedEventArgs e)
        {
            // Shared by both check boxes and the units combo; any option change runs a full
            // Refresh.
            Refresh();
        }

        private void Tabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Adding tabs can raise SelectionChanged before the tree is complete, so it is ignored
            // until ready is set.
            if (!ready)
                return;
            ApplyFilter();
        }

        #endregion

        #region Rendering

        private bool HasValue(ValueField field)
        {
            // Present means the formatter returned anything other than the Missing marker.
            return FormatValue(field, context) != TelemetryFormat.Missing;
        }

        private string SafeFormat(ValueField field)
        {
            string formatted = FormatValue(field, context);
            // Null or empty output is shown as the Missing marker, so a row never goes blank.
            return string.IsNullOrEmpty(formatted)
                ? TelemetryFormat.Missing
                : formatted;
        }

        #endregion

        #region Hero / tyres / status

        /// <summary>
        /// The redline the sim reports, or else the highest RPM seen from the active
        /// plugin.
        /// </summary>
        private int EffectiveMaxRpm(SharedBririRoData d)
        {
            if (d == null)
                return DefaultMaxRpm;

            // A reported redline always takes precedence over the estimate.
            if (d.MaxRpm > 0)
                return (int)d.MaxRpm;

            // The estimate is a high-water mark of what the active plugin has carried,
            // so it is reset whenever another plugin becomes active.
            if (context.Active == null)
                return DefaultMaxRpm;

            // Keys are compared ordinally; the first call for a new plugin restarts the estimate
            // from zero.
            if (!string.Equals(estimatedForPlugin, context.Active.Key, StringComparison.Ordinal))
            {
                estimatedMaxRpm = 0;
                estimatedForPlugin = context.Active.Key;
            }

            int current = (int)d.Rpm;
            // Lower readings never lower the mark: after 6500, 7200 and 5000 RPM the estimate
            // stays 7200.
            if (current > estimatedMaxRpm)
                estimatedMaxRpm = current;

            // Until a positive RPM has been seen, the bar scales to 8000.
            return estimatedMaxRpm > 0 ? estimatedMaxRpm : DefaultMaxRpm;
        }

        #endregion
        #region Colours

        private static Color Hex(string hex)
        {
            // A malformed hex string throws here, while the class's static brushes are being
            // created.
            return (Color)ColorConverter.ConvertFromString(hex);
        }

        private static Brush Frozen(string hex)
        {
            var brush = new SolidColorBrush(Hex(hex));
            // Frozen brushes are read-only and usable from any thread, so these static instances
            // are shared by every window.
            brush.Freeze();
            return brush;
        }

        #endregion
    }
}
