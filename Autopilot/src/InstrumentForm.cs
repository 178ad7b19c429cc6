/*
 * Shows an autopilot control panel as a borderless, always-on-top window drawn by an instrument
 * widget, and turns clicks and knob turns on it into text messages sent on two links. The
 * constructor builds the controls and picks the ini file and link endpoints from the command line.
 * The Load handler then finds the named widget parts, reads step sizes and the saved position,
 * opens the memory-mapped data and starts the data timer. Each timer tick reads the memory maps
 * and copies the autopilot's selected values into the form's fields unless a knob is held. Knob
 * handlers and button clicks change those same fields and send the new values, so each field holds
 * whichever source wrote it last.
 */
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Utility;

/// <summary>
/// Created once at startup; every handler runs on the UI thread through WinForms events and timers,
/// so the fields below need no locking.
/// </summary>
public sealed class InstrumentForm : Form
{
	/// <summary>
	/// Move window with title bar
	/// </summary>
	[DllImport("user32.dll")]
	public static extern int SendMessage(IntPtr HWnd, int wMsg, int wParam, int lParam);

	/// <summary>
	/// Ends the mouse capture the widget takes on mouse down, so the system can start the window
	/// move that follows.
	/// </summary>
	[DllImportAttribute("user32.dll")]
	public static extern bool ReleaseCapture();

	/// <summary>
	/// Variables
	/// </summary>
	public string[] commandLineArgs = System.Environment.GetCommandLineArgs();
	/// <summary>
	/// Scale factor applied to the 520 x 180 base size; 1.0 is the unzoomed size.
	/// </summary>
	private double instrumentZoom = 1.0;
	/// <summary>
	/// When true, left-drag no longer moves the window and the wheel and keys no longer zoom; set
	/// from the menu, the ini file or the global lock setting.
	/// </summary>
	private bool instrumentLocked = false;

	private double bearingStep = 1.0;			// bearing select step
	private double altitudeStep = 10.0;
	private double verticalSpeedStep = 1.0;	// vertical speed select step
	private double airspeedIncrement = 100.0;	// airspeed select increase over ground speed
	/// <summary>
	/// True while the mouse holds a knob; it keeps the data timer from overwriting the selected
	/// values the knob is changing, and mouse up clears it.
	/// </summary>
	private bool knobHeld = false;
	private double altitudeKnobMaximum = 16.0;  // knob position that wraps around to 0 on the altitude knob
	private double altitudePrevious;            // used to determine if altitude knob is rotating right/left
	private double bearingKnobMaximum = 16.0;   // knob position that wraps around to 0 on the bearing knob
	private double bearingPrevious;             // used to determine if bearing knob is rotating right/left

	/// <summary>
	/// Written by two of the panel buttons.
	/// </summary>
	private string XPLane = "GPS 1";
	/// <summary>
	/// Kept as the text "True" or "False"; one button toggles it, and heading sync reads the
	/// magnetic compass heading when it is "True" and the GPS track when it is "False".
	/// </summary>
	private string Nav = "True";

	private Joint joint_alt_dsp;
	private Slider slider_altitude_init;
	private Joint joint_alt_rate_dsp;
	private Slider slider_vert_speed;
	private Slider slider_airspeed;

	/// <summary>
	/// Selected altitude; set by the altitude knob, by altitude sync and by the data timer from the
	/// autopilot memory map, and never driven below 0 by the knob.
	/// </summary>
	private double altitudeADIPilot;
	/// <summary>
	/// Selected heading in degrees; knob turns keep it within 0 to 360, though the timer and
	/// heading sync copy in whatever value their sources hold.
	/// </summary>
	private double headingADIPilot;
	private double verticalSpeedSelected;
	private double airspeedSelected;
	/// <summary>
	/// Flight director mode copied from the autopilot map; the CLR and ENT buttons choose their
	/// message from it, for values 0, 1 and 2 only.
	/// </summary>
	private int pitchModeSelected;

	private Group groupPanel;
	private Group night_front_mode;
	private Group night_mode;

	/// <summary>
	/// False until the data timer reads a nonzero avionics power value; while false, every button
	/// in processClick does nothing.
	/// </summary>
	private bool avionicsPowerOn;

	private System.ComponentModel.IContainer components;
	private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget m_instrumentationWidget;
	private System.Windows.Forms.Timer m_dataTimer;
	private System.Windows.Forms.ContextMenuStrip cMenu;
	private System.Windows.Forms.ToolStripMenuItem m_menuItemSetup;
	private System.Windows.Forms.ToolStripMenuItem m_itemLockControl;
	private System.Windows.Forms.ToolStripMenuItem panelMenuItem;
	private System.Windows.Forms.ToolStripSeparator menuSeparator;
	private System.Windows.Forms.ToolStripMenuItem m_menuItemClearZoom;
	private System.Windows.Forms.ToolStripSeparator exitSeparator;
	private System.Windows.Forms.ToolStripMenuItem m_menuItemExit;

