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
/// Borderless, always-on-top gauge. Timer1 reads shared memory and sets a needle target. Timer2
/// eases the needle toward it. Size and screen-relative position are kept in the instrument ini
/// file.
/// </summary>
public sealed class AirspeedIndicatorForm : Form
{
    #region Variables
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    public string[] commandLineArgs = System.Environment.GetCommandLineArgs();

    private bool _MovingIndicator = false;
    private double _InstrumentInstanceScale = 1;
    private double _val;
    private int _count;
    private Slider _instrumentBugSlider;
    private Group _nightGroup;
    private Group _lightGroup;
    private Joint _MainPointer;
    private Slider _OutputSlider_1;
    private Slider _OutputSlider_2;
    private Slider _OutputSlider_3;
    private Group _optionalBezel;

    string _Pltac = "PilotASI";
    double[] allTAS = new double[180];
    private double _mousexy;
    private double _mousexy_old;
    int _Stepping = InstrumentSettings.defaultStepping;

    private IContainer components;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem tsmDisplayConfiguration;
    private ToolStripMenuItem tsmMovePosition;
    private System.Windows.Forms.Timer timer2;
    private System.Windows.Forms.Timer timer1;
    private ToolStripMenuItem tsmQuit;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem tsmAlwaysShowingHelpButton;
    private ToolStripSeparator tsmConfigurationSeparator;
    private ToolStripMenuItem tsmShowBezel;
    private IndicatorWidget instrumentWidget1;
    #endregion

    #region Constructor and Form Settings
    //Constructor
    public AirspeedIndicatorForm()
    {
        InitializeComponent();

        // Twelve or more arguments means a panel launch. Settings then live under the panel and
        // instrument number, and Quit is hidden.
        if (commandLineArgs.Length >= 12) //Parse if comand line has values
        {
            StartUp.parseCommandLine(commandLineArgs);
            _Stepping = InstrumentSettings.defaultStepping;
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"Panels\" +
                                                   InstrumentSettings.panelName + @"\Instruments\" +
                                                   InstrumentSettings.instrumentNumber + @"\settings.ini";
            tsmQuit.Visible = false;
            tsmConfigurationSeparator.Visible = false;
            if (InstrumentSettings.lockInstrument) { instrumentWidget1.ContextMenu = null; }
        }
        else
        {
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"Settings\" + "settings.ini";
        }

        // In demo mode the widget is hidden after 600000 ms (10 minutes). The timer keeps running,
        // so it stays hidden.
        if (InstrumentSettings.instrumentLicensed == false) //Demo mode overlay
        {
            Timer clock = new Timer();
            clock.Tick += new EventHandler(ClockTick);
            clock.Interval = 600000;
            clock.Enabled = true;
        }

        instrumentWidget1.MouseWheel += new MouseEventHandler(instrumentWidget_MouseWheel);
    }

    private void ClockTick(object sender, EventArgs e)
    {
        instrumentWidget1.Visible = false;
    }

    private void WindowResize(double percent)
    {
        // The base size is 260 px square, so a scale of 1.5 gives a 390 x 390 window.
        this.Size = new Size((int)Math.Round(260.0 * percent), (int)Math.Round(260.0 * percent));
        instrumentWidget1.Size = this.Size;
        instrumentWidget1.ZoomScale = percent;
    }

    void instrumentWidget_MouseWheel(object sender, MouseEventArgs e)
    {
        // Resizing is allowed only while the position is unlocked; IAS_Load locks it under lockInstrument.
        if (_MovingIndicator == false)
        {
            // One wheel notch (Delta 120) gives 120 / 1000 / 16 = 0.0075, the same step as the
            // keypad +/- keys.
            _InstrumentInstanceScale = _InstrumentInstanceScale + e.Delta / 1000.0 / 16.0;
            WindowResize(_InstrumentInstanceScale);
            SaveFormPosition();
        }
    }

