namespace Utility
{
    /// <summary>
    /// The settings a panel hands a gauge on its command line (see StartUp.parseCommandLine), with
    /// the values a gauge started on its own uses.
    /// </summary>
    public static class InstrumentSettings
    {
        public static string panelName = "";
        public static string instrumentNumber = "";
        public static bool lockInstrument = false;
        public static bool showBezel = true;
        public static string instrumentLighting = "";
        public static bool enableNightMode = true;
        public static int valueReadInterval = 100;
        public static int defaultStepping = 10;
        public static string interfaceIPAddress = "127.0.0.1";
        public static int interfacePortNumber = 49000;

        /// <summary>
        /// Nothing sets this: an unlicensed gauge hides itself after ten minutes.
        /// </summary>
        public static readonly bool instrumentLicensed = false;
    }
}