	/// <summary>
	/// Disposes the container that owns the context menu and data timer; the widget is disposed
	/// with the form's Controls by the base call.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing && (components != null)) 
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	//constructors
	public InstrumentForm()
	{
		// Must run first: the branches below use the menu items and the widget that it creates.
		InitializeWidget();

		// launched from a panel: update IniFiles.iniPathInstrument to the panel instrument ini file
		if(commandLineArgs.Length >= 12)
		{
			// Fills InstrumentSettings from the arguments; the ini path, the link addresses and
			// the lock check below all read those values, so this call has to come before them.
			StartUp.parseCommandLine(commandLineArgs);
			// Each panel instrument gets its own ini file under
			// dataFilePath\panelName\instrumentNumber, so several copies can keep separate
			// positions and zoom.
			ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\" + InstrumentSettings.panelName + "\\" + InstrumentSettings.instrumentNumber + @"\GFC500.ini";

			// When launched from a panel, the Close item and its separator are hidden.
			m_menuItemExit.Visible = false;
			exitSeparator.Visible = false;

			// enable UDP communications
			ControlLink.Address = IPAddress.Parse(InstrumentSettings.interfaceIPAddress.Trim());
			// Data traffic uses the next port up: an interface port of 5000 gives a control link
			// on 5000 and a data link on 5001.
			ControlLink.Port = InstrumentSettings.interfacePortNumber;
			ControlLink.EndPoint = new IPEndPoint(ControlLink.Address, ControlLink.Port);

			DataLink.Address = IPAddress.Parse(InstrumentSettings.interfaceIPAddress.Trim());
			DataLink.Port = InstrumentSettings.interfacePortNumber + 1;
			DataLink.EndPoint = new IPEndPoint(DataLink.Address, DataLink.Port);

			if (InstrumentSettings.lockInstrument == true)
				m_instrumentationWidget.ContextMenu = null;

		}
		else // standalone
		{
			ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + @"\GFC500.ini";
			// Standalone mode builds the endpoints from whatever Address and Port the link classes
			// already hold.
			ControlLink.EndPoint = new IPEndPoint(ControlLink.Address, ControlLink.Port);
			DataLink.EndPoint = new IPEndPoint(DataLink.Address, DataLink.Port);
		}

		if(InstrumentSettings.instrumentLicensed == false )
		{
			// The timer is local and only its Tick handler is kept; after 600000 ms (ten minutes)
			// the first tick hides the widget, and later ticks just set it hidden again.
			System.Windows.Forms.Timer licenseTimer = new System.Windows.Forms.Timer();
			licenseTimer.Tick += new EventHandler(m_licenceTimer_Tick);
			licenseTimer.Interval = 600000;
			licenseTimer.Enabled = true;
		}

		// Zoom instrument via mouse wheel
		m_instrumentationWidget.MouseWheel += new MouseEventHandler(Instrument_MouseWheel);
	}

	/////////////////////////////////////////////////////////////
	// hide instrument when not licensed
	private void m_licenceTimer_Tick(object sender, EventArgs e)
	{
		// Only the widget is hidden; the form and its timers keep running.
		m_instrumentationWidget.Visible = false;
	}

	/////////////////////////////////////////////////////////////
	// zoom instrument
	private void updateZoom(double z)
	{
		// The form is resized from the fixed 520 x 180 base, rounded to whole pixels: z = 1.5
		// gives 780 x 270, z = 1.0 gives 520 x 180.
		Size = new Size((int)Math.Round((520 * z), 0), (int)Math.Round((180 * z), 0));
		m_instrumentationWidget.Size = Size;
		// ZoomScale makes the widget redraw its drawing at the new scale, not just stretch its
		// bounds.
		m_instrumentationWidget.ZoomScale = z;
	}

	/////////////////////////////////////////////////////////////
	// mouse wheel
	void Instrument_MouseWheel(object sender, MouseEventArgs e)
	{
		if (instrumentLocked == false)
		{
			// One standard wheel notch reports a Delta of 120, so 120 / 1000 / 16 = 0.0075 per
			// notch, the same step as the keypad keys; scrolling down gives a negative step.
			double zoomStep = ((double)e.Delta / 1000) / 16;
			instrumentZoom = instrumentZoom + zoomStep;
			updateZoom(instrumentZoom);
			// Every zoom change is written at once, along with the current position.
			saveIniSettings();
		}
	}

	/////////////////////////////////////////////////////////////
	// keyboard
	void Instrument_KeyDown(object sender, KeyEventArgs e)
	{
		// Like the mouse wheel, the keys do not zoom a locked instrument.
		if (instrumentLocked == true)
			return;

		// Any key other than keypad + or - leaves zoomStep at 0. Zoom is unchanged, but position and
		// zoom are still written to the ini file.
		double zoomStep = 0.0;
		if (e.KeyCode == Keys.Add)
			zoomStep = 0.0075;
		else
			if (e.KeyCode == Keys.Subtract)
				zoomStep = -0.0075;

		instrumentZoom = instrumentZoom + zoomStep;
		updateZoom(instrumentZoom);
		saveIniSettings();
	}

	/////////////////////////////////////////////////////////////
	// write zoom, location to ini file
	private void saveIniSettings()
	{
		// The position is stored relative to the screen the form is on, so it can be restored on
		// the same monitor even if the monitors' desktop offsets change.
		Screen activeScreen = Screen.FromControl(this);
		// Index into Screen.AllScreens; getIniSettings uses it to pick the same screen again.
		int screenNumber = Array.IndexOf(Screen.AllScreens, activeScreen);
		int relativeLeftScreenEdge = activeScreen.Bounds.X;
		int relativeTopScreenEdge = activeScreen.Bounds.Y;

		// Example: on a screen whose bounds start at X = 1920, a form at X = 2000 is stored as
		// Left = 80.
		int relativeLeft = Location.X - relativeLeftScreenEdge;
		int relativeTop = Location.Y - relativeTopScreenEdge;

		IniFiles.WriteInstrumentIni("PersonalAppSettings", "screenNumber", screenNumber.ToString());
		IniFiles.WriteInstrumentIni("PersonalAppSettings", "Left", relativeLeft.ToString());
		IniFiles.WriteInstrumentIni("PersonalAppSettings", "Top", relativeTop.ToString());
		// The lock is saved from the menu check mark, not from instrumentLocked, so a lock forced
		// only by the global setting is not written.
		IniFiles.WriteInstrumentIni("PersonalAppSettings", "instrumentLocked", m_itemLockControl.Checked.ToString());
		IniFiles.WriteInstrumentIni("PersonalUISettings", "instrumentZoom", instrumentZoom.ToString());
	}

