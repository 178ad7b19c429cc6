using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Digits = PerpetuumSoft.Instrumentation.Model.Specialized.Digits;
using Group = PerpetuumSoft.Instrumentation.Model.Group;



public sealed partial class InstrumentPanelForm : Form
{
    private bool locked;
    private Digits digits_OutsideTempC;
    private Digits digits_OutsideTempF;
    private Group grp_BackboardLighting;
    private Group grp_PeagLightsLighting;
    private Group grp_MidiumStandardLighting;
    private Group grp_NoPowerbackground;
    private bool powerOn;

    // Native methods used to drag the borderless instrument window.
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    public static extern bool ReleaseCapture();

    public string[] commandLineArgs = Environment.GetCommandLineArgs();
    private double zoomScale = 1d;

    // Handles the creation, initalization, and population of
    // all application components.

    public InstrumentPanelForm()
    {
        InitializeComponent();

        // If the command line contains the standard number of command line arguments,
        // then its a standard instrument, parse it & add in the file path settings, reconfigure the context menu, etc..
        // Else, its one of the settings/configuration instruments and we ignore the command line
        //      args and load the proper INI file without it's associated pane suffix. 
        if (commandLineArgs.Length >= 12)
        {
            Utility.StartUp.parseCommandLine(commandLineArgs);
            // The panel name and instrument number are part of the file name, so each instance
            // keeps its own position and zoom.
            Utility.ApplicationSettings.iniPathInstrument = Utility.ApplicationSettings.dataFilePath + "\\777Otemp" + Utility.InstrumentSettings.panelName + StringTable.bu(1163001084) + Utility.InstrumentSettings.instrumentNumber + ".ini";

            // Remove the config menu items for now until they are fully implemented.
            configMenuItem.Visible = false;
            configMenuSeparator.Visible = false;

            // If the lock instrument flag is enabled, then turn off the context menu here. 
            if (Utility.InstrumentSettings.lockInstrument == true)
            {
                IndicatorOutsideTemp.ContextMenu = null;
            }
        }
        else
        {
            // Instruments started without the full arguments all share this one settings file.
            Utility.ApplicationSettings.iniPathInstrument = Utility.ApplicationSettings.dataFilePath + "\\777OtempCON.ini";
        }


        // If the instrument is not licensed, start a timer that hides
        //      the indicator after 10 minutes.
        if (Utility.InstrumentSettings.instrumentLicensed == false)
        {
           Timer licensingTimer = new Timer();
           licensingTimer.Tick += new EventHandler(licensingTimerCheck);
           licensingTimer.Interval = 600000; // 10 minutes
           licensingTimer.Enabled = true;
        }

        // Hooking up an event handler for the IndicatorOutsideTemp's "Mouse Wheel" event. 
        IndicatorOutsideTemp.MouseWheel += new MouseEventHandler(this.OutsideTempMouseWheel);
    }




    // Method that hides the indicator widget.
    // Used for the 10 minute instrument licensing verification.
    private void licensingTimerCheck(object sender, EventArgs e)
    {
        IndicatorOutsideTemp.Visible = false;
    }




    // Method that updates PERPETUUM indicator with a given zoom scale.
    private void UpdateSize(double ZoomScale)
    {
        // 220 x 62 is the designer size at zoom 1; a zoom of 1.5 gives 330 x 93.
        this.Size = new Size((int)Math.Round(220.0f * ZoomScale), (int)Math.Round(62.0f * ZoomScale));
        this.IndicatorOutsideTemp.Size = this.Size;
        this.IndicatorOutsideTemp.ZoomScale = ZoomScale;
    }




    // Method that handles the mouse wheel event; and scales the PERPETUUM
    //      indictor up or down if its not locked. 
    private void OutsideTempMouseWheel(object sender, MouseEventArgs e)
    {
        if (locked == false)
        {
            // One wheel notch has a Delta of 120, giving 120 / 1000 / 16 = 0.0075, the same step
            // the keypad +/- keys use; scrolling down gives -0.0075.
            double zoomStep = (e.Delta / 1000d) / 16;
            zoomScale += zoomStep;
            this.UpdateSize(zoomScale);
            // Every wheel step is written to the settings file at once.
            SetConfiguration();
        }
    }