    private void instrumentWidget_KeyDown(object sender, KeyEventArgs e)
    {
        if (_MovingIndicator == false)
        {
            double ScaleChange = 0;

            if (e.KeyCode == Keys.Add) { ScaleChange = 0.0075; }
            else if (e.KeyCode == Keys.Subtract) { ScaleChange = -0.0075; }

            // Any other key gives a change of 0 but still resizes and saves.
            _InstrumentInstanceScale = _InstrumentInstanceScale + ScaleChange;
            WindowResize(_InstrumentInstanceScale);
            SaveFormPosition(); //Save display size, position
        }
    }

    void SaveFormPosition()
    {
        Screen screen = Screen.FromControl(this);
        int screenInt = Array.IndexOf(Screen.AllScreens, screen);

        int screenOffsetX = screen.Bounds.X;
        int screenOffsetY = screen.Bounds.Y;

        // Position is stored relative to its screen's bounds, with the screen index. This lets
        // UpdateInstrument restore it on the same monitor even when monitor origins are negative.
        int relativePositionX = this.Location.X - screenOffsetX;
        int relativePositionY = this.Location.Y - screenOffsetY;

        IniFiles.WriteInstrumentIni("Window", "screen", screenInt.ToString());
        IniFiles.WriteInstrumentIni("Window", "x", relativePositionX.ToString());
        IniFiles.WriteInstrumentIni("Window", "y", relativePositionY.ToString());
        IniFiles.WriteInstrumentIni("Window", "move_lock", tsmMovePosition.Checked.ToString());

        IniFiles.WriteInstrumentIni("Display", "zoomScale", _InstrumentInstanceScale.ToString());
    }

    private void UpdateInstrument()
    {
        if (IniFiles.ReadInstrumentIni("Window", "x") is null == false)
        {
            int screenInt = 0;
            if (IniFiles.ReadInstrumentIni("Window", "screen") is null == false)
            {
                screenInt = Int32.Parse(IniFiles.ReadInstrumentIni("Window", "screen"));
            }
            // A saved screen that no longer exists falls back to screen 0, keeping the relative
            // x/y.
            if (screenInt > Screen.AllScreens.Count() - 1) { screenInt = 0; }
            var screen = Screen.AllScreens[screenInt];
            int screenOffsetX = screen.Bounds.X;
            int screenOffsetY = screen.Bounds.Y;

            // x and y are always written together by SaveFormPosition, so y is parsed whenever x
            // exists.
            int ligX = Int32.Parse(IniFiles.ReadInstrumentIni("Window", "x")) + screenOffsetX;
            int ligY = Int32.Parse(IniFiles.ReadInstrumentIni("Window", "y")) + screenOffsetY;

            this.Location = new Point(ligX, ligY);

            // lockInstrument forces the position lock on, whatever the ini says.
            if (IniFiles.ReadInstrumentIni("Window", "move_lock") is null == false) { _MovingIndicator = Boolean.Parse(IniFiles.ReadInstrumentIni("Window", "move_lock")) || InstrumentSettings.lockInstrument; }
            else { _MovingIndicator = false; }
            tsmMovePosition.Checked = _MovingIndicator;

            if (IniFiles.ReadInstrumentIni("Display", "zoomScale") is null == false) { _InstrumentInstanceScale = Double.Parse(IniFiles.ReadInstrumentIni("Display", "zoomScale")); }
        }
        // Without saved settings this still applies the default scale of 1 (260 px).
        WindowResize(_InstrumentInstanceScale);
    }