	/////////////////////////////////////////////////////////////
	// read zoom, location from ini file 
	private void getIniSettings()
	{
		// do position
		if (IniFiles.ReadInstrumentIni("PersonalAppSettings", "Left") != null)
		{
			// screen number
			int screenNumber = 0;
			// A missing screenNumber means screen 0.
			if (IniFiles.ReadInstrumentIni("PersonalAppSettings", "screenNumber") != null)
				screenNumber = int.Parse(IniFiles.ReadInstrumentIni("PersonalAppSettings", "screenNumber"));
			// screenNumber check
			if (screenNumber > Screen.AllScreens.Count() - 1)
				screenNumber = 0;

			Screen screen = Screen.AllScreens[screenNumber];

			int relativeLeftScreenEdge = screen.Bounds.X;
			int relativeTopScreenEdge = screen.Bounds.Y;

			// "Top" is assumed to be present whenever "Left" is, since both are written together
			// by saveIniSettings.
			int left = int.Parse(IniFiles.ReadInstrumentIni("PersonalAppSettings", "Left")) + relativeLeftScreenEdge;
			// Reverses saveIniSettings: Left = 80 saved on a screen at X = 1920 puts the form back
			// at X = 2000.
			int top = int.Parse(IniFiles.ReadInstrumentIni("PersonalAppSettings", "Top")) + relativeTopScreenEdge;
			Location = new Point(left, top);

			// instrument locked
			if (IniFiles.ReadInstrumentIni("PersonalAppSettings", "instrumentLocked") != null)
				instrumentLocked = bool.Parse(IniFiles.ReadInstrumentIni("PersonalAppSettings", "instrumentLocked")) || InstrumentSettings.lockInstrument;
			else
				instrumentLocked = false;
			// Setting Checked raises CheckedChanged, so a restored lock also disables the Zoom
			// reset item.
			m_itemLockControl.Checked = instrumentLocked;

			// instrument zoom
			if (IniFiles.ReadInstrumentIni("PersonalUISettings", "instrumentZoom") != null)
				instrumentZoom = double.Parse(IniFiles.ReadInstrumentIni("PersonalUISettings", "instrumentZoom"));

		}
		// Runs even when no position was saved, so the form and widget are always sized from
		// instrumentZoom, which is 1.0 by default.
		updateZoom(instrumentZoom);
	}

	/////////////////////////////////////////////////////////////
	// read step sizes of knobs from ini file
	private void getStepInputs()
	{
		// Each step is optional; a missing key keeps the default set in its field declaration.
		if (IniFiles.ReadInstrumentIni("Inputs", "bearingStep") != null)
			bearingStep = System.Convert.ToDouble(IniFiles.ReadInstrumentIni("Inputs", "bearingStep"));

		if (IniFiles.ReadInstrumentIni("Inputs", "altitudeStep") != null)
			altitudeStep = System.Convert.ToDouble(IniFiles.ReadInstrumentIni("Inputs", "altitudeStep"));

		if (IniFiles.ReadInstrumentIni("Inputs", "verticalSpeedStep") != null)
			verticalSpeedStep = System.Convert.ToDouble(IniFiles.ReadInstrumentIni("Inputs", "verticalSpeedStep"));

		if (IniFiles.ReadInstrumentIni("Inputs", "airspeedIncrement") != null)
			airspeedIncrement = System.Convert.ToDouble(IniFiles.ReadInstrumentIni("Inputs", "airspeedIncrement"));

	}

	/////////////////////////////////////////////////////////////
	// Load PerpetuumSoft groups
	void p_InstrumentationWidget_Load(object sender, EventArgs e)
	{
		// Each name must exist in the instrument drawing and have the cast type; otherwise "as"
		// gives null and the use that follows throws.
		joint_alt_dsp = m_instrumentationWidget.Instrument.GetObject("joint_alt_dsp") as Joint;
		slider_altitude_init = m_instrumentationWidget.Instrument.GetObject("slider_altitude_init") as Slider;
		joint_alt_rate_dsp = m_instrumentationWidget.Instrument.GetObject("joint_alt_rate_dsp") as Joint;
		slider_vert_speed = m_instrumentationWidget.Instrument.GetObject("slider_vert_speed") as Slider;
		slider_airspeed = m_instrumentationWidget.Instrument.GetObject("slider_airspeed") as Slider;

		slider_altitude_init.ValueChanged += handleValueChangedSelect;
		// The vertical-speed slider is wired to the heading handler, which steps headingADIPilot
		// by bearingStep.
		slider_vert_speed.ValueChanged += handleValueChangedHeading;
		slider_airspeed.ValueChanged += handleValueChangedAirSpeed;

		groupPanel = m_instrumentationWidget.Instrument.GetObject("aviation") as PerpetuumSoft.Instrumentation.Model.Group;
		night_front_mode = m_instrumentationWidget.Instrument.GetObject("night_front_panel_mode") as PerpetuumSoft.Instrumentation.Model.Group;
		night_mode = m_instrumentationWidget.Instrument.GetObject("night_mode") as PerpetuumSoft.Instrumentation.Model.Group;

		// Both night overlays start hidden; the data timer shows at most one of them, chosen by
		// the lighting setting.
		night_front_mode.Visible = false;
		night_mode.Visible = false;

		// Needs groupPanel, so it has to come after the GetObject calls above.
		doGFC500Group();

		getStepInputs();
		// Restores the position, zoom and saved lock before the global lock below, so the global
		// setting can override a saved unlocked state.
		getIniSettings();
		// The memory maps are opened before the timer is enabled, because every tick reads them.
		openMemoryMaps();

		// With the global lock, the context menu is taken away so settings and close cannot be
		// reached from the panel, and the instrument is locked even when no lock was saved.
		if(InstrumentSettings.lockInstrument == true)
		{
			m_instrumentationWidget.ContextMenuStrip = null;
			// Only the field is set; the menu check mark keeps its restored value, so
			// saveIniSettings does not write this forced lock.
			instrumentLocked = true;
		}

		// The poll rate comes from valueReadInterval in InstrumentSettings.
		m_dataTimer.Interval = InstrumentSettings.valueReadInterval;
		m_dataTimer.Enabled = true;
	
		// start with avionics power off
		updatePowerState(false);
	}

