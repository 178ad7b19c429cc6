using System;

namespace Utility
{
    public static class StartUp
    {
        /// <summary>
        /// args[0] is the program; args[1] to args[11] are, in order, panelName, instrumentNumber,
        /// lockInstrument, showBezel, instrumentLighting, enableNightMode, valueReadInterval,
        /// defaultStepping, interfaceIPAddress, interfacePortNumber and dataFilePath. Each is read
        /// when present.
        /// </summary>
        public static void parseCommandLine(string[] args)
        {
            if (args.Length > 1) InstrumentSettings.panelName = args[1];
            if (args.Length > 2) InstrumentSettings.instrumentNumber = args[2];
            if (args.Length > 3) InstrumentSettings.lockInstrument = Convert.ToBoolean(args[3]);
            if (args.Length > 4) InstrumentSettings.showBezel = Convert.ToBoolean(args[4]);
            if (args.Length > 5) InstrumentSettings.instrumentLighting = args[5];
            if (args.Length > 6) InstrumentSettings.enableNightMode = Convert.ToBoolean(args[6]);
            if (args.Length > 7) InstrumentSettings.valueReadInterval = Convert.ToInt32(args[7]);
            if (args.Length > 8) InstrumentSettings.defaultStepping = Convert.ToInt32(args[8]);
            if (args.Length > 9) InstrumentSettings.interfaceIPAddress = args[9];
            if (args.Length > 10) InstrumentSettings.interfacePortNumber = Convert.ToInt32(args[10]);
            if (args.Length > 11) ApplicationSettings.dataFilePath = args[11];
        }
    }
}