    // Method that handles key down events; enabling the instrument
    //      scaling operations for a keyboard keypress event. 
    private void OutsideTempKeyDown(object sender, KeyEventArgs e)
    {
        // Like the mouse wheel, the keys do not scale a locked instrument.
        if (locked == true)
        {
            return;
        }
        // Any other key leaves the step at 0, but the size is still reapplied and the settings are
        // still written.
        double zoomStep = 0;
        if (e.KeyCode == Keys.Add)
        {
            zoomStep = 0.0075;
        }
        else if (e.KeyCode == Keys.Subtract)
        {
            zoomStep = -0.0075;
        }
        zoomScale += zoomStep;
        this.UpdateSize(zoomScale);
        SetConfiguration();
    }




    // Method that saves the monitor, the position relative to that monitor,
    //      the lock flag and the zoom scale in the instrument ini file.
    private void SetConfiguration()
    {
        Screen screen = Screen.FromControl(this);
        // The position is stored relative to its screen so it can be restored on that screen even
        // if its desktop origin changes; a window at X=2000 on a screen starting at X=1920 is
        // saved as 80.
        int monitor = Array.IndexOf(Screen.AllScreens, screen);
        int screenX = screen.Bounds.X;
        int screenY = screen.Bounds.Y;
        int offsetX = this.Location.X - screenX;
        int offsetY = this.Location.Y - screenY;
        Utility.IniFiles.WriteInstrumentIni("SCREEN", "Monitor", monitor.ToString());
        Utility.IniFiles.WriteInstrumentIni("SCREEN", "X", offsetX.ToString());
        Utility.IniFiles.WriteInstrumentIni("SCREEN", "Y", offsetY.ToString());
        // The menu check state is saved here, not the locked field.
        Utility.IniFiles.WriteInstrumentIni("SCREEN", "Locked", this.lockMenuItem.Checked.ToString());
        Utility.IniFiles.WriteInstrumentIni("ZOOM", "ZoomScale", this.zoomScale.ToString());
    }




    // Method the responds to the 'slide locked' flag in the INI files when the application loads for the first time,
    //      then the image locking flag, and then the instrument on screen zoom scale.
    private void CheckForConfiguration()
    {
        // Position, lock and zoom are restored only when an X value has been saved; otherwise the
        // form keeps its default location and zoom 1.
        if (Utility.IniFiles.ReadInstrumentIni("SCREEN", "X") != null)
        {

            // Screen 
            int monitorIndex = 0;
            if (Utility.IniFiles.ReadInstrumentIni("SCREEN", "Monitor") != null)
            {
                monitorIndex = int.Parse(Utility.IniFiles.ReadInstrumentIni("SCREEN", "Monitor"));
            }

            // If fewer screens are attached than when the position was saved, the saved offset is
            // applied to the first screen instead.
            if (monitorIndex > Screen.AllScreens.Count() - 1)
            {
                monitorIndex = 0;
            }


            Screen monitor = Screen.AllScreens[monitorIndex];
            int screenX = monitor.Bounds.X;
            int screenY = monitor.Bounds.Y;

            // Reverses SetConfiguration by adding the chosen screen's origin back; 80 on a screen
            // starting at X=1920 gives 2000.
            int left = int.Parse(Utility.IniFiles.ReadInstrumentIni("SCREEN", "X")) + screenX;
            int top = int.Parse(Utility.IniFiles.ReadInstrumentIni("SCREEN", "Y")) + screenY;

            this.Location = new System.Drawing.Point(left, top);

            // Slide Locking Flag
            if (Utility.IniFiles.ReadInstrumentIni("SCREEN", "Locked") != null)
            {
                // The command-line lock is OR-ed in, so a saved "False" cannot unlock an
                // instrument locked from the command line.
                locked = (bool.Parse(Utility.IniFiles.ReadInstrumentIni("SCREEN", "Locked")) || Utility.InstrumentSettings.lockInstrument);
            }
            else
            {
                locked = false;
            }
            this.lockMenuItem.Checked = locked;


            // On Screen Zooming Logic
            if (Utility.IniFiles.ReadInstrumentIni("ZOOM", "ZoomScale") != null)
            {
                zoomScale = double.Parse(Utility.IniFiles.ReadInstrumentIni("ZOOM", "ZoomScale"));
            }
        }
        // Applied even without saved settings, so the form and the widget always share the size
        // for the current zoom.
        this.UpdateSize(zoomScale);
    }