	/// <summary>
	/// Turns the altitude knob slider into altitude steps. A fall in slider value counts as "Right"
	/// and lowers the altitude; a rise counts as "Left" and raises it. The wrap point is handled
	/// first: 0 to altitudeKnobMaximum (16) is a right turn and 16 to 0 a left turn, not a jump of
	/// 16.
	/// </summary>
	void handleValueChangedSelect(object sender, EventArgs e)
	{
		double currentValue = slider_altitude_init.Value;
		// Stays "Stop" when the value is unchanged, and then nothing is sent.
		string direction_turned = "Stop";

		if( currentValue == altitudeKnobMaximum && altitudePrevious == 0.0)
			direction_turned = "Right";
		else if( currentValue == 0.0 && altitudePrevious == altitudeKnobMaximum )
			direction_turned = "Left";
		else if ( altitudePrevious > currentValue )
			direction_turned = "Right";
		else if ( altitudePrevious < currentValue )
			direction_turned = "Left";

		// Saved before acting so the next event compares against this position.
		altitudePrevious = currentValue;

		if (direction_turned == "Right")
		{
			// Clamped at zero: with altitudeStep 10 and altitude 5, a right turn gives 0, not -5.
			if ((altitudeADIPilot - altitudeStep) < 0)
				altitudeADIPilot = 0.0; 
			else
				altitudeADIPilot = altitudeADIPilot - altitudeStep;

			// The new value is sent on both links, DataLink and ControlLink.
			DataLink.SendMessage("altitudeADIPilot=" + altitudeADIPilot.ToString());
			ControlLink.SendMessage("altitudeADIPilot=" + altitudeADIPilot.ToString());
		}
		else if (direction_turned == "Left")
		{
			altitudeADIPilot = altitudeADIPilot + altitudeStep;
			
			DataLink.SendMessage("altitudeADIPilot=" + altitudeADIPilot.ToString());
			ControlLink.SendMessage("altitudeADIPilot=" + altitudeADIPilot.ToString());
		}
	}

	void handleValueChangedAirSpeed(object sender, EventArgs e)
	{

	}

	/// <summary>
	/// Same direction logic as handleValueChangedSelect, using the bearing fields and
	/// bearingKnobMaximum, but it changes the selected heading by bearingStep.
	/// </summary>
	void handleValueChangedHeading(object sender, EventArgs e)
	{
		double currentValue = slider_vert_speed.Value;
		string direction_turned = "Stop";

		if (currentValue == bearingKnobMaximum && bearingPrevious == 0.0)
			direction_turned = "Right";
		else if (currentValue == 0.0 && bearingPrevious == bearingKnobMaximum)
			direction_turned = "Left";
		else if (bearingPrevious > currentValue)
			direction_turned = "Right";
		else if (bearingPrevious < currentValue)
			direction_turned = "Left";

		bearingPrevious = currentValue;

		if (direction_turned == "Right")
		{
			// heading down, wrap below 0 degrees
			if (headingADIPilot - bearingStep < 0)
				headingADIPilot = 360.0 - bearingStep;
			else	
				headingADIPilot = headingADIPilot - bearingStep;

			DataLink.SendMessage("headingADIPilot=" + headingADIPilot.ToString());
			ControlLink.SendMessage("headingADIPilot=" + headingADIPilot.ToString());
		}
		else if (direction_turned == "Left")
		{
			// heading up, wrap above 360 degrees
			if (headingADIPilot + bearingStep > 360.0)
				headingADIPilot = (headingADIPilot + bearingStep) - 360.0;
			else
				headingADIPilot = headingADIPilot + bearingStep;

			DataLink.SendMessage("headingADIPilot=" + headingADIPilot.ToString());
			ControlLink.SendMessage("headingADIPilot=" + headingADIPilot.ToString());
		}
	}

	/////////////////////////////////////////////////////////////
	// Load GFC500 Panel group
	private void doGFC500Group()
	{
		// A stored panelVisible value wins over the showBezel setting; Checked records which
		// source was used, true when the ini key exists.
		if (IniFiles.ReadInstrumentIni("AppSettings", "panelVisible") != null)
		{
			groupPanel.Visible = System.Convert.ToBoolean(IniFiles.ReadInstrumentIni("AppSettings", "panelVisible"));
			if (groupPanel.Visible == false)
				panelMenuItem.Text = "Show Panel";
			else
				panelMenuItem.Text = "Hide Panel";

			panelMenuItem.Checked = true;
		}
		else
		{
			groupPanel.Visible = InstrumentSettings.showBezel;
			if (groupPanel.Visible == true)
				panelMenuItem.Text = "Show Panel";
			else
				panelMenuItem.Text = "Hide Panel";

			panelMenuItem.Checked = false;
		}

		// Needed so the changed group visibility is redrawn.
		m_instrumentationWidget.Instrument.Recalculate();
	}

	/////////////////////////////////////////////////////////////
	// open the memory mapped data
	private void openMemoryMaps()
	{
		// load classes
		AcfSystemsData.openOrCreate();
		// Each map is opened or created and then initialized, one after another; the timer and the
		// sync buttons read them only after this has run.
		AcfSystemsData.initialize();

		EnviroData.openOrCreate();
		EnviroData.initialize();
		
		AutoPilotData.openOrCreate();
		AutoPilotData.initialize();

		FlightData.openOrCreate();
		FlightData.initialize();

		GPSData.openOrCreate();
		GPSData.initialize();

		ButtonData.openOrCreate();
		ButtonData.initialize();
	}

