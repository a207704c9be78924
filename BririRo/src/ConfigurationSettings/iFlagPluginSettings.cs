/*
 * Holds the iFlag plugin's option values as one serializable object: switches for overlays, start
 * lights and pit-exit blue, pit speed and incident choices, gear indicator and shift-light
 * thresholds, and an RGB color for the gear indicator. Each property reads or writes its private
 * field directly with no checks. CreateDefault builds an instance with nothing set, so every
 * option starts at its type's default.
 */
using System;

namespace BririRo.ConfigurationSettings
{
    [Serializable]
    public class iFlagPluginSettings {
        private bool enabled;
        /// <summary>
        /// Unlike the byte brightness in SimScreenSettings2, this is an int, so its range is not
        /// bounded by type and negative values are accepted.
        /// </summary>
        private int brightness;
        private bool spotterOverlay;
        private bool closedPitsOverlay;
        private bool repairsOverlay;
        private bool showStartLights;
        private bool showPitExitBlue;
        private bool incidentOverlay;
        private bool pitSpeedLimit;
        /// <summary>
        /// These two are stored as given, and CreateDefault leaves them at their type's default
        /// value.
        /// </summary>
        private iFlagPitSpeedMap pitSpeedMap;
        private iFlagIncidentStyleMap incidentStyle;
        private bool gearIndicatorEnabled;
        private bool blinkGearIndicator;
        /// <summary>
        /// Rpm and RpmBelow are independent ints; nothing here keeps RpmBelow below Rpm or rejects
        /// negatives.
        /// </summary>
        private int rpm;
        private int rpmBelow;
        private bool blinkBelow;
        private bool shiftLightInGame;
        private bool shiftLightRpmPerc;
        /// <summary>
        /// Stored as a byte, so 0–255 is accepted; a value such as 150 is not capped at 100 here.
        /// </summary>
        private byte rpmPerc;
        private byte dontBlinkGear;
        /// <summary>
        /// The three channels together form the gear indicator color, each 0–255; a default
        /// instance holds 0, 0, 0.
        /// </summary>
        private byte gearIndicatorColorRed;
        private byte gearIndicatorColorGreen;
        private byte gearIndicatorColorBlue;

        public bool Enabled {
            get { return enabled; }
            set { enabled = value; }
        }

        public int Brightness {
            get { return brightness; }
            set { brightness = value; }
        }

        public bool SpotterOverlay {
            get { return spotterOverlay; }
            set { spotterOverlay = value; }
        }

        public bool ClosedPitsOverlay {
            get { return closedPitsOverlay; }
            set { closedPitsOverlay = value; }
        }

        public bool RepairsOverlay {
            get { return repairsOverlay; }
            set { repairsOverlay = value; }
        }

        public bool ShowStartLights {
            get { return showStartLights; }
            set { showStartLights = value; }
        }

        public bool ShowPitExitBlue {
            get { return showPitExitBlue; }
            set { showPitExitBlue = value; }
        }

        public bool IncidentOverlay {
            get { return incidentOverlay; }
            set { incidentOverlay = value; }
        }

        public bool PitSpeedLimit {
            get { return pitSpeedLimit; }
            set { pitSpeedLimit = value; }
        }

        public iFlagPitSpeedMap PitSpeedMap {
            get { return pitSpeedMap; }
            set { pitSpeedMap = value; }
        }

        public iFlagIncidentStyleMap IncidentStyle {
            get { return incidentStyle; }
            set { incidentStyle = value; }
        }

        public bool GearIndicatorEnabled {
            get { return gearIndicatorEnabled; }
            set { gearIndicatorEnabled = value; }
        }

        public bool BlinkGearIndicator {
            get { return blinkGearIndicator; }
            set { blinkGearIndicator = value; }
        }

        public int Rpm {
            get { return rpm; }
            set { rpm = value; }
        }

        public int RpmBelow {
            get { return rpmBelow; }
            set { rpmBelow = value; }
        }

        public bool BlinkBelow {
            get { return blinkBelow; }
            set { blinkBelow = value; }
        }

        public bool ShiftLightInGame {
            get { return shiftLightInGame; }
            set { shiftLightInGame = value; }
        }

        public bool ShiftLightRpmPerc {
            get { return shiftLightRpmPerc; }
            set { shiftLightRpmPerc = value; }
        }

        public byte RpmPerc {
            get { return rpmPerc; }
            set { rpmPerc = value; }
        }

        public byte DontBlinkGear {
            get { return dontBlinkGear; }
            set { dontBlinkGear = value; }
        }

        public byte GearIndicatorColorRed {
            get { return gearIndicatorColorRed; }
            set { gearIndicatorColorRed = value; }
        }

        public byte GearIndicatorColorGreen {
            get { return gearIndicatorColorGreen; }
            set { gearIndicatorColorGreen = value; }
        }

        public byte GearIndicatorColorBlue {
            get { return gearIndicatorColorBlue; }
            set { gearIndicatorColorBlue = value; }
        }

        /// <summary>
        /// Visible only inside this assembly. The constructor sets no field, so the result has
        /// every bool false (including Enabled), every number zero and the two map-typed options at
        /// their defaults; callers that want other starting values must set them afterwards.
        /// </summary>
        internal static iFlagPluginSettings CreateDefault() {
            iFlagPluginSettings settings = new iFlagPluginSettings();
            return settings;
        }
    }
}