    // Method that runs when the form loads; it looks up the indicator widgets,
    //      loads the bezel, screen and memory map settings and starts the update timer.
    private void OutsideTempStart(object sender, EventArgs e)
    {
        // AssociateRelevantValues must run first because the bezel settings and the timer use the
        // groups it looks up.
        AssociateRelevantValues();
        LoadAndconfigBezelSettings();
        CheckForConfiguration();
        // The memory maps are opened before the timer starts, because every tick reads them.
        configureMMF();

        if (Utility.InstrumentSettings.lockInstrument == true)
        {
            // A command-line lock also removes the lock, bezel and size menu from the widget, and
            // locks the instrument even when no lock was saved.
            IndicatorOutsideTemp.ContextMenuStrip = null;
            locked = true;
        }

        GeneralUpdateTimer.Interval = Utility.InstrumentSettings.valueReadInterval;
        GeneralUpdateTimer.Enabled = true;
    }




    // Method that associates values on the proper indicator widget byref,
    //      and we initialize a few other variables to be used later on
    //      in the application as well.
    private void AssociateRelevantValues()
    {
        digits_OutsideTempC = this.IndicatorOutsideTemp.Instrument.GetObject("Outside_Temp_C") as Digits;
        digits_OutsideTempF = this.IndicatorOutsideTemp.Instrument.GetObject("Outside_Temp_F") as Digits;
        grp_BackboardLighting         = this.IndicatorOutsideTemp.Instrument.GetObject("grp_BackboardLighting") as Group;
        grp_NoPowerbackground         = this.IndicatorOutsideTemp.Instrument.GetObject("grp_NoPowerbackground") as Group;
        grp_PeagLightsLighting        = this.IndicatorOutsideTemp.Instrument.GetObject("grp_PeagLightsLighting") as Group;
        grp_MidiumStandardLighting    = this.IndicatorOutsideTemp.Instrument.GetObject("grp_MidiumStandardLighting") as Group;
        // Both night groups start hidden; each tick toggles only the one that matches the lighting
        // setting, so the other stays hidden.
        grp_PeagLightsLighting.Visible      = false;
        grp_MidiumStandardLighting.Visible = false;
    }




    private void LoadAndconfigBezelSettings()
    {
        // Check to see if the string exists in the instrument ini, and if it does, then 
        // - set the bezel visibility = true/false
        // - If true, set the context menu = Show Bezel else set the context menu = Hide Bezel
        // - Lastly, recalculate the instrument. 
        if (Utility.IniFiles.ReadInstrumentIni("BEZEL_LIGHT", "BezelVisible") != null)
        {
            // Convert.ToBoolean accepts "True" or "False" in any case; any other text throws.
            grp_BackboardLighting.Visible = System.Convert.ToBoolean(Utility.IniFiles.ReadInstrumentIni("BEZEL_LIGHT", "BezelVisible"));

            if (grp_BackboardLighting.Visible == false)
            {
                bezelMenuItem.Text = "Show Bezel";
            }
            else
            {
                bezelMenuItem.Text = "Hide Bezel";
            }
            bezelMenuItem.Checked = true;
        }
        else
        {
            grp_BackboardLighting.Visible = Utility.InstrumentSettings.showBezel;

            if (grp_BackboardLighting.Visible == true)
            {
                bezelMenuItem.Text = "Show Bezel";
            }
            else
            {
                bezelMenuItem.Text = "Hide Bezel";
            }
            bezelMenuItem.Checked = false;
        }

        this.IndicatorOutsideTemp.Instrument.Recalculate();
    }




    // Method that reads/configures all instrument memorymap files using the memorymap class
    private void configureMMF()
    {
        MemoryMap.EnviroData.openOrCreate();
        MemoryMap.EnviroData.initialize();
        MemoryMap.AcfSystemsData.openOrCreate();
        MemoryMap.AcfSystemsData.initialize();
    }