	/////////////////////////////////////////////////////////////
	// buttons, knobs or drag instrument
	private void p_InstrumentationWidget_MouseDown(object sender, MouseEventArgs e)
	{
		// Hit-tests the drawing at the mouse position; the element's Name decides whether this is
		// a button, a knob or a drag.
		Element el = m_instrumentationWidget.GetElementAt(e.X, e.Y);

		// Clears the widget's own menu, so the only context menu left is the form-level one that
		// MouseMove sets or clears.
		m_instrumentationWidget.ContextMenuStrip = null;

		// anything but a button or knob drags the instrument
		if(string.Compare(el.Name,"Group$Bank$Roll_formated")!=0
			&& string.Compare(el.Name,"Sector$228_30zeros$Blank")!=0
			&& string.Compare(el.Name,"Sector$ADF_Swap_Event")!=0
			&& string.Compare(el.Name,"Sector$ADF_Swap_Event__1")!=0
			&& string.Compare(el.Name,"Sector$NAV_Swap_Event")!=0 
			&& string.Compare(el.Name,"Sector$NAV_Swap_Event__1")!=0 
			&& string.Compare(el.Name,"Sector$Shift_1")!=0 
			&& string.Compare(el.Name,"Sector$Shift_2")!=0 
			&& string.Compare(el.Name,"Sector$Shift_3")!=0 
			&& string.Compare(el.Name,"Sector$Shift_4")!=0 
			&& string.Compare(el.Name,"Sector$Shift_5")!=0 
			&& string.Compare(el.Name,"Sector$Shift_6")!=0 
			&& string.Compare(el.Name,"Sector$knobNotRotating")!=0
			&& string.Compare(el.Name,"Sector$Shift_7")!=0 
			&& string.Compare(el.Name,"Sector$Shift_8")!=0
			&& string.Compare(el.Name,"Sector$innerKnobSelect_2")!=0 
			&& string.Compare(el.Name,"Sector$outerKnobSelect")!=0 
			)
		{
			// Only the left button drags; other buttons on a non-control area do nothing here.
			if(e.Button == MouseButtons.Left)
			{
				if(instrumentLocked == true)
				{
					// A locked instrument shows the No cursor instead of moving.
					Cursor.Current = Cursors.No;
					return;
				}

				Cursor.Current = Cursors.Hand;
				ReleaseCapture(); 
				// 0xA1 is WM_NCLBUTTONDOWN and 2 is HTCAPTION: Windows treats the press as a
				// title-bar press and moves the borderless window with the mouse.
				SendMessage(this.Handle, 0xA1, 0x2, 0); 
				return;
			}
		}
		else if (string.Compare(el.Name, "Sector$outerKnobSelect") == 0)
		{
			// 93.75 is the resting radius set on mouse up; the check keeps a second press from
			// growing it again, and x1.3 gives 121.875 while held.
			if(joint_alt_dsp.Radius == 93.75)
			{
				joint_alt_dsp.Radius = joint_alt_dsp.Radius * 1.3;
				knobHeld = true;
			}
		}
		else if(string.Compare(el.Name,"Sector$innerKnobSelect_2")==0)
		{
			if(joint_alt_rate_dsp.Radius == 93.75)
			{
				joint_alt_rate_dsp.Radius = joint_alt_rate_dsp.Radius * 1.3;
				knobHeld = true;
			}
		}
		else if(string.Compare(el.Name,"Sector$knobNotRotating")==0)
		{
			// Marks a knob as held without the enlarge effect, so the timer still stops
			// overwriting the selected values.
			knobHeld = true;
		}
		else if (el.Name == "Sector$228_30zeros$Blank")
		{
			// Each hit-area name maps to an action name for processClick. The two sets of names
			// differ: the "Sector$ADF_Swap_Event" hit area runs the FPL action, while the
			// "Sector$Shift_3" hit area runs the action named "Sector$ADF_Swap_Event".
			processClick("Sector$DirectTo");
		}
		else if (el.Name == "Sector$ADF_Swap_Event")
		{
			processClick("Sector$FPL");
		}
		else if (el.Name == "Group$Bank$Roll_formated")
		{
			processClick("Sector$Shift");
		}
		else if (el.Name == "Sector$ADF_Swap_Event__1")
		{
			processClick("Sector$SUN_Swap_Event");
		}
		else if (el.Name == "Sector$NAV_Swap_Event")
		{
			processClick("Sector$CLR");
		}
		else if (el.Name == "Sector$NAV_Swap_Event__1")
		{
			processClick("Sector$ENT");
		}
		else if (el.Name == "Sector$Shift_1")
		{
			processClick("Sector$NRSText");
		}
		else if (el.Name == "Sector$Shift_2")
		{
			processClick("Sector$MSGText");
		}
		else if (el.Name == "Sector$Shift_3")
		{
			processClick("Sector$ADF_Swap_Event");
		}
		else if (el.Name == "Sector$Shift_4")
		{
			processClick("Sector$ALTText");
		}
		else if (el.Name == "Sector$Shift_5")
		{
			processClick("Sector$GPS_Swap_Event");
		}
		else if (el.Name == "Sector$Shift_6")
		{
			processClick("Sector$AIRPLANE_Swap_Event");
		}
		else if (el.Name == "Sector$Shift_7")
		{
			processClick("Sector$TIME_Swap_Event");
		}
		else if (el.Name == "Sector$Shift_8")
		{
			processClick("Sector$OFF_Swap_Event");
		}
	}

	/////////////////////////////////////////////////////////////
	// release knobs when mouse up
	private void p_InstrumentationWidget_MouseUp(object sender, MouseEventArgs e)
	{
		// Both knobs go back to the resting radius and knobHeld is cleared, so the next timer tick
		// resumes copying values from the autopilot map.
		joint_alt_dsp.Radius = 93.75;
		joint_alt_rate_dsp.Radius = 93.75;
		Cursor = System.Windows.Forms.Cursors.Default;
		knobHeld = false;
	}

	/////////////////////////////////////////////////////////////
	// convert double to string
	private string doFormat(double val)
	{
		// Plain ToString uses the current culture, as do the value messages sent from this class.
		return(val.ToString());
	}
	
	/////////////////////////////////////////////////////////////
	// hand cursor over buttons and knobs
	private void p_InstrumentationWidget_MouseMove(object sender, MouseEventArgs e)
	{
		// Same name list as in MouseDown; keep both lists in step, or a control would show the
		// wrong cursor or menu.
		Element element = m_instrumentationWidget.GetElementAt(e.X, e.Y);

		if (string.Compare(element.Name, "Group$Bank$Roll_formated") == 0
			|| string.Compare(element.Name, "Sector$228_30zeros$Blank") == 0
			|| string.Compare(element.Name, "Sector$ADF_Swap_Event") == 0
			|| string.Compare(element.Name, "Sector$ADF_Swap_Event__1") == 0
			|| string.Compare(element.Name, "Sector$NAV_Swap_Event") == 0
			|| string.Compare(element.Name, "Sector$NAV_Swap_Event__1") == 0
			|| string.Compare(element.Name, "Sector$Shift_1") == 0
			|| string.Compare(element.Name, "Sector$Shift_2") == 0
			|| string.Compare(element.Name, "Sector$Shift_3") == 0
			|| string.Compare(element.Name, "Sector$Shift_4") == 0
			|| string.Compare(element.Name, "Sector$Shift_5") == 0
			|| string.Compare(element.Name, "Sector$Shift_6") == 0
			|| string.Compare(element.Name, "Sector$knobNotRotating") == 0
			|| string.Compare(element.Name, "Sector$Shift_7") == 0
			|| string.Compare(element.Name, "Sector$Shift_8") == 0
			|| string.Compare(element.Name, "Sector$innerKnobSelect_2") == 0
			|| string.Compare(element.Name, "Sector$outerKnobSelect") == 0
			)
		{
			Cursor = System.Windows.Forms.Cursors.Hand;
			// No context menu while over a control, so a right-click there cannot open it.
			ContextMenuStrip = null;
			return;
		}

		// Over the background the form menu comes back, unless the global lock removed it for
		// good.
		if (InstrumentSettings.lockInstrument == false)
			ContextMenuStrip = cMenu;

		Cursor = System.Windows.Forms.Cursors.Default;
	}

