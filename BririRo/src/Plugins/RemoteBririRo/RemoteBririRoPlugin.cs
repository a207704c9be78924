/*
 * Feeds this program with telemetry read over TCP from another BririRo. RemoteBririRoPlugin
 * answers every reading from one BririRoData snapshot. Its RemoteNotificationServer runs a
 * background thread that connects, reads lines and raises OnDataChanged for each one that parses,
 * and the plugin's handler swaps that snapshot in. OnAttach copies the address from Settings and
 * starts the server, and OnDetach stops it and resets the snapshot. UpdateConnectionStatus starts
 * or stops the server to match Active. The snapshot is written on the listener thread and read on
 * whichever thread queries the plugin.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using BririRo.Common;
using BririRo.Common.Data;
using BririRo.Common.Framework;
using BririRo.ConfigurationSettings;
using Newtonsoft.Json;

namespace BririRo.Plugins.RemoteBririRo
{
    /// <summary>
    /// Shows the telemetry another BririRo publishes: every reading below is the remote's last
    /// snapshot, all zero and false until the first one arrives and again after a stop.
    /// </summary>
    internal class RemoteBririRoPlugin : DataInputPluginBase
    {
        private bool _isRunning;
        /// <summary>
        /// Replaced whole by each new snapshot and never edited in place, so a reader sees either
        /// the old object or the new one. Two reads in a row may still come from different
        /// snapshots.
        /// </summary>
        private BririRoData remoteData = new BririRoData();

        public RemoteBririRoPlugin()
        {
            // The property initializer has already created NotificationServer when this runs, so
            // subscribing here is safe. The handler is never removed, so it keeps working across
            // repeated attach and detach cycles.
            NotificationServer.OnDataChanged += NotificationServer_OnDataChanged;
        }

        /// <summary>
        /// Auto-property with a public setter; OnAttach and OnDetach leave it unchanged, so it
        /// holds whatever a caller last assigned, false by default.
        /// </summary>
        public bool IsRunning { get; set; }

        /// <summary>
        /// The remote's address and port, and whether the main window starts this plugin on its own
        /// (the program's settings).
        /// </summary>
        public RemoteBririRoSettings Settings => BririRo.Configuration.Instance.ConfigurationSettings.RemoteBririRoSettings;

        /// <summary>
        /// Where the notification server is reached, copied from Settings before a start.
        /// </summary>
        public string RemoteIP { get; set; }
        public int RemotePort { get; set; }

        /// <summary>
        /// One server for the plugin's whole lifetime: Start and Stop reuse it, and no second
        /// instance is ever made.
        /// </summary>
        public RemoteNotificationServer NotificationServer { get; } = new RemoteNotificationServer();

        /// <summary>
        /// Each read builds a new Config form bound to this plugin instance.
        /// </summary>
        public override BaseConfigForm PluginConfigForm => new Config { Plugin = this };
        public override bool SupportsConfigurationScreen => true;
        public override string PluginName => "Remote BririRo";
        /// <summary>
        /// The key under which the main window preloads this plugin.
        /// </summary>
        public override string PluginCode => "BririRo.RemotePlugin";
        /// <summary>
        /// No local process: the data comes over the network.
        /// </summary>
        public override string[] SimProcessName => new string[0];
        public override string SimVersion => Constants.Version.AnyVersion;
        /// <summary>
        /// Never assigned in this class, so it reads null.
        /// </summary>
        public override Image PluginImage { get; }

        /// <summary>
        /// Connects to the remote's notification server at the address in Settings.
        /// </summary>
        public override void OnAttach()
        {
            // Settings are read only here, so a changed address or port takes effect at the next
            // OnAttach.
            RemoteIP = Settings.ipAddress;
            RemotePort = Settings.port;
            // Returns at once, because connecting happens on the server's thread. IsConnected
            // stays false until that thread succeeds.
            NotificationServer.Start(RemoteIP, RemotePort);
        }

        public override void OnDetach()
        {
            // Stop joins the listener thread before the reset below. Once it has exited, no late
            // snapshot can overwrite the empty one.
            NotificationServer.Stop();
            remoteData = new BririRoData();
        }

        /// <summary>
        /// Brings the connection in line with Active: connects to RemoteIP:RemotePort when the
        /// plugin is active, disconnects when not. True while connected to the remote.
        /// </summary>
        public bool UpdateConnectionStatus()
        {
            // Three cases. If Active and stopped, it starts using the address last copied by
            // OnAttach. If inactive and running, it detaches, which also clears the data.
            // Otherwise it leaves everything as it is.
            if (Active && !NotificationServer.IsRunning)
                NotificationServer.Start(RemoteIP, RemotePort);
            else if (!Active && NotificationServer.IsRunning)
                OnDetach();
            // Reflects the state at the moment of the call, so it is still false straight after a
            // Start.
            return NotificationServer.IsConnected;
        }
        
        /// <summary>
        /// Every override from here on reads the current snapshot each time it is called, and none
        /// of them caches a value.
        /// </summary>
        public override bool ABS => remoteData.ABS;

        public override double AntiRollBarFront => remoteData.AntiRollBarFront;

        public override double AntiRollBarRear => remoteData.AntiRollBarRear;

        public override bool BatteryWarning => remoteData.BatteryWarning;
        public override bool AdBlueWarning => remoteData.AdBlueWarning;
        public override bool LightsFullBeam => remoteData.LightsFullBeam;
        public override bool BeaconLights => remoteData.BeaconLights;
        public override float DashboardBacklight => remoteData.DashboardBacklight;
        public override double BestLapTime => remoteData.BestLapTime;
        public override bool BlackFlag => remoteData.BlackFlag;
        public override bool BlueFlag => remoteData.BlueFlag;
        public override double Brake => remoteData.Brake;
        public override double BrakeBias => remoteData.BrakeBias;
        public override int Cars => remoteData.Cars;
        public override double Clutch => remoteData.Clutch;
        public override int CurrentLap => remoteData.CurrentLap;
        public override double CurrentLapTime => remoteData.CurrentLapTime;
        public override bool EngineFailure => remoteData.EngineFailure;
        public override bool EngineStalledWarning => remoteData.EngineStalledWarning;
        public override double Fuel => remoteData.Fuel;
        public override double FuelPressure => remoteData.FuelPressure;
        public override double FuelPerc => remoteData.FuelPerc;
        public override bool FuelPressureWarning => remoteData.FuelPressureWarning;
        public override double GapFromLeader => remoteData.GapFromLeader;
        public override double GapFromNext => remoteData.GapFromNext;
        public override double DistanceToEnd => remoteData.DistanceToEnd;
        public override int Gear => remoteData.Gear;
        public override bool GreenFlag => remoteData.GreenFlag;
        public override bool HandBrake => remoteData.HandBrake;
        public override bool FuelQuantityWarning => remoteData.FuelQuantityWarning;
        public override bool MotorBrake => remoteData.MotorBrake;
        public override bool HeadLights => remoteData.HeadLights;
        public override bool Wipers => remoteData.Wipers;
        public override int WipersSpeed => remoteData.WipersSpeed;
        public override bool Ignition => remoteData.Ignition;
        public override int Laps => remoteData.Laps;
        public override int LapsFromLeader => remoteData.LapsFromLeader;
        public override int LapsFromNext => remoteData.LapsFromNext;
        public override double LastLapTime => remoteData.LastLapTime;
        public override int MaxRPM => remoteData.MaxRPM;
        public override byte[] Message1 => remoteData.Message1;
        public override byte[] Message2 => remoteData.Message2;
        public override double OilPressBar => remoteData.OilPressBar;
        public override double OilTemp => remoteData.OilTemp;
        public override bool OilWarning => remoteData.OilWarning;
        public override bool Pit => remoteData.Pit;
        public override int Position => remoteData.Position;
        public override int RPM => remoteData.RPM;
        public override bool RedFlag => remoteData.RedFlag;
        public override bool RevLimiterWarning => remoteData.RevLimiterWarning;

        public override double RpmPerc => remoteData.RpmPerc;
        public override double SessionTimeLeft  => remoteData.SessionTimeLeft;
        public override bool ShiftLight => remoteData.ShiftLight;
        public override double Speed => remoteData.Speed;
        public override bool SpeedLimiter => remoteData.SpeedLimiter;
        public override bool CruiseControlEnabled => remoteData.CruiseControlEnabled;
        public override bool BrakeAirPressureWarning => remoteData.BrakeAirPressureWarning;
        public override bool EmergencyBrakesActive => remoteData.EmergencyBrakesActive;
        public override float CruiseControlSpeedMs => remoteData.CruiseControlSpeedMs;
        public override float OdometerKm => remoteData.OdometerKm;
        public override float AdBlueLiters => remoteData.AdBlueLiters;
        public override double SplitTime => remoteData.SplitTime;
        public override bool TC => remoteData.TC;
        public override double Throttle => remoteData.Throttle;

        public override double TurboPressure => remoteData.TurboPressure;
        public override bool TurnLightAny => remoteData.TurnLightAny;
        public override bool TurnLightLeft => remoteData.TurnLightLeft;
        public override bool TurnLightRight => remoteData.TurnLightRight;
        public override float BrakeAirPressurePsi => remoteData.BrakeAirPressurePsi;

        public override double WaterTemp => remoteData.WaterTemp;
        public override bool WaterTempWarning => remoteData.WaterTempWarning;
        public override double WheelFrontLeftPressure => remoteData.WheelFrontLeftPressure;
        public override double WheelFrontLeftTempBrake => remoteData.WheelFrontLeftTempBrake;
        public override double WheelFrontLeftTempCenter => remoteData.WheelFrontLeftTempCenter;
        public override double WheelFrontLeftTempLeft => remoteData.WheelFrontLeftTempLeft;
        public override double WheelFrontLeftTempRight => remoteData.WheelFrontLeftTempRight;
        public override double WheelFrontLeftWear => remoteData.WheelFrontLeftWear;
        public override double WheelFrontRightPressure => remoteData.WheelFrontRightPressure;
        public override double WheelFrontRightTempBrake => remoteData.WheelFrontRightTempBrake;
        public override double WheelFrontRightTempCenter => remoteData.WheelFrontRightTempCenter;
        public override double WheelFrontRightTempLeft => remoteData.WheelFrontRightTempLeft;
        public override double WheelFrontRightTempRight => remoteData.WheelFrontRightTempRight;
        public override double WheelFrontRightWear => remoteData.WheelFrontRightWear;
        public override double WheelRearLeftPressure => remoteData.WheelRearLeftPressure;
        public override double WheelRearLeftTempBrake => remoteData.WheelRearLeftTempBrake;
        public override double WheelRearLeftTempCenter => remoteData.WheelRearLeftTempCenter;
        public override double WheelRearLeftTempLeft => remoteData.WheelRearLeftTempLeft;
        public override double WheelRearLeftTempRight => remoteData.WheelRearLeftTempRight;
        public override double WheelRearLeftWear => remoteData.WheelRearLeftWear;
        public override double WheelRearRightPressure => remoteData.WheelRearRightPressure;
        public override double WheelRearRightTempBrake => remoteData.WheelRearRightTempBrake;
        public override double WheelRearRightTempCenter => remoteData.WheelRearRightTempCenter;
        public override double WheelRearRightTempLeft => remoteData.WheelRearRightTempLeft;
        public override double WheelRearRightTempRight => remoteData.WheelRearRightTempRight;
        public override double WheelRearRightWear => remoteData.WheelRearRightWear;
        public override bool WhiteFlag => remoteData.WhiteFlag;
        public override bool YellowFlag => remoteData.YellowFlag;
        public override double LapDeltaToBestLap => remoteData.LapDeltaToBestLap;
        public override double LapDeltaToSessionBestLap => remoteData.LapDeltaToSessionBestLap;
        public override double LapDeltaToSessionLastLap => remoteData.LapDeltaToSessionLastLap;
        public override double LapDeltaToOptimalLap => remoteData.LapDeltaToOptimalLap;
        public override double LapDeltaToSessionOptimalLap => remoteData.LapDeltaToSessionOptimalLap;
        public override bool DrsIsEquipped => remoteData.DrsIsEquipped;
        public override bool DrsActivationsAvailable => remoteData.DrsActivationsAvailable;
        public override bool DrsIsActive => remoteData.DrsIsActive;
        public override int DrsNumberOfActivationsAvailable => remoteData.DrsNumberOfActivationsAvailable;
        public override float FuelCapacityLiters => remoteData.FuelCapacityLiters;
        public override float FuelCapacityGallons => remoteData.FuelCapacityGallons;
        public override bool ParkingLights => remoteData.ParkingLights;
        public override uint RetarderLevel => remoteData.RetarderLevel;
        public override bool SpotterCarsLeft => remoteData.SpotterCarsLeft;
        public override bool SpotterCarsRight => remoteData.SpotterCarsRight;
        public override bool SpotterCarsLeftAndRight => remoteData.SpotterCarsLeftAndRight;
        public override iFlagFlags iFlagFlags => remoteData.iFlagFlags;
        public override iFlagOverlay iFlagOverlay => remoteData.iFlagOverlay;
        public override int DrsStatus => remoteData.DrsStatus;
        public override SpaceVector LocalAcceleration => remoteData.LocalAcceleration;
        /// <summary>
        /// The simulator the remote side reports, not one detected on this machine.
        /// </summary>
        public override Simulator ActiveSimulator => remoteData.ActiveSimulator;
        public override double OilLevelLiters => remoteData.OilLevelLiters;
        public override double FuelUsePerHourKgH => remoteData.FuelUsePerHourKgH;
        public override double VoltageVolts => remoteData.VoltageVolts;
        public override double WaterLevelLiters => remoteData.WaterLevelLiters;

        /// <summary>
        /// Each snapshot the remote publishes replaces the last one at once.
        /// </summary>
        private void NotificationServer_OnDataChanged(object sender,
            SharedBririRoDataEventArgs sharedBririRoDataEventArgs)
        {
            // Runs on the listener thread, once for each line that deserialized.
            remoteData = sharedBririRoDataEventArgs.Data;
        }
    }

    /// <summary>
    /// The notification server of a remote BririRo as seen from here: a TCP connection on which it
    /// publishes one telemetry snapshot per line, a BririRoData as JSON. A lost connection is
    /// retried every 3 s until Stop.
    /// </summary>
    internal class RemoteNotificationServer
    {
        /// <summary>
        /// Waited in 100 ms steps below, 30 of them, so a Stop cuts the wait short.
        /// </summary>
        private const int ReconnectDelayMs = 3000;

        /// <summary>
        /// Null before the first Start and after each Stop.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Volatile so that a Stop on another thread is seen by the listener loops without delay.
        /// </summary>
        private volatile bool running;
        /// <summary>
        /// Shared with Stop, which closes it from the caller's thread to break a blocking Connect
        /// or ReadLine.
        /// </summary>
        private TcpClient client;

        /// <summary>
        /// Raised on the listener thread, so handlers must not assume they run on the UI thread.
        /// </summary>
        public event EventHandler<SharedBririRoDataEventArgs> OnDataChanged;
        /// <summary>
        /// Raised on the listener thread on every connect and every disconnect. It also fires after
        /// each failed attempt, about every 3 s, even when no connection was ever made.
        /// </summary>
        public event EventHandler ConnectionStateChanged;

        public bool IsRunning => running;

        public bool IsConnected { get; private set; }

        public void Start(string ip, int port)
        {
            // A second Start while running is ignored, even with another address, so a new address
            // needs a Stop first.
            if (running) return;
            running = true;
            // A background thread, so it does not keep the process alive on exit. The ip and port
            // are captured for every reconnect this thread makes.
            thread = new Thread(() => Listen(ip, port)) { Name = "RemoteBririRo-TCPListen", IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            // Cleared first, so that whichever loop the thread is in exits after the close below
            // wakes it.
            running = false;
            // Closing the socket makes a pending read fail. That includes ObjectDisposedException,
            // which derives from InvalidOperationException and so is caught in Listen.
            client?.Close();
            // Waits for Listen to return, at most about one 100 ms sleep step after the close, so
            // the caller blocks briefly.
            thread?.Join();
            thread = null;
        }

        /// <summary>
        /// Loops through connect, read and retry until running is cleared. Each pass ends with the
        /// connection closed and IsConnected false.
        /// </summary>
        private void Listen(string ip, int port)
        {
            while (running)
            {
                try
                {
                    // A fresh client on every attempt, because a TcpClient cannot be reused once
                    // it has been closed.
                    client = new TcpClient();
                    // Blocks until the connection is made or fails; a failure lands in the
                    // filtered catch below.
                    client.Connect(ip, port);
                    SetConnected(true);
                    using (StreamReader reader = new StreamReader(client.GetStream()))
                    {
                        string line;
                        // ReadLine returns null when the remote closes the connection, which ends
                        // this pass and leads to a reconnect.
                        while (running && (line = reader.ReadLine()) != null)
                        {
                            try
                            {
                                // Each line must hold one whole JSON object. A snapshot split
                                // across lines would fail to parse on both halves.
                                OnDataChanged?.Invoke(this, new SharedBririRoDataEventArgs(JsonConvert.DeserializeObject<BririRoData>(line)));
                            }
                            catch (JsonException)
                            {
                                // A line that is no snapshot is passed over.
                            }
                        }
                    }
                }
                catch (Exception exception) when (exception is SocketException || exception is IOException || exception is ArgumentException
                    || exception is InvalidOperationException)
                {
                    // Not reachable, or the link was lost or closed by Stop: retried below while running.
                }
                // Runs after a normal end and after a caught failure alike. Exception types
                // outside the filter skip this line and end the thread.
                client.Close();
                SetConnected(false);
                // Example: if Stop comes when waited is 1200, the next check sees running false
                // and the loop ends within 100 ms.
                for (int waited = 0; running && waited < ReconnectDelayMs; waited += 100)
                    Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Sets the flag before raising the event, so handlers that read IsConnected already see
        /// the new value.
        /// </summary>
        private void SetConnected(bool connected)
        {
            IsConnected = connected;
            ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
