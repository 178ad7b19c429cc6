using System;
using System.IO;

namespace Utility
{
    /// <summary>
    /// Where a gauge keeps its data: dataFilePath is the folder (ending in a separator) and
    /// iniPathInstrument the instrument's ini file, which each gauge sets at start.
    /// </summary>
    public static class ApplicationSettings
    {
        public static string dataFilePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        public static string iniPathInstrument = dataFilePath + "Instrument.ini";
    }
}