	/// <summary>
	/// Runs the action for a button that MouseDown has already translated. Every branch does
	/// nothing while avionics power is off. Some branches only send a fixed command on ControlLink;
	/// the sync branches also read a memory map and send the new value on both links.
	/// </summary>
	private void processClick(string el)
	{
		if (String.Compare(el, "Sector$Shift") == 0)
		{
			if (avionicsPowerOn)
				ControlLink.SendMessage(ResourceStrings.ak(1580263986));
		}
		else if (String.Compare(el, "Sector$DirectTo") == 0)
		{
			if (avionicsPowerOn)
			{
				ControlLink.SendMessage(ResourceStrings.ak(1580263998));
				ControlLink.SendMessage(ResourceStrings.ak(1580263946));
			}
		}
		else if (String.Compare(el, "Sector$FPL") == 0)
		{
			if (avionicsPowerOn)
				ControlLink.SendMessage(ResourceStrings.ak(1580263953));
		}
		else if (String.Compare(el, "Sector$SUN_Swap_Event") == 0) // heading source
		{
			if (avionicsPowerOn)
			{
				// Only flips the heading source used by heading sync; nothing is sent.
				if (Nav == "True")
					Nav = "False";
				else
					Nav = "True";
			}
		}
		else if (String.Compare(el, "Sector$CLR") == 0)
		{
			if (avionicsPowerOn)
			{
				// Modes 0 and 1 send the same command, mode 2 another; any other mode sends
				// nothing.
				if (pitchModeSelected == 0)
					ControlLink.SendMessage(ResourceStrings.ak(1580264043));
				else if (pitchModeSelected == 1)
					ControlLink.SendMessage(ResourceStrings.ak(1580264043));
				else if (pitchModeSelected == 2)
					ControlLink.SendMessage(ResourceStrings.ak(1580264058));
			}
		}
		else if (String.Compare(el, "Sector$ENT") == 0)
		{
			if (avionicsPowerOn)
			{
				// Here modes 0 and 2 share a command and mode 1 sends the command that CLR sends
				// in mode 2.
				if (pitchModeSelected == 0)
					ControlLink.SendMessage(ResourceStrings.ak(1580264005));
				else if (pitchModeSelected == 1)
					ControlLink.SendMessage(ResourceStrings.ak(1580264058));
				else if (pitchModeSelected == 2)
					ControlLink.SendMessage(ResourceStrings.ak(1580264005));
			}
		}
		else if (String.Compare(el, "Sector$NRSText") == 0)
		{
			if (avionicsPowerOn)
				ControlLink.SendMessage(ResourceStrings.ak(1580264020));
		}
		else if (String.Compare(el, "Sector$MSGText") == 0)
		{
			if (avionicsPowerOn)
				ControlLink.SendMessage(ResourceStrings.ak(1580264352));
		}
		else if (String.Compare(el, "Sector$ADF_Swap_Event") == 0)
		{
			if (avionicsPowerOn)
			{
				XPLane = ResourceStrings.ak(1580264364);
				ControlLink.SendMessage(ResourceStrings.ak(1580264378));
			}
		}
		else if (String.Compare(el, "Sector$ALTText") == 0)
		{
			if (avionicsPowerOn)
				ControlLink.SendMessage(ResourceStrings.ak(1580264326));
		}
		else if (String.Compare(el, "Sector$GPS_Swap_Event") == 0)
		{
			if (avionicsPowerOn)
			{
				XPLane = "GPS 1";
				ControlLink.SendMessage(ResourceStrings.ak(1580264339));
			}
		}
		else if (String.Compare(el, "Sector$AIRPLANE_Swap_Event") == 0)
		{
			if (avionicsPowerOn)
				ControlLink.SendMessage(ResourceStrings.ak(1580264350));
		}
		else if (String.Compare(el, "Sector$TIME_Swap_Event") == 0) // heading sync
		{
			if (avionicsPowerOn)
			{
				if (Nav == "True")
				{
					// The map is read again first so the copied value is current, not left from
					// the last timer tick; the data timer does not read FlightData or GPSData.
					FlightData.read();
					headingADIPilot = FlightData.data.CompassHeadingMagnetic;
				}
				else if (Nav == "False")
				{
					GPSData.read();
					headingADIPilot = GPSData.data.Track;
				}

				// Sent on both links, like a knob turn, so the heading set here matches what a
				// knob would send.
				DataLink.SendMessage("headingADIPilot=" + headingADIPilot.ToString());
				ControlLink.SendMessage("headingADIPilot=" + headingADIPilot.ToString());
			}
		}
		else if (String.Compare(el, "Sector$OFF_Swap_Event") == 0) // altitude sync
		{
			if (avionicsPowerOn)
			{
				FlightData.read();
				// Copies the pilot's current altitude into the selected altitude; the value is not
				// rounded to altitudeStep.
				altitudeADIPilot = FlightData.data.AltitudePilot;

				DataLink.SendMessage("altitudeADIPilot=" + altitudeADIPilot.ToString());
				ControlLink.SendMessage("altitudeADIPilot=" + altitudeADIPilot.ToString());
			}
		}
	}

	/////////////////////////////////////////////////////////////
	// save position when the form loses focus
	private void InstrumentForm_Deactivate(object sender, EventArgs e)
	{
		// Also saves whenever focus leaves the form, so a window drag ends with its new position
		// stored.
		saveIniSettings();
	}

