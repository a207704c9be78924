/*
 * Runs the main window that feeds simulator data to hardware output plugins. At load it scans for
 * plugins and keeps the data input (simulator) plugins in a code-keyed dictionary, and it gives
 * each data output plugin its own OutputPluginThread. Two dispatcher timers drive the rest. Every
 * 50 ms the data timer hands the current simulator's BririRoData to each idle output worker. Every
 * second the process timer refreshes the device cards from the set of connected USB devices and,
 * while no simulator is chosen, starts the first one whose process is running. The static
 * forcedInputPlugin is the one current simulator that data flow, menus and start/stop notices all
 * read. Window_Loaded sets it to the empty plugin, and it changes through SetForcedInputPlugin. A
 * close request becomes a hide to the tray until Exit clears SystemTray, and optional VoCore and
 * USBD480 display support, the license and update checks and LCD log-file selection hang off menu
 * handlers.
 */
using LicenseHelper;
using BririRo;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Dll;
using BririRo.Memory;
using BririRo.Native;
using BririRo.Properties;
using BririRo.Threading;
using BririRo.UserControls;
using BririRo.Plugins.DDU;
using BririRo.Plugins.DLC247;
using BririRo.Plugins.EmptyPlugin;
using BririRo.Plugins.GIMax;
using BririRo.Plugins.iFlag;
using BririRo.Plugins.IRacingDotNet;
using BririRo.Plugins.NordaNorControllerPlugin;
using BririRo.Plugins.OtherGauges;
using BririRo.Plugins.ProShift;
using BririRo.Plugins.RelayController;
using BririRo.Plugins.RemoteBririRo;
using BririRo.Plugins.RevBurner;
using BririRo.Plugins.RevBurnerProto;
using BririRo.Plugins.Rexing;
using BririRo.Plugins.SimHub;
using BririRo.Plugins.SimracingHardware;
using BririRo.Plugins.SPI_D;
using BririRo.Plugins.ZenteVel;
using NascarRacing2003;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using VoCore;
using BririRo.Plugins.LcdPlugin;

