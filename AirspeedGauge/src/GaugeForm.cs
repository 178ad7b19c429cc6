/*
 * Shows an airspeed dial in a borderless, always-on-top window that follows values read from
 * shared memory maps. The constructor picks the instrument's ini path, and Load then finds the
 * named dial parts, applies the bezel, the saved position and zoom, and the scale settings, opens
 * the maps and starts two timers. tmrMMap reads the pilot or copilot airspeed, converts it to the
 * chosen unit and splits the gap to the needle into needleStep and stepsLeft. tmrUpdate, every 50
 * ms, spends those steps moving the needle. The context menu, dragging, the mouse wheel and the
 * plus and minus keys change lock, zoom, position and bezel, and save them to the ini.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Utility;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Windows.Forms;

public sealed class GaugeForm : Form
{
	/// <summary>
	/// Used only by widInst_MouseDown to let a left-button drag move the borderless form.
	/// </summary>
	[DllImport("user32.dll")]
	public static extern int SendMessage(IntPtr Handle, int Msg, int wParam, int lParam);
	[DllImport("user32.dll")]
	public static extern bool ReleaseCapture();

	public string[] commandLineArgs = Environment.GetCommandLineArgs();
	/// <summary>
	/// Blocks dragging and zooming while true; kept in step with lockMenuItem.Checked, and forced
	/// on by the settings lock.
	/// </summary>
	private bool isLocked = false;
	/// <summary>
	/// Multiplies the 260-pixel base size; saved under SCALE/Value and restored in ReadSizePos.
	/// </summary>
	private double zoomLevel = 1.0;

	/// <summary>
	/// Amount added to the needle on each tmrUpdate tick, set by tmrMMap_Tick together with
	/// stepsLeft.
	/// </summary>
	private double needleStep;
	private int stepsLeft;

	private PerpetuumSoft.Instrumentation.Model.Slider needle;
	private PerpetuumSoft.Instrumentation.Model.Group inLightG;
	private PerpetuumSoft.Instrumentation.Model.Group exLightG;
	private PerpetuumSoft.Instrumentation.Model.Group bezel;
	
	/// <summary>
	/// "PILOT" selects the pilot airspeed; any other value selects the copilot airspeed.
	/// </summary>
	private string readFrom = "PILOT";
	/// <summary>
	/// Number of tmrUpdate ticks one needle move is split into.
	/// </summary>
	private int stepCount = InstrumentSettings.defaultStepping;
	private string dispUnit = "kts";

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Timer tmrUpdate;
	private IndicatorWidget widInst;
	private System.Windows.Forms.Timer tmrMMap;
	private System.Windows.Forms.ContextMenuStrip insContextMenu;
	private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
	private System.Windows.Forms.ToolStripMenuItem lockMenuItem;
	private System.Windows.Forms.ToolStripMenuItem bezelMenuItem;
	private System.Windows.Forms.ToolStripSeparator menuSeparator;
	private System.Windows.Forms.ToolStripMenuItem resetSizeMenuItem;
	private System.Windows.Forms.ToolStripSeparator closeSeparator;
	private System.Windows.Forms.ToolStripMenuItem closeMenuItem;

	public GaugeForm()
	{
		InitializeComponent();
		
		// Twelve or more arguments start command-line mode. There the ini name is built from the
		// panel name and instrument number, and Close is hidden. With fewer arguments a fixed ini
		// name is used.
		if (commandLineArgs.Length >= 12)
		{
			StartUp.parseCommandLine(commandLineArgs);
			// The field initializer ran before parseCommandLine, so the stepping is read again in
			// case parsing changed it.
			stepCount = InstrumentSettings.defaultStepping;

            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "\\" + InstrumentSettings.panelName + "_P" + InstrumentSettings.instrumentNumber + ".ini";
			closeMenuItem.Visible = false;
			closeSeparator.Visible = false;

			if (InstrumentSettings.lockInstrument)
			{
				widInst.ContextMenu = null;
			}
		}
		else
		{
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "\\P@GC102.ini";
		}

		if (!InstrumentSettings.instrumentLicensed)
		{
			System.Windows.Forms.Timer timLicense = new System.Windows.Forms.Timer();
			timLicense.Tick += new EventHandler(this.timLicense_Tick);
			// 600000 ms is ten minutes. After the first tick the dial stays hidden.
			timLicense.Interval = 600000;
			timLicense.Enabled = true;
		}

		// Mouse-wheel zoom is wired here; KeyDown zoom is wired to both the widget and the form in
		// InitializeComponent.
		widInst.MouseWheel += new MouseEventHandler(this.FormScale);
	}

	private void timLicense_Tick(object sender, EventArgs e)
	{
		widInst.Visible = false;
	}

	private void DoScaling(double zoomScale)
	{
		// The form stays square. At zoom 1.5 it becomes 390 by 390 pixels.
		this.Size = new Size((int)Math.Round(260 * zoomScale), (int)Math.Round(260 * zoomScale));
		widInst.Size = this.Size;
		widInst.ZoomScale = zoomScale;
	}

	private void FormScale(Object sender, MouseEventArgs e)
	{
		if (!isLocked)
		{
			// A wheel Delta of 120 gives 120 / 1000 / 16 = 0.0075, the same step as one plus or
			// minus key press.
			double zoomStep = e.Delta / 1000.0 / 16;
			zoomLevel += zoomStep;
			DoScaling(zoomLevel);
			WriteSizePos();
		}
	}

	private void FormScale(object sender, KeyEventArgs e)
	{
		if (!isLocked)
		{
			// Keys other than plus and minus leave zoomStep at 0, but the form is still rescaled
			// and the ini rewritten.
			double zoomStep = 0;

			if (e.KeyCode == Keys.Add)
			{
				zoomStep = 0.0075;
			}
			else if (e.KeyCode == Keys.Subtract)
			{
				zoomStep = -0.0075;
			}

			zoomLevel += zoomStep;
			DoScaling(zoomLevel);
			WriteSizePos();
		}
	}

	private void WriteSizePos()
	{
		// The position is stored relative to the screen the form is on, together with that
		// screen's index. With a screen at X 1920 and the form at 2000, X is saved as 80, and
		// ReadSizePos adds the screen's X back.
		Screen currentScreen = Screen.FromControl(this);
		int currentScreenIndex = Array.IndexOf(Screen.AllScreens, currentScreen);

		int screenLocationX = currentScreen.Bounds.X;
		int screenLocationY = currentScreen.Bounds.Y;
		int locWRTScreenX = this.Location.X - screenLocationX;
		int locWRTScreenY = this.Location.Y - screenLocationY;

		IniFiles.WriteInstrumentIni("POSITION_SIZE", "Screen", currentScreenIndex.ToString());
		IniFiles.WriteInstrumentIni("POSITION_SIZE", "X", locWRTScreenX.ToString());
		IniFiles.WriteInstrumentIni("POSITION_SIZE", "Y", locWRTScreenY.ToString());
		IniFiles.WriteInstrumentIni("POSITION_SIZE", "Lock", lockMenuItem.Checked.ToString());
		IniFiles.WriteInstrumentIni("SCALE", "Value", zoomLevel.ToString());
	}

	private void ReadSizePos()
	{
		// Without a saved X, the position, lock and zoom stay as they are, but DoScaling still
		// runs at the end, so the form gets the current zoomLevel size (260 pixels at 1.0).
		if (IniFiles.ReadInstrumentIni("POSITION_SIZE", "X") != null)
		{
			int currentScreenIndex = 0;
			if (IniFiles.ReadInstrumentIni("POSITION_SIZE", "Screen") != null)
			{
				currentScreenIndex = int.Parse(IniFiles.ReadInstrumentIni("POSITION_SIZE", "Screen"));
			}

			// A saved screen index beyond the screens now attached falls back to the first screen.
			if (currentScreenIndex > Screen.AllScreens.Count() - 1)
				currentScreenIndex = 0;

			Screen currentScreen = Screen.AllScreens[currentScreenIndex];

			int screenLocationX = currentScreen.Bounds.X;
			int screenLocationY = currentScreen.Bounds.Y;
			int desiredLocX = int.Parse(IniFiles.ReadInstrumentIni("POSITION_SIZE", "X")) + screenLocationX;
			int desiredLocY = int.Parse(IniFiles.ReadInstrumentIni("POSITION_SIZE", "Y")) + screenLocationY;

			Location = new System.Drawing.Point(desiredLocX, desiredLocY);

			if (IniFiles.ReadInstrumentIni("POSITION_SIZE", "Lock") != null)
            {
				// The settings lock overrides a saved unlocked state.
				isLocked = bool.Parse(IniFiles.ReadInstrumentIni("POSITION_SIZE", "Lock")) || InstrumentSettings.lockInstrument;
			}
            else
            {
				isLocked = false;
            }
			lockMenuItem.Checked = isLocked;

			if (IniFiles.ReadInstrumentIni("SCALE", "Value") != null)
			{
				zoomLevel = double.Parse(IniFiles.ReadInstrumentIni("SCALE", "Value"));
			}
		}
		DoScaling(zoomLevel);
	}

	private void GaugeForm_Load(object sender, EventArgs e)
	{
		// These parts must be found before ShowHideBezel, ReadConfiguration and the timers use
		// them. Both light groups start hidden, and tmrMMap_Tick may show them later.
		needle = widInst.Instrument.GetObject("SldRd") as PerpetuumSoft.Instrumentation.Model.Slider;
		inLightG = widInst.Instrument.GetObject("LightIn") as PerpetuumSoft.Instrumentation.Model.Group;
		exLightG = widInst.Instrument.GetObject("LightEx") as PerpetuumSoft.Instrumentation.Model.Group;
		bezel = widInst.Instrument.GetObject("BezelGrp") as PerpetuumSoft.Instrumentation.Model.Group;

		inLightG.Visible = false;
		exLightG.Visible = false;

		ShowHideBezel();
		ReadSizePos();
		ReadConfiguration();
		// The maps are opened before tmrMMap is enabled, because its tick reads them.
		InitializeMemoryMaps();

		if (InstrumentSettings.lockInstrument)
		{
			// With the settings lock there is no context menu, so lock, zoom reset and close are
			// unavailable, and the gauge is locked even when no lock was saved.
			widInst.ContextMenuStrip = null;
			isLocked = true;
		}

		tmrUpdate.Enabled = true;
		// tmrUpdate has a fixed 50 ms interval from InitializeComponent; only the read timer takes
		// the configured interval.
		tmrMMap.Interval = InstrumentSettings.valueReadInterval;
		tmrMMap.Enabled = true;
	}

	private void ShowHideBezel()
	{
		// The Text and Checked pair set here is what bezelMenuItem_Click uses to choose what to
		// save. A saved value leaves the item checked, with its text naming the current state's
		// opposite. Without one, the item is unchecked and the text pairing is reversed.
		if (IniFiles.ReadInstrumentIni("CONTEXTMENU", "SHOWBEZEL") != null)
        {
			bezel.Visible = Convert.ToBoolean(IniFiles.ReadInstrumentIni("CONTEXTMENU", "SHOWBEZEL"));
            if (!bezel.Visible)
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
			bezel.Visible = InstrumentSettings.showBezel;
			if (bezel.Visible)
			{
				bezelMenuItem.Text = "Show Bezel";
			}
			else
			{
				bezelMenuItem.Text = "Hide Bezel";
			}
			bezelMenuItem.Checked = false;
		}
		// Recalculate is called after bezel.Visible changes.
		widInst.Instrument.Recalculate();
	}

	private void InitializeMemoryMaps()
	{
		FlightData.openOrCreate();
		FlightData.initialize();

		EnviroData.openOrCreate();
		EnviroData.initialize();
	}

	private void ReadConfiguration()
	{
		double degreesPerUnit;

		// Each setting below uses its ini value when present and a hard-coded default otherwise.
		// The defaults overwrite the initial values, so the minor step ends at 10, not 20.
		double fullScale = 0;

		int vne = 0;
		int barberPole = 0;
		int v2 = 0;
		int vno = 0;
		int vnoRed = 0;
		int vneRed = 0;

		double vStep = 40;
		double vMinorStep = 20;
		
		PerpetuumSoft.Instrumentation.Model.Scale scl;

		PerpetuumSoft.Instrumentation.Model.RingSector topSec;
		PerpetuumSoft.Instrumentation.Model.RingSector btmSec;
		PerpetuumSoft.Instrumentation.Model.RingSector midSec;

		scl = null;
		topSec = null;
		btmSec = null;
		midSec = null;

		PerpetuumSoft.Instrumentation.Model.Slider sldVne;
		PerpetuumSoft.Instrumentation.Model.Slider sldV2;
		PerpetuumSoft.Instrumentation.Model.Slider sldVno;

		sldVne = null;
		sldV2 = null;
		sldVno = null;

		PerpetuumSoft.Instrumentation.Model.Label lvCaption;
		lvCaption = null;

		PerpetuumSoft.Instrumentation.Model.ScaleLabels labels;
		PerpetuumSoft.Instrumentation.Model.Ticks minorTicks;

		scl = widInst.Instrument.GetObject("ScalMk") as PerpetuumSoft.Instrumentation.Model.Scale;
		
		topSec = widInst.Instrument.GetObject("TopSec") as PerpetuumSoft.Instrumentation.Model.RingSector;
		midSec = widInst.Instrument.GetObject("MsecD") as PerpetuumSoft.Instrumentation.Model.RingSector;
		btmSec = widInst.Instrument.GetObject("BtmSec") as PerpetuumSoft.Instrumentation.Model.RingSector;

		sldVne = widInst.Instrument.GetObject("LnMarB") as PerpetuumSoft.Instrumentation.Model.Slider;
		sldV2 = widInst.Instrument.GetObject("LnMark") as PerpetuumSoft.Instrumentation.Model.Slider;
		sldVno = widInst.Instrument.GetObject("LnMarD") as PerpetuumSoft.Instrumentation.Model.Slider;
		
		widInst.Instrument.GetObject("BezelGrp");

		lvCaption = widInst.Instrument.GetObject("LVText") as PerpetuumSoft.Instrumentation.Model.Label;
		labels = widInst.Instrument.GetObject("Scallabs") as PerpetuumSoft.Instrumentation.Model.ScaleLabels;
		minorTicks = widInst.Instrument.GetObject("MinTicks") as PerpetuumSoft.Instrumentation.Model.Ticks;

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "ScaleMax") != null)
        {
			fullScale = double.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "ScaleMax"));
		}
        else
        {
			fullScale = 260;
        }

		if (IniFiles.ReadInstrumentIni("STEP", "MajorStep") != null)
		{
			vStep = Convert.ToDouble(IniFiles.ReadInstrumentIni("STEP", "MajorStep"));
		}
		else
		{
			vStep = 40;
		}
		if (IniFiles.ReadInstrumentIni("STEP", "MinorStep") != null)
		{
			vMinorStep = Convert.ToDouble(IniFiles.ReadInstrumentIni("STEP", "MinorStep"));
		}
		else
		{
			vMinorStep = 10;
		}

		if (IniFiles.ReadInstrumentIni("AIRSPEED", "Airspeed_Units_OS_Default_KPH_MPH_IAS_KTS") != null)
		{
			// Only 0, 1 and 2 are handled. Any other number keeps the current dispUnit and
			// caption.
			switch (int.Parse(IniFiles.ReadInstrumentIni("AIRSPEED", "Airspeed_Units_OS_Default_KPH_MPH_IAS_KTS")))
			{
				case 0:
					dispUnit = "kts";
					lvCaption.Text = "KTS";
					break;
				case 1:
					dispUnit = "mph";
					lvCaption.Text = "MPH";
					break;
				case 2:
					dispUnit = "kph";
					lvCaption.Text = "KPH";
					break;
			}
		}
		else
		{
			dispUnit = "kts";
			lvCaption.Text = "KTS";
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vne") != null)
        {
			vne = int.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vne"));
		}
        else
        {
			vne = 72;
		}
		
		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "BarberPole") != null)
        {
			barberPole = int.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "BarberPole"));
		}
		else
		{
			barberPole = 130;
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "V2") != null)
		{
			v2 = int.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "V2"));
		}
		else
		{
            v2 = 80;
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vno") != null)
		{
			vno = int.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vno"));
		}
		else
		{
			vno = 182;
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vno_Red") != null)
		{
			vnoRed = int.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vno_Red"));
		}
		else
		{
			vnoRed = 182;
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vne_Red") != null)
		{
			vneRed = int.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "Vne_Red"));
		}
		else
		{
			vneRed = 225;
		}

		// The three marker sliders take raw speed values on the scale, not angles.
		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "VNE_Ptr") != null)
		{
			sldVne.Value = double.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "VNE_Ptr"));
		}
		else
		{
			sldVne.Value = 225;
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "V2_Ptr") != null)
		{
			sldV2.Value = double.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "V2_Ptr"));
		}
		else
		{
			sldV2.Value = 80;
		}

		if (IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "VNO_Ptr") != null)
		{
			sldVno.Value = double.Parse(IniFiles.ReadInstrumentIni("SCALE_DIVISIONS", "VNO_Ptr"));
		}
		else
		{
			sldVno.Value = 105;
		}
		
		// Degrees of dial per speed unit; the scale spans 310 degrees and every arc starts from
		// 300. With fullScale 260 and vne 72, the top arc starts at about 385.8 degrees and
		// sweeps (130 - 72) * 1.192, about 69.2 degrees.
		degreesPerUnit = 310.0 / fullScale;

		scl.Maximum = fullScale;
		
		topSec.StartAngle = degreesPerUnit * vne + 300;
		topSec.SweepAngle = degreesPerUnit * (barberPole - vne);
		
		// With the defaults (fullScale 260, v2 80, vno 182), the middle arc starts near 395.4
		// degrees and sweeps about 121.6 degrees. The bottom arc, from 182 to 225, starts near
		// 517.0 and sweeps about 51.3.
		midSec.StartAngle = degreesPerUnit * v2 + 300;
		midSec.SweepAngle = degreesPerUnit * (vno - v2);

		btmSec.StartAngle = degreesPerUnit * vnoRed + 300;
		btmSec.SweepAngle = degreesPerUnit * (vneRed - vnoRed);
		
		minorTicks.Step = vMinorStep;
		labels.Step = vStep;
		
		// Recalculate runs after the scale, the arcs and the step settings are changed.
		widInst.Instrument.Recalculate();

		if (IniFiles.ReadInstrumentIni("LIGHTING", "PILOT") != null)
		{
			readFrom = IniFiles.ReadInstrumentIni("LIGHTING", "PILOT");
		}
		else
		{
			readFrom = "PILOT";
		}
	}

	
	private void widInst_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (e.Button == System.Windows.Forms.MouseButtons.Left)
		{
			// When locked, the left button only shows the No cursor and the form does not move.
			if (isLocked)
			{
				System.Windows.Forms.Cursor.Current = Cursors.No;
			}
			else
			{
				System.Windows.Forms.Cursor.Current = Cursors.Hand;
				// Capture is released before the message is sent to the form's own window; this
				// handler is wired to both the widget and the form.
				ReleaseCapture();
				SendMessage(this.Handle, 161, 2, 0);
			}
		}
	}

	private void widInst_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		System.Windows.Forms.Cursor.Current = Cursors.Default;
	}

	private void GaugeForm_Deactivate(object sender, EventArgs e)
	{
		// Position, lock and zoom are saved each time the form loses activation, which also covers
		// sizes set by Reset Size.
		WriteSizePos();
	}

	private void lockMenuItem_Click(object sender, EventArgs e)
	{
		// CheckOnClick has already flipped Checked before Click fires, so the new state is both
		// saved and applied.
		IniFiles.WriteInstrumentIni("POSITION_SIZE", "Lock", lockMenuItem.Checked.ToString());
		isLocked = lockMenuItem.Checked;
	}

	private void tmrUpdate_Tick(object sender, System.EventArgs e)
	{
		// When stepsLeft is 0 the needle holds its place. A new reading from tmrMMap_Tick resets
		// the count.
		if (stepsLeft > 0)
		{
			needle.Value = needle.Value + needleStep;
			stepsLeft--;
		}
	}

	private void tmrMMap_Tick(object sender, System.EventArgs e)
	{

		// Any exception in a read or conversion is swallowed, so that tick leaves the needle
		// target and the lights as they were.
		try
		{
			MemoryMap.FlightData.read();
			MemoryMap.EnviroData.read();

			double indicatedAirspeed = 0;

			if (readFrom == "PILOT")
			{
				if (dispUnit == "kts")
				{
					indicatedAirspeed = MemoryMap.FlightData.data.IndicatedAirspeedPilot;
				}
				else if (dispUnit == "mph")
				{
					indicatedAirspeed = Conv.KNOTStoMPH(MemoryMap.FlightData.data.IndicatedAirspeedPilot);
				}
				else if (dispUnit == "kph")
				{
					indicatedAirspeed = Conv.KNOTStoKPH(MemoryMap.FlightData.data.IndicatedAirspeedPilot);
				}
			}
			else
			{
				if (dispUnit == "kts")
				{
					indicatedAirspeed = MemoryMap.FlightData.data.IndicatedAirspeedCopilot;
				}
				else if (dispUnit == "mph")
				{
					indicatedAirspeed = Conv.KNOTStoMPH(MemoryMap.FlightData.data.IndicatedAirspeedCopilot);
				}
				else if (dispUnit == "kph")
				{
					indicatedAirspeed = Conv.KNOTStoKPH(MemoryMap.FlightData.data.IndicatedAirspeedCopilot);
				}
			}

			double currentDispValue = needle.Value;
			
			// An exact match stops any move still in progress.
			if (indicatedAirspeed != currentDispValue)
			{
				stepsLeft = stepCount;
				// Splits the gap between the needle and the new reading into stepCount equal
				// moves, one per 50 ms tmrUpdate tick. From 100 to 120 with 10 steps, each tick
				// adds 2 and the needle arrives after 500 ms. A new reading restarts the split
				// from wherever the needle stands.
				needleStep = (indicatedAirspeed - currentDispValue) / stepsLeft;
			}
            else
            {
				stepsLeft = 0;
				needleStep = 0;
			}

			// EXTERNAL drives inLightG and COCKPIT drives exLightG. For any other setting both
			// groups stay hidden, as set in Load.
			if (InstrumentSettings.instrumentLighting == "EXTERNAL")
			{
				inLightG.Visible = (MemoryMap.EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode);
			}
			else if (InstrumentSettings.instrumentLighting == "COCKPIT")
			{
				exLightG.Visible = (MemoryMap.EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode);
			}
		}
		catch
		{
		}
	}

	private void closeMenuItem_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void insContextMenu_Opening(object sender, EventArgs e)
	{
		// Reset Size is greyed out while the position lock is checked.
		resetSizeMenuItem.Enabled = !lockMenuItem.Checked;
	}

	private void resetSizeMenuItem_Click(object sender, EventArgs e)
	{
		// The reset is not written here; it is saved on the next Deactivate or zoom change.
		zoomLevel = 1;
		DoScaling(zoomLevel);
	}

	private void bezelMenuItem_Click(object sender, EventArgs e)
    {
		// Clicking has already flipped Checked. From an unchecked default, the first click saves
		// the opposite of the visible state. Clicking a checked item unchecks it, and a null key
		// and value are written for the CONTEXTMENU section, after which ShowHideBezel uses
		// InstrumentSettings.showBezel.
		if (bezelMenuItem.Checked && bezelMenuItem.Text == "Show Bezel")
        {
			IniFiles.WriteInstrumentIni("CONTEXTMENU", "SHOWBEZEL", false.ToString());
		}
		else if (bezelMenuItem.Checked && bezelMenuItem.Text == "Hide Bezel")
        {
			IniFiles.WriteInstrumentIni("CONTEXTMENU", "SHOWBEZEL", true.ToString());
		}
        else
        {
			IniFiles.WriteInstrumentIni("CONTEXTMENU", null, null);
		}

		ShowHideBezel();
	}

	private void settingsMenuItem_Click(object sender, EventArgs e)
	{
		InstrumentSettingsForm dialog = new InstrumentSettingsForm();
		dialog.ShowDialog();
		dialog.Dispose();

		// Only the scale, units, marker and lighting settings are read again. The read interval,
		// stepping and position keep their current values.
		ReadConfiguration();
	}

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
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaugeForm));
		this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
		this.widInst = new IndicatorWidget();
		this.insContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.lockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.bezelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.resetSizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.closeSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.tmrMMap = new System.Windows.Forms.Timer(this.components);
		this.insContextMenu.SuspendLayout();
		this.SuspendLayout();

		this.tmrUpdate.Interval = 50;
		this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);

		this.widInst.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
		this.widInst.ContextMenuStrip = this.insContextMenu;
		this.widInst.Cursor = System.Windows.Forms.Cursors.Default;
		this.widInst.HideFocusRectangle = true;
		this.widInst.InstrumentationStream = resources.GetString("widInst.InstrumentationStream");
		this.widInst.Location = new System.Drawing.Point(0, 0);
		this.widInst.Name = "widInst";
		this.widInst.Size = new System.Drawing.Size(260, 260);
		this.widInst.TabIndex = 1;
		this.widInst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormScale);
		this.widInst.MouseDown += new System.Windows.Forms.MouseEventHandler(this.widInst_MouseDown);
		this.widInst.MouseUp += new System.Windows.Forms.MouseEventHandler(this.widInst_MouseUp);

		this.insContextMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
		this.insContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.insContextMenu_Opening);
		this.insContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.settingsMenuItem,
			this.lockMenuItem,
			this.bezelMenuItem,
			this.menuSeparator,
			this.resetSizeMenuItem,
			this.closeSeparator,
			this.closeMenuItem});
		this.insContextMenu.Name = "insContextMenu";
		this.insContextMenu.Size = new System.Drawing.Size(186, 126);

		this.settingsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuItem.Image")));
		this.settingsMenuItem.Name = "settingsMenuItem";
		this.settingsMenuItem.Size = new System.Drawing.Size(185, 22);
		this.settingsMenuItem.Text = "Settings...";
		this.settingsMenuItem.ToolTipText = "Instrument settings";
		this.settingsMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);

		this.lockMenuItem.CheckOnClick = true;
		this.lockMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lockMenuItem.Image")));
		this.lockMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lockMenuItem.Name = "lockMenuItem";
		this.lockMenuItem.Size = new System.Drawing.Size(185, 22);
		this.lockMenuItem.Text = "Lock Position";
		this.lockMenuItem.ToolTipText = "Lock the instrument position";
		this.lockMenuItem.Click += new System.EventHandler(this.lockMenuItem_Click);

		this.bezelMenuItem.CheckOnClick = true;
		this.bezelMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("bezelMenuItem.Image")));
		this.bezelMenuItem.Name = "bezelMenuItem";
		this.bezelMenuItem.Size = new System.Drawing.Size(185, 22);
		this.bezelMenuItem.Text = "Show Bezel";
		this.bezelMenuItem.Click += new System.EventHandler(this.bezelMenuItem_Click);

		this.menuSeparator.Name = "menuSeparator";
		this.menuSeparator.Size = new System.Drawing.Size(182, 6);

		this.resetSizeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetSizeMenuItem.Image")));
		this.resetSizeMenuItem.Name = "resetSizeMenuItem";
		this.resetSizeMenuItem.Size = new System.Drawing.Size(185, 22);
		this.resetSizeMenuItem.Text = "Reset Size";
		this.resetSizeMenuItem.Click += new System.EventHandler(this.resetSizeMenuItem_Click);

		this.closeSeparator.Name = "closeSeparator";
		this.closeSeparator.Size = new System.Drawing.Size(182, 6);

		this.closeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeMenuItem.Image")));
		this.closeMenuItem.Name = "closeMenuItem";
		this.closeMenuItem.Size = new System.Drawing.Size(185, 22);
		this.closeMenuItem.Text = "Close";
		this.closeMenuItem.ToolTipText = "Close the instrument";
		this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);

		this.tmrMMap.Tick += new System.EventHandler(this.tmrMMap_Tick);

		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.DarkSlateGray;
		this.ClientSize = new System.Drawing.Size(260, 260);
		this.ControlBox = false;
		this.Controls.Add(this.widInst);
		this.DoubleBuffered = true;
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ForeColor = System.Drawing.SystemColors.ControlText;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "GaugeForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.TopMost = true;
		this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
		this.Deactivate += new System.EventHandler(this.GaugeForm_Deactivate);
		this.Load += new System.EventHandler(this.GaugeForm_Load);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormScale);
		this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.widInst_MouseDown);
		this.insContextMenu.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
