/*
 * Builds the catalog of live telemetry readouts as a list of titled sections. Each section holds
 * sensors that pair a raw-value delegate with a text delegate and, for data a game may not supply,
 * a validity predicate over SharedBririRoData. Build only wires these delegates together. They run
 * later, each time a sensor is read with a TelemetryContext: they pull fields from its Data and
 * format them through the converter singleton, using the metric flag from that context. The Tyre
 * factory builds four identical per-wheel sections from field selectors. The static helpers
 * convert units, guard against missing arrays and format lap times and gaps. The Tabs array keeps
 * its own list of tab names, which is not tied to the section list.
 */
using System;
using System.Collections.Generic;
using BririRo.Framework.Conversions;
using BririRo.Framework.SharedMemory;

namespace BririRo.UserControls
{
    /// <summary>
    /// Katalog der Live-Telemetriewerte: jeder Wert ist ein Sensor mit
    /// Rohwert und Anzeigetext, gruppiert in Abschnitte. Die Anzeige folgt
    /// den Einheiten-Einstellungen des Benutzers.
    /// </summary>
    internal static class TelemetryCatalog
    {
        /// <summary>
        /// Several of these strings equal section titles in Build, but those titles are separate
        /// literals. Renaming a constant here does not rename the matching section.
        /// </summary>
        public const string TabCar = "Car";
        /// <summary>
        /// Build has no section titled Tyres. The tyres appear as four separate sections made by
        /// the Tyre factory, titled Front left tyre through Rear right tyre, and none of those
        /// titles equals this string. A comparison between this constant and a section title
        /// therefore matches nothing. Grouping the four wheel sections under this tab would need a
        /// rule other than equality of titles, because the factory takes its title from the caller
        /// in Build and never refers to this constant.
        /// </summary>
        public const string TabTyres = "Tyres";
        /// <summary>
        /// This text is character for character the same as the title of the timing section in
        /// Build, which holds lap counters, lap and sector times, gaps and two GUI message values.
        /// The match holds only because both literals contain the same ampersand and spacing. A
        /// change to either one, even to the spacing around the ampersand, breaks the equality
        /// without any compile error, since the section title is a separate literal.
        /// </summary>
        public const string TabTiming = "Timing & Race";
        /// <summary>
        /// The section with this exact title holds only the four flag sensors for red, blue, yellow
        /// and black. A second section titled Status follows it directly in Build and carries the
        /// four status lights, which are gated on LS4LiveData. That second title is not equal to
        /// this constant or to any other entry in Tabs, so an exact title comparison leaves the
        /// status-light section without a tab name.
        /// </summary>
        public const string TabStatus = "Status & Flags";
        /// <summary>
        /// This matches the title of the truck section in Build. Most of its later sensors are
        /// gated on IsEnhanced with the TruckUIData group and their own field name, and their text
        /// delegates repeat that check. Two sensors, hauler state and hauler effect, use
        /// WasDetected with TruckMode and TruckEffect instead. The remaining sensors in the section
        /// have no predicate, so their text is formatted from whatever the fields hold.
        /// </summary>
        public const string TabTruck = "Truck";
        /// <summary>
        /// This equals the title of the combined section that holds the DRS status fields from the
        /// DRSSpecialFeatures group, the gap to the car ahead and the four iRacing statistics.
        /// Build also has a later section titled only DRS, with the DRSData fields and the TCR
        /// status sensors. No constant in this class names that later section, and this string does
        /// not equal its title.
        /// </summary>
        public const string TabSeries = "DRS & iRacing";
        /// <summary>
        /// The X-Sim section in Build is titled X-Sim 5-8, so it is not equal to this constant.
        /// That section holds filter outputs at indices 4 to 7 followed by the per-axis JUDDER,
        /// PULSE, TILT, FILTER, OFFSET, COMBINED and OUT settings. The following Motion edge axes
        /// section has no tab constant either, and the first section of Build is titled Vehicle
        /// rather than Car. Only the Timing, Status, Truck and Series constants equal a section
        /// title exactly.
        /// </summary>
        public const string TabXSim = "X-Sim";

        /// <summary>
        /// This array fixes the order of the tab names. Build uses none of these constants, and its
        /// sections come in a different order: the tyres follow the DRS &amp; iRacing section, and
        /// there are extra sections such as Status and DRS.
        /// </summary>
        public static readonly string[] Tabs = {
            TabCar, TabTyres, TabTiming, TabStatus, TabTruck, TabSeries, TabXSim
        };

        /// <summary>Anzeigetext für einen fehlenden Wert.</summary>
        public const string Empty = "---";
        /// <summary>Anzeigetext für eine fehlende Rundenzeit.</summary>
        public const string EmptyTime = "--:--.---";


        /// <summary>
        /// The converter is looked up on every access instead of being cached. Because the
        /// delegates in Build reach it through this property when they run, they use whatever
        /// converter instance the program holds at that moment.
        /// </summary>
        private static BririRoConvert Conv
        {
            // Every converter call in this class goes through this getter. That includes the
            // static helpers, such as TempK, Num, GearText, AccText and Gap, and the inline text
            // delegates in Build that call GetConvertedValue directly. No field or local in this
            // class stores the returned instance. LapTime, TyreTemp, Acc and Message produce their
            // results without touching the converter. Because the getter runs inside each delegate
            // call, a sensor read makes one lookup per helper it passes through.
            get { return BririRoConvert.Instance; }
        }


