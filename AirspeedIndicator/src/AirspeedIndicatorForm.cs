/*
 * Runs one airspeed gauge as a borderless, always-on-top window that mirrors simulator data from
 * shared memory. The constructor picks the instrument ini path from the command line, and the Load
 * handler then binds the named drawing objects, applies the saved bezel, position, scale and arc
 * settings, opens shared memory and starts both timers. readTimer reads the pilot or copilot
 * airspeed, sets a per-tick needle step, and applies pending knob button presses and day/night
 * overlays. needleTimer spends those steps through the shared fields _needleStep and _stepsLeft.
 * Mouse, keyboard and menu handlers move, resize or lock the window and save the layout back to
 * the ini file.
 */
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Utility;
using MemoryMap;

/// <summary>
/// Borderless, always-on-top gauge. readTimer reads shared memory and sets a needle target.
/// needleTimer eases the needle toward it. Size and screen-relative position are kept in the
/// instrument ini file.
/// </summary>
public sealed class AirspeedIndicatorForm : Form
{
    #region Variables
    /// <summary>
    /// Used by MouseDownDisplayInstrumentBug: ReleaseCapture frees the mouse, then SendMessage
    /// hands a caption click to Windows so the borderless window can be dragged.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Element 0 is the executable path, so the constructor's check of 12 or more entries means at
    /// least 11 real arguments.
    /// </summary>
    public string[] commandLineArgs = System.Environment.GetCommandLineArgs();

    private bool _PositionLocked = false;
    private double _InstrumentInstanceScale = 1;
    /// <summary>
    /// Amount added to the needle on each needleTimer tick; set by ReadTimer_Tick.
    /// </summary>
    private double _needleStep;
    /// <summary>
    /// Ticks still to apply; needleTimer only moves the needle while this is above zero.
    /// </summary>
    private int _stepsLeft;
    private Slider _instrumentBugSlider;
    private Group _nightGroup;
    private Group _lightGroup;
    private Joint _MainPointer;
    private Slider _OutputSlider_1;
    private Slider _OutputSlider_2;
    private Slider _OutputSlider_3;
    private Group _optionalBezel;

    /// <summary>
    /// Either "PilotASI" or "CopilotASI"; selects which simulator airspeed is shown and which
    /// button names are accepted.
    /// </summary>
    string _PointerMode = "PilotASI";
    /// <summary>
    /// Lookup table filled by BuildTASTable, one entry per 100 ft from 0 to 17900 ft, read by
    /// MakeNewPointerBug.
    /// </summary>
    double[] allTAS = new double[180];
    private double _bugKnobMaximum;
    /// <summary>
    /// Last knob value seen by BugKnob_ValueChanged, used to tell the turn direction.
    /// </summary>
    private double _bugKnobPrevious;
    int _Stepping = InstrumentSettings.defaultStepping;

    private IContainer components;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem tsmDisplayConfiguration;
    private ToolStripMenuItem tsmLockPosition;
    private System.Windows.Forms.Timer needleTimer;
    private System.Windows.Forms.Timer readTimer;
    private ToolStripMenuItem tsmQuit;
    private ToolStripSeparator tsmMenuSeparator;
    private ToolStripMenuItem tsmResetSize;
    private ToolStripSeparator tsmConfigurationSeparator;
    private ToolStripMenuItem tsmShowBezel;
    private IndicatorWidget instrumentWidget;
    #endregion

    #region Constructor and Form Settings
    //Constructor
    public AirspeedIndicatorForm()
    {
        InitializeComponent();

        // The ini path must be fixed here, before IAS_Load runs, because every later ini read and
        // write goes through ApplicationSettings.iniPathInstrument.
        if (commandLineArgs.Length >= 12) //Parse if comand line has values
        {
            StartUp.parseCommandLine(commandLineArgs);
            _Stepping = InstrumentSettings.defaultStepping;
            // For example, panel "A" and instrument 3 give dataFilePath +
            // Panels\A\Instruments\3\settings.ini.
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"Panels\" +
                                                   InstrumentSettings.panelName + @"\Instruments\" +
                                                   InstrumentSettings.instrumentNumber + @"\settings.ini";
            // When launched with panel arguments, Quit and its separator are hidden from the menu.
            tsmQuit.Visible = false;
            tsmConfigurationSeparator.Visible = false;
            // IAS_Load also removes ContextMenuStrip under the same flag.
            if (InstrumentSettings.lockInstrument) { instrumentWidget.ContextMenu = null; }
        }
        else
        {
            // Without enough arguments the instrument uses one shared settings file.
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"Settings\" + "settings.ini";
        }

        if (InstrumentSettings.instrumentLicensed == false) //Demo mode overlay
        {
            // A Windows Forms timer with a 600000 ms interval, so ClockTick hides the widget ten
            // minutes after start; later ticks hide it again, which changes nothing.
            Timer clock = new Timer();
            clock.Tick += new EventHandler(ClockTick);
            clock.Interval = 600000;
            clock.Enabled = true;
        }

        instrumentWidget.MouseWheel += new MouseEventHandler(instrumentWidget_MouseWheel);
    }

