/*
 * Covers the shared helpers that the gauges use: the instrument ini file, command line parsing
 * into InstrumentSettings, unit conversions, bus power checks, memory mapped data shared with a
 * separate process, and the list picker dialog. Most of these work on static settings or shared
 * maps. A value written in one step is therefore read back by a later call rather than passed
 * along.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MemoryMap;
using Utility;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void IniFilesReadsWritesAndRemovesSections()
    {
        string folder = Gauge.Fresh();
        // None of these folders exist yet, and the writes below must create them, as the
        // File.Exists check shows.
        ApplicationSettings.iniPathInstrument = folder + @"panel\one\gauge.ini";
        Assert.Null(IniFiles.ReadInstrumentIni("SCREEN", "X"));

        IniFiles.WriteInstrumentIni("SCREEN", "X", "40");
        IniFiles.WriteInstrumentIni("SCREEN", "Y", "30");
        IniFiles.WriteInstrumentIni("ZOOM", "ZoomScale", "1.5");
        // Writing X again replaces 40 with 41 rather than adding a second entry.
        IniFiles.WriteInstrumentIni("SCREEN", "X", "41");

        Assert.True(File.Exists(Path.Combine(folder, "panel", "one", "gauge.ini")));
        Assert.Equal("41", IniFiles.ReadInstrumentIni("SCREEN", "X"));
        Assert.Equal("30", IniFiles.ReadInstrumentIni("SCREEN", "Y"));
        // A key that is missing, or a key looked up in the wrong section, reads as null.
        Assert.Null(IniFiles.ReadInstrumentIni("SCREEN", "Locked"));
        Assert.Null(IniFiles.ReadInstrumentIni("ZOOM", "X"));

        // A null key and value remove the whole SCREEN section, while ZOOM stays.
        IniFiles.WriteInstrumentIni("SCREEN", null, null);
        Assert.Null(IniFiles.ReadInstrumentIni("SCREEN", "X"));
        Assert.Equal("1.5", IniFiles.ReadInstrumentIni("ZOOM", "ZoomScale"));
    }

    [Fact]
    public void StartUpReadsThePanelArgumentsInOrder()
    {
        Gauge.Fresh();
        // Arguments are positional after the program name at index 0: panel, number, lock, bezel,
        // lighting, night mode, read interval, stepping, address, port and data path.
        string[] panel = { "gauge.exe", "Cockpit", "7", "True", "False", "Night", "False", "250", "4", "127.0.0.1", "49100", "/tmp/panel/" };
        try
        {
            StartUp.parseCommandLine(panel);
            Assert.Equal("Cockpit", InstrumentSettings.panelName);
            Assert.Equal("7", InstrumentSettings.instrumentNumber);
            Assert.True(InstrumentSettings.lockInstrument);
            Assert.False(InstrumentSettings.showBezel);
            Assert.Equal("Night", InstrumentSettings.instrumentLighting);
            Assert.False(InstrumentSettings.enableNightMode);
            Assert.Equal(250, InstrumentSettings.valueReadInterval);
            Assert.Equal(4, InstrumentSettings.defaultStepping);
            Assert.Equal("127.0.0.1", InstrumentSettings.interfaceIPAddress);
            Assert.Equal(49100, InstrumentSettings.interfacePortNumber);
            Assert.Equal("/tmp/panel/", ApplicationSettings.dataFilePath);
            Assert.False(InstrumentSettings.instrumentLicensed);

            // With only three arguments, panel name and number change and lock reads false. The
            // read interval keeps 250 from the previous parse, so neither Fresh nor a short parse
            // resets it.
            Gauge.Fresh();
            StartUp.parseCommandLine(new[] { "gauge.exe", "Second", "8" });
            Assert.Equal("Second", InstrumentSettings.panelName);
            Assert.Equal("8", InstrumentSettings.instrumentNumber);
            Assert.False(InstrumentSettings.lockInstrument);
            Assert.Equal(250, InstrumentSettings.valueReadInterval);
        }
        finally
        {
            // The read interval and port are put back here because Fresh was seen above to leave
            // the read interval at 250.
            InstrumentSettings.valueReadInterval = 100;
            InstrumentSettings.interfacePortNumber = 49000;
        }
    }

    [Fact]
    public void ConvConvertsFuelAndSpeedUnits()
    {
        // Expected values use 0.72 kg/L for AvGas, 0.804 kg/L for Jet A-1, 3.785411784 L per
        // gallon, 2.20462262 lb per kg, 1.150779 mph and 1.852 km/h per knot. For example, 36 kg/h
        // / 0.72 = 50 L/h, and / 3.785411784 is about 13.21 gal/h. Each value is compared to nine
        // decimal places.
        Assert.Equal(36 / 0.72 / 3.785411784, Conv.KGHRtoGPHAvGas(36), 9);
        Assert.Equal(10 * 3.785411784 * 0.804, Conv.GPHtoKGHRJetA1(10), 9);
        Assert.Equal(22.0462262, Conv.KGHRtoPPHJetA1(10), 9);
        Assert.Equal(10 * 3.785411784 * 0.72 * 2.20462262, Conv.GPHtoPPHAvGas(10), 9);
        Assert.Equal(115.0779, Conv.KNOTStoMPH(100), 9);
        Assert.Equal(185.2, Conv.KNOTStoKPH(100), 9);
    }

    [Fact]
    public void PowerUtilsFollowsTheChosenBus()
    {
        // With every bus off, a false second argument still gives true, while both calls with a
        // true second argument give false.
        PowerUtils.initialize();
        Gauge.Feed<AcfSystemsData.Fields>(d => { d.Battery1PowerOn = 0; d.Battery2PowerOn = 0; d.AvionicsPowerOn = 0; });
        Assert.True(PowerUtils.IsSwitchedOn(false, false));
        Assert.False(PowerUtils.IsSwitchedOn(false, true));
        Assert.False(PowerUtils.IsSwitchedOn(true, true));

        // Battery2 alone satisfies (false, true) but not (true, true).
        Gauge.Feed<AcfSystemsData.Fields>(d => d.Battery2PowerOn = 1);
        Assert.True(PowerUtils.IsSwitchedOn(false, true));
        Assert.False(PowerUtils.IsSwitchedOn(true, true));

        // Avionics power alone satisfies (true, true) but not (false, true), so the first argument
        // chooses avionics over the battery.
        Gauge.Feed<AcfSystemsData.Fields>(d => { d.Battery2PowerOn = 0; d.AvionicsPowerOn = 1; });
        Assert.True(PowerUtils.IsSwitchedOn(true, true));
        Assert.False(PowerUtils.IsSwitchedOn(false, true));
    }

    [Fact]
    public void MemoryMapSharesValuesBetweenProcesses()
    {
        string feed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimulatorFeed.exe");
        // SimulatorFeed.exe runs under mono as a separate process with Map.Field=value arguments,
        // and those values are read back below; it must exit with 0 before this process reads.
        using (Process simulator = Process.Start(new ProcessStartInfo("mono", "\"" + feed + "\" FlightData.AltitudePilot=4321.5 MiscData.Simulator=NotControlling") { UseShellExecute = false }))
        {
            simulator.WaitForExit();
            Assert.Equal(0, simulator.ExitCode);
        }
        // Each map is opened, initialized and then read, in that order, before its fields are
        // checked.
        FlightData.openOrCreate();
        FlightData.initialize();
        FlightData.read();
        MiscData.openOrCreate();
        MiscData.initialize();
        MiscData.read();
        Assert.Equal(4321.5, FlightData.data.AltitudePilot);
        Assert.Equal("NotControlling", MiscData.data.Simulator);

        Gauge.Feed<ButtonData.Fields>(d => d.ButtonPressed = "Airspeed_Right_Large");
        ButtonData.getButtonPress();
        Assert.Equal("Airspeed_Right_Large", ButtonData.data.ButtonPressed);
        // After the press is removed, getButtonPress replaces the local stale value with an empty
        // string, which shows that the shared press was cleared.
        ButtonData.removeButtonPress();
        ButtonData.data.ButtonPressed = "stale";
        ButtonData.getButtonPress();
        Assert.Equal("", ButtonData.data.ButtonPressed);
    }

    [Fact]
    public void ListPickerFormShowsTwoListsAndClosesWithOk()
    {
        using (ListPickerForm picker = new ListPickerForm())
        {
            DialogResult result = DialogResult.None;
            // The callback receives the dialog that the first delegate shows, checks 15 items in
            // each list, and clicks OK. The closure captures result, which is checked once
            // ShowDialog returns.
            Gauge.Answer<ListPickerForm>(() => result = picker.ShowDialog(), dialog =>
            {
                Assert.Equal(15, Gauge.Get<ListBox>(dialog, "leftListBox").Items.Count);
                Assert.Equal(15, Gauge.Get<ListBox>(dialog, "rightListBox").Items.Count);
                Gauge.Get<Button>(dialog, "okButton").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
        }
    }
}