        /// <summary>
        /// Each call returns a new list with new section and sensor objects, so callers share
        /// nothing between calls. The delegates below run only when a sensor is evaluated with a
        /// TelemetryContext, not while Build runs.
        /// </summary>
        public static List<TelemetrySection> Build()
        {
            // Many sensors that take a valid predicate repeat the same presence check in their
            // text delegate and return a dash placeholder, so the text never formats a value the
            // game did not supply. In the iRacing block, a first byte of 255 blanks all four
            // sensors, including the three that read other indices. Negative DRS and TCR status
            // values show as Empty. DRS_IsAvailableForUse maps 0 to OFF, 1 to ON, 2 to USED and
            // any other non-negative value to ON. The TCR style values 0, 1 and 2 map to Complete,
            // Normal and Economical, and any other positive value prints as its number. The X-Sim
            // axis 5 to 8 sensors read indices 4 to 7, and each predicate requires a length of at
            // least that index plus one.
            return new List<TelemetrySection>
            {
                // ---- Car ---------------------------------------------------
                new TelemetrySection { Title = "Vehicle", Icon = "🚗", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Forward speed", c => c.Data.mSpeedMS,
                        c => Speed(c.Data.mSpeedMS, c)),
                    new TelemetrySensor("Gear", c => c.Data.mGearInt,
                        c => GearText(c.Data.mGearInt)),
                    new TelemetrySensor("Track temperature", c => c.Data.mTrackTemp,
                        c => TempK(c.Data.mTrackTemp, c)),
                    new TelemetrySensor("Air temperature", c => c.Data.mAmbTemp,
                        c => TempK(c.Data.mAmbTemp, c)),
                    new TelemetrySensor("Lateral acceleration G", c => Acc(c, 1),
                        c => AccText(c, 1), valid: d => d.mAccPresent == 1),
                    new TelemetrySensor("Vertical acceleration G", c => Acc(c, 2),
                        c => AccText(c, 2), valid: d => d.mAccPresent == 1),
                    new TelemetrySensor("Longitudinal acceleration G", c => Acc(c, 0),
                        c => AccText(c, 0), valid: d => d.mAccPresent == 1),
                    new TelemetrySensor("Damage", c => c.Data.mDamageDisplayState,
                        c => Message(c.Data.mDamageDisplayState)),
                    new TelemetrySensor("Setting B", c => c.Data.mFfbFuelSetting,
                        c => Message(c.Data.mFfbFuelSetting)),
                    new TelemetrySensor("Distance done", c => c.Data.mCarDist,
                        c => Distance(c.Data.mCarDist, c)),
                    new TelemetrySensor("Time in session", c => c.Data.mSessionTime,
                        c => Conv.GetConvertedValue("mSessionTime", c.Data.mSessionTime, 1) + " s"),
                    new TelemetrySensor("Fuel min", c => c.Data.mFuelMin,
                        c => Volume(c.Data.mFuelMin, c)),
                    new TelemetrySensor("Fuel max", c => c.Data.mFuelMax,
                        c => Volume(c.Data.mFuelMax, c)),
                    new TelemetrySensor("Fuel low", c => c.Data.mFuelLow,
                        c => Volume(c.Data.mFuelLow, c)),
                }},

                // ---- Timing & Race -----------------------------------------
                new TelemetrySection { Title = "Timing & Race", Icon = "🏁", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Lap", c => c.Data.mLap, c => "" + c.Data.mLap),
                    new TelemetrySensor("Track number", c => c.Data.mTrackNumber, c => "" + c.Data.mTrackNumber),
                    new TelemetrySensor("Countdown started", c => c.Data.mRaceStarting, c => "" + c.Data.mRaceStarting),
                    new TelemetrySensor("Phase", c => c.Data.mSessionPhase, c => "" + c.Data.mSessionPhase,
                        isStrValue: true),
                    new TelemetrySensor("Track", c => c.Data.mTrackAndLayoutName,
                        c => "" + c.Data.mTrackAndLayoutName, isStrValue: true),
                    new TelemetrySensor("Position", c => c.Data.mRacerPosition, c => "" + c.Data.mRacerPosition),
                    new TelemetrySensor("Lap time", c => c.Data.mCurrentLapTimeOutput,
                        c => LapTime(c.Data.mCurrentLapTimeOutput)),
                    new TelemetrySensor("Last lap", c => c.Data.mLastLapTimeOutput,
                        c => LapTime(c.Data.mLastLapTimeOutput)),
                    new TelemetrySensor("Previous lap", c => c.Data.mPreviousLapTimeOutput,
                        c => LapTime(c.Data.mPreviousLapTimeOutput)),
                    new TelemetrySensor("Best lap", c => c.Data.mBestLapTimeOutput,
                        c => LapTime(c.Data.mBestLapTimeOutput)),
                    new TelemetrySensor("Best leader lap", c => c.Data.mBestLeaderLapTimeOutput,
                        c => LapTime(c.Data.mBestLeaderLapTimeOutput)),
                    new TelemetrySensor("Best sector 1", c => c.Data.mBestSector1TimeOutput,
                        c => LapTime(c.Data.mBestSector1TimeOutput)),
                    new TelemetrySensor("Sector 1", c => c.Data.mCurrentSector1TimeOutput,
                        c => LapTime(c.Data.mCurrentSector1TimeOutput)),
                    new TelemetrySensor("Best sector 2", c => c.Data.mBestSector2TimeOutput,
                        c => LapTime(c.Data.mBestSector2TimeOutput)),
                    new TelemetrySensor("Sector 2", c => c.Data.mCurrentSector2TimeOutput,
                        c => LapTime(c.Data.mCurrentSector2TimeOutput)),
                    new TelemetrySensor("Best sector 3", c => c.Data.mBestSector3TimeOutput,
                        c => LapTime(c.Data.mBestSector3TimeOutput)),
                    new TelemetrySensor("Sector 3", c => c.Data.mCurrentSector3TimeOutput,
                        c => LapTime(c.Data.mCurrentSector3TimeOutput)),
                    new TelemetrySensor("Best leader sector 1", c => c.Data.mBestLeaderSector1TimeOutput,
                        c => LapTime(c.Data.mBestLeaderSector1TimeOutput)),
                    new TelemetrySensor("Best leader sector 2", c => c.Data.mBestLeaderSector2TimeOutput,
                        c => LapTime(c.Data.mBestLeaderSector2TimeOutput)),
                    new TelemetrySensor("Best leader sector 3", c => c.Data.mBestLeaderSector3TimeOutput,
                        c => LapTime(c.Data.mBestLeaderSector3TimeOutput)),
                    new TelemetrySensor("Fastest lap", c => c.Data.mFastestLapTimeOutput,
                        c => LapTime(c.Data.mFastestLapTimeOutput)),
                    new TelemetrySensor("Estimated lap time", c => c.Data.mEstimatedLapTimeOutput,
                        c => LapTime(c.Data.mEstimatedLapTimeOutput)),
                    new TelemetrySensor("Gap ahead", c => c.Data.mTrackPositionDelta,
                        c => Conv.GetConvertedValue("mTrackPositionDelta", c.Data.mTrackPositionDelta, 2) + " s"),
                    new TelemetrySensor("Gap behind", c => c.Data.mClosingRate,
                        c => Conv.GetConvertedValue("mClosingRate", c.Data.mClosingRate, 2) + " s"),
                    new TelemetrySensor("GuiPosition", c => c.Data.GuiData.GuiPosition,
                        c => "" + c.Data.GuiData.GuiPosition),
                    new TelemetrySensor("Target total speed",
                        c => c.Data.GuiData.GuiMsgBox.mTargetTotalSpeed,
                        c => Speed(c.Data.GuiData.GuiMsgBox.mTargetTotalSpeed, c)),
                    new TelemetrySensor("Improve guidance",
                        c => c.Data.GuiData.GuiMsgBox.mImprove,
                        c => "" + c.Data.GuiData.GuiMsgBox.mImprove),
                }},

