// Stands in for the licence server client (namespace LicenseHelper) that the main window's licence and
// update checks call. No licence server can be reached here, so every check refuses: no temporary
// licence, no valid stored licence, no default licence retrieved, and no newer version found.
using System.Reflection;

namespace LicenseHelper
{
    public static class ApplicationCheck
    {
        /// <summary>
        /// The version of the running program, e.g. "V2.0.0.0".
        /// </summary>
        public static string FullBuildName
        {
            get { return "V" + (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version; }
        }

        /// <summary>
        /// Refuses: there is no licence server to grant a temporary licence.
        /// </summary>
        public static bool TryGetTempLincense(out string license, out string message)
        {
            license = null;
            message = "No licence server is reachable.";
            return false;
        }

        /// <summary>
        /// Finds no newer version: there is no update server to ask.
        /// </summary>
        public static bool TryGetNewVersion(out string version)
        {
            version = null;
            return false;
        }
    }

    public static class LicenseChecker
    {
        /// <summary>
        /// No licence is ever stored here, so none is valid.
        /// </summary>
        public static bool Validate()
        {
            return false;
        }

        /// <summary>
        /// Would fetch the default licence from the server; none can be fetched here, so nothing is stored.
        /// </summary>
        public static void RetrivelDefaultLicense(bool force)
        {
        }
    }
}
