/*
 * Supplies the default behavior of a simulator input plugin. It has a lifecycle in which Start
 * runs OnAttach and then OnDataAcquisitionStart, and a long set of virtual telemetry readings that
 * each return a fixed default until a derived plugin overrides them. The Data property ties these
 * together: on each read it walks the properties declared on IBririRoData by reflection, reads
 * each one from this plugin through the interface and writes it into a fresh BririRoData. Most
 * booleans default to true, numbers to 0, references to null and enum-typed readings to default,
 * while a few booleans near the end default to false. Within this class the only mutable fields
 * are Active's backing field and the lazily created configuration.
 */
using BririRo.Common.Data;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BririRo.Common
{
    /// <summary>
    /// Base for input plugins: every reading is virtual and returns a fixed default, so a derived
    /// plugin overrides only what its simulator supplies and the rest stays at these values.
    /// </summary>
    abstract class DataInputPluginBase : BririRoPluginBase, IDataInputPlugin
    {
        /// <summary>
        /// Never assigned or read here; LocalAcceleration does not use it and returns null instead.
        /// </summary>
        readonly SpaceVector mLocalAccelleration;

        /// <summary>
        /// Nothing in this class writes Active; it is set from outside, and IsActive returns it
        /// unless a derived plugin overrides IsActive.
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Falls back to the base PluginName, as GameName does, so both return the same string
        /// unless one of them is overridden.
        /// </summary>
        public virtual string PluginCode => PluginName;

        /// <summary>
        /// The data comes from this plugin's simulator.
        /// </summary>
        public virtual string GameName => PluginName;

        /// <summary>
        /// The plugin's key/value settings, shared with its configuration form.
        /// </summary>
        public PluginConfiguration Configuration => configuration ?? (configuration = new PluginConfiguration(this));

        /// <summary>
        /// Backing field for Configuration. It is null until the first read, which creates a
        /// PluginConfiguration bound to this plugin; every later read returns that same instance.
        /// </summary>
        private PluginConfiguration configuration;

        /// <summary>
        /// Start fixes the order of the two hooks: OnAttach first, then OnDataAcquisitionStart. A
        /// derived Start that does not call base.Start skips both hooks unless it calls them
        /// itself. NoInlining keeps the JIT from inlining the method into its callers and does not
        /// change what it does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Start()
        {
            // Runs first, so any work in an OnAttach override has finished before
            // OnDataAcquisitionStart begins. If OnAttach throws, Start stops here and the second
            // hook never runs.
            OnAttach();
            // Start calls only the two start hooks. OnDataAcquisitionEnd and OnDetach are not
            // called from here.
            OnDataAcquisitionStart();
        }

        /// <summary>
        /// Ignores its argument by default, so null or any other object is accepted without effect.
        /// A plugin that must react to notifications has to override it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Notify(object data)
        {
        }

        /// <summary>
        /// Copies every reading of this plugin into a new BririRoData; null while a reading cannot be
        /// read (before Start, or after OnDetach).
        /// </summary>
        public BririRoData Data
        {
            // Builds a new snapshot on every read, so two reads return two separate objects and
            // each read repeats the reflection walk. A caller needing several values from one
            // moment should read Data once and keep the result.
            get
            {
                // The snapshot starts from BririRoData's own defaults. Any property that the loop
                // below does not copy keeps those defaults.
                BririRoData data = new BririRoData();
                // The try wraps the whole loop, so one failing property discards the whole
                // snapshot instead of returning a partly filled one.
                try
                {
                    // On an interface type, Type.GetProperties returns only the properties that
                    // interface declares itself, not those of interfaces it extends. Only those
                    // names are copied.
                    foreach (System.Reflection.PropertyInfo property in typeof(IBririRoData).GetProperties())
                    {
                        // The match is by name only. GetProperty throws AmbiguousMatchException
                        // when BririRoData has more than one public property with that name, and
                        // the catch below turns that into null.
                        System.Reflection.PropertyInfo target = typeof(BririRoData).GetProperty(property.Name);
                        // A name missing from BririRoData, or a property there without a setter,
                        // is skipped without error. property.GetValue(this) goes through the
                        // interface member, so it runs this plugin's override. For example, for
                        // Speed it reads this.Speed (0 unless overridden) and writes it into
                        // data.Speed. SetValue throws if the two property types do not fit.
                        if (target != null && target.CanWrite)
                            target.SetValue(data, property.GetValue(this));
                    }
                }
                catch (System.Exception)
                {
                    // Any exception from a getter, a lookup or SetValue ends here. The caller gets
                    // null with no detail of what failed, so every user of Data must check for
                    // null.
                    return null;
                }
                // Reached only when each interface property was either copied or skipped without
                // an exception.
                return data;
            }
        }

        /// <summary>
        /// No screenshot comes with a plugin unless it overrides this.
        /// </summary>
        public virtual string GetVirtualScreenURL() => null;

        /// <summary>
        /// Lifecycle hooks are empty, so a derived plugin that overrides them need not call the
        /// base method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnAttach()
        {
        }

        /// <summary>
        /// Empty, like OnAttach. Nothing in this class calls OnDataAcquisitionEnd, so an override
        /// runs only when an outside caller invokes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnDataAcquisitionEnd()
        {
        }

        /// <summary>
        /// Called by Start only after OnAttach has returned without throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnDataAcquisitionStart()
        {
        }

        /// <summary>
        /// Not called from Start or anywhere else in this class, so cleanup placed in an override
        /// runs only when an outside caller invokes OnDetach.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OnDetach()
        {
        }

        /// <summary>
        /// Null means the plugin has no notes; consumers of PluginNotes must accept null.
        /// </summary>
        public override string PluginNotes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Derived plugins must supply an image, the process names and a version; these have no
        /// default.
        /// </summary>
        public abstract Image PluginImage { get; }

        /// <summary>
        /// An array, so one plugin can match more than one process name for the same simulator.
        /// </summary>
        public abstract string[] SimProcessName { get; }

        /// <summary>
        /// Abstract with no default, so each concrete plugin must return a version string. This
        /// class places no format on it.
        /// </summary>
        public abstract string SimVersion { get; }

        /// <summary>
        /// Defaults to true; a plugin that does not read process memory must override this to
        /// return false.
        /// </summary>
        public virtual bool AttachProcessToMemory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Numeric readings default to 0, so a consumer cannot tell an unsupported value from a
        /// true zero.
        /// </summary>
        public virtual double DistanceToEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Every boolean reading defaults to true, not false, so a plugin that overrides none of
        /// them reports every flag, warning and light as on. Override each one the simulator can
        /// provide.
        /// </summary>
        public virtual bool AutoShifter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// ABS, like TC and SpeedLimiter, reads true until overridden, so a consumer of Data sees
        /// every driver aid as engaged.
        /// </summary>
        public virtual bool ABS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Lap times default to 0. A consumer comparing lap times must treat 0 as "no time", or a
        /// default best lap of 0 would beat every real lap.
        /// </summary>
        public virtual double BestLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Like the other flags, this is true until overridden, so several flags can read true at
        /// once by default.
        /// </summary>
        public virtual bool BlueFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Brake, Throttle and Clutch default to 0, which reads as released. No range is fixed
        /// here.
        /// </summary>
        public virtual double Brake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Integer counts and positions default to 0.
        /// </summary>
        public virtual int Cars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// CurrentLap and Laps both default to 0, so without overrides a lap counter built from
        /// them shows lap 0 of 0.
        /// </summary>
        public virtual int CurrentLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double CurrentLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Reads true by default, so without an override every snapshot reports a failed engine
        /// together with the warnings further down.
        /// </summary>
        public virtual bool EngineFailure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual double FuelPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double Fuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Percentage readings default to 0 like the raw values they come from; no scale is fixed
        /// here.
        /// </summary>
        public virtual double FuelPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double BrakeBias
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double AntiRollBarFront
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double AntiRollBarRear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// The time gaps to the leader, the car ahead and the car behind all default to 0, the same
        /// value as being level with that car.
        /// </summary>
        public virtual double GapFromLeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double GapFromNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double GapFromBehind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// 0 is the default gear; its meaning (neutral or unsupported) depends on the consumer.
        /// </summary>
        public virtual int Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual bool Wipers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Wipers defaults to true while WipersSpeed defaults to 0, so without overrides the wipers
        /// read as on at speed 0.
        /// </summary>
        public virtual int WipersSpeed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual bool HeadLights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool BatteryWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool AdBlueWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool LightsFullBeam
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Ignition reads true while RPM reads 0, so the default state is ignition on with the
        /// engine not turning.
        /// </summary>
        public virtual bool Ignition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual int Laps
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double LastLapTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Defaults to 0, the same as a session that has run out. Together with
        /// SessionElapsedTimeAsPercentage at 0, the defaults say both that no time has elapsed and
        /// that none is left.
        /// </summary>
        public virtual double SessionTimeLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Returns null by default rather than a zero vector, so callers must check for null before
        /// reading components.
        /// </summary>
        public virtual SpaceVector LocalAcceleration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        public virtual int MaxRPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double OilTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double OilLevelLiters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double OilPressBar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Pit and IsInPitLane both default to true, so without overrides the car always reads as
        /// in the pit.
        /// </summary>
        public virtual bool Pit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool IsInPitLane
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// A position of 0 is the default; consumers cannot tell it apart from an unranked car.
        /// </summary>
        public virtual int Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual bool GreenFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool RedFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool WhiteFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool BlackFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// RPM and MaxRPM both default to 0; a consumer dividing RPM by MaxRPM must guard against
        /// zero.
        /// </summary>
        public virtual int RPM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Not derived from RPM and MaxRPM; it is its own default. For example, overriding RPM to
        /// 6000 and MaxRPM to 8000 still leaves RpmPerc at 0 unless it is overridden too.
        /// </summary>
        public virtual double RpmPerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Defaults to true on its own. Nothing here computes it from RPM or from the RpmShiftLight
        /// thresholds further down.
        /// </summary>
        public virtual bool ShiftLight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Defaults to 0 and carries no unit in this class; the overriding plugin decides the unit.
        /// </summary>
        public virtual double Speed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual bool SpeedLimiter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual double SplitTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// TC defaults to true while IsTractionControl2Active near the end defaults to false, so
        /// the default snapshot shows the first reading on and the second off.
        /// </summary>
        public virtual bool TC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool TurnLightLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool TurnLightRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Defaults to true on its own, not derived from TurnLightLeft or TurnLightRight; a plugin
        /// overriding those two must override this as well to keep them consistent.
        /// </summary>
        public virtual bool TurnLightAny
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Reads true while Fuel and FuelPerc read 0, so the default snapshot pairs a raised fuel
        /// warning with an empty reading.
        /// </summary>
        public virtual bool FuelQuantityWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool HandBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool MotorBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Each engine warning from OilWarning to EngineStalledWarning defaults to true. A plugin
        /// that overrides only the gauges therefore still reports all of these warnings as raised.
        /// </summary>
        public virtual bool OilWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool WaterTempWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool RevLimiterWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool FuelPressureWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// With this warning true, Ignition true and RPM 0, the default snapshot describes a
        /// stalled engine with the ignition on.
        /// </summary>
        public virtual bool EngineStalledWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Null by default; consumers must treat a null message as having no message.
        /// </summary>
        public virtual byte[] Message1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        /// <summary>
        /// Independent of Message1, so a plugin can supply one and leave the other null.
        /// </summary>
        public virtual byte[] Message2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        public virtual double Throttle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Readings ending in Celsius name their unit, while OilTemp and WaterTemp fix none here.
        /// All of them default to 0, which is also a possible real temperature, so 0 cannot mark a
        /// missing value.
        /// </summary>
        public virtual double AirTempCelsius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double RoadTempCelsius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WaterTemp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double TurboPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double Clutch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Lap gaps are integer laps, separate from the time gaps above, and both default to 0.
        /// </summary>
        public virtual int LapsFromLeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual int LapsFromNext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Each wheel has pressure, brake temperature, three tread temperatures and wear, all
        /// defaulting to 0.
        /// </summary>
        public virtual double WheelFrontLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Each wheel's tread temperature is split into center, left and right readings. No average
        /// of the three is computed here.
        /// </summary>
        public virtual double WheelFrontLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Wear defaults to 0 with no direction fixed here, so whether 0 means new or fully worn is
        /// up to the overriding plugin.
        /// </summary>
        public virtual double WheelFrontLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelFrontRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearLeftPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearLeftTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearLeftTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearLeftTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearLeftTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearLeftWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearRightPressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearRightTempBrake
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearRightTempCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearRightTempLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearRightTempRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WheelRearRightWear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Declared apart from the other flags but defaults to true like them. The iFlagFlags
        /// reading further down is separate and does not follow these booleans.
        /// </summary>
        public virtual bool YellowFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// KersCharge and KersInput are separate values that both default to 0, so overriding one
        /// leaves the other at 0.
        /// </summary>
        public virtual double KersCharge
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double KersInput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// All lap deltas default to 0, which reads as exactly on pace.
        /// </summary>
        public virtual double LapDeltaToBestLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double LapDeltaToSessionBestLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double LapDeltaToSessionLastLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double LapDeltaToOptimalLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double LapDeltaToSessionOptimalLap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double LapDistance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Not computed from LapDistance. For example, overriding LapDistance to 2500 still leaves
        /// LapDistancePerc at 0 unless it is overridden too.
        /// </summary>
        public virtual double LapDistancePerc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// The DRS flags default to true while DrsNumberOfActivationsAvailable defaults to 0, so
        /// without overrides they disagree.
        /// </summary>
        public virtual bool DrsIsEquipped
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool DrsActivationsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool DrsIsActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual int DrsNumberOfActivationsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// An int defaulting to 0. This class gives no mapping from its values to the DRS booleans
        /// above.
        /// </summary>
        public virtual int DrsStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Fuel capacity comes in liters and in gallons as separate floats; overriding one does not
        /// update the other.
        /// </summary>
        public virtual float FuelCapacityLiters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual float FuelCapacityGallons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Reads true while CruiseControlSpeedMs reads 0, so the default state is cruise control on
        /// with a set speed of 0.
        /// </summary>
        public virtual bool CruiseControlEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual float CruiseControlSpeedMs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual float OdometerKm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual float BrakeAirPressurePsi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Defaults to true while BrakeAirPressurePsi is 0, so by default the warning is raised
        /// alongside a zero pressure reading.
        /// </summary>
        public virtual bool BrakeAirPressureWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool EmergencyBrakesActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool ParkingLights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// AdBlueWarning near the top defaults to true while AdBlueLiters defaults to 0, so both
        /// readings show an empty tank until they are overridden.
        /// </summary>
        public virtual float AdBlueLiters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// Unsigned, so no value below the default 0 can be returned.
        /// </summary>
        public virtual uint RetarderLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// The shift light thresholds default to 0, so without overrides any RPM reaches them.
        /// </summary>
        public virtual float RpmShiftLight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual float RpmShiftLightBlink
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// RpmShiftLightFirst and RpmShiftLightLast are separate thresholds, both 0 by default, so
        /// without overrides the span between them is empty.
        /// </summary>
        public virtual float RpmShiftLightFirst
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual float RpmShiftLightLast
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double VoltageVolts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double WaterLevelLiters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual double FuelUsePerHourKgH
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        /// <summary>
        /// A float defaulting to 0, while ParkingLights, HeadLights and BeaconLights default to
        /// true, so the default snapshot shows lights on with the backlight at 0.
        /// </summary>
        public virtual float DashboardBacklight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }

        public virtual bool BeaconLights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// default() of this type is the value whose underlying number is 0.
        /// </summary>
        public virtual iFlagFlags iFlagFlags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return default(iFlagFlags);
            }
        }

        /// <summary>
        /// Follows the same rule as iFlagFlags: it returns default(iFlagOverlay), the zero value of
        /// that type, whether or not that value has a name.
        /// </summary>
        public virtual iFlagOverlay iFlagOverlay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return default(iFlagOverlay);
            }
        }

        /// <summary>
        /// SpotterCarsLeftAndRight defaults to true on its own and is not derived from the left and
        /// right values.
        /// </summary>
        public virtual bool SpotterCarsLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool SpotterCarsRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        public virtual bool SpotterCarsLeftAndRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Returns default(Simulator), the value whose underlying number is 0, until a plugin
        /// overrides it.
        /// </summary>
        public virtual Simulator ActiveSimulator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return default(Simulator);
            }
        }

        /// <summary>
        /// True while this plugin is the active source, unless a plugin knows better.
        /// </summary>
        public virtual bool IsActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Reads the Active auto-property each time, with nothing cached, so setting Active
                // to false makes IsActive false on the next read.
                return Active;
            }
        }

        /// <summary>
        /// Unlike most boolean readings in this class, this one and the two that follow default to
        /// false, so without overrides these features read as off.
        /// </summary>
        public virtual bool UseBlinkForClosePitLane
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
        }

        public virtual bool IsSpeedLimiterBlinkActive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
        }

        public virtual bool IsTractionControl2Active
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return false;
            }
        }

        /// <summary>
        /// Not derived from SessionTimeLeft, so overriding SessionTimeLeft alone leaves this
        /// reading at 0.
        /// </summary>
        public virtual double SessionElapsedTimeAsPercentage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }
    }
}