    private void ClockTick(object sender, EventArgs e)
    {
        instrumentWidget.Visible = false;
    }

    private void WindowResize(double scale)
    {
        // The base layout is 260 × 260 px, so a scale of 1.25 gives a 325 × 325 window, and the
        // widget is zoomed to match.
        this.Size = new Size((int)Math.Round(260.0 * scale), (int)Math.Round(260.0 * scale));
        instrumentWidget.Size = this.Size;
        instrumentWidget.ZoomScale = scale;
    }

    void instrumentWidget_MouseWheel(object sender, MouseEventArgs e)
    {
        // Resizing is allowed only while the position is unlocked; IAS_Load locks it under lockInstrument.
        if (_PositionLocked == false)
        {
            // One standard wheel notch has a delta of 120, so each notch changes the scale by 120
            // / 1000 / 16 = 0.0075, the same step as the keypad keys.
            _InstrumentInstanceScale = _InstrumentInstanceScale + e.Delta / 1000.0 / 16.0;
            WindowResize(_InstrumentInstanceScale);
            // Size and position are saved after every notch, so the ini file follows the last
            // resize.
            SaveFormPosition();
        }
    }

    private void instrumentWidget_KeyDown(object sender, KeyEventArgs e)
    {
        if (_PositionLocked == false)
        {
            double ScaleChange = 0;

            // Only keypad plus and minus change the scale; any other key leaves ScaleChange at 0,
            // and the size is rewritten and saved unchanged.
            if (e.KeyCode == Keys.Add) { ScaleChange = 0.0075; }
            else if (e.KeyCode == Keys.Subtract) { ScaleChange = -0.0075; }

            _InstrumentInstanceScale = _InstrumentInstanceScale + ScaleChange;
            WindowResize(_InstrumentInstanceScale);
            SaveFormPosition(); //Save display size, position
        }
    }

    void SaveFormPosition()
    {
        Screen screen = Screen.FromControl(this);
        // Index into Screen.AllScreens; LoadFormPosition falls back to 0 if that index no longer
        // exists.
        int screenIndex = Array.IndexOf(Screen.AllScreens, screen);

        int screenOffsetX = screen.Bounds.X;
        int screenOffsetY = screen.Bounds.Y;

        // Position is stored relative to its screen's bounds, with the screen index. This lets
        // LoadFormPosition restore it on the same monitor even when monitor origins are negative.
        int relativePositionX = this.Location.X - screenOffsetX;
        // Example: a screen whose bounds start at X = -1920 and a form at X = -1800 store x = 120.
        int relativePositionY = this.Location.Y - screenOffsetY;

        IniFiles.WriteInstrumentIni("Window", "screen", screenIndex.ToString());
        IniFiles.WriteInstrumentIni("Window", "x", relativePositionX.ToString());
        IniFiles.WriteInstrumentIni("Window", "y", relativePositionY.ToString());
        // The lock flag is saved with the position so LoadFormPosition can restore both together.
        IniFiles.WriteInstrumentIni("Window", "move_lock", tsmLockPosition.Checked.ToString());

        IniFiles.WriteInstrumentIni("Display", "zoomScale", _InstrumentInstanceScale.ToString());
    }

    private void LoadFormPosition()
    {
        // Position, lock and zoom are restored only when a saved x exists; otherwise the form
        // keeps its current location and scale 1.
        if (IniFiles.ReadInstrumentIni("Window", "x") is null == false)
        {
            int screenIndex = 0;
            if (IniFiles.ReadInstrumentIni("Window", "screen") is null == false)
            {
                screenIndex = Int32.Parse(IniFiles.ReadInstrumentIni("Window", "screen"));
            }
            // If monitors were removed since saving, the position is placed on the primary list's
            // first screen instead.
            if (screenIndex > Screen.AllScreens.Count() - 1) { screenIndex = 0; }
            var screen = Screen.AllScreens[screenIndex];
            int screenOffsetX = screen.Bounds.X;
            int screenOffsetY = screen.Bounds.Y;

            // Saved coordinates are added back onto the chosen screen's origin, reversing
            // SaveFormPosition.
            int left = Int32.Parse(IniFiles.ReadInstrumentIni("Window", "x")) + screenOffsetX;
            int top = Int32.Parse(IniFiles.ReadInstrumentIni("Window", "y")) + screenOffsetY;

            this.Location = new Point(left, top);

            // The lock holds if it was saved as locked or the instrument is locked by command
            // line, so a saved false cannot unlock a locked instrument.
            if (IniFiles.ReadInstrumentIni("Window", "move_lock") is null == false) { _PositionLocked = Boolean.Parse(IniFiles.ReadInstrumentIni("Window", "move_lock")) || InstrumentSettings.lockInstrument; }
            else { _PositionLocked = false; }
            tsmLockPosition.Checked = _PositionLocked;

            if (IniFiles.ReadInstrumentIni("Display", "zoomScale") is null == false) { _InstrumentInstanceScale = Double.Parse(IniFiles.ReadInstrumentIni("Display", "zoomScale")); }
        }
        // Called even without saved values, so the window and widget always match
        // _InstrumentInstanceScale after loading.
        WindowResize(_InstrumentInstanceScale);
    }