                // ---- Truck -------------------------------------------------
                new TelemetrySection { Title = "Truck", Icon = "🚛", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Steering torque FFB", c => c.Data.mFFBValue,
                        c => Conv.GetConvertedValue("mFFBValue", c.Data.mFFBValue, 2) + " Nm"),
                    new TelemetrySensor("Hauler kits installed", c => c.Data.mTruckLogisticsSeriesDetected,
                        c => "" + c.Data.mTruckLogisticsSeriesDetected),
                    new TelemetrySensor("Hauler state", c => c.Data.mTruckLogisticsMode,
                        c => !c.Data.WasDetected("TruckMode") ? Empty : "" + c.Data.mTruckLogisticsMode,
                        valid: d => d.WasDetected("TruckMode")),
                    new TelemetrySensor("Cruise speed change active", c => c.Data.mCruiseSpeedChangerActive,
                        c => "" + c.Data.mCruiseSpeedChangerActive),
                    new TelemetrySensor("Maximum speed", c => c.Data.mTruckMaximumSpeed,
                        c => Speed(c.Data.mTruckMaximumSpeed, c)),
                    new TelemetrySensor("Cruise control", c => c.Data.mTruckLogisticsCruiseActive,
                        c => "" + c.Data.mTruckLogisticsCruiseActive),
                    new TelemetrySensor("Hauler effect", c => c.Data.mTruckLogisticsEffect,
                        c => !c.Data.WasDetected("TruckEffect") ? Empty : "" + c.Data.mTruckLogisticsEffect,
                        valid: d => d.WasDetected("TruckEffect")),
                    new TelemetrySensor("CO2 reduction Hauler", c => c.Data["mTruckLogisticsCo2PerKmReduction"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsCo2PerKmReduction") ? "---"
                            : Conv.GetConvertedValue("mTruckLogisticsCo2PerKmReduction", (double)c.Data.mTruckLogisticsCo2PerKmReduction, 2) + " gCO2/km",
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsCo2PerKmReduction")),
                    new TelemetrySensor("Hauler speed change duration", c => c.Data["mTruckLogisticsSpeedChangeDurationSec"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsSpeedChangeDurationSec") ? "---"
                            : (int)(double)c.Data.mTruckLogisticsSpeedChangeDurationSec + " s",
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsSpeedChangeDurationSec")),
                    new TelemetrySensor("Hauler duration remaining", c => c.Data["mTruckLogisticsEffectDurationRemainingSec"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsEffectDurationRemainingSec") ? "---"
                            : (int)(double)c.Data.mTruckLogisticsEffectDurationRemainingSec + " s",
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsEffectDurationRemainingSec")),
                    new TelemetrySensor("Hauler delivery bonus", c => c.Data["mTruckLogisticsCompletionBonus"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsCompletionBonus") ? "---"
                            : ((double)c.Data.mTruckLogisticsCompletionBonus * 100.0).ToString("+0.00;-0.00", System.Globalization.CultureInfo.InvariantCulture) + " %",
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsCompletionBonus")),
                    new TelemetrySensor("Hauler time bonus", c => c.Data["mTruckLogisticsTimeBonus"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsTimeBonus") ? "---"
                            : ((double)c.Data.mTruckLogisticsTimeBonus * 100.0).ToString("+0.00;-0.00", System.Globalization.CultureInfo.InvariantCulture) + " %",
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsTimeBonus")),
                    new TelemetrySensor("Hauler fuel bonus", c => c.Data["mTruckLogisticsFuelBonus"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsFuelBonus") ? "---"
                            : ((double)c.Data.mTruckLogisticsFuelBonus * 100.0).ToString("+0.00;-0.00", System.Globalization.CultureInfo.InvariantCulture) + " %",
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsFuelBonus")),
                    new TelemetrySensor("Hauler data rate", c => c.Data["mTruckLogisticsMessageFrequency"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsMessageFrequency") ? "---"
                            : ((double)c.Data.mTruckLogisticsMessageFrequency).ToString("0.0"),
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsMessageFrequency")),
                    new TelemetrySensor("Hauler cruise refusals", c => c.Data["mTruckLogisticsCruiseRefusals"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsCruiseRefusals") ? "---"
                            : ((double)(long)c.Data.mTruckLogisticsCruiseRefusals).ToString("0"),
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsCruiseRefusals")),
                    new TelemetrySensor("Hauler cruise overrides", c => c.Data["mTruckLogisticsCruiseOverrides"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsCruiseOverrides") ? "---"
                            : ((double)(long)c.Data.mTruckLogisticsCruiseOverrides).ToString("0"),
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsCruiseOverrides")),
                    new TelemetrySensor("Hauler speed changes", c => c.Data["mTruckLogisticsSpeedChanges"],
                        c => !c.Data.IsEnhanced("TruckUIData", "mTruckLogisticsSpeedChanges") ? "---"
                            : ((double)(long)c.Data.mTruckLogisticsSpeedChanges).ToString("0"),
                        valid: d => d.IsEnhanced("TruckUIData", "mTruckLogisticsSpeedChanges")),
                }},

                // ---- DRS & iRacing -----------------------------------------
                new TelemetrySection { Title = "DRS & iRacing", Icon = "📡", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("DRS status", c => c.Data["mDRSState"],
                        c => !c.Data.IsEnhanced("DRSSpecialFeatures", "mDRSState") ? "---"
                            : "" + c.Data.mDRSState,
                        valid: d => d.IsEnhanced("DRSSpecialFeatures", "mDRSState")),
                    new TelemetrySensor("DRS activation level", c => c.Data["mDRSLevelActivation"],
                        c => !c.Data.IsEnhanced("DRSSpecialFeatures", "mDRSLevelActivation") ? "---"
                            : "" + c.Data.mDRSLevelActivation,
                        valid: d => d.IsEnhanced("DRSSpecialFeatures", "mDRSLevelActivation")),
                    new TelemetrySensor("DRS mode", c => c.Data["mIsOvertakingModeActive"],
                        c => !c.Data.IsEnhanced("DRSSpecialFeatures", "mIsOvertakingModeActive") ? "---"
                            : "" + c.Data.mIsOvertakingModeActive,
                        valid: d => d.IsEnhanced("DRSSpecialFeatures", "mIsOvertakingModeActive")),
                    new TelemetrySensor("Gap in car ahead", c => c.Data.mPlayerCarAndCarInFront,
                        c => Gap(c.Data.mPlayerCarAndCarInFront, c.Data.mPlayerLapsAndAhdLaps),
                        valid: d => d.IsEnhanced("mPlayerCarAndCarInFront", null)),
                    new TelemetrySensor("DRS count available", c => c.Data["mDRSCountAvailable"],
                        c => !c.Data.IsEnhanced("DRSSpecialFeatures", "mDRSCountAvailable") ? "---"
                            : "" + c.Data.mDRSCountAvailable,
                        valid: d => d.IsEnhanced("DRSSpecialFeatures", "mDRSCountAvailable")),
                    new TelemetrySensor("iRacing drives remaining", c => c.Data["mIRacingStat"],
                        c => !c.Data.IsEnhanced("iRacingData", "mIRacingStat") || c.Data.mIRacingStat[0] == 255 ? Empty
                            : "" + c.Data.mIRacingStat[0],
                        valid: d => d.IsEnhanced("iRacingData", "mIRacingStat")),
                    new TelemetrySensor("iRacing incidents", c => c.Data["mIRacingStat"],
                        c => !c.Data.IsEnhanced("iRacingData", "mIRacingStat") || c.Data.mIRacingStat[0] == 255 ? Empty
                            : "" + c.Data.mIRacingStat[1],
                        valid: d => d.IsEnhanced("iRacingData", "mIRacingStat")),
                    new TelemetrySensor("iRacing maximum", c => c.Data["mIRacingStat"],
                        c => !c.Data.IsEnhanced("iRacingData", "mIRacingStat") || c.Data.mIRacingStat[0] == 255 ? Empty
                            : "" + c.Data.mIRacingStat[2],
                        valid: d => d.IsEnhanced("iRacingData", "mIRacingStat")),
                    new TelemetrySensor("iRacing incident points", c => c.Data["mIRacingStat"],
                        c => !c.Data.IsEnhanced("iRacingData", "mIRacingStat") || c.Data.mIRacingStat[0] == 255 ? Empty
                            : "" + c.Data.mIRacingStat[3],
                        valid: d => d.IsEnhanced("iRacingData", "mIRacingStat")),
                }},


                // ---- Tyres -------------------------------------------------
                Tyre("Front left tyre", d => d.mTyreTemp, c => c.Data.mPressIL, c => c.Data.mTyreTempKFLIRT, c => c.Data.mTyreWearFL),
                Tyre("Front right tyre", d => d.mTyreTempFR, c => c.Data.mPressIR, c => c.Data.mTyreTempKFRIRT, c => c.Data.mTyreWearFR),
                Tyre("Rear left tyre", d => d.mTyreTempRL, c => c.Data.mPressRL, c => c.Data.mTyreTempKRLIRT, c => c.Data.mTyreWearRL),
                Tyre("Rear right tyre", d => d.mTyreTempRR, c => c.Data.mPressRR, c => c.Data.mTyreTempKRRIRT, c => c.Data.mTyreWearRR),

                // ---- Status & Flags ----------------------------------------
                new TelemetrySection { Title = "Status & Flags", Icon = "🚩", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Red Flag", c => c.Data.mRedFlag ? 1 : 0, c => c.Data.mRedFlag ? "On" : "Off"),
                    new TelemetrySensor("Blue Flag", c => c.Data.mBlueFlag ? 1 : 0, c => c.Data.mBlueFlag ? "On" : "Off"),
                    new TelemetrySensor("Yellow Flag", c => c.Data.mYellowFlag ? 1 : 0, c => c.Data.mYellowFlag ? "On" : "Off"),
                    new TelemetrySensor("Black Flag", c => c.Data.mBlackFlag ? 1 : 0, c => c.Data.mBlackFlag ? "On" : "Off"),
                }},
                new TelemetrySection { Title = "Status", Icon = "🚥", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Status light 1",
                        c => c.Data.mInGarage ? 1 : 0,
                        c => c.Data.mInGarage ? "On" : "Off",
                        valid: d => d.LS4LiveData == "LS4"),
                    new TelemetrySensor("Status light 2",
                        c => c.Data.mCutTrack ? 1 : 0,
                        c => c.Data.mCutTrack ? "On" : "Off",
                        valid: d => d.LS4LiveData == "LS4"),
                    new TelemetrySensor("Status light 3",
                        c => c.Data.mOffTrack ? 1 : 0,
                        c => c.Data.mOffTrack ? "On" : "Off",
                        valid: d => d.LS4LiveData == "LS4"),
                    new TelemetrySensor("Status light 4",
                        c => c.Data.mInPit ? 1 : 0,
                        c => c.Data.mInPit ? "On" : "Off",
                        valid: d => d.LS4LiveData == "LS4"),
                }},

                // ---- DRS ---------------------------------------------------
                new TelemetrySection { Title = "DRS", Icon = "⚡", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("REPORTED State", c => c.Data["DRS_Reported_Status"],
                        c => "" + c.Data.DRS_Reported_Status,
                        valid: d => d.IsEnhanced("DRSData", "DRS_Reported_Status")),
                    new TelemetrySensor("CURRENT State", c => c.Data["DRS_CurrentState"],
                        c => "" + c.Data.DRS_CurrentState,
                        valid: d => d.IsEnhanced("DRSData", "DRS_CurrentState")),
                    new TelemetrySensor("REMAINING ACTIVATIONS",
                        c => c.Data["DRS_RemainingActivationsInRace_Status"],
                        c => !c.Data.IsEnhanced("DRSData", "DRS_RemainingActivationsInRace_Status") ? Empty
                            : "" + c.Data.DRS_RemainingActivationsInRace_Status,
                        valid: d => d.IsEnhanced("DRSData", "DRS_RemainingActivationsInRace_Status")),
                    new TelemetrySensor("IS AVAILABLE",
                        c => c.Data["DRS_IsAvailableForUse"],
                        c => !c.Data.IsEnhanced("DRSData", "DRS_IsAvailableForUse") || c.Data.DRS_IsAvailableForUse < 0 ? Empty
                            : c.Data.DRS_IsAvailableForUse == 0 ? "OFF"
                            : c.Data.DRS_IsAvailableForUse == 1 ? "ON"
                            : c.Data.DRS_IsAvailableForUse == 2 ? "USED" : "ON",
                        valid: d => d.IsEnhanced("DRSData", "DRS_IsAvailableForUse")),
                    new TelemetrySensor("TEMPERATURE",
                        c => c.Data["TCRTelemetryStatus"],
                        c => !c.Data.IsEnhanced("TCRTelemetryStatus", null) || c.Data.TCRTelemetryStatus < 0 ? Empty
                            : (c.Data.TCRTelemetryStatus == 1 ? "Normal" : "High"),
                        valid: d => d.IsEnhanced("TCRTelemetryStatus", null)),
                    new TelemetrySensor("WET",
                        c => c.Data["TCRwetTrackStatus"],
                        c => !c.Data.IsEnhanced("TCRwetTrackStatus", null) || c.Data.TCRwetTrackStatus < 0 ? Empty
                            : (c.Data.TCRwetTrackStatus == 1 ? "Normal" : "Wet"),
                        valid: d => d.IsEnhanced("TCRwetTrackStatus", null)),
                    new TelemetrySensor("SELECTED DRIVED STYLE",
                        c => c.Data["TCRdriverSelectedStyleStatus"],
                        c => !c.Data.IsEnhanced("TCRdriverSelectedStyleStatus", null) || c.Data.TCRdriverSelectedStyleStatus < 0 ? Empty
                            : (c.Data.TCRdriverSelectedStyleStatus == 1 ? "Normal"
                                : c.Data.TCRdriverSelectedStyleStatus == 0 ? "Complete"
                                : c.Data.TCRdriverSelectedStyleStatus == 2 ? "Economical"
                                : c.Data.TCRdriverSelectedStyleStatus == -1 ? Empty
                                : "" + c.Data.TCRdriverSelectedStyleStatus),
                        valid: d => d.IsEnhanced("TCRdriverSelectedStyleStatus", null)),
                    new TelemetrySensor("CURRENT STYLE",
                        c => c.Data["TCRenvironmentalStyleStatus"],
                        c => !c.Data.IsEnhanced("TCRenvironmentalStyleStatus", null) || c.Data.TCRenvironmentalStyleStatus < 0 ? Empty
                            : (c.Data.TCRenvironmentalStyleStatus == 1 ? "Normal"
                                : c.Data.TCRenvironmentalStyleStatus == 0 ? "Complete"
                                : c.Data.TCRenvironmentalStyleStatus == 2 ? "Economical"
                                : c.Data.TCRenvironmentalStyleStatus == -1 ? Empty
                                : "" + c.Data.TCRenvironmentalStyleStatus),
                        valid: d => d.IsEnhanced("TCRenvironmentalStyleStatus", null)),
                }},

                // ---- X-Sim -------------------------------------------------
                new TelemetrySection { Title = "X-Sim 5-8", Icon = "∿", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("X-Sim axis 5",
                        c => c.Data.mXSimFilterOut[4],
                        c => "" + c.Data.mXSimFilterOut[4],
                        valid: d => d.mXSimFilterOut != null && d.mXSimFilterOut.Length >= 5),
                    new TelemetrySensor("X-Sim axis 6",
                        c => c.Data.mXSimFilterOut[5],
                        c => "" + c.Data.mXSimFilterOut[5],
                        valid: d => d.mXSimFilterOut != null && d.mXSimFilterOut.Length >= 6),
                    new TelemetrySensor("X-Sim axis 7",
                        c => c.Data.mXSimFilterOut[6],
                        c => "" + c.Data.mXSimFilterOut[6],
                        valid: d => d.mXSimFilterOut != null && d.mXSimFilterOut.Length >= 7),
                    new TelemetrySensor("X-Sim axis 8",
                        c => c.Data.mXSimFilterOut[7],
                        c => "" + c.Data.mXSimFilterOut[7],
                        valid: d => d.mXSimFilterOut != null && d.mXSimFilterOut.Length >= 8),
                    new TelemetrySensor("X-Sim axis 1 JUDDER setting",
                        c => c.Data["mXSimSittAxisLeftJudderSetting"],
                        c => "" + c.Data["mXSimSittAxisLeftJudderSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisLeftJudderSetting", null)),
                    new TelemetrySensor("X-Sim axis 1 PULSE setting",
                        c => c.Data["mXSimSittAxisLeftPulseSetting"],
                        c => "" + c.Data["mXSimSittAxisLeftPulseSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisLeftPulseSetting", null)),
                    new TelemetrySensor("X-Sim axis 2 JUDDER setting",
                        c => c.Data["mXSimSittAxisRightJudderSetting"],
                        c => "" + c.Data["mXSimSittAxisRightJudderSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisRightJudderSetting", null)),
                    new TelemetrySensor("X-Sim axis 2 PULSE setting",
                        c => c.Data["mXSimSittAxisRightPulseSetting"],
                        c => "" + c.Data["mXSimSittAxisRightPulseSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisRightPulseSetting", null)),
                    new TelemetrySensor("X-Sim axis 3 JUDDER setting",
                        c => c.Data["mXSimSittAxisFrontJudderSetting"],
                        c => "" + c.Data["mXSimSittAxisFrontJudderSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisFrontJudderSetting", null)),
                    new TelemetrySensor("X-Sim axis 3 PULSE setting",
                        c => c.Data["mXSimSittAxisFrontPulseSetting"],
                        c => "" + c.Data["mXSimSittAxisFrontPulseSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisFrontPulseSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 JUDDER setting",
                        c => c.Data["mXSimSittAxisChairRollJudderSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollJudderSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollJudderSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 PULSE setting",
                        c => c.Data["mXSimSittAxisChairRollPulseSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollPulseSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollPulseSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 JUDDER setting",
                        c => c.Data["mXSimSittAxisChairPitchJudderSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchJudderSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchJudderSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 PULSE setting",
                        c => c.Data["mXSimSittAxisChairPitchPulseSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchPulseSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchPulseSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 JUDDER setting",
                        c => c.Data["mXSimSittAxisChairHeaveJudderSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeaveJudderSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeaveJudderSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 PULSE setting",
                        c => c.Data["mXSimSittAxisChairHeavePulseSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeavePulseSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeavePulseSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 TILT setting",
                        c => c.Data["mXSimSittAxisChairRollTiltSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollTiltSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollTiltSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 TILT setting",
                        c => c.Data["mXSimSittAxisChairPitchTiltSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchTiltSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchTiltSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 TILT setting",
                        c => c.Data["mXSimSittAxisChairHeaveTiltSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeaveTiltSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeaveTiltSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 FILTER setting",
                        c => c.Data["mXSimSittAxisChairRollFilterSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollFilterSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollFilterSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 FILTER setting",
                        c => c.Data["mXSimSittAxisChairPitchFilterSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchFilterSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchFilterSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 FILTER setting",
                        c => c.Data["mXSimSittAxisChairHeaveFilterSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeaveFilterSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeaveFilterSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 OFFSET setting",
                        c => c.Data["mXSimSittAxisChairRollOffsetSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollOffsetSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollOffsetSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 OFFSET setting",
                        c => c.Data["mXSimSittAxisChairPitchOffsetSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchOffsetSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchOffsetSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 OFFSET setting",
                        c => c.Data["mXSimSittAxisChairHeaveOffsetSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeaveOffsetSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeaveOffsetSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 COMBINED setting",
                        c => c.Data["mXSimSittAxisChairRollCombinedSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollCombinedSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollCombinedSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 COMBINED setting",
                        c => c.Data["mXSimSittAxisChairPitchCombinedSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchCombinedSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchCombinedSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 COMBINED setting",
                        c => c.Data["mXSimSittAxisChairHeaveCombinedSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeaveCombinedSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeaveCombinedSetting", null)),
                    new TelemetrySensor("X-Sim axis 6 OUT setting",
                        c => c.Data["mXSimSittAxisChairRollOutSetting"],
                        c => "" + c.Data["mXSimSittAxisChairRollOutSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairRollOutSetting", null)),
                    new TelemetrySensor("X-Sim axis 7 OUT setting",
                        c => c.Data["mXSimSittAxisChairPitchOutSetting"],
                        c => "" + c.Data["mXSimSittAxisChairPitchOutSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairPitchOutSetting", null)),
                    new TelemetrySensor("X-Sim axis 8 OUT setting",
                        c => c.Data["mXSimSittAxisChairHeaveOutSetting"],
                        c => "" + c.Data["mXSimSittAxisChairHeaveOutSetting"],
                        valid: d => d.IsEnhanced("mXSimSittAxisChairHeaveOutSetting", null)),
                }},

                // ---- Motion ------------------------------------------------
                new TelemetrySection { Title = "Motion edge axes",
                                       Icon = "∿", Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Motion seat X front",
                        c => c.Data.mMotionSeatX,
                        c => Conv.GetConvertedValue("mMotionSeatX", (double)c.Data.mMotionSeatX, 3) + " m",
                        valid: d => d.mMotionSeatX != null),
                    new TelemetrySensor("Motion seat Y left/right",
                        c => c.Data.mMotionSeatY,
                        c => Conv.GetConvertedValue("mMotionSeatY", (double)c.Data.mMotionSeatY, 3) + " m",
                        valid: d => d.mMotionSeatY != null),
                    new TelemetrySensor("Motion seat Z up/down",
                        c => c.Data.mMotionSeatZ,
                        c => Conv.GetConvertedValue("mMotionSeatZ", (double)c.Data.mMotionSeatZ, 3) + " m",
                        valid: d => d.mMotionSeatZ != null),
                    new TelemetrySensor("Motion seat roll",
                        c => c.Data.mMotionSeatRoll,
                        c => Conv.GetConvertedValue("mMotionSeatRoll", (double)c.Data.mMotionSeatRoll, 2) + " °",
                        valid: d => d.mMotionSeatRoll != null),
                    new TelemetrySensor("Motion seat pitch",
                        c => c.Data.mMotionSeatPitch,
                        c => Conv.GetConvertedValue("mMotionSeatPitch", (double)c.Data.mMotionSeatPitch, 2) + " °",
                        valid: d => d.mMotionSeatPitch != null),
                    new TelemetrySensor("Motion seat yaw turn left/right",
                        c => c.Data.mMotionSeatYaw,
                        c => Conv.GetConvertedValue("mMotionSeatYaw", (double)c.Data.mMotionSeatYaw, 2) + " °",
                        valid: d => d.mMotionSeatYaw != null),
                    new TelemetrySensor("Motion main-axis grade",
                        c => c.Data.mMotionMainAxisGrade,
                        c => Conv.GetConvertedValue("mMotionMainAxisGrade",
                            (double)c.Data["mMotionMainAxisGrade"], 2) + " %"),
                    new TelemetrySensor("Motion main-axis bank angle",
                        c => c.Data.mMotionMainAxisBankAngle,
                        c => Conv.GetConvertedValue("mMotionMainAxisBankAngle",
                            (double)c.Data["mMotionMainAxisBankAngle"], 2) + " °"),
                    new TelemetrySensor("Motion main-axis load",
                        c => c.Data.mMotionMainAxisLoad,
                        c => "" + c.Data["mMotionMainAxisLoad"]),
                    new TelemetrySensor("Motion force heading",
                        c => c.Data.mMotionForceHeading,
                        c => Conv.GetConvertedValue("mMotionForceHeading",
                            (double)c.Data["mMotionForceHeading"], 2) + " °"),
                    new TelemetrySensor("Motion lateral vibration FL", "sineSway1", 0),
                    new TelemetrySensor("Motion lateral vibration FR", "sineSway2", 0),
                    new TelemetrySensor("Motion lateral vibration RL", "sineSway3", 0),
                    new TelemetrySensor("Motion lateral vibration RR", "sineSway4", 0),
                    new TelemetrySensor("Motion longitudinal vibration FL", "sineSurge1", 0),
                    new TelemetrySensor("Motion longitudinal vibration FR", "sineSurge2", 0),
                    new TelemetrySensor("Motion longitudinal vibration RL", "sineSurge3", 0),
                    new TelemetrySensor("Motion longitudinal vibration RR", "sineSurge4", 0),
                    new TelemetrySensor("Motion vertical vibration FL", "sineHeave1", 0),
                    new TelemetrySensor("Motion vertical vibration FR", "sineHeave2", 0),
                    new TelemetrySensor("Motion vertical vibration RL", "sineHeave3", 0),
                    new TelemetrySensor("Motion vertical vibration RR", "sineHeave4", 0),
                    new TelemetrySensor("Motion lateral G smooth", c => c.Data.mGLateralGSmooth,
                        c => !c.Data.IsEnhanced("mGLateralGSmooth", null) ? "---" : Conv.GetConvertedValue("mGLateralGSmooth", (float)c.Data["mGLateralGSmooth"], 3) + " G",
                        valid: d => d.IsEnhanced("mGLateralGSmooth", null)),
                    new TelemetrySensor("Motion longitudinal G smooth", c => c.Data.mGLongitudinalGSmooth,
                        c => !c.Data.IsEnhanced("mGLongitudinalGSmooth", null) ? "---" : Conv.GetConvertedValue("mGLongitudinalGSmooth", (float)c.Data["mGLongitudinalGSmooth"], 3) + " G",
                        valid: d => d.IsEnhanced("mGLongitudinalGSmooth", null)),
                    new TelemetrySensor("Motion torque", c => c.Data.mFFBValue,
                        c => Conv.GetConvertedValue("mFFBValue", (double)c.Data.mFFBValue, 3) + " Nm",
                        valid: d => d.mFFBValue != null),
                    new TelemetrySensor("Motion control configuration check",
                        c => c.Data.mMotionCheckSum,
                        c => "" + c.Data["mMotionCheckSum"]),
                    new TelemetrySensor("Motion expected axis count",
                        c => c.Data.mMotionActivatedAxis,
                        c => "" + c.Data["mMotionActivatedAxis"]),
                    new TelemetrySensor("Motion axis presence bits",
                        c => c.Data.mMotionAvailableAxisBits,
                        c => "" + c.Data["mMotionAvailableAxisBits"]),
                    new TelemetrySensor("Motion path changed", c => c.Data.mMotionPathChanged ? 1 : 0,
                        c => c.Data.mMotionPathChanged ? "On" : "Off"),
                    new TelemetrySensor("Motion output changed", c => c.Data.mMotionAndFfbChanged ? 1 : 0,
                        c => c.Data.mMotionAndFfbChanged ? "On" : "Off"),
                    new TelemetrySensor("Motion packet sequence", c => c.Data.mMotionPacketSequence,
                        c => !c.Data.IsEnhanced("mMotionPacketSequence", null) ? "---"
                            : "" + c.Data.mMotionPacketSequence),
                    new TelemetrySensor("Motion telemetry attempts",
                        c => c.Data.mMotionLightAttemptCounter,
                        c => "" + c.Data["mMotionLightAttemptCounter"]),
                    new TelemetrySensor("Motion update time",
                        c => c.Data.mMotionTelemetryUpdateTime,
                        c => Conv.GetConvertedValue("mMotionTelemetryUpdateTime",
                            (double)c.Data["mMotionTelemetryUpdateTime"], 0) + " s"),
                }},
            };
        }


        /// <summary>Eine Reifen-Gruppe mit Temperaturen, Reifendruck,
        /// Bremsentemperatur und Verschleiß. Die Quelltemperaturen
        /// liegen in Kelvin; die Anzeige folgt den Benutzereinstellungen.</summary>
        private static TelemetrySection Tyre(string title,
            Func<SharedBririRoData, float[]> temps,
            Func<TelemetryContext, double> pressureKpa,
            Func<TelemetryContext, double> brakeTempK,
            Func<TelemetryContext, double> wear)
        {
            // Every tyre gets the same nine sensors, and the delegates run on each read, not once
            // here. The six temperatures are slots 0 to 5 of the array that temps returns.
            // Pressure arrives in kPa and is divided by 100 first, so 250 kPa is passed on as 2.5.
            // The wear text replaces every '.' with ',' after formatting. Unlike the other
            // sections, no Icon is set here.
            return new TelemetrySection
            {
                Title = title,
                Sensors = new List<TelemetrySensor>
                {
                    new TelemetrySensor("Left inside temperature",
                        c => TyreTemp(temps(c.Data), 0),
                        c => TempK(TyreTemp(temps(c.Data), 0), c)),
                    new TelemetrySensor("Left middle temperature",
                        c => TyreTemp(temps(c.Data), 1),
                        c => TempK(TyreTemp(temps(c.Data), 1), c)),
                    new TelemetrySensor("Left outside temperature",
                        c => TyreTemp(temps(c.Data), 2),
                        c => TempK(TyreTemp(temps(c.Data), 2), c)),
                    new TelemetrySensor("Right inside temperature",
                        c => TyreTemp(temps(c.Data), 3),
                        c => TempK(TyreTemp(temps(c.Data), 3), c)),
                    new TelemetrySensor("Right middle temperature",
                        c => TyreTemp(temps(c.Data), 4),
                        c => TempK(TyreTemp(temps(c.Data), 4), c)),
                    new TelemetrySensor("Right outside temperature",
                        c => TyreTemp(temps(c.Data), 5),
                        c => TempK(TyreTemp(temps(c.Data), 5), c)),
                    new TelemetrySensor("Tyre pressure",
                        c => pressureKpa(c),
                        c => PressBar(pressureKpa(c) / 100, c)),
                    new TelemetrySensor("Brake temperature",
                        c => brakeTempK(c),
                        c => TempK(brakeTempK(c), c)),
                    new TelemetrySensor("Wear",
                        c => wear(c),
                        c => Num(wear(c), 2).Replace('.', ',') + " %"),
                }
            };
        }

        /// <summary>Zahl mit fester Anzahl Nachkommastellen.</summary>
        public static string Num(double v, int decimals)
        {
            // This passes a single space as the unit. The wear text in the tyre section appends
            // its own " %" and then swaps '.' for ','.
            return Conv.ConvertValue(v, " ", decimals);
        }

        /// <summary>
        /// Returns one slot of a per-tyre temperature array, widened from float to double. The Tyre
        /// factory calls this with indices 0 to 5 only, once for each of the six surface
        /// temperature sensors, and each raw read and each text read calls it separately. For
        /// example, an array of three elements serves the inside, middle and outside temperatures
        /// of the left side from slots 0 to 2. The three right-side sensors, at slots 3 to 5, then
        /// receive 0.
        /// </summary>
        public static double TyreTemp(float[] temps, int index)
        {
            // A null or too-short array gives 0 instead of an exception. That 0 then goes to TempK
            // like any real reading, so the display still shows a converted number, not a
            // placeholder.
            return temps != null && temps.Length > index ? temps[index] : 0;
        }

        /// <summary>
        /// Every Kelvin reading in this class goes through the tyre-temperature conversion key,
        /// including track, air and brake temperatures. They therefore share its unit rule and its
        /// handling of the metric flag.
        /// </summary>
        public static string TempK(double kelvin, TelemetryContext c)
        {
            // The metric flag comes from the context passed to each read rather than from any
            // stored setting. A change of unit preference therefore shows on the next evaluation
            // without Build being called again. The Kelvin value is handed to the converter
            // unchanged. All unit choice, scaling and rounding happen inside GetConvertedValue
            // under the mTyreTemp key, and this method adds no suffix of its own. The track and
            // air temperature sensors and each tyre's brake temperature reach it with their raw
            // field values.
            return Conv.GetConvertedValue(c.UseMetric, "mTyreTemp", kelvin);
        }

        /// <summary>
        /// Celsius inputs use the coolant key instead. Passing a Kelvin value here, or a Celsius
        /// value to TempK, would apply the other key's rule.
        /// </summary>
        public static string TempC(double celsius, TelemetryContext c)
        {
            // This has the same shape as TempK, with the flag taken from the context and the value
            // passed unchanged, but it uses the coolant conversion key. The caller must already
            // hold a Celsius reading, because no offset is applied on this side. With this method,
            // switching between TempK and TempC for a given field changes only which key's rule
            // the converter applies. The number itself arrives unmodified either way.
            return Conv.GetConvertedValue(c.UseMetric, "mCoolantTemp", celsius);
        }

        /// <summary>
        /// The value must already be in bar, not kPa; the tyre section divides by 100 before
        /// calling.
        /// </summary>
        public static string PressBar(double bar, TelemetryContext c)
        {
            // No scaling happens in this method. The converter receives the bar value as given,
            // together with the metric flag, and applies the TyrePress key's rule to pick the unit
            // and the format. Each tyre's pressure sensor keeps its raw value in kPa, because its
            // raw delegate returns pressureKpa directly. Only the text path goes through the
            // division and then through this method. The raw number and the displayed number of
            // that sensor are therefore in different units.
            return Conv.GetConvertedValue(c.UseMetric, "TyrePress", bar);
        }

        /// <summary>
        /// The value must be in litres. The fuel minimum, maximum and low readings all share the
        /// fuel-level key.
        /// </summary>
        public static string Volume(double litres, TelemetryContext c)
        {
            // The fuel minimum, maximum and low sensors in the Vehicle section pass their raw
            // fields straight here, so those fields are read as litres. The metric flag decides
            // the displayed volume unit through the mFuelLevel rule in the converter. Any unit
            // suffix must come from the converter, because nothing is appended after this call.
            // The raw-value delegates of those three sensors return the same untouched litre
            // values.
            return Conv.GetConvertedValue(c.UseMetric, "mFuelLevel", litres);
        }

        /// <summary>
        /// The value must be in metres per second. Forward speed, truck maximum speed and target
        /// total speed all share this key, so a unit setting for one applies to all three.
        /// </summary>
        public static string Speed(double metresPerSecond, TelemetryContext c)
        {
            // The speed value is passed through unchanged under the mSpeedMS key, and the
            // context's metric flag selects the display unit. The forward-speed sensor feeds
            // mSpeedMS itself. The truck's maximum speed and the GUI message box's target total
            // speed are fed in the same way. Each of those fields is therefore read as metres per
            // second here, whatever unit the game stores it in. Their raw-value delegates return
            // the same unconverted numbers.
            return Conv.GetConvertedValue(c.UseMetric, "mSpeedMS", metresPerSecond);
        }

        /// <summary>
        /// The value must be in metres; only the distance-done sensor uses this.
        /// </summary>
        public static string Distance(double metres, TelemetryContext c)
        {
            // The distance value goes to the converter unchanged with the mCarDist key and the
            // context's metric flag. All choice of display unit and rounding belongs to that key's
            // rule. The raw-value delegate of the distance-done sensor returns the same field
            // without conversion. Code that reads the raw value therefore always gets metres,
            // whatever the display setting.
            return Conv.GetConvertedValue(c.UseMetric, "mCarDist", metres);
        }

        /// <summary>
        /// The gear number goes to the converter unchanged, with no unit and no decimals. No text
        /// for reverse or neutral is produced here.
        /// </summary>
        public static string GearText(int gear)
        {
            // Unlike Num, which passes a single space as the unit, this passes null and zero
            // decimals, and it passes no metric flag. Any negative or zero gear value the game
            // reports is formatted as a plain number, because nothing here maps it to a letter.
            // The raw-value delegate of the gear sensor returns the same integer. The raw and text
            // forms of the gear therefore always agree.
            return Conv.ConvertValue(gear, null, 0);
        }

        /// <summary>
        /// Builds the raw G value shared by the three acceleration sensors, which Build gates with
        /// the predicate mAccPresent == 1. This method does not check that flag itself. It computes
        /// a value from whatever the array holds, and only the predicate in Build records whether
        /// the game supplied acceleration. The result is not rounded. Rounding to two decimals
        /// happens only on the text path in AccText.
        /// </summary>
        private static double Acc(TelemetryContext c, int axis)
        {
            // The field is read once into a local, so the null check, the length check and the
            // index all act on the same array.
            float[] a = c.Data.mLocalAcceleration;
            // Dividing by 9.81 expresses m/s² as G; for example, 19.62 gives 2.0. A null array, or
            // an axis past its end, yields 0 instead of throwing. Build uses axis 0 for
            // longitudinal, 1 for lateral and 2 for vertical acceleration.
            return a != null && a.Length > axis ? a[axis] / 9.81 : 0;
        }

        /// <summary>
        /// The unit is fixed to G with two decimals, and no metric flag is passed, so this text
        /// does not go through a keyed unit rule the way TempK or Speed do. The text path does not
        /// test mAccPresent, unlike the sensors whose text delegates repeat their predicate and
        /// return a dash. For example, a raw value of 19.62 m/s² gives 2.0 from Acc, which is then
        /// formatted by the converter with the G unit.
        /// </summary>
        private static string AccText(TelemetryContext c, int axis)
        {
            // This calls Acc again instead of reusing the raw reading, so the text and the raw
            // value come from two separate reads of the array.
            return Conv.ConvertValue(Acc(c, axis), "G", 2);
        }

        /// <summary>
        /// A new DashHelper is created on every call, and this runs each time the damage or setting
        /// B text is read.
        /// </summary>
        private static string Message(byte[] bytes)
        {
            // The damage display state and the fuel setting bytes from the shared data go straight
            // to ReadString, and decoding them into text is left to DashHelper. Nothing here
            // checks for a null or empty array. What such input yields depends on ReadString. The
            // raw-value delegates of both sensors return the byte arrays themselves, not the
            // decoded text.
            return new DashHelper().ReadString(bytes);
        }

        /// <summary>Rundenzeit aus Sekunden als m:ss.mmm; 0 ergibt --:--.---.</summary>
        public static string LapTime(double seconds)
        {
            // Seconds are rounded to whole milliseconds before they are split. For example,
            // 83.4567 s becomes 83457 ms and prints as 1:23.457. Any value under 0.0005 s rounds
            // to 0 and is treated as missing.
            int ms = (int)Math.Round(seconds * 1000);
            // Zero and negative times both give the placeholder. The literal matches EmptyTime but
            // is written out separately, so changing that constant does not change what this
            // method returns.
            if (ms <= 0)
                return "--:--.---";
            // Whole seconds are taken from the rounded milliseconds, not from the input, so the
            // seconds and milliseconds parts always agree. For example, 59.9996 s rounds to 60000
            // ms and prints as 1:00.000.
            int s = ms / 1000;
            // Minutes are neither zero-padded nor carried into hours. For example, 3725.5 s gives
            // 3725500 ms, 3725 whole seconds, and prints as 62:05.500.
            return (s / 60) + ":" + (s % 60).ToString("00") + "." + (ms % 1000).ToString("000");
        }

        /// <summary>Positionsabstand: Sekunden bei Abstand, sonst ganze Runden.</summary>
        public static string Gap(double seconds, int laps)
        {
            // A gap larger than 0.0001 s in either direction is shown as time and keeps its sign.
            // In that case the lap count is ignored even when it is non-zero.
            if (Math.Abs(seconds) > 0.0001)
                return Conv.GetConvertedValue("mPlayerCarAndCarInFront", seconds, 2) + " s";
            // Laps are used only when the time gap is effectively zero. Both 1 and -1 take the
            // singular, so -1 prints "-1 Lap" and 3 prints "3 Laps".
            if (laps != 0)
                return laps + " " + (Math.Abs(laps) == 1 ? "Lap" : "Laps");
            // When both values are zero this returns two dashes, not the three-dash Empty text
            // used by the rest of this class.
            return "--";
        }
    }
}
