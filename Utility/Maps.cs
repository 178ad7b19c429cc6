/*
 * Declares the shared-memory maps the gauges read and write, each one a SharedMap over its nested
 * Fields class. SharedMap sizes and lays out a map from the public fields of Fields, giving 8
 * bytes to each double, 4 to each int and 64 to each string. Adding, removing or reordering fields
 * therefore moves the offsets of the fields after them. The backing file in the temp folder is
 * named after the outer class, for example FuelData. Each map has its own data, file and view,
 * because static fields of a generic class exist once per closed type. A process must call
 * openOrCreate and then initialize on a map before read or write, since both go through the view.
 */
namespace MemoryMap
{
    // The simulator's values, one shared map each (see SharedMap).
    public sealed class AcfSystemsData : SharedMap<AcfSystemsData.Fields>
    {
        /// <summary>
        /// Three doubles, 24 bytes. PowerUtils.IsSwitchedOn counts a value above zero as power on,
        /// and Switches.getAllSwitchDataPoints lists these field names, so a field added here
        /// becomes a switch data point.
        /// </summary>
        public sealed class Fields
        {
            public double Battery1PowerOn;
            public double Battery2PowerOn;
            public double AvionicsPowerOn;
        }
    }

    /// <summary>
    /// With no fields the map's size is 0, which SharedMap raises to the one byte a mapped file
    /// needs; read and write then touch nothing.
    /// </summary>
    public sealed class AnnunciatorData : SharedMap<AnnunciatorData.Fields>
    {
        public sealed class Fields
        {
        }
    }

    public sealed class AutoPilotData : SharedMap<AutoPilotData.Fields>
    {
        public sealed class Fields
        {
            public double VerticalSpeedSelected;
            public double HeadingSelectedPilot;
            public double AltitudeSelected;
            public double AirspeedSelected;
            /// <summary>
            /// The only int here: 4 bytes at offset 32, after the four 8-byte doubles, giving a
            /// 36-byte map.
            /// </summary>
            public int FlightDirectorMode;
        }
    }

    public sealed class ButtonData : SharedMap<ButtonData.Fields>
    {
        public sealed class Fields
        {
            /// <summary>
            /// Stored as 64 ASCII bytes. Write keeps only the first 64 characters and pads with
            /// zero bytes, which read trims off, and non-ASCII characters come back as '?'.
            /// </summary>
            public string ButtonPressed;
        }

        /// <summary>
        /// Refreshes data.ButtonPressed from shared memory; openOrCreate and initialize must have
        /// run first, because read goes through the view they set up.
        /// </summary>
        public static void getButtonPress()
        {
            read();
        }

        /// <summary>
        /// Clears the press in shared memory once a gauge has handled it.
        /// </summary>
        public static void removeButtonPress()
        {
            // Write stores every field of data, which here is only ButtonPressed; an empty string
            // becomes 64 zero bytes, so the next read gives an empty string.
            data.ButtonPressed = "";
            write();
        }
    }

    public sealed class CustomData : SharedMap<CustomData.Fields>
    {
        public sealed class Fields
        {
            /// <summary>
            /// The sixty doubles come first: CustomN sits at offset (N - 1) × 8, so Custom60 is at
            /// 472 and the doubles end at 480.
            /// </summary>
            public double Custom1;
            public double Custom2;
            public double Custom3;
            public double Custom4;
            public double Custom5;
            public double Custom6;
            public double Custom7;
            public double Custom8;
            public double Custom9;
            public double Custom10;
            public double Custom11;
            public double Custom12;
            public double Custom13;
            public double Custom14;
            public double Custom15;
            public double Custom16;
            public double Custom17;
            public double Custom18;
            public double Custom19;
            public double Custom20;
            public double Custom21;
            public double Custom22;
            public double Custom23;
            public double Custom24;
            public double Custom25;
            public double Custom26;
            public double Custom27;
            public double Custom28;
            public double Custom29;
            public double Custom30;
            public double Custom31;
            public double Custom32;
            public double Custom33;
            public double Custom34;
            public double Custom35;
            public double Custom36;
            public double Custom37;
            public double Custom38;
            public double Custom39;
            public double Custom40;
            public double Custom41;
            public double Custom42;
            public double Custom43;
            public double Custom44;
            public double Custom45;
            public double Custom46;
            public double Custom47;
            public double Custom48;
            public double Custom49;
            public double Custom50;
            public double Custom51;
            public double Custom52;
            public double Custom53;
            public double Custom54;
            public double Custom55;
            public double Custom56;
            public double Custom57;
            public double Custom58;
            public double Custom59;
            public double Custom60;
            /// <summary>
            /// NameN takes 64 bytes at 480 + (N - 1) × 64, so Name60 ends at 480 + 60 × 64 = 4320,
            /// which is the size of the whole map.
            /// </summary>
            public string Name1;
            public string Name2;
            public string Name3;
            public string Name4;
            public string Name5;
            public string Name6;
            public string Name7;
            public string Name8;
            public string Name9;
            public string Name10;
            public string Name11;
            public string Name12;
            public string Name13;
            public string Name14;
            public string Name15;
            public string Name16;
            public string Name17;
            public string Name18;
            public string Name19;
            public string Name20;
            public string Name21;
            public string Name22;
            public string Name23;
            public string Name24;
            public string Name25;
            public string Name26;
            public string Name27;
            public string Name28;
            public string Name29;
            public string Name30;
            public string Name31;
            public string Name32;
            public string Name33;
            public string Name34;
            public string Name35;
            public string Name36;
            public string Name37;
            public string Name38;
            public string Name39;
            public string Name40;
            public string Name41;
            public string Name42;
            public string Name43;
            public string Name44;
            public string Name45;
            public string Name46;
            public string Name47;
            public string Name48;
            public string Name49;
            public string Name50;
            public string Name51;
            public string Name52;
            public string Name53;
            public string Name54;
            public string Name55;
            public string Name56;
            public string Name57;
            public string Name58;
            public string Name59;
            public string Name60;
        }
    }

    public sealed class EnviroData : SharedMap<EnviroData.Fields>
    {
        public sealed class Fields
        {
            /// <summary>
            /// Laid out as IsDark, OutsideTempC and OutsideTempF at offsets 0, 8 and 16, a 24-byte
            /// map.
            /// </summary>
            public double IsDark;
            public double OutsideTempC;
            public double OutsideTempF;
        }
    }

    public sealed class FlightData : SharedMap<FlightData.Fields>
    {
        public sealed class Fields
        {
            /// <summary>
            /// Pilot and copilot airspeed sit at offsets 0 and 8, altitude at 16 and heading at 24,
            /// a 32-byte map.
            /// </summary>
            public double IndicatedAirspeedPilot;
            public double IndicatedAirspeedCopilot;
            public double AltitudePilot;
            public double CompassHeadingMagnetic;
        }
    }

    public sealed class FuelData : SharedMap<FuelData.Fields>
    {
        public sealed class Fields
        {
            /// <summary>
            /// Two doubles: FuelFlow1 at offset 0 and FuelFlow2 at 8.
            /// </summary>
            public double FuelFlow1;
            public double FuelFlow2;
        }
    }

    public sealed class GPSData : SharedMap<GPSData.Fields>
    {
        public sealed class Fields
        {
            public double Track;
        }
    }

    public sealed class MiscData : SharedMap<MiscData.Fields>
    {
        public sealed class Fields
        {
            /// <summary>
            /// One 64-byte ASCII slot; write cuts a longer name to its first 64 characters.
            /// </summary>
            public string Simulator;
        }
    }
}