namespace QuaviZa
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    #region BririRo WPF Main Window
    public partial class MainWindow : Window, IBririRoHost, IMainForm
    {
        #region variables
        /// <summary>
        /// Shared-memory reader created in Window_Loaded. It is set back to null when construction
        /// throws or reports FError, and then StartSimMonitor and AutoStartSimMonitor do nothing.
        /// </summary>
        private MemoryReader mmemoryreader;

        /// <summary>
        /// Preloaded entries keyed by process or plugin code. The auto-start methods look up
        /// "BririRo.RemotePlugin" and "SimHubPlugin" by exactly these keys and cast the result. A
        /// renamed key or a different type fails silently inside their catch.
        /// </summary>
        private readonly Dictionary<string, IDataInputPlugin> mprocesstoinputplugin =
            new Dictionary<string, IDataInputPlugin>
            {
                {"opencars", new NascarRacing2003Plugin()},
                {"SimHubPlugin", new SimHubPlugin()},
                {"BririRo.RemotePlugin", new RemoteBririRoPlugin()},
                {"IRacingPlugin", new iRacingPluginDotNet()}
            };

        /// <summary>
        /// Holds one OutputPluginThread per registered output plugin and is filled by
        /// LoadOutputPlugin. Its keys are the plugin set that DeliverData, SendDataToOutputPlugins,
        /// the enable and config handlers and the USB registration in Window_Loaded all walk.
        /// </summary>
        private readonly Dictionary<IDataOutputPlugin, OutputPluginThread> mthreadtooutputplugin =
            new Dictionary<IDataOutputPlugin, OutputPluginThread>();

        /// <summary>
        /// Created unconditionally by InitializeUSBD480Display, so handlers that use it after load
        /// find an object even when USBD480 support is off in Settings.
        /// </summary>
        private USBD480Display usbd480 = null;
        private UsbDevices usbDevices;
        /// <summary>
        /// Stays null unless Settings.Default.UseVoCoreDisplays is set when InitializeVoCore runs.
        /// The USB-change handler, the delayed open and startDisplayMenuItem_Click check it before
        /// use.
        /// </summary>
        private VoCoreDisplaysManager voCoreDisplaysManager = null;
        /// <summary>
        /// One-shot timer armed at the end of Window_Loaded to open the USB displays after a delay.
        /// </summary>
        private System.Timers.Timer openUsbDisplaysTimer = null;

        /// <summary>
        /// The sixteen device cards in creation order. Index 0 is the DDU card, which
        /// LoadSettingsFromFile uses. SetHardwareStatus and LookForProcess find cards by walking
        /// this list.
        /// </summary>
        readonly IList<IHardwareControl> hardwareControls;

        /// <summary>
        /// Codes of the devices currently attached to the system: the plugin codes of the output plugins' USB
        /// devices and the USB displays of '<see cref="VoCoreDisplaysManager"/>.ConnectedDevices'.
        /// </summary>
        private readonly HashSet<string> _connectedDevices = new HashSet<string>();

        /// <summary>
        /// Only non-null when the user has explicitly picked a simulator from the simulators menu.
        /// </summary>
        private static IDataInputPlugin forcedInputPlugin = null;

        /// <summary>
        /// Cached list of all data input plugins so we can rebuild the menu without re-scanning.
        /// </summary>
        private List<IDataInputPlugin> simulatorPlugins = null;

        /// <summary>
        /// Maximum number of recently-played simulators that are pinned to the top of the menu.
        /// </summary>
        private const int MaxRecentSimulators = 5;

        /// <summary>
        /// Fallback input plugin used when no actual simulator plug-in is running or selected.
        /// It provides no data.
        /// </summary>
        private IDataInputPlugin emptyInputPlugin = null;

        /// <summary>
        /// Counts data ticks on which no active simulator is chosen. Once it reaches 0x20 (32
        /// ticks, about 1.6 s at the 50 ms interval), AcquireData notifies on every tick. As a byte
        /// it wraps from 255 to 0 in an unchecked context and must then count up to 32 again.
        /// </summary>
        private static byte unloadCurrentInputPluginCounter = 0;

        /// <summary>
        /// Source of the window's message hook, set in Window_SourceInitialized.
        /// </summary>
        private HwndSource hwndSource;
        /// <summary>
        /// Ticks on the UI thread every 50 ms and runs AcquireData, then DeliverData.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer DataTimer;
        /// <summary>
        /// Ticks every second and runs LookForProcess, then LookForSimulator.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer ProcessTimer;
        /// <summary>
        /// Shows the current simulator's name and running state. SetActiveInputPlugin,
        /// RebuildSimulatorsMenu, StartInputPlugin and UnloadCurrentInputPlugin update it.
        /// </summary>
        private ActiveSimulatorControl activeSimulatorControl;

        /// <summary>
        /// Device cards, one per hardware plugin code. AddDeviceCard builds them in the
        /// constructor, and each stays collapsed until its plugin reports status.
        /// </summary>
        private DeviceCardControl dduControl;
        private DeviceCardControl revBurnerControl;
        private DeviceCardControl revBurner2Control;
        private DeviceCardControl GIMaxControl;
        private DeviceCardControl spidControl;
        private DeviceCardControl lcdControl;
        private DeviceCardControl ledControllerControl;
        private DeviceCardControl SevenSegsController;
        private DeviceCardControl wheelDisplayControl;
        private DeviceCardControl otherGaugesControl;
        private DeviceCardControl relayController;
        private DeviceCardControl fanController;
        private DeviceCardControl nordaNor;
        private DeviceCardControl pseControl;
        private DeviceCardControl x27Control;
        private DeviceCardControl rexing;
        private DeviceCardControl iFlagControl;
        private DeviceCardControl gearIndicatorsControl;

        /// <summary>
        /// Flipped by a double-click on the version label, wired in Window_Loaded.
        /// </summary>
        private bool debugMode;
        #endregion variables
        #region constants
        /// <summary>
        /// Headers swapped onto the start menu items as the displays start and stop.
        /// </summary>
        private string USBD_START_MENU_MESSAGE = "Start USBD480 Display";
        private string USBD_STOP_MENU_MESSAGE = "Stop USBD480 Display";
        private string VOCORE_START_MENU_MESSAGE = "Start VoCore Displays";
        private string VOCORE_STOP_MENU_MESSAGE = "Stop VoCore Displays";
        #endregion constants
        #region assembly attribute accessors
        /// <summary>
        /// GetExecutingAssembly is the assembly that holds this class, which need not be the entry
        /// assembly.
        /// </summary>
        public static string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            }
        }



        /// <summary>
        /// Joins all four version parts of the executing assembly's name with dots. Window_Loaded
        /// shows the result after "Version ".
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        #endregion assembly attribute accessors
        #region IBririRoHost Members

        /// <summary>
        /// Explicit IBririRoHost member, so plugins reach the reader only through the interface. It
        /// is null whenever shared memory could not be opened.
        /// </summary>
        IMemoryReader IBririRoHost.Memory
        {
            get { return mmemoryreader; }
        }
        #endregion

        #region notify icon
        /// <summary>
        /// Tray icon created in the constructor. Its double-click and its context menu bring the
        /// window back after SystemTray has hidden it on close.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon;
        /// <summary>
        /// Set only when the Save dialog returns OK. hardwareControl_EnableChanged builds the LCD
        /// log path from its FileName.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.OpenFileDialog ofd;
        #endregion notify icon
        #region handle window-level (rather than control-level) messages or events
        /// <summary>
        /// Thread-exception handler signature. It takes args.Exception and shows it in the same
        /// error box used everywhere else.
        /// </summary>
        internal static void UIThreadException(object sender, ThreadExceptionEventArgs args)
        {
            UIThreadException(args.Exception);
        }

        internal static void UIThreadException(Exception ex)
        {
            ShowThreadExceptionDialog(ex);
        }

        /// <summary>
        /// Goes through Window_Closing, so while SystemTray is true this hides the window rather
        /// than closing it.
        /// </summary>
        internal void CloseMe()
        {
            Close();
        }
        #endregion handle window-level (rather than control-level) messages or events

        #region data acquisition
        /// <summary>
        /// Static tick step that reads only static state and touches no window control. It counts
        /// ticks that have no active chosen simulator. From the 32nd such tick on, it pushes the
        /// current simulator data to the first active input plugin through
        /// NotifySimulatorDataChanged.
        /// </summary>
        static void AcquireData()
        {
            try
            {
                // The counter grows when nothing is chosen or the chosen plugin is inactive. While
                // the chosen plugin is active, the counter holds its value, so notifications go on
                // once the threshold has been passed.
                if ((forcedInputPlugin == null) ||
                    (!forcedInputPlugin.Active))
                    unloadCurrentInputPluginCounter++;

                if (unloadCurrentInputPluginCounter >= 0x20)
                {
                    IDataInputPlugin dataplugin = forcedInputPlugin;
                    if (dataplugin != null)
                    {
                        if (null != dataplugin.Data) // USB port or file overrode memory
                        {
                            NotifySimulatorDataChanged();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors from the notify step are shown here and do not reach DataTimer_Tick's own
                // handler.
                ShowThreadExceptionDialog(exception);
            }
        }

        /// <summary>
        /// Runs on every data tick after AcquireData. For each output plugin it sets this window as
        /// BririRoHost again. If the worker has finished its last round, it gives the worker the
        /// current simulator data and marks it busy; a busy worker skips this tick and keeps its
        /// old data. Each plugin has its own try, so one failure shows a dialog and the loop moves
        /// on.
        /// </summary>
        void DeliverData()
        {
            foreach (KeyValuePair<IDataOutputPlugin, OutputPluginThread> pair in mthreadtooutputplugin)
            {
                try
                {
                    IDataOutputPlugin plugin = pair.Key;
                    plugin.BririRoHost = this;
                    OutputPluginThread outputpluginthread = pair.Value;
                    if (outputpluginthread.IsBusy == false) // previous iteration is done
                    {
                        // Data that is not a BririRoData arrives as null through the 'as' cast.
                        outputpluginthread.Data = ((IDataInputPlugin)forcedInputPlugin).Data as BririRoData;
                        outputpluginthread.IsBusy = true;
                    }
                }
                catch (Exception ex)
                {
                    ShowThreadExceptionDialog(ex);
                }
            }
        }

        /// <summary>
        /// Precondition: forcedInputPlugin is non-null. The cast on the next line sits outside any
        /// try. If the data is missing or is not a BririRoData, nothing is notified.
        /// </summary>
        static void NotifySimulatorDataChanged()
        {
            // Only the first active plugin in MyInputPluginDictionary's enumeration receives the
            // data. A plugin whose calls throw shows the message in a box, and the loop lets the
            // next active plugin try.
            BririRoData usd = ((IDataInputPlugin)forcedInputPlugin).Data as BririRoData;
            if( usd == null )
			{
                return;
			}
            foreach (KeyValuePair<string, IDataInputPlugin> pair in DataInputPluginManager.MyInputPluginDictionary)
            {
                IDataInputPlugin plugin = pair.Value;
                if (plugin == null)
                    continue;
                if (plugin.Active == false) // not chosen one
                    continue;
                try
                {
                    usd.UpdateOnSimChanged(((IDataInputPlugin)forcedInputPlugin).Data as BririRoData);
                    plugin.Notify(((IDataInputPlugin)forcedInputPlugin).Data);
                    // Returning here limits the notice to one plugin; the loop only goes past a
                    // plugin that threw.
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion data acquisition

        #region algorithm
        /// <summary>
        /// Builds only the active-simulator view, the tray icon and the device cards. Plugin
        /// loading, USB handling and the timers start in Window_Loaded.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            // Attached here so every close request, including CloseMe and the session-end hook,
            // passes the SystemTray check.
            Closing += Window_Closing;

            this.activeSimulatorControl = new ActiveSimulatorControl();
            this.activeSimulatorHost.Content = this.activeSimulatorControl;

            // The tray icon is made visible at once. A double-click on it with the left button
            // calls ShowForm.
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();
            this.notifyIcon.Icon = SystemIcons.Application;
            this.notifyIcon.Text = "BririRo";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += this.notifyIcon_MouseDoubleClick;

            // Cards join devicesWrapPanel in this call order, collapsed and disabled. A card
            // appears only once SetHardwareStatus is called with its plugin code.
            this.AddDeviceCard(out dduControl, DeviceDisplayUnitControl.PluginCode, "USB DDU", true);
            this.AddDeviceCard(out revBurnerControl, RevBurnerControl.PluginCode, "CircuitsGear RevBurner", true);
            this.AddDeviceCard(out revBurner2Control, RevBurnerControl2.PluginCode, "CircuitsGear RevBurner 2", true);
            this.AddDeviceCard(out GIMaxControl, BririRo.UserControls.GIMaxControl.PluginCode, "CircuitsGear Gi-Max", true);
            this.AddDeviceCard(out spidControl, SpidControl.PluginCode, "USB PSD", true);
            this.AddDeviceCard(out lcdControl, LcdDisplayPlugin.PLUGIN_CODE, "COM2 / USB Display", true);
            this.AddDeviceCard(out wheelDisplayControl, WheelDisplayControl.PluginCode, "USB Other", true);
            this.AddDeviceCard(out otherGaugesControl, OtherGaugesControl.PluginCode, "USB Other", true);
            this.AddDeviceCard(out relayController, RelayControlControl.PluginCode, "USB Other", true);
            this.AddDeviceCard(out fanController, FanControlControl.PluginCode, "USB Other", true);
            this.AddDeviceCard(out nordaNor, NordaNorDisplayControl.PluginCode, "USB Other", true);
            // PSE is the only card built without the activation switch (showSwitch false).
            this.AddDeviceCard(out pseControl, PseControl.PluginCode, "USB Other", false);
            this.AddDeviceCard(out x27Control, X27Control.PluginCode, "USB Other", true);
            this.AddDeviceCard(out rexing, RexingControl.PluginCode, "USB Other", true);
            this.AddDeviceCard(out iFlagControl, BririRo.UserControls.iFlagControl.PluginCode, "USB Other", true);
            this.AddDeviceCard(out gearIndicatorsControl, BririRo.UserControls.gearIndicatorsControl.PluginCode, "USB Other", true);

            // The same sixteen cards, in the same order as they were added to the panel.
            this.hardwareControls = new List<IHardwareControl>
                                        {
                                            this.dduControl,
                                            this.revBurnerControl,
                                            this.revBurner2Control,
                                            this.GIMaxControl,
                                            this.spidControl,
                                            this.lcdControl,
                                            this.wheelDisplayControl,
                                            this.otherGaugesControl,
                                            this.relayController,
                                            this.fanController,
                                            this.nordaNor,
                                            this.pseControl,
                                            this.x27Control,
                                            this.rexing,
                                            this.iFlagControl,
                                            this.gearIndicatorsControl
                                        };
        }

        /// <summary>
        /// Creates one card, adds it to devicesWrapPanel and routes its config and enable events to
        /// this window. The card starts collapsed and disabled, with an orange indicator and the
        /// status "Waiting". The brush comes from the window's resources, so FindResource throws if
        /// the key from ControlZ.GetIndicatorResourceKey is missing.
        /// </summary>
        private void AddDeviceCard(out DeviceCardControl card, string pluginCode, string pluginName, bool showSwitch)
        {
            card = new DeviceCardControl();
            card.PluginCode = pluginCode;
            card.PluginName = pluginName;
            card.SetTabCode(pluginCode);
            card.StatusText = "Waiting";
            card.StatusNote = "";
            card.IndicatorMenuVisibility = Visibility.Visible;
            card.IndicatorColor = (System.Windows.Media.Brush)FindResource(ControlZ.GetIndicatorResourceKey("Orange"));
            // Without the switch, the card's activation menu is collapsed.
            card.ActivationMenuVisibility = showSwitch ? Visibility.Visible : Visibility.Collapsed;
            card.Visibility = Visibility.Collapsed;
            card.Enabled = false;
            card.Margin = new Thickness(0, 0, 14, 8);
            card.ConfigClicked += this.hardwareControl_ConfigClicked;
            card.EnableChanged += this.hardwareControl_EnableChanged;
            this.devicesWrapPanel.Children.Add(card);
        }

        /// <summary>
        /// Loading goes in a fixed order: configuration, the plugin scan, input plugins, output
        /// plugins, and only then the USB registration, which walks the output plugin dictionary.
        /// Any exception escaping the steps below is shown with its full text and is followed by
        /// Close.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Configuration.Instance.Load();
                // The scan creates the plugins that the two lists below are taken from.
                InitializePlugins();
                // InitializeDataInputPlugins fills simulatorPlugins, which RebuildSimulatorsMenu
                // below and LookForSimulator read.
                this.InitializeDataInputPlugins();
                this.InitializeDataOutputPlugins();

                // USB devices: each output plugin gets the devices of its product IDs. WndProcHook
                // hands the window messages on; the devices are let go when the program exits.
                this.usbDevices = new UsbDevices();
                // Registration walks mthreadtooutputplugin.Keys, so it must follow
                // InitializeDataOutputPlugins.
                this.usbDevices.ConnectedDevicesChanged += this.usbManager_ConnectedDevicesChanged;
                foreach (IDataOutputPlugin plugin in this.mthreadtooutputplugin.Keys)
                    this.usbDevices.Register(plugin, UsbDevices.ProductIdsOf(plugin));
                // EnsureHandle creates the native handle if it does not exist yet, so Start gets a
                // real handle even before the window is shown.
                this.usbDevices.Start(new WindowInteropHelper(this).EnsureHandle());
                // Disposal is tied to application exit. A window close while SystemTray is set
                // only hides the window, so the devices stay in use.
                System.Windows.Application.Current.Exit += delegate { this.usbDevices?.Dispose(); };
                // InitializeVoCore runs after usbDevices.Start. A device change reported before it
                // has run finds voCoreDisplaysManager null and adds only the USB plugin codes.
                this.InitializeVoCore();
                this.InitializeUSBD480Display();
                this.CreateNotifyIconContextMenu();

                // On first load forcedInputPlugin is still null here, so no menu item is checked
                // and the active-simulator label reads None. The assignment below does not rebuild
                // the menu.
                RebuildSimulatorsMenu();
                // Default to the empty plugin so all data-output plugins remain enabled at startup.
                forcedInputPlugin = emptyInputPlugin;

                try
                {
                    // A reader that reports FError is dropped as if construction had failed.
                    // Without a reader the Sim Monitor cannot be started from this window.
                    this.mmemoryreader = new MemoryReader();
                    if (this.mmemoryreader.FError != null)
                    {
                        this.mmemoryreader = null;
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Error accessing shared memory", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.mmemoryreader = null;
                }

                // Copies the auto-start setting into the menu check and may open the Sim Monitor,
                // which needs the reader set just above.
                this.InitializeSimMonitorApp();
                this.ShowForm();

                //@note VoCore or USBD startup mods code location #2
                // and open usb displays if used
                // these needs a small delay (4s) after the USB detection, so use a timer to delay above code
                openUsbDisplaysTimer = new System.Timers.Timer(4000);
                // Elapsed is raised on a thread-pool thread, so the callback marshals its work to
                // the dispatcher. AutoReset false makes the timer fire once.
                openUsbDisplaysTimer.Elapsed += openUsbDisplaysTimer_CallBack;
                openUsbDisplaysTimer.AutoReset = false;
                openUsbDisplaysTimer.Enabled = true;

                // The data pump and the process watch.
                this.DataTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };
                // DispatcherTimer ticks run on the UI thread; a 50 ms interval gives 20 rounds a
                // second.
                this.DataTimer.Tick += this.DataTimer_Tick;
                this.DataTimer.Start();
                // Once a second the cards are refreshed and, while no simulator is chosen, a
                // running one is looked for.
                this.ProcessTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                this.ProcessTimer.Tick += this.ProcessTimer_Tick;
                this.ProcessTimer.Start();

                // Debug code
                lblVersion.Text = "Version " + AssemblyVersion;
                // A double-click (ClickCount 2) on the version label toggles debugMode.
                lblVersion.MouseLeftButtonDown +=
                new MouseButtonEventHandler(
                    delegate (object s, MouseButtonEventArgs args)
                    {
                        if (args.ClickCount == 2)
                            this.debugMode = !this.debugMode;
                    });

                // check license
                ThreadPool.QueueUserWorkItem(this.CheckLicenseKey);
                // Both checks run on thread-pool threads and reach the window only through
                // Dispatcher.Invoke.
                ThreadPool.QueueUserWorkItem(this.CheckUpdates);
                //if it is system tray start, the main window does not have source in ctor
                this.Window_SourceInitialized(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    this,
                    "There was an unhandled issue when the program loaded.\n" + ex.ToString() + "\nThe program will exit.",
                    "BririRo Unhandled System Error",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                Close();
            }
        }

        /// <summary>
        /// Hooks WndProcHook into the window's HwndSource so every window message reaches it. The
        /// window handle must already exist.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            //add wnd proc hook
            this.hwndSource = HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            this.hwndSource.AddHook(this.WndProcHook);
        }

        /// <summary>
        /// Sees every window message. A session-end query or session end calls Close, and every
        /// message, those two included, is then passed to usbDevices. Returning zero without
        /// setting handled lets WPF process the message as usual.
        /// </summary>
        private IntPtr WndProcHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_QUERYENDSESSION = 0x0011;
            const int WM_ENDSESSION = 0x0016;

            // 0x0011 is the shutdown or logoff query and 0x0016 the session end. Both request a
            // close, which still goes through the SystemTray check in Window_Closing.
            if (msg == WM_ENDSESSION || msg == WM_QUERYENDSESSION)
            {
                Close();
            }

            this.usbDevices?.ProcessMessage(hwnd, msg, wParam, lParam);
            return IntPtr.Zero;
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // While SystemTray is set (until File -> Exit), a close is cancelled: the window is
            // minimised and hidden instead, and it comes back through the tray icon.
            if (SystemTray)
            {
                User32.SendMessage(new WindowInteropHelper(this).Handle, User32.WM_SYSCOMMAND, User32.SC_MINIMIZE, 0);
                Hide();
                e.Cancel = true;
            }
        }

        #region auto-start supporting apps (main plugins)
        /// <summary>
        /// Starts the remote plugin only when its Settings exist and AutoStart is set. The stored
        /// address and port are copied onto the plugin before Active is raised, then its status is
        /// refreshed and the Sim Monitor may start. Any exception is dropped silently.
        /// </summary>
        private void AutoStartRemoteBririRoPlugin()
        {
            try
            {
                RemoteBririRoPlugin rsdp =
                    (RemoteBririRoPlugin)this.mprocesstoinputplugin["BririRo.RemotePlugin"];

                bool autoStartPlugin = (rsdp.Settings != null) && rsdp.Settings.AutoStart;
                if (autoStartPlugin)
                {
                    rsdp.RemoteIP = rsdp.Settings.ipAddress;
                    rsdp.RemotePort = rsdp.Settings.port;

                    rsdp.Active = true;
                    rsdp.UpdateConnectionStatus();
                    AutoStartSimMonitor();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same sequence for the SimHub plugin, without an address or port.
        /// </summary>
        private void AutoStartSimHubPlugin()
        {
            try
            {
                SimHubPlugin shp =
                    (SimHubPlugin)this.mprocesstoinputplugin["SimHubPlugin"];

                bool autoStartPlugin = (shp.Settings != null) && shp.Settings.AutoStart;
                if (autoStartPlugin)
                {
                    shp.Active = true;
                    shp.UpdateConnectionStatus();

                    AutoStartSimMonitor();
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts the Sim Monitor only if the user setting asks for it and shared memory is open. A
        /// newly started monitor is brought forward and focused. A monitor that already exists is
        /// left as it is, because StartSimMonitor then returns null.
        /// </summary>
        private void AutoStartSimMonitor()
        {
            bool autoStartMonitor = Settings.Default.AutoStartMonitor;
            if (autoStartMonitor && (mmemoryreader != null))
            {
                var inst = StartSimMonitor();
                if (inst != null)
                {
                    inst.Activate();
                    inst.Focus();
                }
            }
        }

        /// <summary>
        /// Sim Monitor display application WPF implementation.
        /// </summary>
        /// <returns></returns>
        private VirtualSimScreenApp StartSimMonitor()
        {
            // Keeps one Sim Monitor at a time through VirtualSimScreenApp.Instance. It returns the
            // new monitor, or null when there is no reader, when one is already open, or when
            // opening it threw. The reader and this window are handed over before Show.
            if (mmemoryreader == null)
            {
                return null;
            }

            if (VirtualSimScreenApp.Instance == null)
            {
                var vssa = new VirtualSimScreenApp();
                try
                {
                    vssa.SetData(this.mmemoryreader);
                    vssa.host = this;
                    vssa.Show();
                    // The null message is sent only when a simulator is already set.
                    if (forcedInputPlugin != null)
                    {
                        vssa.NotifyMessage(privateMessage: null);
                    }
                    return vssa;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(
                        "Error starting Sim Monitor: " + exception.Source + "\n" +
                        exception.Message + "\n" + "\n" + exception.StackTrace);
                }
            }
            return null;
        }
        #endregion auto-start supporting apps (main plugins)

        /// <summary>
        /// SetForcedInputPlugin calls this through the interface after each change of simulator.
        /// </summary>
        void IMainForm.SetActiveInputPlugin(IDataInputPlugin inputPlugin)
        {
            this.activeSimulatorControl.SetSimulator(inputPlugin);
        }

        void IMainForm.SetDefaultCursor()
        {
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Finds the first card whose PluginCode equals the given code exactly; a code with no card
        /// is ignored. The card is made visible before its status is set, so this call is what
        /// reveals a collapsed card.
        /// </summary>
        void IMainForm.SetHardwareStatus(string pluginCode, LedColor ledColor, bool enabled)
        {
            DeviceCardControl card = this.hardwareControls.OfType<DeviceCardControl>().FirstOrDefault(c => c.PluginCode == pluginCode);

            if (card != null)
            {
                this.PromoteDeviceCard(card);
                card.SetHardwareStatus(ledColor, enabled);
            }
        }

        /// <summary>
        /// Only makes the card visible; its place in devicesWrapPanel stays where AddDeviceCard put
        /// it.
        /// </summary>
        private void PromoteDeviceCard(DeviceCardControl card)
        {
            card.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Runs when a card's switch changes, or for all plugins at once when the sender is null.
        /// It switches shared memory to the new state and sets Enabled on the output plugin whose
        /// code matches the sender. When a Save file was chosen, it points the LCD plugin's log at
        /// a file derived from that name. At the end it pushes the current data to the idle
        /// workers.
        /// </summary>
        void hardwareControl_EnableChanged(object sender, PluginEnabledEventArgs e)
        {
            string filename = null;
            if (this.sfd != null)
            {
                if (this.sfd.FileName == "")
                {
                    MessageBox.Show(
                        "Must enter a value for the file name",
                        "No File Name for Saved Data",
                        MessageBoxButton.OK,
                        MessageBoxImage.Exclamation);
                }

                filename = this.sfd.FileName;
            }

            // Every card toggle switches the shared-memory reader to that card's new state,
            // whichever card it was.
            if (this.mmemoryreader != null)
                ((IBririRoHost)this).Memory.Enabled = e.Enabled;

            foreach (IDataOutputPlugin plugin in mthreadtooutputplugin.Keys)
            {
                // Branches are tested top to bottom and only the first matching type runs. The LCD
                // plugin comes first, so it gets its log file; every other output plugin is
                // handled by the next branch and goes no further down the chain.
                if (plugin is LcdDisplayPlugin)
                {
                    LcdDisplayPlugin plugin1 = (LcdDisplayPlugin)plugin;
                    if (sender == null || plugin1.PluginCode == (sender as ILed).PluginCode)
                        plugin1.Enabled = e.Enabled;
                    // Log path example: the chosen file D:\Logs\Lap.SDash and plugin code LCD give
                    // d:\logs\lap-LCD.sdash. Directory, name and extension are lower-cased, but
                    // the plugin code is not. Three header lines go out through DataSend, each
                    // with first argument 0, right after the path is set.
                    if ((this.sfd != null) && (filename != null))
                    {
                        string text2 = Path.GetDirectoryName(filename).ToLower();
                        string text3 = Path.GetFileNameWithoutExtension(filename).ToLower();
                        string str3 = Path.GetExtension(filename).ToLower();
                        string path = text2 + @"\" + text3 + "-" + plugin1.PluginCode + str3;
                        plugin1.SetDataToLog(path);
                        plugin1.DataSend(0, System.Text.Encoding.ASCII.GetBytes("#########################################################################################\r\n"));
                        plugin1.DataSend(0, System.Text.Encoding.ASCII.GetBytes("Plugin: CR: restart sent to log, PC is: " + Environment.MachineName + "\t\tDate: " + DateTime.Now.ToString("MM/dd/yyyy") + "\t\tTime: " + DateTime.Now.ToString("hh:mm:ss.fff") + "\t\t\t" + "\r\n"));
                        plugin1.DataSend(0, System.Text.Encoding.ASCII.GetBytes("#########################################################################################\r\n\r\n"));
                    }
                }
                else if (plugin is IDataOutputPlugin)
                {
                    var sop = (plugin as IDataOutputPlugin);
                    // The output plugin whose PluginCode matches the sender's (the card that was
                    // toggled) follows e.Enabled; the others keep their state. A null sender
                    // switches them all. A sender that is neither null nor an ILed makes this
                    // line throw.
                    if (sender == null || sop.PluginCode == (sender as ILed).PluginCode)
                        sop.Enabled = e.Enabled;
                }
                else if (plugin is SimRacingHardwarePlugin)
                {
                    ((SimRacingHardwarePlugin)plugin).Enabled = e.Enabled;
                }
                else if (plugin is ProGaugePlugin)
                {
                    ((ProGaugePlugin)plugin).Enabled = e.Enabled;
                }
                else if (plugin is RelayControllerPlugin)
                {
                    ((RelayControllerPlugin)plugin).Enabled = e.Enabled;
                }
                else if (plugin is NordaNorControllerPlugin)
                {
                    ((NordaNorControllerPlugin)plugin).Enabled = e.Enabled;
                }
                else if( plugin is iFlagPlugin)
                {
                    ((iFlagPlugin)plugin).Enabled = e.Enabled;
                }
                else if (plugin is RexingPlugin)
                {
                    ((RexingPlugin)plugin).Enabled = e.Enabled;
                }
                else if (plugin is PrecisionSimEngineeringPlugin)
                {
                    ((PrecisionSimEngineeringPlugin)plugin).Enabled = e.Enabled;
                }
            }
            // Hands the current data to every idle worker at once instead of waiting for the next
            // data tick.
            this.SendDataToOutputPlugins();
        }

        /// <summary>
        /// Opens the settings of the first output plugin whose PluginCode equals the clicked card's
        /// code. Before that it applies the tab code and the enable handler to all cards again.
        /// GIMaxPlugin and TachometerPluginProto instances get a WPF window owned by this one; any
        /// other plugin shows its PluginConfigForm if it has one.
        /// </summary>
        private void hardwareControl_ConfigClicked(object sender, PluginConfigClickedEventArgs e)
        {
            IDataOutputPlugin selectedPlugin = null;
            foreach (IDataOutputPlugin plugin in mthreadtooutputplugin.Keys)
            {
                // The first output plugin with the clicked code is configured. If none matches,
                // nothing opens.
                if (e.PluginCode != plugin.PluginCode)
                {
                    continue;
                }

                selectedPlugin = plugin;
                break;
            }

            // Ensure the selected hardware control knows its tab/code before the dialog opens,
            // and redirect hardware toggle events to this main window.
            foreach (IHardwareControl control in this.hardwareControls)
            {
                control.SetTabCode(control.PluginCode);
                // Each control's EnableChanged is assigned rather than added to, so through the
                // interface it gets exactly this handler.
                control.EnableChanged = this.hardwareControl_EnableChanged;
            }

            // The plugin's own configuration: its WPF window where it has one, else its form. The
            // window is created here, not by the plugin, so the plugin class holds no WPF member
            // (Mono, which runs the tests, cannot load such a class).
            Window settingsWindow = null;
            // Pattern matching also matches subclasses, so a type derived from either one gets the
            // same window.
            if (selectedPlugin is GIMaxPlugin giMaxPlugin)
                settingsWindow = new GIMaxConfigWindow(giMaxPlugin);
            else if (selectedPlugin is TachometerPluginProto tachometerPlugin)
                settingsWindow = new RevBurnerConfigWindow(tachometerPlugin);
            // ShowDialog blocks until the window closes, and with Owner set the window stays above
            // this one.
            if (settingsWindow != null)
            {
                settingsWindow.Owner = this;
                settingsWindow.ShowDialog();
            }
            else if (selectedPlugin != null)
            {
                BaseConfigForm settingsForm = selectedPlugin.PluginConfigForm;
                if (settingsForm != null)
                    settingsForm.ShowDialog();
            }
        }
        #endregion algorithm

        #region license check
        /// <summary>
        /// Runs on a thread-pool thread and stops quietly at the first success: a temporary
        /// license, a valid installed one, or a valid default license fetched by
        /// RetrivelDefaultLicense(false). Only when all three fail is the public-license notice
        /// written to the console and shown. It is shown through Dispatcher.Invoke because a
        /// message box owned by this window must be created on the window's thread.
        /// </summary>
        private void CheckLicenseKey(object state)
        {
            if (ApplicationCheck.TryGetTempLincense(out var license, out _))
            {
                return;
            }
            if (LicenseChecker.Validate())
            {
                return;
            }

            LicenseChecker.RetrivelDefaultLicense(false);
            if (LicenseChecker.Validate())
            {
                return;
            }

            Console.WriteLine("The BririRo " + ApplicationCheck.FullBuildName + " is using public license, please note.");
            this.Dispatcher.Invoke(() =>
            {
                MessageBox.Show(
                    this,
                    "The BririRo " + ApplicationCheck.FullBuildName + " is using public license, please note.",
                    "License",
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            });
        }

        /// <summary>
        /// Check update for the main system.
        /// </summary>
        /// <param name="state"></param>
        private void CheckUpdates(object state)
        {
            // Runs on a thread-pool thread. It hides the banner first and shows it with both
            // version numbers only if TryGetNewVersion reports a new version. Every UI change goes
            // through Dispatcher.Invoke, and any exception simply ends the check.
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    this.pnlUpdateBanner.Visibility = Visibility.Collapsed;
                });
                if (ApplicationCheck.TryGetNewVersion(out var version))
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // The current version is read from the assembly that holds MainWindow,
                        // inside the UI callback.
                        var ver = System.Reflection.Assembly.GetAssembly(typeof(MainWindow)).GetName().Version;
                        this.lblBannerText.Text = $"New version V{version} is available, current version is V{ver}";
                        this.pnlUpdateBanner.Visibility = Visibility.Visible;

                    });
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Open the download page.
        /// </summary>
        private void btnBannerDownload_Click(object sender, RoutedEventArgs e)
        {
            // The shell opens the page with its default handler (UseShellExecute true); failures
            // are ignored.
            try
            {
                Process.Start(new ProcessStartInfo("https://vendor.example/v2/downloads") { UseShellExecute = true });
            }
            catch { }
        }

        /// <summary>
        /// Only hides the banner; nothing is stored.
        /// </summary>
        private void btnBannerClose_Click(object sender, RoutedEventArgs e)
        {
            this.pnlUpdateBanner.Visibility = Visibility.Collapsed;
        }

        #endregion

#region VoCore support mods code
        /// <summary>
        /// Copies the saved AutoStartMonitor setting into the menu check and starts the monitor
        /// when it is set. With no reader, StartSimMonitor returns null and nothing opens.
        /// </summary>
        private void InitializeSimMonitorApp()
        {
            autoMenuItem.IsChecked = Settings.Default.AutoStartMonitor;

            if (autoMenuItem.IsChecked)
                StartSimMonitor();
        }

        /// <summary>
        /// The check mark is the setting read at the next start.
        /// </summary>
        private void autoMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Saved at once; the monitor is neither opened nor closed here.
            Settings.Default.AutoStartMonitor = autoMenuItem.IsChecked;
            Settings.Default.Save();
        }

        /// <summary>
        /// With UseVoCoreDisplays off, the three VoCore menu items are disabled and
        /// voCoreDisplaysManager stays null, which later code checks for. With it on, the manager
        /// gets both start menu items and both error events before Init.
        /// </summary>
        private void InitializeVoCore()
        {
            // Full disable / enable of VoCore support based on menu
            if (Settings.Default.UseVoCoreDisplays)
            {
                startVoCoDisplaysMenuItem.IsEnabled = true;
                configureVoCoDisplaysMenuItem.IsEnabled = true;
                galleryVoCoDisplaysMenuItem.IsEnabled = true;
            }
            else
            {
                startVoCoDisplaysMenuItem.IsEnabled = false;
                configureVoCoDisplaysMenuItem.IsEnabled = false;
                galleryVoCoDisplaysMenuItem.IsEnabled = false;
                return;
            }

            //@note VoCore or USBD startup mods code location #1
            voCoreDisplaysManager = new VoCoreDisplaysManager();
            // init VoCore when the USB device is attached
            voCoreDisplaysManager.VoCoreMenuItem = startVoCoDisplaysMenuItem;
            voCoreDisplaysManager.USBMenuItem = startUSBD480MenuItem;

            voCoreDisplaysManager.DisplayError += voCore_DisplayError;
            voCoreDisplaysManager.USBDisplayError += usbd480_DisplayError;
            // Init runs last, after both error handlers are attached, so errors it raises reach
            // them.
            voCoreDisplaysManager.Init();
        }

        /// <summary>
        /// The USBD480 object is always created. The settings decide only whether its three menu
        /// items are enabled, and either display setting is enough.
        /// </summary>
        private void InitializeUSBD480Display()
        {
            this.usbd480 = new USBD480Display();
            if (Settings.Default.UseVoCoreDisplays
                || Settings.Default.UseUSBD480Displays)
            {
                configureUSBD480MenuItem.IsEnabled = true;
                galleryUSBD480MenuItem.IsEnabled = true;
                startUSBD480MenuItem.IsEnabled = true;
            }
        }

        /// <summary>
        /// Shows the VoCore error, then tries the USBD480 display instead by raising Click on its
        /// start menu item, which runs that item's click handlers just as a user click would.
        /// Uri.UnescapeDataString decodes percent escapes, so the message "no%20device" is shown as
        /// "no device", both as text and as caption.
        /// </summary>
        void voCore_DisplayError(object sender, DisplayErrorEventArgs e)
        {
            Console.WriteLine(@"WinFormScreen" + @"Get Display Info Error: " + e.Message);
            string msg = Uri.UnescapeDataString(e.Message);
            MessageBox.Show(msg, msg, MessageBoxButton.OK, MessageBoxImage.Warning);
            // If the voCore failed, try USBD480 display
            usbd480.StartMenuItem = startUSBD480MenuItem;
            usbd480.StartMenuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
        }

        /// <summary>
        /// Shows the error the same way as for VoCore, but with no fallback.
        /// </summary>
        void usbd480_DisplayError(object sender, DisplayErrorEventArgs e)
        {
            Console.WriteLine(@"USBD480 WinFormScreen" + @"Get Display Info Error: " + e.Message);
            string msg = Uri.UnescapeDataString(e.Message);
            MessageBox.Show(msg, msg, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Builds _connectedDevices again on each change: first the plugin codes that usbDevices
        /// reports, then the non-empty names from the VoCore manager when it exists. LookForProcess
        /// reads this set on the next process tick, so the cards follow within about a second.
        /// </summary>
        void usbManager_ConnectedDevicesChanged(object sender, EventArgs e)
        {
            // remove empty string or 0 length items
            this._connectedDevices.RemoveWhere(delegate (string s)
            {
                return string.IsNullOrEmpty(s) || 0 == s.Length;
            });

            // Update _connectedDevices from the USB devices' plugin codes and the VoCore manager's ConnectedDevices.
            this._connectedDevices.Clear();
            foreach (string pluginCode in this.usbDevices.ConnectedPluginCodes)
                this._connectedDevices.Add(pluginCode);

            // Don't add null or length 0 strings
            if (voCoreDisplaysManager != null && voCoreDisplaysManager.ConnectedDevices != null)
                foreach (string device in voCoreDisplaysManager.ConnectedDevices)
                {
                    if (!string.IsNullOrEmpty(device) && 0 < device.Length)
                    {
                        this._connectedDevices.Add(device);
                        Console.WriteLine("connected Device " + device);
                    }
                }
        }

        /// <summary>
        /// Runs once, four seconds after load, on a thread-pool thread; everything that touches
        /// menus and devices is sent to the dispatcher. Each display kind is opened only when its
        /// auto-start setting is set, and VoCore also needs its manager to exist.
        /// </summary>
        private void openUsbDisplaysTimer_CallBack(object sender, ElapsedEventArgs args)
        {
            openUsbDisplaysTimer.Enabled = false;

            this.Dispatcher.Invoke((Action)delegate ()
            {
                // Open failed VoCore displays only if the user wants to
                if (Settings.Default.AutoStartVoCo)
                {
                    if (voCoreDisplaysManager != null)
                    {
                        voCoreDisplaysManager.InsertVoCoreDevice("VoCore");
                        voCoreDisplaysManager.OpenAndDisplayFailedVoCoreDisplays();
                    }
                }
                // Open failed USBD480 displays only if the user wants to
                if (Settings.Default.AutoStartUSBD)
                {
                    usbd480.StartMenuItem = startUSBD480MenuItem;
                    usbd480.InsertUsbd480Device("usbd480");
                    usbd480.OpenAndDisplayFailedUsbd480Displays();
                }
            });
        }

        /// <summary>
        /// Starts or stops the VoCore displays through the manager, which calls one of the two
        /// delegates. The start delegate switches the header to the stop text and opens the Sim
        /// Monitor when any of the three auto-start-monitor settings is set; the stop delegate puts
        /// the start text back. On an exception the error is logged when debug logging is on and
        /// then shown. All display groups are then initialised again and the header is reset, and a
        /// failure inside that recovery is dropped.
        /// </summary>
        private void startVoCoDisplaysMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // VoCore API V3.3
                this.voCoreDisplaysManager.MenuStartDisplays_Click(sender, e,
                    // start function
                    delegate ()
                    {
                        // Add VoCore running display menu
                        startVoCoDisplaysMenuItem.Header = VOCORE_STOP_MENU_MESSAGE;
                        // start BririRo virtual display
                        if (Settings.Default.AutoStartMonitor || Settings.Default.SimHubAutoStartMonitor
                        || Settings.Default.RemoteBririRoAutoStartMonitor)
                            StartSimMonitor();
                    },
                    // stop function
                    delegate ()
                    {
                        // Reset VoCore display menu
                        startVoCoDisplaysMenuItem.Header = VOCORE_START_MENU_MESSAGE;
                    }
                );

                // Force focus to main window
                this.Focus();
            }
            catch (Exception ex)
            {
                try
                {
                    if (voCoreDisplaysManager.DebugLogEnable)
                    {
                        this.voCoreDisplaysManager.LogToFile("\r\n" + "WARNING: Exception when opening windows form  Exception:  " + ex);
                    }
                    MessageBox.Show("WARNING: Exception when opening windows form - please report: " + ex,
                        "Windows WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                    // restore screens in case exception left unclosed
                    this.voCoreDisplaysManager.InitialiseDisplayGroup(VcConstants.VC_DISPLAYGROUP_ALL, "ALL");
                    startVoCoDisplaysMenuItem.Header = VOCORE_START_MENU_MESSAGE;
                }
                catch
                {
                }
            }
        }

        //@note there could be a _semantic_ problem with this method.  You can start and stop USB
        // displays individually (i.e. start D1 but not D2).  When stopping the USB displays here,
        // it will assume they are all running.
        private void startUSBD480MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Decides by AreAllOpen: when not every display is open it calls Open, otherwise
            // Close, and the header follows.
            if (!usbd480.AreAllOpen())
            {
                usbd480.Open();
                this.startUSBD480ToolStripMenuItem_SetEnabled(true);
            }
            else
            {
                usbd480.Close();
                this.startUSBD480ToolStripMenuItem_SetEnabled(false);
            }
        }

        /// <summary>
        /// The header shows the stop text while the displays run. The configure and gallery items
        /// follow UseUSBD480Displays alone, while InitializeUSBD480Display also accepts
        /// UseVoCoreDisplays. On stop, a new WinFormScreen is created to clear the screen.
        /// </summary>
        private void startUSBD480ToolStripMenuItem_SetEnabled(bool enabled)
        {
            startUSBD480MenuItem.Header = enabled ? USBD_STOP_MENU_MESSAGE : USBD_START_MENU_MESSAGE;

            configureUSBD480MenuItem.IsEnabled = Settings.Default.UseUSBD480Displays ? true : false;
            galleryUSBD480MenuItem.IsEnabled = Settings.Default.UseUSBD480Displays ? true : false;

            if (false == enabled)
            {
                var control = new WinFormScreen();
                control.ClearScreen();
            }
        }

        /// <summary>
        /// VoCore counterpart of the method above, without the screen clear.
        /// </summary>
        private void startVoCoreToolStripMenuItem_SetEnabled(bool enabled)
        {
            startVoCoDisplaysMenuItem.Header = enabled ? VOCORE_STOP_MENU_MESSAGE : VOCORE_START_MENU_MESSAGE;
            configureVoCoDisplaysMenuItem.IsEnabled = Settings.Default.UseVoCoreDisplays ? true : false;
            galleryVoCoDisplaysMenuItem.IsEnabled = Settings.Default.UseVoCoreDisplays ? true : false;
        }
        #endregion VoCore support mods code

        #region plugin providers - data input and data output
        /// <summary>
        /// Calls ActivePlugins.Initial with DllPluginFileType.Console and passes in the preloaded
        /// input plugins. The result is stored in Program._plugins. A failure is shown with the
        /// current thread's name and the stack trace, and Program._plugins then keeps whatever it
        /// held before.
        /// </summary>
        private void InitializePlugins()
        {
            try
            {
                // A failure here is reported, but startup carries on. The preloaded input plugins
                // are the instances the scan keeps.
                Program._plugins = ActivePlugins.Initial(this, DllPluginFileType.Console, this.mprocesstoinputplugin.Values);
            }
            catch (Exception exception)
            {
                MessageBox.Show(
                    Thread.CurrentThread.Name + ": " + exception.Source + "\n" + exception.Message + "\n" + "\n" +
                    exception.StackTrace);
            }
        }

        /// <summary>
        /// Registers every plugin in the list that is an instance of type. A first registration
        /// calls Init and reports a black status, which reveals the card; an already registered
        /// plugin has its entry replaced. Either way a new OutputPluginThread is created and its
        /// Run is queued on the thread pool. Example: a DduPlugin that matches no other listed type
        /// is matched by both DduPlugin calls and by the final IDataOutputPlugin call, so it is
        /// initialised once, three threads are queued for it, and only the last stays in the
        /// dictionary.
        /// </summary>
        private void LoadOutputPlugin(List<IDataOutputPlugin> plugins, Type type)
        {
            foreach (IDataOutputPlugin plugin in plugins)
            {
                if (type.IsInstanceOfType(plugin))
                {
                    // Remove existing plugin in case a new one is discovered with supported
                    // display units (DDU revision).
                    // A plugin is initialised when it is first registered, and its card shown.
                    if (this.mthreadtooutputplugin.ContainsKey(plugin) == true)
                        this.mthreadtooutputplugin.Remove(plugin);
                    else
                    {
                        // The reported enabled flag is the plugin's own state after Init.
                        plugin.Init();
                        ((IMainForm)this).SetHardwareStatus(plugin.PluginCode, LedColor.Black, plugin.Enabled);
                    }

                    OutputPluginThread outputpluginthread = new OutputPluginThread(plugin, this);
                    this.mthreadtooutputplugin.Add(plugin, outputpluginthread);
                    ThreadPool.QueueUserWorkItem(outputpluginthread.Run);
                }
            }
        }

        /// <summary>
        /// Adds each plugin of the given type under its PluginCode and skips instances the
        /// dictionary already holds. Two different instances with the same code make Dictionary.Add
        /// throw an ArgumentException, which stops the remaining loads and reaches the catch in
        /// Window_Loaded.
        /// </summary>
        private void LoadInputPlugin(List<IDataInputPlugin> plugins, Type type)
        {
            foreach (IDataInputPlugin plugin in plugins)
            {

                // A plugin already held (a preloaded one, or one of an earlier type) is not added
                // again.
                if (type.IsInstanceOfType(plugin) && !this.mprocesstoinputplugin.ContainsValue(plugin))
                {
                    this.mprocesstoinputplugin.Add(plugin.PluginCode, plugin);
                }
            }
        }

        /// <summary>
        /// Builds one radio button per input plugin inside a new StackPanel and swaps it into the
        /// window's panel. The local named pnlSimulatorPlugins is the new inner panel, and
        /// this.pnlSimulatorPlugins is the host. The buttons share a parent, so WPF keeps only one
        /// checked, and checking one runs chooseSimulatorMenuItem_Click with the plugin in Tag.
        /// </summary>
        private void DisplayInputPlugins(List<IDataInputPlugin> plugins)
        {
            StackPanel pnlSimulatorPlugins = new StackPanel();
            int index = 0;

            foreach (IDataInputPlugin plugin in plugins)
            {
                RadioButton pluginRadioButton = new RadioButton();

                // Create Title header with status indicator
                Grid headerPanel = new Grid();
                headerPanel.Height = 24;
                headerPanel.Margin = new Thickness(8, 8, 0, 0);
                headerPanel.HorizontalAlignment = HorizontalAlignment.Center;
                headerPanel.VerticalAlignment = VerticalAlignment.Center;

                Led indicatorControl = new Led();
                ControlZ.setUpLed(indicatorControl);
                indicatorControl.Margin = new Thickness(0, 0, 4, 0);
                indicatorControl.Width = 16;
                indicatorControl.Height = 16;
                indicatorControl.HorizontalAlignment = HorizontalAlignment.Left;
                indicatorControl.PluginCode = plugin.PluginCode;
                indicatorControl.Color = ControlZ.LedColor("BLACK");
                indicatorControl.IndicatorMenuVisibility = Visibility.Visible;

                TextBlock pluginLabel = new TextBlock();
                pluginLabel.Text = plugin.PluginName;
                pluginLabel.Margin = new Thickness(16, 2, 0, 0);
                pluginLabel.HorizontalAlignment = HorizontalAlignment.Center;
                pluginLabel.VerticalAlignment = VerticalAlignment.Center;

                headerPanel.Children.Add(indicatorControl);
                headerPanel.Children.Add(pluginLabel);
                pluginRadioButton.Content = headerPanel;

                // Create a custom tooltip that can show a preview image
                ToolTip customToolTip = new ToolTip();
                // When the plugin's virtual-screen file loads as an image, it is scaled to 200 by
                // 150 and drawn over a white rectangle with a black edge of the scaled size.
                // Otherwise the tooltip shows PluginNotes.
                var screenshot = hdd.Common.imageHelper.ConvertFromFile(plugin.GetVirtualScreenURL());
                if (screenshot != null)
                {
                    var imagePreView = hdd.Common.imageHelper.Resize(screenshot, new System.Drawing.Size(200, 150));
                    System.Windows.Controls.Image image = new System.Windows.Controls.Image();
                    // index gives each image a distinct name: imgTooltip_0, imgTooltip_1 and so
                    // on.
                    image.Name = "imgTooltip_" + index.ToString();
                    // tooltip image will be 200px x 150px (aspect ratio 4 : 3)
                    image.Source = hdd.Common.imageHelper.ConvertDrawingImageToDispatchImage(imagePreView);
                    image.VerticalAlignment = VerticalAlignment.Center;
                    System.Windows.Shapes.Rectangle outline = new System.Windows.Shapes.Rectangle
                    {
                        Width = imagePreView.Width,
                        Height = imagePreView.Height,
                        Stroke = System.Windows.Media.Brushes.Black,
                        Fill = System.Windows.Media.Brushes.White
                    };
                    Grid container = new Grid();
                    container.Children.Add(outline);
                    container.Children.Add(image);
                    customToolTip.Content = container;
                }
                else
                {
                    customToolTip.Content = plugin.PluginNotes;
                }
                pluginRadioButton.ToolTip = customToolTip;
                // Uses Checked rather than Click, so selecting the button that is already checked
                // raises nothing.
                pluginRadioButton.Checked += new RoutedEventHandler(chooseSimulatorMenuItem_Click);
                pluginRadioButton.Tag = plugin as IDataInputPlugin;
                pluginRadioButton.VerticalAlignment = VerticalAlignment.Center;
                
                pnlSimulatorPlugins.Children.Add(pluginRadioButton);
                index++;
            }
            this.pnlSimulatorPlugins.Children.Clear();
            this.pnlSimulatorPlugins.Children.Add(pnlSimulatorPlugins);
        }

        /// <summary>
        /// Collects the scanned input plugins into mprocesstoinputplugin: the named types first,
        /// then any other input plugin. It gives the dictionary to DataInputPluginManager, then
        /// builds the menu and the radio list from the full scanned list.
        /// </summary>
        private void InitializeDataInputPlugins()
        {
            List<IDataInputPlugin> list = new List<IDataInputPlugin>(Program._plugins.DataInputPluginsArray);
            DataInputPluginManager.MyInputPluginDictionary = this.mprocesstoinputplugin;

            // The typed passes run before the catch-all pass, so those types are keyed first.
            // Preloaded instances are skipped by the ContainsValue check.
            this.LoadInputPlugin(list, typeof (iRacingPluginDotNet));
            this.LoadInputPlugin(list, typeof (NascarRacing2003Plugin));
            this.LoadInputPlugin(list, typeof (SimHubPlugin));
            this.LoadInputPlugin(list, typeof(RemoteBririRoPlugin));
            // Every other simulator the scan found.
            this.LoadInputPlugin(list, typeof (IDataInputPlugin));

            // Show each plugin name in the simulators menu
            this.simulatorPlugins = list;
            // Both views are built from the scanned list, not from the dictionary, so a preloaded
            // plugin that the scan did not return is not listed.
            this.RebuildSimulatorsMenu();
            this.DisplayInputPlugins(list);
        }

        /// <summary>
        /// Registers output plugins in a fixed order of types and ends with a catch-all pass over
        /// IDataOutputPlugin, which matches every plugin in the list and so registers each one
        /// again. Between the passes it takes the first EmptyPlugin among the scanned input plugins
        /// as emptyInputPlugin, or null when the scan found none.
        /// </summary>
        private void InitializeDataOutputPlugins()
        {
            List<IDataOutputPlugin> list = new List<IDataOutputPlugin>(Program._plugins.DataOutputPluginsArray);

            this.LoadOutputPlugin(list, typeof (LcdDisplayPlugin));
            this.LoadOutputPlugin(list, typeof (TachometerPluginProto));
            this.LoadOutputPlugin(list, typeof (RevBurner2Plugin));
            this.LoadOutputPlugin(list, typeof (GIMaxPlugin));
            //@info this in not a plugin, it is the hardware board integration #1
            this.LoadOutputPlugin(list, typeof (DduPlugin));
            this.LoadOutputPlugin(list, typeof (SPIDPlugin));

            //@info these boards are integrated into the BririRo Panel and BririRo Shield (board 19)
            // (these appear on the x09, x11, and x19 hardware boards)
            this.LoadOutputPlugin(list, typeof (SimRacingHardwarePlugin));
            this.LoadOutputPlugin(list, typeof (ProGaugePlugin));
            this.LoadOutputPlugin(list, typeof (RelayControllerPlugin));

            // this is for the NORDANOR_14-1-25CH1  it is similar to boards 26, and 29, and 30
            this.LoadOutputPlugin(list, typeof (NordaNorControllerPlugin));

            // This is for the 2025-04 I-Flags system
            this.LoadOutputPlugin(list, typeof(iFlagPlugin));

            // This is for the RexingV1
            this.LoadOutputPlugin(list, typeof(RexingPlugin));

            // Provide a fallback "empty" plugin that can be assigned to forcedInputPlugin so
            // all data-output plugins remain active at program start even when no simulator
            // plugin is explicitly loaded. This is just a placeholder; it provides no data.
            // It is the scan's instance, the one the simulators list holds.
            this.emptyInputPlugin = Program._plugins.DataInputPluginsArray.OfType<EmptyPlugin>().FirstOrDefault();

            // The actual output plug-ins!
            // The DDU and SPID types are loaded a second time here. LoadOutputPlugin replaces
            // an existing entry, so they are not duplicated.
            this.LoadOutputPlugin(list, typeof (DduPlugin));
            this.LoadOutputPlugin(list, typeof (SPIDPlugin));
            this.LoadOutputPlugin(list, typeof (PrecisionSimEngineeringPlugin));
            this.LoadOutputPlugin(list, typeof (ProShiftPlugin));
            this.LoadOutputPlugin(list, typeof(DLC247Plugin));
            // Every other output plugin the scan found.
            this.LoadOutputPlugin(list, typeof(IDataOutputPlugin));
        }

        /// <summary>
        /// Same hand-off as DeliverData, run right after an enable change. Only idle workers get
        /// the new data; busy ones keep theirs.
        /// </summary>
        private void SendDataToOutputPlugins()
        {
            foreach (OutputPluginThread outputpluginthread in this.mthreadtooutputplugin.Values)
            {
                try
                {
                    if (outputpluginthread.IsBusy == false) // previous iteration is done
                    {
                        outputpluginthread.Data = ((IDataInputPlugin)forcedInputPlugin).Data as BririRoData;
                        outputpluginthread.IsBusy = true;
                    }
                }
                catch (Exception ex)
                {
                    ShowThreadExceptionDialog(ex);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before stopping an active simulator, and a No returns false and
        /// changes nothing. On Yes the output plugins are told it stopped, the plugin detaches and
        /// goes inactive, and the view shows it stopped. forcedInputPlugin keeps pointing at it, so
        /// unless it is the empty plugin, LookForSimulator does not replace it. True is also
        /// returned when nothing was active.
        /// </summary>
        private bool UnloadCurrentInputPlugin()
        {
            if ((forcedInputPlugin != null) && forcedInputPlugin.Active)
            {
                if (MessageBox.Show("Do You Really Want To De-activated The Current Data Plug-in?", this.Title, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return false;
                }
                // Clear values in all LEDs and displays
                NotifyOutpluginsThatInputPlugStopped();
                forcedInputPlugin.OnDetach();
                forcedInputPlugin.Active = false;
                this.activeSimulatorControl.Running = false;
            }

            return true;
        }
        #endregion plugin providers - data input and data output

        #region process control and monitoring
        /// <summary>
        /// Refreshes the device cards, then looks for a simulator to start.
        /// </summary>
        private void ProcessTimer_Tick(object sender, EventArgs e)
        {
            this.LookForProcess();
            this.LookForSimulator();
        }

        /// <summary>
        /// While no simulator has been picked, the first one with a running process (by its
        /// SimProcessName) is made the simulator and started.
        /// </summary>
        private void LookForSimulator()
        {
            // Runs only while the empty plugin is chosen, which also holds when both are null, and
            // once the list exists. Plugins are tried in scan order. The first one with any
            // SimProcessName entry equal to a running process name is set without being remembered
            // and is started. Names are compared as Process.ProcessName gives them, without the
            // .exe extension.
            if (forcedInputPlugin != this.emptyInputPlugin || this.simulatorPlugins == null)
                return;

            // One process snapshot per tick serves all the name checks.
            Process[] processes = Process.GetProcesses();
            foreach (IDataInputPlugin plugin in this.simulatorPlugins)
            {
                if (plugin.SimProcessName == null || !plugin.SimProcessName.Any(name => FindProcessByName(processes, name) != null))
                    continue;

                this.SetForcedInputPlugin(plugin, false);
                StartInputPlugin();
                return;
            }
        }

        /// <summary>
        /// Each output plugin is told inside its own try, so one failure shows a dialog and the
        /// rest are still told.
        /// </summary>
        private void NotifyOutpluginsThatInputPlugStarted()
        {
            // Notify all output plugins that the input plugin is started and happily spewing data
            foreach (KeyValuePair<IDataOutputPlugin, OutputPluginThread> keyValuePair in this.mthreadtooutputplugin)
            {
                try
                {
                    keyValuePair.Key.InputPluginStarted();
                }
                catch (Exception ex)
                {
                    ShowThreadExceptionDialog(ex);
                }
            }
        }

        /// <summary>
        /// Unlike the started notice, this loop has no try: the first plugin that throws ends the
        /// loop, and the exception goes to the caller.
        /// </summary>
        private void NotifyOutpluginsThatInputPlugStopped()
        {
            // Notify all output plugins that the input plugin has stopped
            foreach(KeyValuePair<IDataOutputPlugin, OutputPluginThread> keyValuePair in this.mthreadtooutputplugin)
            {
                keyValuePair.Key.InputPluginStopped();
            }
        }

        /// <summary>
        /// AcquireData runs first each tick, then DeliverData, and each has its own catch.
        /// </summary>
        private void DataTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                AcquireData();
                DeliverData();
            }
            catch (Exception exception)
            {
                ShowThreadExceptionDialog(exception);
            }
        }

        /// <summary>
        /// Linear, case-sensitive match on ProcessName. It returns the first match, or null when
        /// nothing matches or the array is null.
        /// </summary>
        private static Process FindProcessByName(Process[] processes, string name)
        {
            if (processes != null)
                foreach (Process process in processes)
                {
                    if (process.ProcessName == name)
                        return process;
                }

            return null;
        }

        /// <summary>
        /// Refreshes every card from _connectedDevices. A card's PluginCode may hold several codes
        /// joined by '|', and the device counts as connected if any part is in the set. Example:
        /// code "A|B" with "B" connected counts as connected and turns red if the card is enabled;
        /// otherwise it is black. A disconnected card gets the note "not connected". The method
        /// returns true whenever it completes.
        /// </summary>
        private bool LookForProcess()
        {
            try
            {
                // The wait cursor covers the loop, and the finally puts the arrow back even if a
                // card throws.
                this.Cursor = Cursors.Wait;

                foreach (IHardwareControl hardwareGauge in this.hardwareControls)
                {
                    string[] splits = hardwareGauge.PluginCode.Split(new[] { '|' });
                    bool deviceConnected = splits.Intersect(this._connectedDevices).Any();

                    if (hardwareGauge.Enabled && deviceConnected)
                        hardwareGauge.State = LedColor.Red;
                    else
                        hardwareGauge.State = LedColor.Black;

                    DeviceCardControl card = hardwareGauge as DeviceCardControl;
                    if (card != null)
                        card.SetStatus(hardwareGauge.DisplayStatus, hardwareGauge.State, hardwareGauge.Enabled && deviceConnected, deviceConnected ? null : "not connected");
                    
                }
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }

            return true;
        }
        #endregion process control and monitoring

        #region user clicks and toolstrip buttons helpers

        /// <summary>
        /// Shows only the message text, without the exception type or stack trace.
        /// </summary>
        private static void ShowThreadExceptionDialog(Exception e)
        {
            MessageBox.Show(e.Message, "BririRo Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Opens the download page; failures are ignored.
        /// </summary>
        private void lblNewVersionAvailable_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start("https://vendor.example/v2/downloads");
            }
            catch { }
        }

        private void lblNewVersionAvailable_MouseEnter(object sender, MouseEventArgs e)
        {
            this.lblNewVersionAvailable.Foreground = System.Windows.Media.Brushes.Blue;
        }

        private void lblNewVersionAvailable_MouseLeave(object sender, MouseEventArgs e)
        {
            this.lblNewVersionAvailable.Foreground = System.Windows.Media.Brushes.Black;
        }

        /// <summary>
        /// Opens a modeless SettingsWindow over Settings.Default; each click opens another one.
        /// </summary>
        private void dataMenuItem_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Window form =
                new SettingsWindow(Settings.Default);
            form.Show();
        }

        /// <summary>
        /// Exit closes the window for good and ends the program, other windows (the Sim Monitor)
        /// with it; the application's exit lets the USB devices go.
        /// </summary>
        private void exitMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // SystemTray is cleared first so Window_Closing lets this close through. Shutdown then
            // raises the application's Exit event, whose handler disposes usbDevices.
            SystemTray = false;
            Close();
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// True from the start. Until Exit clears it, every close request hides the window to the
        /// tray.
        /// </summary>
        internal bool SystemTray { get; set; } = true;
        #endregion user clicks and toolstrip buttons helpers

        #region status tray (system icon) features
        /// <summary>
        /// Builds the tray menu with two items. Show/Hide toggles the window. "Stop All Plugins"
        /// unloads the current simulator, asking for confirmation first when it is active.
        /// </summary>
        private void CreateNotifyIconContextMenu()
        {
            this.notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu();

            System.Windows.Forms.MenuItem item = new System.Windows.Forms.MenuItem("Show/Hide BririRo");
            item.Click += ContextMenu_Open;
            this.notifyIcon.ContextMenu.MenuItems.Add(item);

            item = new System.Windows.Forms.MenuItem("Stop All Plugins");
            item.Click += ContextMenu_Exit;
            this.notifyIcon.ContextMenu.MenuItems.Add(item);
        }

        /// <summary>
        /// Show/Hide: a window on screen is hidden, a hidden or minimised one is shown.
        /// </summary>
        private void ContextMenu_Open(object sender, EventArgs e)
        {
            if (this.IsVisible && this.WindowState != WindowState.Minimized)
                Hide();
            else
                ShowForm();
        }

        /// <summary>
        /// Stop All Plugins: the simulator stops and every output plugin hears that it has.
        /// </summary>
        private void ContextMenu_Exit(object sender, EventArgs e)
        {
            UnloadCurrentInputPlugin();
        }

        /// <summary>
        /// Calls Win32 ShowWindow three times in turn, so the window comes back at its normal size
        /// whether it was minimised or hidden.
        /// </summary>
        private void ShowForm()
        {
            IntPtr handle = new WindowInteropHelper(this).Handle;
            User32.ShowWindow(handle, SW.SHOWNORMAL);
            User32.ShowWindow(handle, SW.RESTORE);
            User32.ShowWindow(handle, SW.SHOW);
        }

        /// <summary>
        /// Only the left button brings the window back.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if( e.Button == System.Windows.Forms.MouseButtons.Left )
                this.ShowForm();
        }
        #endregion status tray (system icon) features

        #region Save and load settings
        /// <summary>
        /// Choose the file that enabled output plugins log their data to.
        /// </summary>
        private void saveSettingsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Only picks a log file name; nothing is saved here. On OK the dialog itself is kept
            // in sfd, and the next enable change uses its FileName for the LCD log.
            System.Windows.Forms.SaveFileDialog saveFileDialog =
                                                   new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = ".SDash files (*.SDash)|*.SDash";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.AddExtension = true;

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.sfd = saveFileDialog;
            }
        }

        /// <summary>
        /// Load settings by settings file.
        /// </summary>
        private void loadSettingsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Reads the chosen file through LoadSettingsFromFile; any exception is reported with
            // its message.
            System.Windows.Forms.OpenFileDialog openFileDialog =
                                                   new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = ".sdash files (*.sdash)|*.sdash";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.AddExtension = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    LoadSettingsFromFile(openFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Error: Could not write file to configuration file " + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Load settings from settings file.
        /// </summary>
        /// <param name="filePath"></param>
        private void LoadSettingsFromFile(string filePath)
        {
            // Reads lines until the end of the file or a line that is exactly "[end]", then closes
            // the reader. It then applies the tab code and the enable handler again on
            // hardwareControls[0], the DDU card.
            StreamReader sReader = new StreamReader(filePath);
            string strLine;

            for (; ; )
            {
                strLine = sReader.ReadLine();
                if (strLine == null || strLine == "[end]")
                    break;
            }

            sReader.Close();
            this.hardwareControls[0].SetTabCode(this.hardwareControls[0].PluginCode);
            this.hardwareControls[0].EnableChanged = this.hardwareControl_EnableChanged;

        }
        #endregion Save and load settings

        #region Simulator selection controls
        /// <summary>
        /// Opens the configuration form of the simulator chosen now. Nothing happens when none is
        /// chosen or it has no form, and exceptions are dropped.
        /// </summary>
        private void inputPlugMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The simulator in use is configured, through its own form.
                BaseConfigForm configForm = forcedInputPlugin?.PluginConfigForm;
                if (configForm != null)
                    configForm.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by the simulator menu items and the radio buttons. The sender's Tag is compared
        /// by reference with the dictionary's plugins, and the matching plugin is chosen,
        /// remembered and started.
        /// </summary>
        private void chooseSimulatorMenuItem_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            // A sender that is not a FrameworkElement is ignored.
            if (element == null)
                return;

            foreach (IDataInputPlugin inputPlugin in mprocesstoinputplugin.Values)
            {
                if (inputPlugin != element.Tag)
                    continue;

                // Allow switching between any known plugins (including the same one)
                this.SetForcedInputPlugin(inputPlugin, true);
                StartInputPlugin();
                break;
            }
        }

        /// <summary>
        /// Makes plugin the current simulator. When remember is set, its name is saved as
        /// LastSimulatorName. A previous simulator that is still active is detached after the
        /// output plugins hear that it stopped. The new one is then stored and activated through
        /// Program._plugins, the menu is rebuilt so it is checked, the view is updated and its data
        /// is pushed out. The final notify step reads forcedInputPlugin.Data, so plugin must be
        /// non-null for it.
        /// </summary>
        private void SetForcedInputPlugin(IDataInputPlugin plugin, bool remember)
        {
            // Remember the choice for next launch (top-5 pinning)
            if (remember && plugin != null)
            {
                Settings.Default.LastSimulatorName = plugin.PluginName;
                Settings.Default.Save();
            }

            // The simulator being left stops reading, and the output plugins hear that it has.
            if ((forcedInputPlugin != null) && forcedInputPlugin.Active)
            {
                NotifyOutpluginsThatInputPlugStopped();
                forcedInputPlugin.OnDetach();
            }

            forcedInputPlugin = plugin;
            Program._plugins.Activate(plugin);

            // Rebuild so the selected telemetry app is pinned at the top and gets the checkmark
            this.RebuildSimulatorsMenu();

            ((IMainForm)this).SetActiveInputPlugin(plugin);
            NotifySimulatorDataChanged();
        }

        /// <summary>
        /// Returns the last played simulator followed by one other loaded plugin,
        /// so they are shown first in the simulators menu.
        /// </summary>
        private List<string> RecentSimulatorNames()
        {
            // Builds the pinned names: the saved last simulator if there is one, then the first
            // plugin name in the dictionary's enumeration that differs from it. Example: last A
            // with plugins named A, B and C in that order gives A, B; with no saved name it gives
            // just A.
            List<string> names = new List<string>();
            if (!string.IsNullOrWhiteSpace(Settings.Default.LastSimulatorName))
                names.Add(Settings.Default.LastSimulatorName);

            // Include the next loaded plugin that differs from the last played one.
            foreach (IDataInputPlugin plugin in mprocesstoinputplugin.Values)
            {
                if (plugin.PluginName == Settings.Default.LastSimulatorName)
                    continue;
                names.Add(plugin.PluginName);
                break;
            }

            return names;
        }

        /// <summary>
        /// Builds (or rebuilds) the simulators menu with the available simulator plugins,
        /// pinning the recently played ones at the top (up to five).
        /// </summary>
        private void RebuildSimulatorsMenu()
        {
            // Returns early, without touching the simulator label, when the menu is missing.
            if (this.pluginsMenu == null)
                return;

            this.pluginsMenu.Items.Clear();

            if (this.simulatorPlugins != null)
            {
                List<string> recentNames = this.RecentSimulatorNames();
                // Matching against the recent names ignores case. The checkmark below compares
                // names with ==, which is case-sensitive.
                HashSet<string> recentSet = new HashSet<string>(recentNames, StringComparer.OrdinalIgnoreCase);

                List<IDataInputPlugin> recentPlugins = new List<IDataInputPlugin>();
                List<IDataInputPlugin> otherPlugins = new List<IDataInputPlugin>();

                foreach (IDataInputPlugin plugin in this.simulatorPlugins)
                {
                    if (recentSet.Contains(plugin.PluginName))
                        recentPlugins.Add(plugin);
                    else
                        otherPlugins.Add(plugin);
                }

                // Pinned plugins keep the order of recentNames, last played first. The rest are
                // sorted by name, ignoring case.
                recentPlugins.Sort(delegate (IDataInputPlugin a, IDataInputPlugin b)
                {
                    int ai = recentNames.FindIndex(n => string.Equals(n, a.PluginName, StringComparison.OrdinalIgnoreCase));
                    int bi = recentNames.FindIndex(n => string.Equals(n, b.PluginName, StringComparison.OrdinalIgnoreCase));
                    return ai.CompareTo(bi);
                });
                otherPlugins.Sort(delegate (IDataInputPlugin a, IDataInputPlugin b)
                {
                    return string.Compare(a.PluginName, b.PluginName, StringComparison.OrdinalIgnoreCase);
                });

                Func<IDataInputPlugin, MenuItem> createItem = delegate (IDataInputPlugin plugin)
                {
                    MenuItem item = new MenuItem();
                    item.Header = plugin.PluginName;
                    item.Tag = plugin;
                    item.IsChecked = (forcedInputPlugin != null) && (forcedInputPlugin.PluginName == plugin.PluginName);
                    item.Click += this.chooseSimulatorMenuItem_Click;
                    return item;
                };

                // Top section: up to 5 recently played (pinned)
                int recentShown = 0;
                List<IDataInputPlugin> remainingPlugins = new List<IDataInputPlugin>();
                foreach (IDataInputPlugin plugin in recentPlugins)
                {
                    // recentNames holds at most two names, so this limit is reached only when more
                    // than five plugins carry those names.
                    if (recentShown >= MaxRecentSimulators)
                    {
                        remainingPlugins.Add(plugin);
                        continue;
                    }

                    this.pluginsMenu.Items.Add(createItem(plugin));
                    recentShown++;
                }
                // Plugins that did not fit among the pinned ones come first in the lower part,
                // before the alphabetical rest.
                remainingPlugins.AddRange(otherPlugins);

                // Separator before the remaining plugins
                if (recentShown > 0 && remainingPlugins.Count > 0)
                    this.pluginsMenu.Items.Add(new Separator());

                // Remaining plugins: one per line, no pinning
                foreach (IDataInputPlugin plugin in remainingPlugins)
                {
                    this.pluginsMenu.Items.Add(createItem(plugin));
                }
            }

            // The label falls back to "None" only when no plugin, not even the empty one, is set.
            this.activeSimulatorControl.SimulatorName = forcedInputPlugin == null ? "None" : forcedInputPlugin.PluginName;
        }
        #endregion Simulator selection controls

        #region Start simulator plugin
        private void configMenuItem_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Starts whatever forcedInputPlugin holds now. The output plugins are told first, then the
        /// thread pauses 256 ms, and only then is Start called. On success the data is pushed out
        /// and the view shows the simulator running. An exception from Start or from the notify
        /// step is shown and leaves Running unchanged.
        /// </summary>
        private void StartInputPlugin()
        {
            IDataInputPlugin inputPlugin = forcedInputPlugin;
            NotifyOutpluginsThatInputPlugStarted();

            // Thread.Sleep blocks the calling thread, and every caller here is a UI handler or a
            // dispatcher tick, so the window does not respond for that time.
            Thread.Sleep(256);

            try
            {
                inputPlugin.Start();
                NotifySimulatorDataChanged();
                this.activeSimulatorControl.SimulatorName = inputPlugin.PluginName;
                this.activeSimulatorControl.Running = true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Track status of display ready state.
        /// </summary>
        static int DisplayConnectionReady = 0;

        /// <summary>
        /// Hides its own menu item while DisplayConnectionReady is 0, then starts the current
        /// simulator and the auto-start plugins. When both display objects exist, both get the same
        /// display size: the USBD480's own size when UseUSBD480Displays is set, otherwise the
        /// USBD480 constants. Only the two could-not-open exceptions are caught, and each shows a
        /// warning and resets its display's start header.
        /// </summary>
        private void startDisplayMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                //@note VoCore or USBD startup mods code location #9
                if (DisplayConnectionReady == 0)
                {
                    this.startDisplayMenuItem.Visibility = Visibility.Hidden;
                }
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
            StartInputPlugin();

            // start other apps
            AutoStartRemoteBririRoPlugin();
            AutoStartSimHubPlugin();

            // voCoreDisplaysManager is null when VoCore support was off at startup, and the size
            // sharing is then skipped.
            if (usbd480 == null || voCoreDisplaysManager == null)
                return;

            try
            {
                //@note VoCore or USBD startup mods code location #4
                // Send common disp width and height parameters to USBD480 and VoCore plugins
                if (Settings.Default.UseUSBD480Displays)
                {
                    // VoCore API V3.3
                    voCoreDisplaysManager.DisplayWidth = usbd480.Width;
                    voCoreDisplaysManager.DisplayHeight = usbd480.Height;
                }
                else
                {
                    voCoreDisplaysManager.DisplayWidth = USBD480.USBD480.DISPLAY_WIDTH;
                    voCoreDisplaysManager.DisplayHeight = USBD480.USBD480.DISPLAY_HEIGHT;
                }
                // The USBD480 object takes back whatever size the VoCore manager now holds, so
                // both end up equal.
                usbd480.DisplayWidth = voCoreDisplaysManager.DisplayWidth;
                usbd480.DisplayHeight = voCoreDisplaysManager.DisplayHeight;
            }
            catch (USBDCouldNotOpenException ex)
            {
                MessageBox.Show(
                    @"WARNING: Exception when opening USBD480 Display!  Exception:  " + ex,
                    @"USBD480 WARNING",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // restore screens in case exception left unclosed
                this.usbd480.Close();
                startUSBD480MenuItem.Header = USBD_START_MENU_MESSAGE;
            }
            // VoCore API V3.3
            catch (VoCoreCouldNotOpenException ex)
            {
                if (voCoreDisplaysManager.DebugLogEnable)
                {
                    this.voCoreDisplaysManager.LogToFile(@"WARNING: Exception when opening windows form  Exception:  " + ex);
                }
                MessageBox.Show(
                    @"WARNING: Exception when opening windows form - please report: " + ex,
                    @"Windows WARNING",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                // restore screens in case exception left unclosed
                this.voCoreDisplaysManager.InitialiseDisplayGroup(VcConstants.VC_DISPLAYGROUP_ALL, "ALL");
                startVoCoDisplaysMenuItem.Header = VOCORE_START_MENU_MESSAGE;
            }
        }

        /// <summary>
        /// Opens the pricing page through the shell; failures are ignored.
        /// </summary>
        private void licenseInfoMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://vendor.example/v2/pricing") { UseShellExecute = true });
            }
            catch { }
        }
        #endregion Start simulator plugin

        #region Main menu

        /// <summary>
        /// As with the other link items in this menu, the shell opens the page and any failure is
        /// dropped.
        /// </summary>
        private void downloadExamplesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://github.com/example-user/dashboard-v2/tree/master/apps") { UseShellExecute = true });
            }
            catch { }
        }

        private void runSimMonitorOnASeparatePCMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://vendor.example/v2/documentation?post=running_sim_monitor_on_a_separate_pc") { UseShellExecute = true });
            }
            catch { }
        }

        /// <summary>
        /// usbd480 is created during load, so after load this call has an object to configure.
        /// </summary>
        private void configureUSBD480MenuItem_Click(object sender, RoutedEventArgs e)
        {
            usbd480.Configure();
        }

        /// <summary>
        /// InitializeVoCore enables this item only in the branch that goes on to create
        /// voCoreDisplaysManager.
        /// </summary>
        private void configureVoCoDisplaysMenuItem_Click(object sender, RoutedEventArgs e)
        {
            voCoreDisplaysManager.Configure();
        }

        private void galleryUSBD480MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://usbd480.tumblr.com") { UseShellExecute = true });
            }
            catch { }
        }

        private void galleryVoCoDisplaysMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://vocore.tumblr.com") { UseShellExecute = true });
            }
            catch { }
        }

        private void contactUsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://vendor.example/v2/primary-forums/post/v2-installation-wiki") { UseShellExecute = true });
            }
            catch { }
        }

        private void simHubSupportMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://vendor.example/v2/uploads/files/simhubplugin-installationwiki.html") { UseShellExecute = true });
            }
            catch { }
        }
        #endregion Main menu
    }
    #endregion BririRo WPF Main Window

}
