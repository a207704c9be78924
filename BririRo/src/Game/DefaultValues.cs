namespace BririRo.Game
{
    /// <summary>
    /// Defaults the game settings classes start from. The Codemasters titles send on 20777, as their plugins and
    /// forms state (hardware_settings_config.xml, GetIntValue("Port", 20777)). No plugin or form states a port for
    /// the other games, so they start at the same shared default port until the user sets the game's own.
    /// </summary>
    internal static class DefaultValues
    {
        public const int SharedPort = 20777;

        public const int Dirt2Port = SharedPort;
        public const int Dirt3Port = SharedPort;
        public const int Dirt4Port = SharedPort;
        public const int DirtRallyPort = SharedPort;
        public const int DirtRally2Port = SharedPort;
        public const int F12010Port = SharedPort;
        public const int F12011Port = SharedPort;
        public const int F12012Port = SharedPort;
        public const int F12013Port = SharedPort;
        public const int F12015Port = SharedPort;
        public const int F12016Port = SharedPort;
        public const int F12017Port = SharedPort;
        public const int F12018Port = SharedPort;
        public const int F12019Port = SharedPort;
        public const int F12020Port = SharedPort;
        public const int F12021Port = SharedPort;
        public const int F12022Port = SharedPort;
        public const int F12023Port = SharedPort;
        public const int F12024Port = SharedPort;
        public const int F12025Port = SharedPort;
        public const int GridPort = SharedPort;
        public const int Grid2Port = SharedPort;
        public const int GridAutosportPort = SharedPort;
        public const int Grid2019Port = SharedPort;

        public const int ForzaHorizon4Port = SharedPort;
        public const int ForzaHorizon5Port = SharedPort;
        public const int ForzaMotorsport7Port = SharedPort;
        public const int BeamNgDrivePort = SharedPort;
        public const int GliderSimPort = SharedPort;
        public const int KartKraftPort = SharedPort;
        public const int LfsPort = SharedPort;
        public const int MotoGp18Port = SharedPort;
        public const int NoLimits2Port = SharedPort;

        /// <summary>No patch is assumed until the user names one.</summary>
        public const byte NeedForSpeedShiftPatch = 0;
        public const byte NeedForSpeedShift2Patch = 0;
    }
}