    void IAS_Load(object sender, EventArgs e)
    {
        //assign isntrument variables to symbol objects 
        _instrumentBugSlider = instrumentWidget1.Instrument.GetObject("InstrumentBugSlider") as Slider;
        _MainPointer = instrumentWidget1.Instrument.GetObject("OutputJoint") as Joint;
        _OutputSlider_1 = instrumentWidget1.Instrument.GetObject("OutputSlider_1") as Slider;
        _OutputSlider_2 = instrumentWidget1.Instrument.GetObject("OutputSlider_2") as Slider;
        _OutputSlider_3 = instrumentWidget1.Instrument.GetObject("OutputSlider_3") as Slider;
        _nightGroup = instrumentWidget1.Instrument.GetObject("Night_Mode") as Group;
        _lightGroup = instrumentWidget1.Instrument.GetObject("Light_Mode") as Group;
        _optionalBezel = instrumentWidget1.Instrument.GetObject("Bezel") as Group;

        //Hide the Night and Day light modes by default
        _nightGroup.Visible = false;
        _lightGroup.Visible = false;

        //Settings and configuration
        LoadInstrumentDisplaySettings();
        UpdateInstrument();
        UpdateScale();
        // Shared memory is opened and initialised before timer1 starts reading it.
        ResetSharedMemoryFiltersToDefault();

        //Hide the context menu and lock the position if the instrument is locked
        if (InstrumentSettings.lockInstrument) { instrumentWidget1.ContextMenuStrip = null; _MovingIndicator = true; }

        // The table must be filled before any bug movement, since MakeNewPointerBug indexes it.
        BuildTASTable();
        timer2.Enabled = true;

        timer1.Interval = InstrumentSettings.valueReadInterval;
        timer1.Enabled = true;
    }
    #endregion

    #region Functions

    private void MakeNewPointerBug()
    {
        double TAS = 100;
        // The index is the slider value / 100, truncated (250 gives 2). It is valid only for
        // values 0 to 17999, matching the 180 table entries.
        TAS = allTAS[(int)(_OutputSlider_2.Value / 100)];
        _OutputSlider_3.Value = TAS;
    }

    private void BuildTASTable()
    {
        for (int i = 0; i < 180; i++)
        {
            // Entry i is computed with a first argument of i * 100 (0 to 17900), 0 °C and 100.
            allTAS[i] = TAS_from_IAS(i * 100, 0, 100);
        }
    }
    private void MakeTASPointer()
    {
        double TAS = 100;
        TAS = TAS_from_IAS(_OutputSlider_2.Value, 0, 100);
        _OutputSlider_3.Value = TAS;
    }

    private double TAS_from_IAS(double IAS, double Temp, double Alt)
    {
        double FPS = Alt;
        double TAS;
        double Rho;
        double T;
        // The third argument is converted from knots to ft/s (6080 ft per nm, 3600 s per hour).
        TAS = FPS * 6080.0 / 60.0 / 60.0;
        // Celsius to Rankine: 0 °C gives 492.
        T = 9.0 * Temp / 5.0 + 32.0 + 460.0;

        // The first argument enters a pressure-versus-altitude formula in feet. An argument of 0
        // gives 2116.8 lb/ft².
        Rho = (2116.8 * Math.Pow((1 - ((IAS) / 145378d)), (5.256)));

        double A = Rho / (1716.0 * T);
        double qc = Math.Pow((2116.8 * ((Math.Pow((Math.Pow(TAS / 2496.7, 2.0) + 1), 3.5)) - 1) / Rho + 1), (0.2857)) - 1;
        double C = Rho / A;

        // Converts ft/s back to knots.
        return (2.646 * Math.Pow((C * (qc)), 0.5) * 60 * 60) / 6080;
    }

    private void ResetSharedMemoryFiltersToDefault()
    {
        FlightData.openOrCreate();
        FlightData.initialize();
        EnviroData.openOrCreate();
        EnviroData.initialize();
        ButtonData.openOrCreate();
        ButtonData.initialize();
    }