	/////////////////////////////////////////////////////////////
	// lock instrument
	private void m_lockControl_Click(object sender, EventArgs e)
	{
		// CheckOnClick has already toggled Checked before Click runs, so Checked holds the new
		// lock state here.
		if (m_itemLockControl.Checked == true)
		{
			IniFiles.WriteInstrumentIni("PersonalAppSettings", "instrumentLocked", m_itemLockControl.Checked.ToString());
			instrumentLocked = true;
		}
		else
		{
			IniFiles.WriteInstrumentIni("PersonalAppSettings", "instrumentLocked", m_itemLockControl.Checked.ToString());
			instrumentLocked = false;
		}
	}

	/////////////////////////////////////////////////////////////
	// no zoom reset while locked
	private void m_lockControl_CheckedChanged(object sender, EventArgs e)
	{
		// Also fires when getIniSettings sets Checked, so a restored lock disables Zoom reset as
		// well.
		m_menuItemClearZoom.Enabled = !m_itemLockControl.Checked;
	}

	/////////////////////////////////////////////////////////////
	// update values from memory mapped files
	void m_dataTimer_Tick(object sender, EventArgs e)
	{
		// Any exception during a tick is discarded by the empty catch, and the next tick tries
		// again.
		try
		{
			EnviroData.read();
			AcfSystemsData.read();
			AutoPilotData.read();

			// vertical input
			if (avionicsPowerOn && !knobHeld)
			{
				if (verticalSpeedSelected != AutoPilotData.data.VerticalSpeedSelected)
				{
					verticalSpeedSelected = AutoPilotData.data.VerticalSpeedSelected;
				}
			}

			// heading input
			if (avionicsPowerOn && !knobHeld)
			{
				if (headingADIPilot != AutoPilotData.data.HeadingSelectedPilot)
				{
					headingADIPilot = AutoPilotData.data.HeadingSelectedPilot;
				}
			}

			// altitude input
			if (avionicsPowerOn && !knobHeld)
			{
				if (altitudeADIPilot != AutoPilotData.data.AltitudeSelected)
				{
					altitudeADIPilot = AutoPilotData.data.AltitudeSelected;
				}
			}

			// airspeed input
			if (avionicsPowerOn && !knobHeld)
			{
				if (airspeedSelected != AutoPilotData.data.AirspeedSelected)
				{
					airspeedSelected = AutoPilotData.data.AirspeedSelected;
				}
			}

			// pitch mode
			if (avionicsPowerOn && !knobHeld)
			{
				if (pitchModeSelected != AutoPilotData.data.FlightDirectorMode)
				{
					pitchModeSelected = AutoPilotData.data.FlightDirectorMode;
				}
			}

			// Power is updated after the copies above, so those copies use the power state from
			// the previous tick.
			updatePowerState(AcfSystemsData.data.AvionicsPowerOn > 0);

			// Only one overlay is driven, chosen by the lighting setting; it shows when IsDark is
			// above 0 and night mode is enabled.
			if (Utility.InstrumentSettings.instrumentLighting == "Mondochrome")
			{
				night_front_mode.Visible = (EnviroData.data.IsDark > 0.0) && Utility.InstrumentSettings.enableNightMode;
			}
			else if (Utility.InstrumentSettings.instrumentLighting == "Trichrome")
			{
				night_mode.Visible = (EnviroData.data.IsDark > 0.0) && Utility.InstrumentSettings.enableNightMode;
			}
		}
		catch
		{
		}
	}

	/////////////////////////////////////////////////////////////
	// avionics power
	private void updatePowerState(bool powerOn)
	{
		// Only stores the new state; nothing else happens when power changes.
		if (powerOn != avionicsPowerOn)
			avionicsPowerOn = powerOn;
	}

	/////////////////////////////////////////////////////////////
	// main menu - Exit
	void m_exitControl_Click(object sender, EventArgs e)
	{
		Close();
	}

	/////////////////////////////////////////////////////////////
	// hide panel
	void handlePanelMenu_Click(object sender, System.EventArgs e)
	{
		// The value written depends on Checked, already toggled by CheckOnClick, and on the
		// current Text. Since doGFC500Group sets Checked to true once the key exists, the next
		// click toggles it to false and takes the last branch.
		if (panelMenuItem.Checked == true && panelMenuItem.Text == "Show Panel")
			IniFiles.WriteInstrumentIni("AppSettings", "panelVisible", false.ToString());
		else if (panelMenuItem.Checked == true && panelMenuItem.Text == "Hide Panel")
			IniFiles.WriteInstrumentIni("AppSettings", "panelVisible", true.ToString());
		else
			IniFiles.WriteInstrumentIni("AppSettings", null, null);

		// Re-reads the setting just written and redraws the panel group.
		doGFC500Group();
	}

	/////////////////////////////////////////////////////////////
	// main menu - Settings
	void handleSetup_Click(object sender, System.EventArgs e)
	{
		SettingsDialog dialog = new SettingsDialog();
		// Modal, so the step sizes below are read again only after the dialog closes.
		dialog.ShowDialog();
		dialog.Dispose();
		// Only the knob steps are re-read; position, zoom and panel settings are not reloaded
		// here.
		getStepInputs();
	}

	private void m_menuItemClearZoom_Click(object sender, EventArgs e)
	{
		// Back to 1.0, the 520 x 180 size; this is not written to the ini until the next save, for
		// example when the form loses focus.
		instrumentZoom = 1.0;
		updateZoom(instrumentZoom);
	}