    void IAS_Load(object sender, EventArgs e)
    {
        //assign isntrument variables to symbol objects 
        _instrumentBugSlider = instrumentWidget.Instrument.GetObject("InstrumentBugSlider") as Slider;
        // Each object is found by its name inside the instrument design; the fields stay null if a
        // name is absent.
        _MainPointer = instrumentWidget.Instrument.GetObject("OutputJoint") as Joint;
        _OutputSlider_1 = instrumentWidget.Instrument.GetObject("OutputSlider_1") as Slider;
        _OutputSlider_2 = instrumentWidget.Instrument.GetObject("OutputSlider_2") as Slider;
        _OutputSlider_3 = instrumentWidget.Instrument.GetObject("OutputSlider_3") as Slider;
        _nightGroup = instrumentWidget.Instrument.GetObject("Night_Mode") as Group;
        _lightGroup = instrumentWidget.Instrument.GetObject("Light_Mode") as Group;
        _optionalBezel = instrumentWidget.Instrument.GetObject("Bezel") as Group;

        //Hide the Night and Day light modes by default
        _nightGroup.Visible = false;
        // Both overlays start hidden; ReadTimer_Tick turns one of them on depending on lighting
        // mode and darkness.
        _lightGroup.Visible = false;

        //Settings and configuration
        LoadInstrumentDisplaySettings();
        // Bezel settings need _optionalBezel, so the objects must be bound before this point, and
        // LoadFormPosition needs the menu items that already exist.
        LoadFormPosition();
        UpdateScale();
        // Shared memory is opened and initialised before readTimer starts reading it.
        OpenSharedMemory();

        //Hide the context menu and lock the position if the instrument is locked
        if (InstrumentSettings.lockInstrument) { instrumentWidget.ContextMenuStrip = null; _PositionLocked = true; }

        // The table must be filled before any knob or button moves the bug through
        // MakeNewPointerBug.
        BuildTASTable();
        needleTimer.Enabled = true;

        // readTimer's interval comes from settings, while needleTimer keeps the fixed 50 ms from
        // InitializeComponent.
        readTimer.Interval = InstrumentSettings.valueReadInterval;
        readTimer.Enabled = true;
    }
    #endregion

    #region Functions

    private void MakeNewPointerBug()
    {
        // The slider value is divided by 100 and truncated to pick an entry, so 4550 uses the 4500
        // ft entry.
        _OutputSlider_3.Value = allTAS[(int)(_OutputSlider_2.Value / 100)];
    }

    private void BuildTASTable()
    {
        for (int i = 0; i < allTAS.Length; i++)
        {
            // Entry i is computed for an altitude of i * 100 ft (0 to 17900), 0 °C and 100 kt.
            allTAS[i] = TAS_from_IAS(i * 100, 0, 100);
        }
    }
    private void MakeTASPointer()
    {
        // Computes directly from the slider value instead of the 100 ft table.
        _OutputSlider_3.Value = TAS_from_IAS(_OutputSlider_2.Value, 0, 100);
    }

    /// <summary>
    /// Returns a speed in knots from altitude in feet, temperature in °C and speed in knots.
    /// </summary>
    private double TAS_from_IAS(double Alt, double Temp, double IAS)
    {
        double FPS = IAS;
        double TAS;
        double Rho;
        double T;
        // IAS is converted from knots to ft/s (6080 ft per nm, 3600 s per hour).
        TAS = FPS * 6080.0 / 60.0 / 60.0;
        // Converts °C to °F and then adds 460 to get an absolute temperature; 0 °C gives 492.
        T = 9.0 * Temp / 5.0 + 32.0 + 460.0;

        // Alt, in feet, enters a pressure-versus-altitude formula. An altitude of 0 gives
        // 2116.8 lb/ft².
        Rho = (2116.8 * Math.Pow((1 - ((Alt) / 145378d)), (5.256)));

        double A = Rho / (1716.0 * T);
        double qc = Math.Pow((2116.8 * ((Math.Pow((Math.Pow(TAS / 2496.7, 2.0) + 1), 3.5)) - 1) / Rho + 1), (0.2857)) - 1;
        // Since A = Rho / (1716·T), C reduces to 1716·T, so altitude reaches the result only
        // through qc; at 0 °C, C = 844272.
        double C = Rho / A;

        // Converts the computed ft/s back to knots; at altitude 0, 0 °C and 100 kt the pressure
        // ratio in qc cancels and the result is about 97.4.
        return (2.646 * Math.Pow((C * (qc)), 0.5) * 60 * 60) / 6080;
    }