    private void UpdateScale()
    {
        Scale bugScale = instrumentWidget1.Instrument.GetObject("Bug_Scale") as Scale;
        if (IniFiles.ReadInstrumentIni("Configuration", "bugMaximum") is null == false) { bugScale.Maximum = Double.Parse(IniFiles.ReadInstrumentIni("Configuration", "bugMaximum")); }
        else { bugScale.Maximum = 12; }
        // The bug scale maximum is used as the wrap-around value when reading the widget's
        // ValueChanged.
        _mousexy = bugScale.Maximum;

        double maximum = 0;
        int mach_max = 0;
        int start_up_export = 0;
        int start_down_export = 0;
        int stop_up_export = 0;
        int stop_down_export = 0;
        int value_ajustable_stepping = 0;
        double startAngle = 0;
        double majorMarkStep = 20;
        int secteurMilieu = 0;
        RingSector vnO, vs1, vs1n;
        Scale airspeedScale = null;

        vnO = null;
        vs1 = null;
        vs1n = null;
        ScaleLabels scaleLabels = null;
        Ticks scaleTicks = null;
        airspeedScale = instrumentWidget1.Instrument.GetObject("Airspeed_Scale") as Scale;
        RingSector maxSpeedArc = instrumentWidget1.Instrument.GetObject("MaximumSpeedArc") as RingSector;
        vnO = instrumentWidget1.Instrument.GetObject("VnoArc") as RingSector;
        vs1 = instrumentWidget1.Instrument.GetObject("Vs1Arc") as RingSector;
        vs1n = instrumentWidget1.Instrument.GetObject("Vs1NArc") as RingSector;
        instrumentWidget1.Instrument.GetObject("Bezel");
        scaleLabels = instrumentWidget1.Instrument.GetObject("ScaleLabels") as ScaleLabels;
        scaleTicks = instrumentWidget1.Instrument.GetObject("Scale_Major_Ticks") as Ticks;

        // Only "PilotASI" reads pilot airspeed. Any other value reads copilot airspeed, and only
        // "CopilotASI" accepts copilot buttons.
        if (IniFiles.ReadInstrumentIni("Pointer", "PilotASI") is null == false) { _Pltac = IniFiles.ReadInstrumentIni("Pointer", "PilotASI"); }
        else { _Pltac = "PilotASI"; }

        #region extract values from ini file if they exist
        // Arc values go through Int32.Parse, so they must be whole numbers. A malformed entry
        // throws here.
        if (IniFiles.ReadInstrumentIni("Arcband", "Maximum") is null == false) { maximum = Double.Parse(IniFiles.ReadInstrumentIni("Arcband", "Maximum")); }
        else { maximum = 200; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vmo") is null == false) { mach_max = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vmo")); }
        else { mach_max = 41; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vne") is null == false) { stop_up_export = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vne")); }
        else { stop_up_export = 85; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vno") is null == false) { start_up_export = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vno")); }
        else { start_up_export = 47; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vfe") is null == false) { stop_down_export = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vfe")); }
        else { stop_down_export = 128; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vs0") is null == false) { start_down_export = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vs0")); }
        else { start_down_export = 128; }

        if (IniFiles.ReadInstrumentIni("Arcband", "vmc") is null == false) { secteurMilieu = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "vmc")); }
        else { secteurMilieu = 160; }

        if (IniFiles.ReadInstrumentIni("Arcband", "va") is null == false) { value_ajustable_stepping = Int32.Parse(IniFiles.ReadInstrumentIni("Arcband", "va")); }
        else { value_ajustable_stepping = 160; }

        if (IniFiles.ReadInstrumentIni("Graduation", "stepValue") is null == false) { majorMarkStep = Convert.ToDouble(IniFiles.ReadInstrumentIni("Graduation", "stepValue")); }
        else { majorMarkStep = 20; }
        #endregion

        // Degrees per scale unit: 320 / 200 = 1.6 with the defaults. Maximum must be non-zero.
        // Arcs start at 270 plus 1.6 per unit, so the default vmo of 41 starts at 335.6° and
        // sweeps 1.6 * (85 - 41) = 70.4°.
        startAngle = 320d / maximum;
        airspeedScale.Maximum = maximum;
        maxSpeedArc.StartAngle = startAngle * mach_max + 270;
        // Sweeps are positive only if vmo ≤ vne, vno ≤ vfe and vs0 ≤ vmc in the ini.
        maxSpeedArc.SweepAngle = startAngle * (stop_up_export - mach_max);

        vnO.StartAngle = startAngle * start_up_export + 270;
        vnO.SweepAngle = startAngle * (stop_down_export - start_up_export);

        vs1.StartAngle = startAngle * start_down_export + 270;
        vs1.SweepAngle = startAngle * (secteurMilieu - start_down_export);

        vs1n.StartAngle = startAngle * value_ajustable_stepping + 270;
        // This arc is a fixed 2° mark, not a band.
        vs1n.SweepAngle = 2;

        scaleTicks.Step = majorMarkStep;
        scaleLabels.Step = majorMarkStep;

        instrumentWidget1.Instrument.Recalculate();
    }

    private void Form_Deactivate(object sender, EventArgs e)
    {
        SaveFormPosition();
    }

    private void DisplayConfigurationMenu_Click(object sender, EventArgs e)
    {
        InstrumentSettingsForm displayMenu = new InstrumentSettingsForm();
        displayMenu.ShowDialog();
        displayMenu.Dispose();
        UpdateScale();
    }

    private void MovePosition_Click(object sender, EventArgs e)
    {
        // CheckOnClick has already toggled Checked when Click fires, so this stores the new state.
        // Checked means the position is locked.
        IniFiles.WriteInstrumentIni("Window", "move_lock", tsmMovePosition.Checked.ToString());
        _MovingIndicator = tsmMovePosition.Checked;
    }

    private void Timer2_Tick(object sender, EventArgs e)
    {
        if (_count > 0)
        {
            _instrumentBugSlider.Value = _instrumentBugSlider.Value + _val;
            _count = _count - 1;
        }
    }

    private void MovePointerIncrements(string btnPressed)
    {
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

    private void Timer1_Tick(object sender, EventArgs e)
    {
        string[] buttonsPilot = { "Airspeed_Right_Large", "Airspeed_Left_Large" };
        string[] buttonsCopilot = { "Copilot_Right_Airspeed", "Copilot_Left_Airspeed" };
        // Any failure in a read or a lookup skips the rest of this tick. The next tick tries
        // again.
        try
        {
            FlightData.read();
            EnviroData.read();
            double indicatedAirspeedSimData = 0.0;
            if (_Pltac == "PilotASI")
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
                _count = _Stepping;
                // Timer1 sets a target and timer2 (50 ms) adds _val per tick for _Stepping ticks.
                // With stepping 10 and a 20 kt gap, the needle moves 2 kt per tick and arrives
                // after 500 ms. A new read before then restarts from the current needle value.
                _val = (indicatedAirspeedSimData - indicatedBugPointer) / _count;
            }
            else
            {
                _count = 0;
                _val = 0.0;
            }

            ButtonData.getButtonPress();
            if (buttonsPilot.Contains(ButtonData.data.ButtonPressed) && _Pltac == "PilotASI")
            {
                MovePointerIncrements(ButtonData.data.ButtonPressed);
                // A press is removed only when this instance handles it, so presses for the other
                // seat stay in shared memory.
                ButtonData.removeButtonPress();
            }
            else if (buttonsCopilot.Contains(ButtonData.data.ButtonPressed) && _Pltac == "CopilotASI")
            {
                MovePointerIncrements(ButtonData.data.ButtonPressed);
                ButtonData.removeButtonPress();
            }

            // Day lighting toggles the night group and Night lighting toggles the light group. Any
            // other value leaves both hidden from load.
            if (InstrumentSettings.instrumentLighting == "Day")
            {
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

    private void ShowHelp_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void MovePosition_CheckedChanged(object sender, EventArgs e)
    {
        tsmAlwaysShowingHelpButton.Enabled = !tsmMovePosition.Checked;
    }

    private void ResetAirspeedBugToDefault_Click(object sender, EventArgs e)
    {
        _InstrumentInstanceScale = 1;
        // The reset is written to the ini at the next SaveFormPosition, for example on Deactivate.
        WindowResize(_InstrumentInstanceScale);
    }

    private void ShowBezel_Click(object sender, EventArgs e)
    {
        // Checked here is already the toggled state.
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
            IniFiles.WriteInstrumentIni("Instrument", null, null);
        }

        LoadInstrumentDisplaySettings();
    }

    private void LoadInstrumentDisplaySettings()
    {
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

            // Checked marks that the ini holds an explicit ShowBezel override.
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

        instrumentWidget1.Instrument.Recalculate();
    }

    private void MouseDownDisplayInstrumentBug(object sender, MouseEventArgs e)
    {
        ElementBase elementReference = instrumentWidget1.GetElementAt(e.X, e.Y);
        if (String.Compare(elementReference.Name, "InstrumentBugJoint") == 0)
        {
            // The exact-value check keeps repeated mouse-downs from enlarging the pointer more
            // than once. MouseUp divides it back.
            if (_MainPointer.Radius == 87.5)
            {
                _MainPointer.Radius = _MainPointer.Radius * 1.3;
            }
        }
        else
        {
            instrumentWidget1.ContextMenuStrip = InstrumentSettings.lockInstrument ? null : contextMenuStrip;

            if (e.Button == MouseButtons.Left)
            {
                // When the position is locked, dragging is refused and a No cursor is shown.
                if (_MovingIndicator) { Cursor.Current = Cursors.No; }
                else
                {
                    Cursor.Current = Cursors.Hand;
                    ReleaseCapture();
                    // Releasing capture and sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows
                    // drag the borderless form as if by its title bar. Form_Deactivate saves the
                    // new position afterwards.
                    SendMessage(this.Handle, 0xA1, 0x2, 0);
                }
            }
        }
    }

    private void MouseMoveDisplayInstrumentPointer(object sender, MouseEventArgs e)
    {
        ElementBase elementReference = instrumentWidget1.GetElementAt(e.X, e.Y);
        if (String.Compare(elementReference.Name, "InstrumentBugJoint") == 0)
        {
            Cursor = Cursors.Hand;
            // The menu is removed over the bug so a right-click there does not open it.
            instrumentWidget1.ContextMenuStrip = null;
        }
        else
        {
            Cursor = Cursors.Default;
            instrumentWidget1.ContextMenuStrip = InstrumentSettings.lockInstrument ? null : contextMenuStrip;
        }
    }

    private void MouseUpDisplayInstrumentPointer(object sender, MouseEventArgs e)
    {
        if (_MainPointer.Radius != 87.5)
        {
            _MainPointer.Radius = _MainPointer.Radius / 1.30;
        }
        Cursor.Current = Cursors.Default;
    }

    private void MouseMoveInstrumentNewPointerBug(object sender, EventArgs e)
    {
        double mouse = 0;
        string action = "stationary";
        mouse = this.instrumentWidget1.Value;

        // A jump between 0 and the maximum is taken as one step in that direction, not as a large
        // move the other way.
        if ((mouse == this._mousexy) && (this._mousexy_old == 0))
        {
            action = "down";
        }
        else if ((mouse == 0) && (this._mousexy_old == this._mousexy))
        {
            action = "up";
        }
        else
        {
            if (this._mousexy_old > mouse)
            {
                action = "down";
            }
            else if (this._mousexy_old < mouse)
            {
                action = "up";
            }
        }

        this._mousexy_old = mouse;
        if (action == "down")
        {
            // Steps of 100 match the table spacing, so each move shifts the table index by one.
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
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AirspeedIndicatorForm));
        this.contextMenuStrip = new ContextMenuStrip(this.components);
        this.tsmDisplayConfiguration = new ToolStripMenuItem();
        this.tsmMovePosition = new ToolStripMenuItem();
        this.tsmShowBezel = new ToolStripMenuItem();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.tsmAlwaysShowingHelpButton = new ToolStripMenuItem();
        this.tsmConfigurationSeparator = new ToolStripSeparator();
        this.tsmQuit = new ToolStripMenuItem();
        this.timer2 = new System.Windows.Forms.Timer(this.components);
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.instrumentWidget1 = new IndicatorWidget();
        this.contextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.tsmDisplayConfiguration,
            this.tsmMovePosition,
            this.tsmShowBezel,
            this.toolStripSeparator1,
            this.tsmAlwaysShowingHelpButton,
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
        // tsmMovePosition
        // 
        this.tsmMovePosition.CheckOnClick = true;
        this.tsmMovePosition.Image = (Image)resources.GetObject("tsmMovePosition.Image");
        this.tsmMovePosition.ImageAlign = ContentAlignment.MiddleLeft;
        this.tsmMovePosition.Name = "tsmMovePosition";
        this.tsmMovePosition.Size = new Size(185, 22);
        this.tsmMovePosition.Text = "Lock Position";
        this.tsmMovePosition.ToolTipText = "Lock the instrument position";
        this.tsmMovePosition.CheckedChanged += new EventHandler(this.MovePosition_CheckedChanged);
        this.tsmMovePosition.Click += new EventHandler(this.MovePosition_Click);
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
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(182, 6);
        // 
        // tsmAlwaysShowingHelpButton
        // 
        this.tsmAlwaysShowingHelpButton.Image = (Image)resources.GetObject("tsmAlwaysShowingHelpButton.Image");
        this.tsmAlwaysShowingHelpButton.Name = "tsmAlwaysShowingHelpButton";
        this.tsmAlwaysShowingHelpButton.Size = new Size(185, 22);
        this.tsmAlwaysShowingHelpButton.Text = "Reset Size";
        this.tsmAlwaysShowingHelpButton.Click += new EventHandler(this.ResetAirspeedBugToDefault_Click);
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
        this.tsmQuit.Click += new EventHandler(this.ShowHelp_Click);
        // 
        // timer2
        // 
        this.timer2.Interval = 50;
        this.timer2.Tick += new EventHandler(this.Timer2_Tick);
        // 
        // timer1
        // 
        this.timer1.Tick += new EventHandler(this.Timer1_Tick);
        // 
        // instrumentWidget1
        // 
        this.instrumentWidget1.AutoValidate = AutoValidate.EnablePreventFocusChange;
        this.instrumentWidget1.ContextMenuStrip = this.contextMenuStrip;
        this.instrumentWidget1.Cursor = Cursors.Default;
        this.instrumentWidget1.HideFocusRectangle = true;
        this.instrumentWidget1.InstrumentationStream = resources.GetString("instrumentWidget1.InstrumentationStream");
        this.instrumentWidget1.Location = new Point(0, 0);
        this.instrumentWidget1.Maximum = 6D;
        this.instrumentWidget1.Minimum = 0D;
        this.instrumentWidget1.Name = "instrumentWidget1";
        this.instrumentWidget1.Size = new Size(260, 260);
        this.instrumentWidget1.SliderName = "OutputSlider_1";
        this.instrumentWidget1.TabIndex = 1;
        this.instrumentWidget1.Value = 6D;
        this.instrumentWidget1.ValueChanged += new EventHandler(this.MouseMoveInstrumentNewPointerBug);
        this.instrumentWidget1.KeyDown += new KeyEventHandler(this.instrumentWidget_KeyDown);
        this.instrumentWidget1.MouseDown += new MouseEventHandler(this.MouseDownDisplayInstrumentBug);
        this.instrumentWidget1.MouseMove += new MouseEventHandler(this.MouseMoveDisplayInstrumentPointer);
        this.instrumentWidget1.MouseUp += new MouseEventHandler(this.MouseUpDisplayInstrumentPointer);
        // 
        // AirspeedIndicatorForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.DarkSlateGray;
        this.ClientSize = new Size(260, 260);
        this.ControlBox = false;
        this.Controls.Add(this.instrumentWidget1);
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
