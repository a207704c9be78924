/*
 * A live telemetry inspector window, kept to one instance through a static field. The constructor
 * builds a tab, card and row for each catalog section and sensor. A DispatcherTimer then calls
 * Refresh at the configured rate. Refresh takes the active plugin's data under a lock unless
 * paused, rewrites only row values that changed, redraws the hero strip and the status line, and
 * reruns the search and hide-empty filter. Named-pipe notifications only stamp the time of the
 * last data, which the status line reads. The ready flag keeps handlers from touching the tree
 * until BuildTree has filled it.
 */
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
using BririRo.Dll;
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

        /// <summary>
        /// Set when a window is created and cleared in Window_Closed, so ShowWindow brings back the
        /// open window rather than making a second one.
        /// </summary>
        private static TelemetryDataWindow instance;

        // Kept across instances so the unit choice survives reopening the window.
        private static UnitSystem lastUnits = UnitSystem.Metric;

        /// <summary>
        /// Restores a minimised window before activating it, so a second request shows the window,
        /// not just a taskbar flash.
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

        /// <summary>
        /// Guards the paired writes of context.Active and context.Data in Refresh, so they are set
        /// together.
        /// </summary>
        private readonly object dataLock = new object();
        /// <summary>
        /// The shared state every sensor's Valid, Format and Raw delegate reads. Refresh replaces
        /// its Units, Active and Data before formatting.
        /// </summary>
        private readonly TelemetryContext context = new TelemetryContext();
        private readonly List<TabView> tabViews = new List<TabView>();
        private readonly DispatcherTimer timer;

        /// <summary>
        /// MinValue keeps the status from counting as live until a notification arrives or a plugin
        /// is active.
        /// </summary>
        private DateTime lastDataUtc = DateTime.MinValue;
        /// <summary>
        /// Created lazily in ReadXSim and disposed in Window_Closed.
        /// </summary>
        private SharedMemoryReader<XSimData> xsimReader;

        /// <summary>
        /// The trimmed search text; when it is empty, Matches accepts everything.
        /// </summary>
        private string query = "";

        /// <summary>
        /// False until BuildTree finishes. Adding tabs and setting SelectedIndex raises
        /// SelectionChanged, and this flag stops that from filtering a tree that is only partly
        /// built.
        /// </summary>
        private bool ready;

        /// <summary>
        /// Fallback redline used when there is no data, no active plugin or no RPM seen yet.
        /// </summary>
        private const int DefaultMaxRpm = 8000;
        /// <summary>
        /// High-water mark of the RPM read from the plugin named by estimatedForPlugin; reset when
        /// that plugin changes.
        /// </summary>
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

            // Runs on the UI thread at Render priority. The interval is 1000 divided by the fps
            // setting, so 20 fps gives a refresh every 50 ms.
            timer = new DispatcherTimer(DispatcherPriority.Render)
            {
                Interval = TimeSpan.FromMilliseconds(1000.0 / Properties.Settings.Default.TelemetryWindowFps)
            };
            timer.Tick += Timer_Tick;

            // BuildTree sets ready and calls Refresh, so the window shows values before the first
            // tick.
            BuildTree();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The event is static, so it is subscribed on load and removed on close. Otherwise it
            // would keep a reference to the closed window.
            Notifications.NotificationsNamedPipeServer.DataChanged += NotificationServer_DataChanged;
            timer.Start();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Notifications.NotificationsNamedPipeServer.DataChanged -= NotificationServer_DataChanged;
            timer.Stop();
            if (xsimReader != null)
            {
                xsimReader.Dispose();
                xsimReader = null;
            }
            // Clearing the singleton lets the next ShowWindow create a fresh window.
            instance = null;
        }

        private void NotificationServer_DataChanged(object sender, SharedBririRoDataEventArgs args)
        {
            // Only the arrival time is kept; the values themselves are pulled by the timer through
            // Refresh.
            lastDataUtc = DateTime.UtcNow;
        }

        /// <summary>
        /// Reads the latest XSim frame from its mapped file.
        /// </summary>
        private void ReadXSim()
        {
            // The reader is kept across refreshes and only rebuilt when the source
            // changes.
            if (xsimReader != null && xsimReader.SourceName != XSimPlugin.MEMORY_NAME)
            {
                xsimReader.Dispose();
                xsimReader = null;
            }
            if (xsimReader == null)
            {
                xsimReader = new SharedMemoryReader<XSimData>(XSimPlugin.MEMORY_NAME);
                if (!xsimReader.Open())
                    return;
            }

            XSimData raw;
            if (!xsimReader.TryRead(out raw))
                return;

            // The XSim slots go into the context only while DataFeed.IsRunningDry reports true for
            // a window of two packet periods.
            if (Common.DataFeed.IsRunningDry(TimeSpan.FromMilliseconds(XSimData.PacketPeriodMs * 2)))
                context.XSimSlots = raw.SlotData;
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
            public TelemetrySensor Field;
            public FrameworkElement Root;
            public TextBlock Value;
            public string LastText;
            public bool TextMatch;
            public bool Empty;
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

        /// <summary>
        /// One tab per section of the catalog, named by its tab or else its title, holding a card
        /// with a row per value.
        /// </summary>
        private void BuildTree()
        {
            // Sections with the same tab name, taken from Tab or else Title, share one TabView.
            // Each section still gets its own card.
            foreach (TelemetrySection section in TelemetryCatalog.Build())
            {
                string tabName = section.Tab ?? section.Title;
                TabView tab = tabViews.FirstOrDefault(t => t.Name == tabName);
                if (tab == null)
                {
                    tab = new TabView { Name = tabName };
                    // The no-match text goes first in the tab's panel, so it sits above the cards,
                    // which are all collapsed when it shows.
                    tab.NoMatch = new TextBlock { Text = "No matching values", Foreground = MutedBrush, Margin = new Thickness(8), Visibility = Visibility.Collapsed };
                    StackPanel content = new StackPanel();
                    content.Children.Add(tab.NoMatch);
                    tab.Item = new TabItem
                    {
                        Header = string.IsNullOrEmpty(section.Icon) ? tabName : section.Icon + " " + tabName,
                        Content = new ScrollViewer { Content = content, VerticalScrollBarVisibility = ScrollBarVisibility.Auto }
                    };
                    tabViews.Add(tab);
                    tabs.Items.Add(tab.Item);
                }

                SectionView view = new SectionView { Section = section };
                StackPanel rows = new StackPanel();
                rows.Children.Add(new TextBlock { Text = section.Title, FontWeight = FontWeights.SemiBold, Foreground = ValueBrush, Margin = new Thickness(0, 0, 0, 6) });
                foreach (TelemetrySensor field in section.Sensors)
                {
                    // The value is docked right and added before the label. The label, as the last
                    // child, then fills the space left over.
                    RowView row = new RowView { Field = field, Value = new TextBlock { Foreground = ValueBrush, Margin = new Thickness(12, 0, 0, 0) } };
                    DockPanel line = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
                    DockPanel.SetDock(row.Value, Dock.Right);
                    line.Children.Add(row.Value);
                    line.Children.Add(new TextBlock { Text = field.Label, Foreground = LabelBrush });
                    row.Root = new Border { Child = line, BorderBrush = RowLineBrush, BorderThickness = new Thickness(0, 0, 0, 1) };
                    rows.Children.Add(row.Root);
                    view.Rows.Add(row);
                }
                view.Root = new Border
                {
                    Child = rows,
                    Background = Brushes.White,
                    BorderBrush = CardBorder,
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(6),
                    Padding = new Thickness(12),
                    Margin = new Thickness(0, 0, 0, 12)
                };
                ((StackPanel)((ScrollViewer)tab.Item.Content).Content).Children.Add(view.Root);
                tab.Sections.Add(view);
            }
            // Selecting the first tab happens before ready is set, so Tabs_SelectionChanged
            // ignores it. The Refresh below then fills and filters every row.
            tabs.SelectedIndex = 0;
            ready = true;
            Refresh();
        }

        #endregion

        #region Filter

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            query = (searchBox.Text ?? "").Trim();
            // The hint shows only while the trimmed query is empty, so a box holding only spaces
            // still shows it.
            searchHint.Visibility = query.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
            Refresh();
        }

        private void Option_Changed(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void Tabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!ready)
                return;
            ApplyFilter();
        }

        /// <summary>
        /// Shows the rows whose label, value or section title holds the query, less the empty
        /// ones when Hide empty is checked; a tab with nothing to show says so.
        /// </summary>
        private void ApplyFilter()
        {
            bool hideEmpty = hideEmptyCheck.IsChecked == true;
            foreach (TabView tab in tabViews)
            {
                int shown = 0;
                foreach (SectionView section in tab.Sections)
                {
                    // A query that matches the section title keeps every row of that section.
                    bool titleMatch = Matches(section.Section.Title);
                    int sectionShown = 0;
                    foreach (RowView row in section.Rows)
                    {
                        // The value text is also searched, using LastText from the most recent
                        // Refresh.
                        row.TextMatch = titleMatch || Matches(row.Field.Label) || Matches(row.LastText);
                        // Hide empty acts only on rows that already match the text, and it drops
                        // rows that are missing, zero, false or blank.
                        bool visible = row.TextMatch && !(hideEmpty && row.Empty);
                        row.Root.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
                        if (visible)
                            sectionShown++;
                    }
                    // A card with no visible rows is collapsed, and its rows count toward the
                    // tab's total.
                    section.Root.Visibility = sectionShown > 0 ? Visibility.Visible : Visibility.Collapsed;
                    shown += sectionShown;
                }
                tab.NoMatch.Visibility = shown == 0 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private bool Matches(string text)
        {
            // Case-insensitive ordinal substring test. A null text counts as empty, so it matches
            // only an empty query.
            return query.Length == 0 || (text ?? "").IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        #endregion

        #region Rendering

        private void Timer_Tick(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Takes the active simulator's data, unless paused, then patches every row, the hero
        /// and the status in place and filters again.
        /// </summary>
        private void Refresh()
        {
            if (!ready)
                return;

            // An unselected or unexpected combo item falls back to Metric. The choice is copied to
            // the static field so it outlives this window.
            context.Units = unitsCombo.SelectedItem is UnitSystem units ? units : UnitSystem.Metric;
            lastUnits = context.Units;
            // While paused the old Active and Data stay in place, but rows are still reformatted,
            // so a change of units shows at once.
            if (pauseButton.IsChecked != true)
            {
                lock (dataLock)
                {
                    // Picks the first plugin flagged active, in the dictionary's enumeration
                    // order.
                    context.Active = DataInputPluginManager.MyInputPluginDictionary.Values.FirstOrDefault(p => p != null && p.Active);
                    context.Data = SharedBririRoData.From(context.Active);
                }
            }

            foreach (TabView tab in tabViews)
            {
                foreach (SectionView section in tab.Sections)
                {
                    foreach (RowView row in section.Rows)
                    {
                        string text = SafeFormat(row.Field);
                        // Only a changed string is written to the TextBlock, so unchanged rows are
                        // not touched on each tick.
                        if (text != row.LastText)
                        {
                            row.Value.Text = text;
                            row.LastText = text;
                        }
                        // Empty means missing, or present but zero, false or blank. It drives both
                        // the grey text and the Hide empty filter.
                        row.Empty = text == TelemetryFormat.Missing || IsEmptyValue(row.Field);
                        row.Value.Foreground = row.Empty ? EmptyBrush : ValueBrush;
                    }
                }
            }
            UpdateHero();
            UpdateStatus();
            // Filtering runs last because it reads the LastText and Empty values just updated.
            ApplyFilter();
        }

        /// <summary>
        /// The value's text, or Missing when there is no data, the data does not hold the value,
        /// or the value cannot be read.
        /// </summary>
        private static string FormatValue(TelemetrySensor field, TelemetryContext context)
        {
            if (context.Data == null)
                return TelemetryFormat.Missing;
            try
            {
                // Valid is optional; when it is set and rejects the current data, the row shows
                // Missing instead of formatting.
                if (field.Valid != null && !field.Valid(context.Data))
                    return TelemetryFormat.Missing;
                return field.Format(context);
            }
            catch (Exception)
            {
                // Any exception from Valid or Format is shown as Missing rather than ending the
                // refresh.
                return TelemetryFormat.Missing;
            }
        }

        /// <summary>
        /// A value that is present but zero, false or empty text.
        /// </summary>
        private bool IsEmptyValue(TelemetrySensor field)
        {
            object raw;
            try
            {
                raw = field.Raw(context);
            }
            catch (Exception)
            {
                // A value that cannot be read counts as empty.
                return true;
            }
            // String sensors, or any raw string, are empty when null or "".
            if (field.IsStrValue || raw is string)
                return string.IsNullOrEmpty(raw as string);
            if (raw is bool on)
                return !on;
            // Other convertible values are empty at zero. For example an int 0 or a double 0.0 is
            // empty, while 3.5 is not. A null value counts as empty; any other non-convertible
            // object does not.
            return raw == null || (raw is IConvertible && Convert.ToDouble(raw) == 0);
        }

        private void TopmostCheck_Click(object sender, RoutedEventArgs e)
        {
            Topmost = topmostCheck.IsChecked == true;
        }

        /// <summary>
        /// While paused the values stay as they were; units and filters still apply.
        /// </summary>
        private void PauseButton_Click(object sender, RoutedEventArgs e)
        {
            pauseButton.Content = pauseButton.IsChecked == true ? "Resume" : "Pause";
            Refresh();
        }

        /// <summary>
        /// Copies the rows shown on the current tab, one "label tab value" line each under its
        /// section title.
        /// </summary>
        private void CopyButton_Click(object sender, RoutedEventArgs e)
        {
            // The TabView is found by comparing its TabItem with the selected tab.
            TabView tab = tabViews.FirstOrDefault(t => t.Item == tabs.SelectedItem);
            if (tab == null)
                return;
            var text = new System.Text.StringBuilder();
            // Only visible cards and rows are copied, so the clipboard matches what the search and
            // Hide empty filters show.
            foreach (SectionView section in tab.Sections.Where(s => s.Root.Visibility == Visibility.Visible))
            {
                text.AppendLine(section.Section.Title);
                foreach (RowView row in section.Rows.Where(r => r.Root.Visibility == Visibility.Visible))
                    text.AppendLine(row.Field.Label + "\t" + row.LastText);
            }
            Clipboard.SetText(text.ToString());
        }

        private bool HasValue(TelemetrySensor field)
        {
            // True when formatting gives anything other than Missing.
            return FormatValue(field, context) != TelemetryFormat.Missing;
        }

        private string SafeFormat(TelemetrySensor field)
        {
            string formatted = FormatValue(field, context);
            // An empty string from a sensor is shown as Missing, so no row is left blank.
            return string.IsNullOrEmpty(formatted)
                ? TelemetryFormat.Missing
                : formatted;
        }

        #endregion

        #region Hero / tyres / status

        private void UpdateHero()
        {
            SharedBririRoData d = context.Data;
            // Gear 0 or no data shows N, and any negative gear shows R.
            heroGear.Text = d == null || d.mGearInt == 0 ? "N" : d.mGearInt < 0 ? "R" : d.mGearInt.ToString();
            heroSpeedUnit.Text = context.UseMetric ? "km/h" : "mph";
            // Speed is in m/s: times 3.6 gives km/h and times 2.23694 gives mph. For example 25
            // m/s shows 90 km/h, or 56 mph after rounding 55.92.
            heroSpeed.Text = d == null ? "0" : (d.mSpeedMS * (context.UseMetric ? 3.6 : 2.23694)).ToString("0");

            int maxRpm = EffectiveMaxRpm(d);
            double rpm = d == null ? 0 : d.Rpm;
            // The fraction is clamped to 0 to 1. With an 8000 redline, 7000 rpm gives 0.875, which
            // is amber, and 7600 rpm gives 0.95, which is red.
            double fraction = Math.Max(0, Math.Min(1, rpm / maxRpm));
            heroRpm.Text = rpm.ToString("0");
            heroRpmMax.Text = maxRpm.ToString();
            // The fill width follows the track's ActualWidth, which is 0 before layout, so the bar
            // can stay empty until a later tick.
            heroRpmFill.Width = heroRpmTrack.ActualWidth * fraction;
            heroRpmFill.Background = fraction >= 0.95 ? RpmRed : fraction >= 0.85 ? RpmAmber : RpmGreen;

            SetPedal(heroThrottle, heroThrottleText, d == null ? 0 : d.Throttle);
            SetPedal(heroBrake, heroBrakeText, d == null ? 0 : d.Brake);
            SetPedal(heroClutch, heroClutchText, d == null ? 0 : d.Clutch);

            // A position or lap of zero or less shows a dash instead of a number.
            heroPosition.Text = d == null || d.mRacerPosition <= 0 ? "P-" : "P" + d.mRacerPosition;
            heroLap.Text = d == null || d.mLap <= 0 ? "Lap -" : "Lap " + d.mLap;
            heroLapTime.Text = d == null ? "-:--.---" : TelemetryCatalog.LapTime(d.mCurrentLapTimeOutput);
        }

        private static void SetPedal(ProgressBar bar, TextBlock text, double value)
        {
            bar.Value = value;
            // The value is taken as a fraction, so 0.42 shows as "42%".
            text.Text = (value * 100).ToString("0") + "%";
        }

        /// <summary>
        /// Live while a simulator is active or data has arrived in the last two seconds.
        /// </summary>
        private void UpdateStatus()
        {
            statusPlugin = context.Active == null ? null : context.Active.PluginName;
            // Live when a plugin is active, or when a notification arrived in the last two
            // seconds.
            bool live = context.Active != null || DateTime.UtcNow - lastDataUtc < TimeSpan.FromSeconds(2);
            statusDot.Fill = live ? StatusLive : StatusIdle;
            // Paused overrides the text, but the dot still shows whether data is flowing.
            statusText.Text = pauseButton.IsChecked == true ? "Paused" : live ? (statusPlugin ?? "Live") : "Waiting for data";
        }

        /// <summary>
        /// The redline the sim reports, or else the highest RPM seen from the active
        /// plugin.
        /// </summary>
        private int EffectiveMaxRpm(SharedBririRoData d)
        {
            if (d == null)
                return DefaultMaxRpm;

            // A redline reported by the sim always wins over the estimate.
            if (d.MaxRpm > 0)
                return (int)d.MaxRpm;

            // The estimate is a high-water mark of what the active plugin has carried,
            // so it is reset whenever another plugin becomes active.
            if (context.Active == null)
                return DefaultMaxRpm;

            // The estimate belongs to one plugin code, so switching plugins starts the high-water
            // mark again at zero.
            if (!string.Equals(estimatedForPlugin, context.Active.PluginCode, StringComparison.Ordinal))
            {
                estimatedMaxRpm = 0;
                estimatedForPlugin = context.Active.PluginCode;
            }

            // Keeps the highest RPM seen. For example, readings of 5200, 6100 and 5900 leave the
            // redline at 6100.
            int current = (int)d.Rpm;
            if (current > estimatedMaxRpm)
                estimatedMaxRpm = current;

            // While no RPM above zero has been seen, the default of 8000 is used.
            return estimatedMaxRpm > 0 ? estimatedMaxRpm : DefaultMaxRpm;
        }

        #endregion
        #region Colours

        private static Color Hex(string hex)
        {
            // ColorConverter parses a "#RRGGBB" string into a Color.
            return (Color)ColorConverter.ConvertFromString(hex);
        }

        private static Brush Frozen(string hex)
        {
            // Frozen brushes cannot be changed, so these static brushes can be shared by every
            // window instance.
            var brush = new SolidColorBrush(Hex(hex));
            brush.Freeze();
            return brush;
        }

        #endregion
    }
}
