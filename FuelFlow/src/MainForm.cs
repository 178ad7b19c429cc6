/*
 * Shows a two-needle fuel-flow gauge on a borderless, always-on-top form and moves its needles
 * from data read by FuelData, EnviroData and MiscData on a timer. On load it looks up the needles
 * and bezel groups in the instrument model, applies the tape settings, and restores position, lock
 * and zoom from an instrument ini file before it starts the timers. readTimer converts the two
 * fuel-flow readings into the chosen unit and sets a step size for each needle. MoveSlidersTimer
 * then moves each needle one step every 50 ms until its counter runs out, so the two timers share
 * the step fields. The right-click menu, mouse drag, wheel and keys change lock, bezel and zoom,
 * and most of these changes are written straight back to the ini file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using System.Runtime.InteropServices;
using MemoryMap;
using Utility;
using System.Linq;

public sealed class MainForm : Form
{
    /// <summary>
    /// Blocks dragging, wheel zoom and key zoom while true. It is set from the Lock menu item, the
    /// saved ini value and InstrumentSettings.lockInstrument.
    /// </summary>
    bool _locked = false;
    public string[] commandLineArgs = Environment.GetCommandLineArgs();
    /// <summary>
    /// Scale factor for the whole gauge: 1.0 gives the 200x200 layout, and 1.5 gives 300x300
    /// through setZoom.
    /// </summary>
    double _Zoom = 1.0f;
    string selectedUnit = "Gallons/HR";
    string selectedCalc = "Volume";
    bool JetAuto = true;
    /// <summary>
    /// The number of MoveSlidersTimer ticks a needle takes to reach each new target, so with 50 ms
    /// ticks a value of 10 gives a half-second sweep.
    /// </summary>
    int stepCount = InstrumentSettings.defaultStepping;
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();
    /// <summary>
    /// These instrument-model objects are looked up by name in MainForm_Load and are null until
    /// then.
    /// </summary>
    Slider needle;
    Slider needle2;
    Group bezel;
    Group bezelNight;
    Group bezelLED;


    /// <summary>
    /// Per-needle increment and remaining tick count. readTimerCallback writes them and movesliders
    /// consumes them.
    /// </summary>
    double needleStep = 0;
    int stepsLeft = 0;
    double needleStep2 = 0;
    int stepsLeft2 = 0;

    private IContainer components;
    private IndicatorWidget indicatorWidget;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripMenuItem propertiesToolStripMenuItem;
    private ToolStripMenuItem lockToolStripMenuItem;
    private ToolStripMenuItem toggleBezelToolStripMenuItem;
    private ToolStripSeparator menuSeparator;
    private ToolStripMenuItem resetZoomToolStripMenuItem;
    private ToolStripSeparator closeSeparator;
    private ToolStripMenuItem closeToolStripMenuItem;
    private global::System.Windows.Forms.Timer readTimer;
    private global::System.Windows.Forms.Timer MoveSlidersTimer;

    public MainForm()
    {
        InitializeComponent();

        // The panel launch passes enough arguments to reach this count, and the array also holds
        // the executable path at index 0. Fewer arguments are treated as a standalone run with its
        // own fixed ini file.
        if (commandLineArgs.Length >= 12)
        {
            StartUp.parseCommandLine(commandLineArgs);
            stepCount = InstrumentSettings.defaultStepping;
            // Each panel instrument gets its own ini, named from the panel name and instrument
            // number, so several copies keep separate position, zoom and bezel state.
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\" + InstrumentSettings.panelName + InstrumentSettings.instrumentNumber + ".ini"; //Loads the instruments settings into the ini files

            // In panel mode the Close item and its separator are hidden.
            closeToolStripMenuItem.Visible = false;
            closeSeparator.Visible = false;

            if (InstrumentSettings.lockInstrument) { indicatorWidget.ContextMenu = null; } //Disables instrument right clicking
        }
        else
        {
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\DualFuelFlowAlone.ini"; //Used for standalone version resizing and locking will work.
        }

        // An unlicensed instrument gets a 600000 ms (ten-minute) timer whose tick hides the gauge
        // widget.
        if (InstrumentSettings.instrumentLicensed == false)
        {
            System.Windows.Forms.Timer licenseTimer = new System.Windows.Forms.Timer();
            licenseTimer.Tick += new EventHandler(licenseCheckTimer_Tick);
            licenseTimer.Interval = 600000;
            licenseTimer.Enabled = true;
        }

        // The designer code wires no wheel handler, so the wheel zoom is attached here.
        indicatorWidget.MouseWheel += new MouseEventHandler(this.m_mouseWheel);
    }

    void licenseCheckTimer_Tick(object sender, EventArgs e)
    {
        indicatorWidget.Visible = false;
    }

    /// <summary>
    /// Both the form and the widget are resized because the form has no border and must exactly fit
    /// the gauge. For example, a zoom of 1.25 gives 250x250.
    /// </summary>
    void setZoom(double zoom)
    {
        this.Size = new Size((int)Math.Round((200.0f * zoom)), (int)Math.Round((200.0f * zoom)));
        indicatorWidget.Size = this.Size;
        indicatorWidget.ZoomScale = zoom;
    }

    void m_mouseWheel(object sender, MouseEventArgs e)
    {
        if (!_locked)
        {
            // A standard wheel notch has a Delta of 120, so 120 / 1000 / 16 = 0.0075 per notch,
            // the same step as the +/- keys. Scrolling down gives -0.0075.
            double delta = (double)e.Delta / 1000.0f / 16.0;
            _Zoom += delta;
            this.setZoom(_Zoom);
            // Every notch writes position, lock and zoom to the ini at once.
            saveSettings();
        }
    }

    /// <summary>
    /// Any other key leaves delta at 0 but still rewrites the settings. Like the mouse wheel, the
    /// keys do nothing while the gauge is locked.
    /// </summary>
    void KeyIsDown(object sender, KeyEventArgs e)
    {
        if (_locked) { return; }
        double delta = 0;
        if (e.KeyCode == Keys.Add)
        {
            // Matches one wheel notch, so keyboard and wheel zoom at the same rate.
            delta = 0.0075;
        }
        else if (e.KeyCode == Keys.Subtract)
        {
            delta = -0.0075;
        }
        _Zoom += delta;
        this.setZoom(_Zoom);
        saveSettings();
    }

    /// <summary>
    /// Stores the position relative to the screen the form is on, plus that screen's index. For
    /// example, a form at X=2000 on a screen starting at X=1920 saves OffsetX 80 and MonitorNo 1,
    /// if that screen is second in AllScreens.
    /// </summary>
    void saveSettings()
    {
        //Save position and zoom
        Screen thisScreen = Screen.FromControl(this);
        int screenNo = Array.IndexOf(Screen.AllScreens, thisScreen);
        int offsetX = thisScreen.Bounds.X;
        int offsetY = thisScreen.Bounds.Y;
        int xpos = this.Location.X - offsetX; //Makes sure offset is from that screen
        int ypos = this.Location.Y - offsetY; //(for dual monitor support)
        IniFiles.WriteInstrumentIni("MainPosition", "MonitorNo", screenNo.ToString());
        IniFiles.WriteInstrumentIni("MainPosition", "OffsetX", xpos.ToString());
        IniFiles.WriteInstrumentIni("MainPosition", "OffsetY", ypos.ToString());
        IniFiles.WriteInstrumentIni("MainPosition", "Locked", lockToolStripMenuItem.Checked.ToString());
        IniFiles.WriteInstrumentIni("Zoom", "Zoom", _Zoom.ToString());
    }

    /// <summary>
    /// Reverses saveSettings: the saved offsets are added back onto the bounds of the saved
    /// monitor.
    /// </summary>
    void loadSettings()
    //Get the moniter number the panel was loaded on
    {
        // Position, lock and zoom are restored only when an OffsetX key exists. Otherwise the form
        // keeps the zoom field's 1.0 default, and setZoom below still sizes it.
        if (IniFiles.ReadInstrumentIni("MainPosition", "OffsetX") != null)
        {
            int monitorNo = 0;
            if (IniFiles.ReadInstrumentIni("MainPosition", "MonitorNo") != null)
            {
                monitorNo = int.Parse(IniFiles.ReadInstrumentIni("MainPosition", "MonitorNo"));
            }
            // A saved index past the last screen falls back to the first screen, so an unplugged
            // monitor does not leave the gauge out of range of AllScreens.
            if (monitorNo > Screen.AllScreens.Count() - 1)
            {
                monitorNo = 0; //Monitor setup has changed since ini was saved or invalid number in ini.
            }
            Screen thisScreen = Screen.AllScreens[monitorNo];
            int offsetX = thisScreen.Bounds.X;
            int offsetY = thisScreen.Bounds.Y;
            int xPos = int.Parse(IniFiles.ReadInstrumentIni("MainPosition", "OffsetX")) + offsetX;
            int yPos = int.Parse(IniFiles.ReadInstrumentIni("MainPosition", "OffsetY")) + offsetY; 
            this.Location = new System.Drawing.Point(xPos, yPos);

            if (IniFiles.ReadInstrumentIni("MainPosition", "Locked") != null)
            {
                // The OR means a saved "False" cannot unlock an instrument the panel settings
                // lock.
                _locked = Boolean.Parse(IniFiles.ReadInstrumentIni("MainPosition", "Locked")) || InstrumentSettings.lockInstrument;
            }
            else
            {
                _locked = false;
            }
            lockToolStripMenuItem.Checked = _locked; //If instrument locked by settings value was not in the ini

            if (IniFiles.ReadInstrumentIni("Zoom", "Zoom") != null)
            {
                _Zoom = double.Parse(IniFiles.ReadInstrumentIni("Zoom", "Zoom"));
            }
        }

        this.setZoom(_Zoom);
    }

    /// <summary>
    /// Reads the Fuel_Flow_Tape section and applies it to the scale, ticks, labels and unit text,
    /// using the defaults shown when a key is missing. It also sets selectedUnit, selectedCalc and
    /// JetAuto, which choose the conversion branches in readTimerCallback.
    /// </summary>
    void setupParameters()
    {
        double fuelFlowMax = 0.0f;
        Ticks ticks = null;
        ScaleLabels scaleLabels = null;
        // Lookups by object name in the instrumentation stream. A name missing from the model
        // gives null here.
        Scale scale = this.indicatorWidget.Instrument.GetObject("SpeedScale") as Scale;
        ticks = this.indicatorWidget.Instrument.GetObject("SpeedTicks") as Ticks;
        scaleLabels = this.indicatorWidget.Instrument.GetObject("SpeedLabels") as ScaleLabels;
        PerpetuumSoft.Instrumentation.Model.Label labelUnits = this.indicatorWidget.Instrument.GetObject("Units") as PerpetuumSoft.Instrumentation.Model.Label;

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Unit") != null)
        {
            selectedUnit = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Unit");
        }
        else
        {
            selectedUnit = "Gallons/HR";
        }
        labelUnits.Text = selectedUnit;

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Maximum") != null)
        {
            fuelFlowMax = Convert.ToDouble(IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Maximum"));
        }
        else
        {
            fuelFlowMax = 60;
        }
        // Sets a lower limit of 10 on the scale maximum: a stored 5 becomes 10, while a stored 80
        // is kept.
        if (fuelFlowMax < 10)
        {
            fuelFlowMax = 10;
        }
        scale.Maximum = fuelFlowMax;

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Step") != null)
        {
            scaleLabels.Step = int.Parse(IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Step"));
        }
        else
        {
           scaleLabels.Step = 10;
        }

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Divisions") != null)
        {
            ticks.Divisions = int.Parse(IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Divisions"));
        }
        else
        {
            ticks.Divisions = 6;
        }

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "SubDivisions") != null)
        {
            ticks.SubDivisions = int.Parse(IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "SubDivisions"));
        }
        else
        {
            ticks.SubDivisions = 2;
        }

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Calculation") != null)
        {
            selectedCalc = IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "Calculation");
        }
        else
        {
            selectedCalc = "Volume";
        }

        if (IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "JetAuto") != null)
        {
            JetAuto = Convert.ToBoolean(IniFiles.ReadInstrumentIni("Fuel_Flow_Tape", "JetAuto"));
        }
        else
        {
            JetAuto = true;
        }

        // The scale, tick and label changes are recalculated here so the gauge redraws with them.
        this.indicatorWidget.Instrument.Recalculate();
    }

    void MainForm_Load(object sender, System.EventArgs e)
    {
        // These names must match objects in the designer's instrumentation stream. Needle is also
        // the widget's SliderName.
        needle = this.indicatorWidget.Instrument.GetObject("Needle") as Slider;
        needle2 = this.indicatorWidget.Instrument.GetObject("Needle2") as Slider;
        bezel = this.indicatorWidget.Instrument.GetObject("Dyn_2") as Group;
        bezelNight = this.indicatorWidget.Instrument.GetObject("Bezel_night") as Group;
        bezelLED = this.indicatorWidget.Instrument.GetObject("Bezel_LED") as Group;

        // Both lighting overlays start hidden, and the first readTimer tick sets them from the
        // darkness value.
        bezelNight.Visible = false;
        bezelLED.Visible = false;

        // Order matters. getBezelState needs the bezel group from the lookups above, and
        // loadSettings applies the zoom after the scale is set up. The memory maps must be open
        // before readTimer starts, because its callback reads them.
        getBezelState();
        setupParameters();
        loadSettings();
        initMemoryMaps();

        // Removes the right-click menu so a panel-forced lock cannot be switched off by the user,
        // and locks the gauge even when no lock was saved.
        if (InstrumentSettings.lockInstrument == true) { indicatorWidget.ContextMenuStrip = null; _locked = true; }

        MoveSlidersTimer.Enabled = true;

        // The read rate comes from settings, while the needle animation runs at the fixed 50 ms
        // MoveSlidersTimer interval.
        readTimer.Interval = InstrumentSettings.valueReadInterval;
        readTimer.Enabled = true;
    }

    /// <summary>
    /// Checked on the bezel item means an override is stored in the ini. Unchecked means the
    /// InstrumentSettings.showBezel default applies. The menu text is set from the branch taken.
    /// </summary>
    void getBezelState()
    {
        if (IniFiles.ReadInstrumentIni("BezelState", "State") != null)
        {
            bezel.Visible = Convert.ToBoolean(IniFiles.ReadInstrumentIni("BezelState", "State"));
            if (!bezel.Visible) { toggleBezelToolStripMenuItem.Text = "Hide Bezel"; }
            else { toggleBezelToolStripMenuItem.Text = "Show Bezel"; }
            toggleBezelToolStripMenuItem.Checked = true;
        }
        else
        //Use default value in settings file if bezel not been toggled.
        {
            bezel.Visible = InstrumentSettings.showBezel;
            if (bezel.Visible)
            {
                toggleBezelToolStripMenuItem.Text = "Hide Bezel";
            }
            else { toggleBezelToolStripMenuItem.Text = "Show Bezel"; }
            toggleBezelToolStripMenuItem.Checked = false;
        }
        this.indicatorWidget.Instrument.Recalculate();
    }

    void initMemoryMaps()
    {
        // Each data source is opened or created and then initialized before any read call in
        // readTimerCallback.
        FuelData.openOrCreate();
        FuelData.initialize();
        EnviroData.openOrCreate();
        EnviroData.initialize();
        MiscData.openOrCreate();
        MiscData.initialize();
        PowerUtils.initialize();
    }

    void indicatorWidget_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            if (_locked) //Locked by right clicking
            {
                Cursor.Current = Cursors.No;
            }
            else
            {
                Cursor.Current = Cursors.Hand;
                // Releasing mouse capture and sending 0xA1 with 0x2 lets Windows drag the
                // borderless form as if its caption were grabbed.
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 0x2, 0);
            }
        }
    }

    void MainForm_Deactivate(object sender, System.EventArgs e)
    {
        // Runs when the form loses focus, such as after a drag ends and another window is used, so
        // the new location is stored.
        saveSettings(); //Save at this point to get the position.
    }

    string formatVal(double val)
    {
        return val.ToString();
    }

    void indicatorWidget_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        Cursor = Cursors.Default;
    }

    void lockToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // CheckOnClick has already flipped Checked before Click fires, so the new lock state is
        // the one written and copied to _locked.
        IniFiles.WriteInstrumentIni("MainPosition", "Locked", lockToolStripMenuItem.Checked.ToString()); //Save lock state to ini
        _locked = lockToolStripMenuItem.Checked; //Make variable match value
    }

    void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        SettingsDialog form = new SettingsDialog();
        form.ShowDialog();
        form.Dispose();
        // Reloads the tape settings from the ini after the dialog closes, however it was closed,
        // so the changes show without a restart.
        setupParameters(); //Reload parameters from ini file
    }

    /// <summary>
    /// CheckOnClick flips Checked before this runs. Take showBezel true as an example: the first
    /// click checks the item while its text is "Hide Bezel", writes False and hides the bezel. The
    /// next click unchecks it and clears the section, and getBezelState then falls back to the
    /// default.
    /// </summary>
    void toggleBezelToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (toggleBezelToolStripMenuItem.Checked && toggleBezelToolStripMenuItem.Text == "Hide Bezel")
        {
            IniFiles.WriteInstrumentIni("BezelState", "State", false.ToString());
        }
        else if (toggleBezelToolStripMenuItem.Checked && toggleBezelToolStripMenuItem.Text == "Show Bezel")
        {
            IniFiles.WriteInstrumentIni("BezelState", "State", true.ToString());
        }
        else
        {
            IniFiles.WriteInstrumentIni("BezelState", null, null); //Clear Ini file
        }

        getBezelState();
    }

    void resetZoomToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The reset zoom is written to the ini only at the next saveSettings call, such as on
        // deactivation. It also applies while the gauge is locked.
        _Zoom = 1.0f;
        this.setZoom(_Zoom);
    }

    void closeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Builds a target for each needle from the latest readings, then sets how far each movesliders
    /// tick moves that needle.
    /// </summary>
    void readTimerCallback(object sender, EventArgs e)
    {
        // Any exception from the reads or conversions ends this tick silently. The step fields
        // keep their previous values, so the needles finish the last sweep.
        try
        {
            EnviroData.read();
            FuelData.read();
            MiscData.read();
            double destVal = 0; double destVal2 = 0;
            // The current value is read at the moment of each tick, so a new target arriving
            // mid-sweep starts from wherever the needle has reached.
            double curVal = needle.Value;
            double curVal2 = needle2.Value;

            // Each branch depends on selectedCalc, selectedUnit, whether the Simulator field
            // equals "NotControlling" and the PowerUtils switch result. When none of them match,
            // such as with the power off or an unknown unit, the target stays 0 and the needle
            // sweeps to zero.
            if (selectedCalc == "Volume")
            {
                // With "NotControlling" the raw flow is multiplied by 3600 before conversion, and
                // otherwise the reading is converted as a per-hour gallon value. This "Volume"
                // block uses the AvGas converters.
                if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.KGHRtoGPHAvGas(FuelData.data.FuelFlow1 * 3600.0f);
                }
                else if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = FuelData.data.FuelFlow1;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = FuelData.data.FuelFlow1 * 3600;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.GPHtoLPH(FuelData.data.FuelFlow1);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.KGHRtoPPHAvGas(FuelData.data.FuelFlow1 * 3600);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.GPHtoPPHAvGas(FuelData.data.FuelFlow1);
                }
                // The second needle uses the same unit and simulator choices as the first, but
                // reads FuelFlow2.
                if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.KGHRtoGPHAvGas(FuelData.data.FuelFlow2 * 3600.0f);
                }
                else if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = FuelData.data.FuelFlow2;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = FuelData.data.FuelFlow2 * 3600;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.GPHtoLPH(FuelData.data.FuelFlow2);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.KGHRtoPPHAvGas(FuelData.data.FuelFlow2 * 3600);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.GPHtoPPHAvGas(FuelData.data.FuelFlow2);
                }
            }
            else if (selectedCalc == "Mass")
            {
                // Mirrors the "Volume" block but uses the JetA1 converters, apart from the
                // branches that pass the reading through or only scale it.
                if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.KGHRtoGPHJetA1(FuelData.data.FuelFlow1 * 3600.0f);
                }
                else if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = FuelData.data.FuelFlow1;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = FuelData.data.FuelFlow1 * 3600;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.GPHtoLPH(FuelData.data.FuelFlow1);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.KGHRtoPPHJetA1(FuelData.data.FuelFlow1 * 3600);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal = Conv.GPHtoPPHJetA1(FuelData.data.FuelFlow1);
                }
                if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.KGHRtoGPHJetA1(FuelData.data.FuelFlow2 * 3600.0f);
                }
                else if (selectedUnit == "Gallons/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = FuelData.data.FuelFlow2;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = FuelData.data.FuelFlow2 * 3600;
                }
                else if (selectedUnit == "Liters/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.GPHtoLPH(FuelData.data.FuelFlow2);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator == "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.KGHRtoPPHJetA1(FuelData.data.FuelFlow2 * 3600);
                }
                else if (selectedUnit == "Pounds/HR" && MiscData.data.Simulator != "NotControlling" && PowerUtils.IsSwitchedOn(false, JetAuto))
                {
                    destVal2 = Conv.GPHtoPPHJetA1(FuelData.data.FuelFlow2);
                }
            }

            // A target of 30 with the needle at 20 and stepCount 10 gives 10 ticks of +1. An equal
            // value stops any sweep still in progress.
            if (destVal != curVal)
            {
                stepsLeft = stepCount;
                needleStep = (destVal - curVal) / stepsLeft;
            }
            else
            {
                stepsLeft = 0;
                needleStep = 0;
            }

            if (destVal2 != curVal2)
            {
                stepsLeft2 = stepCount;
                needleStep2 = (destVal2 - curVal2) / stepsLeft2;
            }
            else
            {
                stepsLeft2 = 0;
                needleStep2 = 0;
            }

            //Lighting
            if (InstrumentSettings.instrumentLighting == "integralLighting")
            {
                bezelNight.Visible = EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode;
            }
            else if (InstrumentSettings.instrumentLighting == "integralLightingLED")
            {
                bezelLED.Visible = EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode;
            }
        }
        catch { }
    }

    /// <summary>
    /// Runs every 50 ms. Each needle moves by its own step until its counter reaches 0, so the two
    /// needles can finish at different times.
    /// </summary>
    void movesliders(object sender, EventArgs e)
    {
        if (stepsLeft > 0)
        {
            needle.Value = needle.Value + needleStep;
            stepsLeft--;
        }
         if (stepsLeft2 > 0)
        {
            needle2.Value = needle2.Value + needleStep2;
            stepsLeft2--;
        }
    }

    void enableOrDisableProp(object sender, EventArgs e)
    {
        // Handles the Lock item's CheckedChanged, which also fires when loadSettings sets Checked,
        // so Properties is disabled whenever the gauge starts locked.
        propertiesToolStripMenuItem.Enabled = !this.lockToolStripMenuItem.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the widget, the context menu and the two timers. readTimer gets its interval later in
    /// MainForm_Load, and the form's TransparencyKey equals its BackColor, so only the gauge
    /// drawing is visible.
    /// </summary>
    void InitializeComponent()
    {
        this.components = new global::System.ComponentModel.Container();
        global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.indicatorWidget = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
        this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toggleBezelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.resetZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.closeSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.readTimer = new System.Windows.Forms.Timer(this.components);
        this.MoveSlidersTimer = new System.Windows.Forms.Timer(this.components);
        this.contextMenuStrip.SuspendLayout();
        this.SuspendLayout();

        // 
        // indicatorWidget - Primary layout of the panel
        // 
        this.indicatorWidget.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
        this.indicatorWidget.ContextMenuStrip = this.contextMenuStrip;
        this.indicatorWidget.Cursor = System.Windows.Forms.Cursors.Default;
        this.indicatorWidget.HideFocusRectangle = true;
        this.indicatorWidget.InstrumentationStream = resources.GetString("indicatorWidget.InstrumentationStream");
        this.indicatorWidget.Location = new System.Drawing.Point(0, 0);
        this.indicatorWidget.Maximum = 0;
        this.indicatorWidget.Minimum = 0;
        this.indicatorWidget.Name = "indicatorWidget";
        this.indicatorWidget.Size = new System.Drawing.Size(200, 200);
        this.indicatorWidget.SliderName = "Needle";
        this.indicatorWidget.TabIndex = 1;
        this.indicatorWidget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyIsDown);
        this.indicatorWidget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.indicatorWidget_MouseDown);
        this.indicatorWidget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.indicatorWidget_MouseUp);
        // 
        // contextMenuStrip - Right click menu
        // 
        this.contextMenuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem,
            this.lockToolStripMenuItem,
            this.toggleBezelToolStripMenuItem,
            this.menuSeparator,
            this.resetZoomToolStripMenuItem,
            this.closeSeparator,
            this.closeToolStripMenuItem});
        this.contextMenuStrip.Name = "contextMenuStrip";
        this.contextMenuStrip.Size = new System.Drawing.Size(186, 126);
        // 
        // propertiesToolStripMenuItem
        // 
        this.propertiesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripMenuItem.Image")));
        this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
        this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.propertiesToolStripMenuItem.Text = "Instrument Properties";
        this.propertiesToolStripMenuItem.ToolTipText = "Adjust tape properties and switch between volume and mass measurement.";
        this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
        // 
        // lockToolStripMenuItem
        // 
        this.lockToolStripMenuItem.CheckOnClick = true;
        this.lockToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lockToolStripMenuItem.Image")));
        this.lockToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
        this.lockToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.lockToolStripMenuItem.Text = "Lock";
        this.lockToolStripMenuItem.ToolTipText = "Lock the instrument from moving on the panel.";
        this.lockToolStripMenuItem.CheckedChanged += new System.EventHandler(this.enableOrDisableProp);
        this.lockToolStripMenuItem.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
        // 
        // toggleBezelToolStripMenuItem
        // 
        this.toggleBezelToolStripMenuItem.CheckOnClick = true;
        this.toggleBezelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("toggleBezelToolStripMenuItem.Image")));
        this.toggleBezelToolStripMenuItem.Name = "toggleBezelToolStripMenuItem";
        this.toggleBezelToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.toggleBezelToolStripMenuItem.Text = "Hide Bezel";
        this.toggleBezelToolStripMenuItem.Click += new System.EventHandler(this.toggleBezelToolStripMenuItem_Click);
        // 
        // menuSeparator
        // 
        this.menuSeparator.Name = "menuSeparator";
        this.menuSeparator.Size = new System.Drawing.Size(182, 6);
        // 
        // resetZoomToolStripMenuItem
        // 
        this.resetZoomToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetZoomToolStripMenuItem.Image")));
        this.resetZoomToolStripMenuItem.Name = "resetZoomToolStripMenuItem";
        this.resetZoomToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.resetZoomToolStripMenuItem.Text = "Reset Zoom";
        this.resetZoomToolStripMenuItem.Click += new System.EventHandler(this.resetZoomToolStripMenuItem_Click);
        // 
        // closeSeparator
        // 
        this.closeSeparator.Name = "closeSeparator";
        this.closeSeparator.Size = new System.Drawing.Size(182, 6);
        // 
        // closeToolStripMenuItem
        // 
        this.closeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeToolStripMenuItem.Image")));
        this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
        this.closeToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
        this.closeToolStripMenuItem.Text = "Close Instrument";
        this.closeToolStripMenuItem.ToolTipText = "Close the instrument without closing the panel.";
        this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);

        this.readTimer.Tick += new System.EventHandler(this.readTimerCallback);
        this.MoveSlidersTimer.Interval = 50;
        this.MoveSlidersTimer.Tick += new System.EventHandler(this.movesliders);
        // 
        // Form
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DarkSlateGray;
        this.ClientSize = new System.Drawing.Size(200, 200);
        this.ControlBox = false;
        this.Controls.Add(this.indicatorWidget);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ForeColor = System.Drawing.SystemColors.ControlText;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Fuel Flow Single";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.TopMost = true;
        this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
        this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyIsDown);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.indicatorWidget_MouseDown);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.indicatorWidget_MouseUp);
        this.contextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