    // Method overload that moves the instrument window to the windows drag point if the locked flag is clear; 
    private void doMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            if (locked == true)
            {
                Cursor.Current = Cursors.No;
            }
            else
            {
                Cursor.Current = Cursors.Hand;

                // The mouse press has captured the mouse to the control, so capture is released
                // first or the caption drag message has no effect.
                ReleaseCapture();
        
                // 161 is WM_NCLBUTTONDOWN and 2 is HTCAPTION, so Windows treats the press as a
                // click on a title bar and moves the borderless form until the button is released.
                SendMessage(this.Handle, 161, 2, 0);
            }
        }
    }




    // Method that saves the current instrument settings in the instrument's ini file.
    // This method is set to fire on form deactivation.
    private void OutsideTempDeactivate(object sender, EventArgs e)
    {
        // Dragging in doMouseDown saves nothing, so the position is stored here when the form
        // loses activation.
        SetConfiguration();
    }




    // Method that forces the on screen instrument's cursor to convert to a 'default type'
    // cursor on and after an instrument locking operation, either by context menu option
    // or the ini file for the instrument configuration.
    private void IndicatorOutsideTemp_MouseUp(object sender, MouseEventArgs e)
    {
        this.Cursor = Cursors.Default;
    }




    // Method that responds to a "clicking" event on the indicator locking feature and
    // writes the locked flag's current status into the application's instrument ini file. 
    private void lockMenuItem_Click(object sender, EventArgs e)
    {
        // CheckOnClick has already flipped Checked when Click fires, so this saves the new state.
        Utility.IniFiles.WriteInstrumentIni("SCREEN", "Locked", lockMenuItem.Checked.ToString());

        this.locked = this.lockMenuItem.Checked;
    }

    private void bezelMenuItem_Click(object sender, EventArgs e)
    {
        if ((this.bezelMenuItem.Checked == true) && (this.bezelMenuItem.Text == "Show Bezel"))
        {
            Utility.IniFiles.WriteInstrumentIni("BEZEL_LIGHT", "BezelVisible", false.ToString());
        }
        else if ((this.bezelMenuItem.Checked == true) && (this.bezelMenuItem.Text == "Hide Bezel"))
        {
            Utility.IniFiles.WriteInstrumentIni("BEZEL_LIGHT", "BezelVisible", true.ToString());
        }
        else
        {
            Utility.IniFiles.WriteInstrumentIni("BEZEL_LIGHT", null, null);
        }
        // Reloading applies the value just written and updates the menu text and the widget.
        LoadAndconfigBezelSettings();
    }

    private void StandardSizeMenuItem_Click(object sender, EventArgs e)
    {
        // 1.0 restores the 220 x 62 designer size.
        zoomScale = 1.0f;
        this.UpdateSize(zoomScale);
    }

    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
        this.Close();
    }




    // Method that pads outside temp strings with a leading prefix according to
    //      their length; strings of five or more characters are returned unchanged.
    private string formatStringDegreesF(string argstring)
    {
        // Pads by length: "5" becomes "#  5", "72" becomes "#72", "-12" becomes "# -12" and "-5.0"
        // becomes "## -5.0".
        string padded = argstring;
        if ((argstring.Length == 1))
        {
            padded = "#  " + argstring;
        }
        else if ((argstring.Length == 2))
        {
            padded = "#" + argstring;
        }
        else if ((argstring.Length == 3))
        {
            padded = "# " + argstring;
        }
        else if ((argstring.Length == 4))
        {
            padded = "## " + argstring;
        }
        return padded;
    }




    // Method that reads the memory map data, shows the outside temperatures while
    //      powered, and updates the power and night lighting groups.
    private void GeneralUpdateTimer_Tick(object sender, EventArgs e)
    {
        try
        {
            MemoryMap.EnviroData.read();
            MemoryMap.AcfSystemsData.read();

            // powerOn still holds the previous tick's state because SetPowerState runs below, so
            // the digits start one tick after power comes on and stop one tick after it goes off.
            if (powerOn == true)
            {
                digits_OutsideTempC.Text = formatStringDegreesF(MemoryMap.EnviroData.data.OutsideTempC.ToString(StringTable.bu(1163001210)));
                digits_OutsideTempF.Text = formatStringDegreesF(MemoryMap.EnviroData.data.OutsideTempF.ToString(StringTable.bu(1163001210)));
            }

            SetPowerState(MemoryMap.AcfSystemsData.data.Battery1PowerOn > 0 || MemoryMap.AcfSystemsData.data.Battery2PowerOn > 0);

            if (Utility.InstrumentSettings.instrumentLighting == StringTable.bu(1163001157))
            {
                // Night lighting shows only while IsDark is above zero and night mode is enabled.
                grp_PeagLightsLighting.Visible = (MemoryMap.EnviroData.data.IsDark > 0d) && Utility.InstrumentSettings.enableNightMode;
            }
            else if (Utility.InstrumentSettings.instrumentLighting == StringTable.bu(1163001167))
            {
                grp_MidiumStandardLighting.Visible = (MemoryMap.EnviroData.data.IsDark > 0d) && Utility.InstrumentSettings.enableNightMode;
            }
        }
        catch
        {
        }
    }




    // Method that shows the no power background when the instrument is unpowered.
    private void SetPowerState(bool powered)
    {
        grp_NoPowerbackground.Visible = !powered;
        powerOn = powered;
    }




    private void lockMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        // While locked, Standard Size is disabled so the zoom cannot be reset from the menu.
        this.StandardSizeMenuItem.Enabled = !(this.lockMenuItem.Checked);
    }
}