	private void InitializeWidget()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentForm));
		m_instrumentationWidget = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
		cMenu = new System.Windows.Forms.ContextMenuStrip(components);
		m_menuItemSetup = new System.Windows.Forms.ToolStripMenuItem();
		m_itemLockControl = new System.Windows.Forms.ToolStripMenuItem();
		panelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		menuSeparator = new System.Windows.Forms.ToolStripSeparator();
		m_menuItemClearZoom = new System.Windows.Forms.ToolStripMenuItem();
		exitSeparator = new System.Windows.Forms.ToolStripSeparator();
		m_menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
		m_dataTimer = new System.Windows.Forms.Timer(components);
		cMenu.SuspendLayout();
		SuspendLayout();
		// 
		// m_instrumentationWidget
		// 
		m_instrumentationWidget.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
		m_instrumentationWidget.ContextMenuStrip = cMenu;
		m_instrumentationWidget.Cursor = System.Windows.Forms.Cursors.Default;
		m_instrumentationWidget.HideFocusRectangle = true;
		// The whole instrument drawing, with every element name the handlers look up, is loaded
		// from this resource string.
		m_instrumentationWidget.InstrumentationStream = resources.GetString("m_instrumentationWidget.InstrumentationStream");
		m_instrumentationWidget.Location = new System.Drawing.Point(0, 0);
		m_instrumentationWidget.Maximum = 0D;
		m_instrumentationWidget.Minimum = 0D;
		m_instrumentationWidget.Name = "m_instrumentationWidget";
		m_instrumentationWidget.Size = new System.Drawing.Size(520, 180);
		m_instrumentationWidget.TabIndex = 2;
		// KeyDown and MouseDown are wired on both the widget and the form, so keys and presses
		// reach the handlers whichever of the two receives them.
		m_instrumentationWidget.KeyDown += new System.Windows.Forms.KeyEventHandler(Instrument_KeyDown);
		m_instrumentationWidget.MouseDown += new System.Windows.Forms.MouseEventHandler(p_InstrumentationWidget_MouseDown);
		m_instrumentationWidget.MouseMove += new System.Windows.Forms.MouseEventHandler(p_InstrumentationWidget_MouseMove);
		m_instrumentationWidget.MouseUp += new System.Windows.Forms.MouseEventHandler(p_InstrumentationWidget_MouseUp);
		// 
		// cMenu
		// 
		cMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
		cMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_menuItemSetup, m_itemLockControl, panelMenuItem, menuSeparator, m_menuItemClearZoom, exitSeparator, m_menuItemExit });
		cMenu.Name = "cMenu";
		cMenu.Size = new System.Drawing.Size(186, 126);
		// 
		// m_menuItemSetup
		// 
		m_menuItemSetup.Image = (System.Drawing.Image)resources.GetObject("m_menuItemSetup.Image");
		m_menuItemSetup.Name = "m_menuItemSetup";
		m_menuItemSetup.Size = new System.Drawing.Size(185, 22);
		m_menuItemSetup.Text = "Settings";
		m_menuItemSetup.ToolTipText = ResourceStrings.ak(1580263593);
		m_menuItemSetup.Click += new System.EventHandler(handleSetup_Click);
		// 
		// m_itemLockControl
		// 
		m_itemLockControl.CheckOnClick = true;
		m_itemLockControl.Image = (System.Drawing.Image)resources.GetObject("m_itemLockControl.Image");
		m_itemLockControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_itemLockControl.Name = "m_itemLockControl";
		m_itemLockControl.Size = new System.Drawing.Size(185, 22);
		m_itemLockControl.Text = "Lock instrument";
		m_itemLockControl.ToolTipText = "Lock/Unlock instrument for dragging with left mouse while panel is \'On\'";
		m_itemLockControl.CheckedChanged += new System.EventHandler(m_lockControl_CheckedChanged);
		m_itemLockControl.Click += new System.EventHandler(m_lockControl_Click);
		// 
		// panelMenuItem
		// 
		panelMenuItem.CheckOnClick = true;
		panelMenuItem.Image = (System.Drawing.Image)resources.GetObject("panelMenuItem.Image");
		panelMenuItem.Name = "panelMenuItem";
		panelMenuItem.Size = new System.Drawing.Size(185, 22);
		panelMenuItem.Text = "Show Panel";
		panelMenuItem.Click += new System.EventHandler(handlePanelMenu_Click);
		// 
		// menuSeparator
		// 
		menuSeparator.Name = "menuSeparator";
		menuSeparator.Size = new System.Drawing.Size(182, 6);
		// 
		// m_menuItemClearZoom
		// 
		m_menuItemClearZoom.Image = (System.Drawing.Image)resources.GetObject("m_menuItemClearZoom.Image");
		m_menuItemClearZoom.Name = "m_menuItemClearZoom";
		m_menuItemClearZoom.Size = new System.Drawing.Size(185, 22);
		m_menuItemClearZoom.Text = "Zoom reset";
		m_menuItemClearZoom.Click += new System.EventHandler(m_menuItemClearZoom_Click);
		// 
		// exitSeparator
		// 
		exitSeparator.Name = "exitSeparator";
		exitSeparator.Size = new System.Drawing.Size(182, 6);
		// 
		// m_menuItemExit
		// 
		m_menuItemExit.Image = (System.Drawing.Image)resources.GetObject("m_menuItemExit.Image");
		m_menuItemExit.Name = "m_menuItemExit";
		m_menuItemExit.Size = new System.Drawing.Size(185, 22);
		m_menuItemExit.Text = "Close";
		m_menuItemExit.ToolTipText = "Close GFC500";
		m_menuItemExit.Click += new System.EventHandler(m_exitControl_Click);
		// 
		// m_dataTimer
		// 
		m_dataTimer.Tick += new System.EventHandler(m_dataTimer_Tick);
		// 
		// Instrument
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.DarkSlateGray;
		// Same as the base size used by updateZoom at zoom 1.0.
		ClientSize = new System.Drawing.Size(520, 180);
		ControlBox = false;
		Controls.Add(m_instrumentationWidget);
		DoubleBuffered = true;
		Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		ForeColor = System.Drawing.SystemColors.ControlText;
		// No border or control box, so the window can only be moved through the title-bar message
		// sent in MouseDown.
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "Instrument";
		ShowIcon = false;
		ShowInTaskbar = false;
		// Manual start position, so the Location set by getIniSettings is kept.
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		TopMost = true;
		// TransparencyKey equals BackColor, so the form background is see-through and only the
		// drawn instrument is visible.
		TransparencyKey = System.Drawing.Color.DarkSlateGray;
		Deactivate += new System.EventHandler(InstrumentForm_Deactivate);
		// Load runs after the constructor, when the widget's drawing is ready for GetObject
		// lookups.
		Load += new System.EventHandler(p_InstrumentationWidget_Load);
		KeyDown += new System.Windows.Forms.KeyEventHandler(Instrument_KeyDown);
		MouseDown += new System.Windows.Forms.MouseEventHandler(p_InstrumentationWidget_MouseDown);
		cMenu.ResumeLayout(false);
		ResumeLayout(false);

	}
	
}