    private void OpenSharedMemory()
    {
        // Each of the three areas is opened or created and then initialised before readTimer
        // starts reading them.
        FlightData.openOrCreate();
        FlightData.initialize();
        EnviroData.openOrCreate();
        EnviroData.initialize();
        ButtonData.openOrCreate();
        ButtonData.initialize();
    }

    private void UpdateScale()
    {
        Scale bugScale = instrumentWidget.Instrument.GetObject("Bug_Scale") as Scale;
        if (IniFiles.ReadInstrumentIni("Configuration", "bugMaximum") is null == false) { bugScale.Maximum = Double.Parse(IniFiles.ReadInstrumentIni("Configuration", "bugMaximum")); }
        else { bugScale.Maximum = 12; }
        // Kept so BugKnob_ValueChanged can detect a turn past the top or bottom of the knob.
        _bugKnobMaximum = bugScale.Maximum;

        double maximum = 0;
        int vmo = 0;
        int vno = 0;
        int vs0 = 0;
        int vne = 0;
        int vfe = 0;
        int va = 0;
        double degreesPerUnit = 0;
        double majorMarkStep = 20;
        int vmc = 0;
        RingSector vnoArc, vs1Arc, vs1nArc;
        Scale airspeedScale = null;

        vnoArc = null;
        vs1Arc = null;
        vs1nArc = null;
        ScaleLabels scaleLabels = null;
        Ticks scaleTicks = null;
        airspeedScale = instrumentWidget.Instrument.GetObject("Airspeed_Scale") as Scale;
        RingSector maxSpeedArc = instrumentWidget.Instrument.GetObject("MaximumSpeedArc") as RingSector;
        vnoArc = instrumentWidget.Instrument.GetObject("VnoArc") as RingSector;
        vs1Arc = instrumentWidget.Instrument.GetObject("Vs1Arc") as RingSector;
        vs1nArc = instrumentWidget.Instrument.GetObject("Vs1NArc") as RingSector;
        instrumentWidget.Instrument.GetObject("Bezel");
        scaleLabels = instrumentWidget.Instrument.GetObject("ScaleLabels") as ScaleLabels;
        scaleTicks = instrumentWidget.Instrument.GetObject("Scale_Major_Ticks") as Ticks;

        // The ini key is named PilotASI, but its value decides between pilot and copilot mode.
        if (IniFiles.ReadInstrumentIni("Pointer", "PilotASI") is null == false) { _PointerMode = IniFiles.ReadInstrumentIni("Pointer", "PilotASI"); }
        else { _PointerMode = "PilotASI"; }

        #region extract values from ini file if they exist
        // A missing key falls back to the literal default written in the else branch; a present
        // but malformed value makes Parse throw.
        if (IniFiles.ReadInstrumentIni("Arcband", "Maximum") is null == false) { maximum = Double.Parse(IniFiles.ReadInstrumentIni("Arcband", "Maximum")); }
        else { maximum = 200; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vmo") is null == false) { vmo = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vmo")); }
        else { vmo = 41; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vne") is null == false) { vne = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vne")); }
        else { vne = 85; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vno") is null == false) { vno = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vno")); }
        else { vno = 47; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vfe") is null == false) { vfe = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vfe")); }
        else { vfe = 128; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vs0") is null == false) { vs0 = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vs0")); }
        else { vs0 = 128; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vmc") is null == false) { vmc = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vmc")); }
        else { vmc = 160; }

        if (IniFiles.ReadInstrumentIni("Arcband", "va") is null == false) { va = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "va")); }
        else { va = 160; }

        if (IniFiles.ReadInstrumentIni("Graduation", "stepValue") is null == false) { majorMarkStep = Convert.ToDouble(IniFiles.ReadInstrumentIni("Graduation", "stepValue")); }
        else { majorMarkStep = 20; }
        #endregion

        // The scale spans 320 degrees, so with the default maximum 200 each unit is 1.6 degrees.
        degreesPerUnit = 320d / maximum;
        airspeedScale.Maximum = maximum;
        // Angles start at 270; with defaults the maximum speed arc starts at 1.6 × 41 + 270 =
        // 335.6 and sweeps 1.6 × (85 - 41) = 70.4 degrees.
        maxSpeedArc.StartAngle = degreesPerUnit * vmo + 270;
        maxSpeedArc.SweepAngle = degreesPerUnit * (vne - vmo);

        vnoArc.StartAngle = degreesPerUnit * vno + 270;
        vnoArc.SweepAngle = degreesPerUnit * (vfe - vno);

        vs1Arc.StartAngle = degreesPerUnit * vs0 + 270;
        vs1Arc.SweepAngle = degreesPerUnit * (vmc - vs0);

        vs1nArc.StartAngle = degreesPerUnit * va + 270;
        // This arc has a fixed 2 degree sweep, drawing a single mark at the va position.
        vs1nArc.SweepAngle = 2;

        scaleTicks.Step = majorMarkStep;
        scaleLabels.Step = majorMarkStep;

        // Recalculate is needed so the changed scale and arc properties are redrawn.
        instrumentWidget.Instrument.Recalculate();
    }

    private void Form_Deactivate(object sender, EventArgs e)
    {
        // Layout is saved whenever the window loses activation, which also stores a size set by
        // Reset Size.
        SaveFormPosition();
    }

    private void DisplayConfigurationMenu_Click(object sender, EventArgs e)
    {
        InstrumentSettingsForm dialog = new InstrumentSettingsForm();
        dialog.ShowDialog();
        dialog.Dispose();
        // Runs after the modal dialog closes so values it wrote to the ini file take effect.
        UpdateScale();
    }

    private void LockPosition_Click(object sender, EventArgs e)
    {
        IniFiles.WriteInstrumentIni("Window", "move_lock", tsmLockPosition.Checked.ToString());
        // CheckOnClick has already toggled the item, so the saved flag and the field match the
        // menu check.
        _PositionLocked = tsmLockPosition.Checked;
    }

    private void NeedleTimer_Tick(object sender, EventArgs e)
    {
        if (_stepsLeft > 0)
        {
            // After _Stepping ticks the needle has covered the whole gap computed in
            // ReadTimer_Tick.
            _instrumentBugSlider.Value = _instrumentBugSlider.Value + _needleStep;
            _stepsLeft = _stepsLeft - 1;
        }
    }

    private void MovePointerIncrements(string btnPressed)
    {
        // Pilot and copilot button names have the same effect: left steps the bug slider down 100,
        // right up 100, then the TAS bug is looked up again.
        if (btnPressed == "Airspeed_Left_Large")
        {
            _OutputSlider_2.Value = _OutputSlider_2.Value - 100;
            MakeNewPointerBug();
        }
        else if (btnPressed == "Airspeed_Right_Large")
        {
            _OutputSlider_2.Value = _OutputSlider_2.Value + 100;
            MakeNewPointerBug();
        }
        else if (btnPressed == "Copilot_Left_Airspeed")
        {
            _OutputSlider_2.Value = _OutputSlider_2.Value - 100;
            MakeNewPointerBug();
        }
        else if (btnPressed == "Copilot_Right_Airspeed")
        {
            _OutputSlider_2.Value = _OutputSlider_2.Value + 100;
            MakeNewPointerBug();
        }
    }

    private void ReadTimer_Tick(object sender, EventArgs e)
    {
        // Only these names are acted on, and only those matching the current pointer mode.
        string[] buttonsPilot = { "Airspeed_Right_Large", "Airspeed_Left_Large" };
        string[] buttonsCopilot = { "Copilot_Right_Airspeed", "Copilot_Left_Airspeed" };
        try
        {
            FlightData.read();
            EnviroData.read();
            double indicatedAirspeedSimData = 0.0;
            if (_PointerMode == "PilotASI")
            {
                indicatedAirspeedSimData = FlightData.data.IndicatedAirspeedPilot;
            }
            else
            {
                indicatedAirspeedSimData = FlightData.data.IndicatedAirspeedCopilot;
            }

            double indicatedBugPointer = _instrumentBugSlider.Value;
            if (indicatedAirspeedSimData != indicatedBugPointer)
            {
                // Every differing read restarts the count, so the needle never overshoots the last
                // target it was given.
                _stepsLeft = _Stepping;
                // readTimer sets a target and needleTimer (50 ms) adds _needleStep per tick for
                // _Stepping ticks.
                // With stepping 10 and a 20 kt gap, the needle moves 2 kt per tick and arrives
                // after 500 ms. A new read before then restarts from the current needle value.
                _needleStep = (indicatedAirspeedSimData - indicatedBugPointer) / _stepsLeft;
            }
            else
            {
                // When the needle already equals the target, any motion still in progress is
                // stopped.
                _stepsLeft = 0;
                _needleStep = 0.0;
            }

            ButtonData.getButtonPress();
            if (buttonsPilot.Contains(ButtonData.data.ButtonPressed) && _PointerMode == "PilotASI")
            {
                MovePointerIncrements(ButtonData.data.ButtonPressed);
                // The press is removed only after it is handled; a press for the other pointer
                // mode is left in place.
                ButtonData.removeButtonPress();
            }
            else if (buttonsCopilot.Contains(ButtonData.data.ButtonPressed) && _PointerMode == "CopilotASI")
            {
                MovePointerIncrements(ButtonData.data.ButtonPressed);
                ButtonData.removeButtonPress();
            }

            if (InstrumentSettings.instrumentLighting == "Day")
            {
                // In Day lighting the night overlay appears when the environment reports darkness
                // and night mode is enabled; in Night lighting the light overlay follows the same
                // test.
                _nightGroup.Visible = (EnviroData.data.IsDark > 0.0) && InstrumentSettings.enableNightMode;
            }
            else if (InstrumentSettings.instrumentLighting == "Night")
            {
                _lightGroup.Visible = (EnviroData.data.IsDark > 0.0) && InstrumentSettings.enableNightMode;
            }
        }
        catch
        {
        }
    }

    private void Quit_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void LockPosition_CheckedChanged(object sender, EventArgs e)
    {
        // Reset Size is unavailable while the position is locked.
        tsmResetSize.Enabled = !tsmLockPosition.Checked;
    }

    private void ResetSize_Click(object sender, EventArgs e)
    {
        _InstrumentInstanceScale = 1;
        // The new size is not saved here; it is saved on the next Deactivate or resize.
        WindowResize(_InstrumentInstanceScale);
    }

    private void ShowBezel_Click(object sender, EventArgs e)
    {
        // A checked item means ShowBezel is set in the ini file; the label, set by
        // LoadInstrumentDisplaySettings, decides which value is written.
        if (tsmShowBezel.Checked && tsmShowBezel.Text == "Hide Bezel")
        {
            IniFiles.WriteInstrumentIni("Instrument", "ShowBezel", false.ToString());
        }
        else if (tsmShowBezel.Checked && tsmShowBezel.Text == "Show Bezel")
        {
            IniFiles.WriteInstrumentIni("Instrument", "ShowBezel", true.ToString());
        }
        else
        {
            // When unchecked, the ini is written with a null key and value instead of a bezel
            // value.
            IniFiles.WriteInstrumentIni("Instrument", null, null);
        }

        // Reloading updates the bezel, label and check mark from whatever the ini now holds.
        LoadInstrumentDisplaySettings();
    }

    private void LoadInstrumentDisplaySettings()
    {
        // A stored ShowBezel overrides InstrumentSettings.showBezel and marks the menu item
        // checked; without it the default applies and the item is unchecked.
        if (!(IniFiles.ReadInstrumentIni("Instrument", "ShowBezel") is null))
        {
            _optionalBezel.Visible = Convert.ToBoolean(IniFiles.ReadInstrumentIni("Instrument", "ShowBezel"));

            if (_optionalBezel.Visible == false)
            {
                tsmShowBezel.Text = "Hide Bezel";
            }
            else
            {
                tsmShowBezel.Text = "Show Bezel";
            }

            tsmShowBezel.Checked = true;
        }
        else
        {
            _optionalBezel.Visible = InstrumentSettings.showBezel;

            if (_optionalBezel.Visible)
            {
                tsmShowBezel.Text = "Hide Bezel";
            }
            else
            {
                tsmShowBezel.Text = "Show Bezel";
            }

            tsmShowBezel.Checked = false;
        }

        instrumentWidget.Instrument.Recalculate();
    }

    private void MouseDownDisplayInstrumentBug(object sender, MouseEventArgs e)
    {
        ElementBase elementReference = instrumentWidget.GetElementAt(e.X, e.Y);
        // Pressing on the bug joint enlarges the main pointer; any other point opens the menu or
        // drags the window.
        if (String.Compare(elementReference.Name, "InstrumentBugJoint") == 0)
        {
            // The pointer is enlarged only from its base radius 87.5, to 113.75, so repeated
            // presses do not keep growing it.
            if (_MainPointer.Radius == 87.5)
            {
                _MainPointer.Radius = _MainPointer.Radius * 1.3;
            }
        }
        else
        {
            // The menu is restored here because MouseMoveDisplayInstrumentPointer removes it over
            // the bug joint.
            instrumentWidget.ContextMenuStrip = InstrumentSettings.lockInstrument ? null : contextMenuStrip;

            if (e.Button == MouseButtons.Left)
            {
                if (_PositionLocked) { Cursor.Current = Cursors.No; }
                else
                {
                    Cursor.Current = Cursors.Hand;
                    ReleaseCapture();
                    // These standard Win32 values tell the window it was pressed on its caption,
                    // so the system moves the borderless form with the mouse.
                    SendMessage(this.Handle, 0xA1, 0x2, 0);
                }
            }
        }
    }

    private void MouseMoveDisplayInstrumentPointer(object sender, MouseEventArgs e)
    {
        ElementBase elementReference = instrumentWidget.GetElementAt(e.X, e.Y);
        // Over the bug joint the cursor becomes a hand and the menu is removed so right-clicks do
        // not open it there.
        if (String.Compare(elementReference.Name, "InstrumentBugJoint") == 0)
        {
            Cursor = Cursors.Hand;
            instrumentWidget.ContextMenuStrip = null;
        }
        else
        {
            Cursor = Cursors.Default;
            instrumentWidget.ContextMenuStrip = InstrumentSettings.lockInstrument ? null : contextMenuStrip;
        }
    }

    private void MouseUpDisplayInstrumentPointer(object sender, MouseEventArgs e)
    {
        if (_MainPointer.Radius != 87.5)
        {
            // Dividing by 1.30 undoes the enlargement made in MouseDownDisplayInstrumentBug.
            _MainPointer.Radius = _MainPointer.Radius / 1.30;
        }
        Cursor.Current = Cursors.Default;
    }

    private void BugKnob_ValueChanged(object sender, EventArgs e)
    {
        double knob = 0;
        string action = "stationary";
        knob = this.instrumentWidget.Value;

        // A jump from 0 straight to the maximum is a turn down past zero, and a jump from the
        // maximum to 0 is a turn up; other changes compare with the previous value.
        if ((knob == this._bugKnobMaximum) && (this._bugKnobPrevious == 0))
        {
            action = "down";
        }
        else if ((knob == 0) && (this._bugKnobPrevious == this._bugKnobMaximum))
        {
            action = "up";
        }
        else
        {
            if (this._bugKnobPrevious > knob)
            {
                action = "down";
            }
            else if (this._bugKnobPrevious < knob)
            {
                action = "up";
            }
        }

        // The previous value is stored before the bug moves, so the next event compares against
        // this one.
        this._bugKnobPrevious = knob;
        if (action == "down")
        {
            // Each detected step moves the bug slider by 100, matching one table entry in allTAS.
            _OutputSlider_2.Value = _OutputSlider_2.Value - 100;
            MakeNewPointerBug();
        }
        else if (action == "up")
        {
            _OutputSlider_2.Value = _OutputSlider_2.Value + 100;
            MakeNewPointerBug();
        }
    }
    #endregion

    #region Designer
    /// <summary>
    /// Disposing components also disposes both timers and the context menu created with that
    /// container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// TransparencyKey matches BackColor, so the form's background is see-through and only the
    /// gauge drawing shows; needleTimer ticks every 50 ms, and the widget value starts at 6, its
    /// maximum.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AirspeedIndicatorForm));
        this.contextMenuStrip = new ContextMenuStrip(this.components);
        this.tsmDisplayConfiguration = new ToolStripMenuItem();
        this.tsmLockPosition = new ToolStripMenuItem();
        this.tsmShowBezel = new ToolStripMenuItem();
        this.tsmMenuSeparator = new ToolStripSeparator();
        this.tsmResetSize = new ToolStripMenuItem();
        this.tsmConfigurationSeparator = new ToolStripSeparator();
        this.tsmQuit = new ToolStripMenuItem();
        this.needleTimer = new System.Windows.Forms.Timer(this.components);
        this.readTimer = new System.Windows.Forms.Timer(this.components);
        this.instrumentWidget = new IndicatorWidget();
        this.contextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.tsmDisplayConfiguration,
            this.tsmLockPosition,
            this.tsmShowBezel,
            this.tsmMenuSeparator,
            this.tsmResetSize,
            this.tsmConfigurationSeparator,
            this.tsmQuit});
        this.contextMenuStrip.Name = "contextMenuStrip";
        this.contextMenuStrip.Size = new Size(186, 126);
        // 
        // tsmDisplayConfiguration
        // 
        this.tsmDisplayConfiguration.Image = (Image)resources.GetObject("tsmDisplayConfiguration.Image");
        this.tsmDisplayConfiguration.Name = "tsmDisplayConfiguration";
        this.tsmDisplayConfiguration.Size = new Size(185, 22);
        this.tsmDisplayConfiguration.Text = "Configuration";
        this.tsmDisplayConfiguration.ToolTipText = "Open the instrument configuration";
        this.tsmDisplayConfiguration.Click += new EventHandler(this.DisplayConfigurationMenu_Click);
        // 
        // tsmLockPosition
        // 
        this.tsmLockPosition.CheckOnClick = true;
        this.tsmLockPosition.Image = (Image)resources.GetObject("tsmLockPosition.Image");
        this.tsmLockPosition.ImageAlign = ContentAlignment.MiddleLeft;
        this.tsmLockPosition.Name = "tsmLockPosition";
        this.tsmLockPosition.Size = new Size(185, 22);
        this.tsmLockPosition.Text = "Lock Position";
        this.tsmLockPosition.ToolTipText = "Lock the instrument position";
        this.tsmLockPosition.CheckedChanged += new EventHandler(this.LockPosition_CheckedChanged);
        this.tsmLockPosition.Click += new EventHandler(this.LockPosition_Click);
        // 
        // tsmShowBezel
        // 
        this.tsmShowBezel.CheckOnClick = true;
        this.tsmShowBezel.Image = (Image)resources.GetObject("tsmShowBezel.Image");
        this.tsmShowBezel.Name = "tsmShowBezel";
        this.tsmShowBezel.Size = new Size(185, 22);
        this.tsmShowBezel.Text = "Hide Bezel";
        this.tsmShowBezel.Click += new EventHandler(this.ShowBezel_Click);
        // 
        // tsmMenuSeparator
        // 
        this.tsmMenuSeparator.Name = "tsmMenuSeparator";
        this.tsmMenuSeparator.Size = new Size(182, 6);
        // 
        // tsmResetSize
        // 
        this.tsmResetSize.Image = (Image)resources.GetObject("tsmResetSize.Image");
        this.tsmResetSize.Name = "tsmResetSize";
        this.tsmResetSize.Size = new Size(185, 22);
        this.tsmResetSize.Text = "Reset Size";
        this.tsmResetSize.Click += new EventHandler(this.ResetSize_Click);
        // 
        // tsmConfigurationSeparator
        // 
        this.tsmConfigurationSeparator.Name = "tsmConfigurationSeparator";
        this.tsmConfigurationSeparator.Size = new Size(182, 6);
        // 
        // tsmQuit
        // 
        this.tsmQuit.Image = (Image)resources.GetObject("tsmQuit.Image");
        this.tsmQuit.Name = "tsmQuit";
        this.tsmQuit.Size = new Size(185, 22);
        this.tsmQuit.Text = "Quit";
        this.tsmQuit.ToolTipText = "Close the instrument";
        this.tsmQuit.Click += new EventHandler(this.Quit_Click);
        // 
        // needleTimer
        // 
        this.needleTimer.Interval = 50;
        this.needleTimer.Tick += new EventHandler(this.NeedleTimer_Tick);
        // 
        // readTimer
        // 
        this.readTimer.Tick += new EventHandler(this.ReadTimer_Tick);
        // 
        // instrumentWidget
        // 
        this.instrumentWidget.AutoValidate = AutoValidate.EnablePreventFocusChange;
        this.instrumentWidget.ContextMenuStrip = this.contextMenuStrip;
        this.instrumentWidget.Cursor = Cursors.Default;
        this.instrumentWidget.HideFocusRectangle = true;
        this.instrumentWidget.InstrumentationStream = resources.GetString("instrumentWidget.InstrumentationStream");
        this.instrumentWidget.Location = new Point(0, 0);
        this.instrumentWidget.Maximum = 6D;
        this.instrumentWidget.Minimum = 0D;
        this.instrumentWidget.Name = "instrumentWidget";
        this.instrumentWidget.Size = new Size(260, 260);
        this.instrumentWidget.SliderName = "OutputSlider_1";
        this.instrumentWidget.TabIndex = 1;
        this.instrumentWidget.Value = 6D;
        this.instrumentWidget.ValueChanged += new EventHandler(this.BugKnob_ValueChanged);
        this.instrumentWidget.KeyDown += new KeyEventHandler(this.instrumentWidget_KeyDown);
        this.instrumentWidget.MouseDown += new MouseEventHandler(this.MouseDownDisplayInstrumentBug);
        this.instrumentWidget.MouseMove += new MouseEventHandler(this.MouseMoveDisplayInstrumentPointer);
        this.instrumentWidget.MouseUp += new MouseEventHandler(this.MouseUpDisplayInstrumentPointer);
        // 
        // AirspeedIndicatorForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.DarkSlateGray;
        this.ClientSize = new Size(260, 260);
        this.ControlBox = false;
        this.Controls.Add(this.instrumentWidget);
        this.DoubleBuffered = true;
        this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.ForeColor = SystemColors.ControlText;
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "IAS";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.Manual;
        this.TopMost = true;
        this.TransparencyKey = Color.DarkSlateGray;
        this.Deactivate += new EventHandler(this.Form_Deactivate);
        this.Load += new EventHandler(this.IAS_Load);
        this.KeyDown += new KeyEventHandler(this.instrumentWidget_KeyDown);
        this.MouseDown += new MouseEventHandler(this.MouseDownDisplayInstrumentBug);
        this.contextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
