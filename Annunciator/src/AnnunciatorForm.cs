/*
 * Shows a borderless, always-on-top annunciator light whose background colour is keyed out, so
 * only the instrument widget is visible. A read timer polls shared memory maps and picks one of
 * sixty custom values. It then switches the light on, off or blinking, based on battery power and
 * a configured range. Display settings and placement (screen, offset, lock, zoom) sit in
 * per-instrument INI sections. These are read during Load and rewritten on zoom, on deactivation
 * and from the context menu. OnFormLoad sets the order: look up widget parts, apply the bezel,
 * settings and position, open the maps, then start the timers.
 */
using MemoryMap;
using PerpetuumSoft.Framework.Drawing;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Utility;

public sealed class AnnunciatorForm : Form
{
    /// <summary>
    /// Blocks dragging, wheel zoom and key zoom while true. It is set from the lock menu item, from
    /// the saved INI value, or forced by the command-line lock in OnFormLoad.
    /// </summary>
    private bool isLocked = false;
    /// <summary>
    /// These widget parts are looked up by name in OnFormLoad and are null before Load runs, so
    /// LoadSettings and UpdateBezel must not be called earlier.
    /// </summary>
    private Slider valueSlider;
    private Slider styleSlider;
    private PerpetuumSoft.Instrumentation.Model.Label captionLabel;
    /// <summary>
    /// Zero-based selector into CustomData. ReadCustomValue maps 0..59 to Custom1..Custom60 and
    /// returns 0.0 for any other value.
    /// </summary>
    private int customIndex;
    /// <summary>
    /// When true, an active reading starts the blink timer instead of holding the light steadily
    /// on.
    /// </summary>
    private bool flashEnabled;
    private Group bezelGroup;
    private Group primaryLightingGroup;
    private Group secondaryLightingGroup;
    /// <summary>
    /// Created in OnFormLoad rather than InitializeComponent, and added to components there so
    /// Dispose releases it.
    /// </summary>
    private System.Timers.Timer flashTimer;
    private System.ComponentModel.IContainer components;
    private IndicatorWidget indicatorWidget;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem settingsMenuItem;
    private ToolStripMenuItem lockMenuItem;
    private ToolStripMenuItem bezelMenuItem;
    private ToolStripSeparator menuSeparator;
    private ToolStripMenuItem resetSizeMenuItem;
    private ToolStripSeparator closeSeparator;
    private ToolStripMenuItem closeMenuItem;
    /// <summary>
    /// Its interval comes from InstrumentSettings.valueReadInterval and is set in OnFormLoad.
    /// </summary>
    private System.Windows.Forms.Timer readTimer;

    /// <summary>
    /// Used only by OnDragMouseDown, right after ReleaseCapture, with fixed arguments so an
    /// unlocked left press on the widget moves the whole form.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Index 0 holds the program path, so a length above 1 means at least one real argument was
    /// given.
    /// </summary>
    public string[] commandLineArgs = Environment.GetCommandLineArgs();

    /// <summary>
    /// Multiplier on the 48-pixel base size used by ApplyZoom.
    /// </summary>
    private double zoomScale = 1.0;


    /// <summary>
    /// Together with upperLimit this forms a half-open range that includes the lower bound and
    /// excludes the upper. With the defaults 1.0 and 2.0, a value of 1.0 or 1.99 is inside and 2.0
    /// is outside.
    /// </summary>
    private double lowerLimit = 1.0;
    private double upperLimit = 2.0;
    /// <summary>
    /// True lights the annunciator when the value is inside the range; false lights it when the
    /// value is outside.
    /// </summary>
    private bool activeInsideRange = true;

    public AnnunciatorForm()
    {
        // Runs first because everything below touches the menu items and the widget it creates.
        this.InitializeComponent();
        if (this.commandLineArgs.Length > 1)
        {
            StartUp.parseCommandLine(this.commandLineArgs);
            // Builds the per-instrument INI path from the data path, panel name and instrument
            // number. It must be set before OnFormLoad does any INI read or write.
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + StringDecoder.ak(-529992350) + InstrumentSettings.panelName + StringDecoder.ak(-529992336) + InstrumentSettings.instrumentNumber + StringDecoder.ak(-529991024);
            // When launched with arguments, the Close entry and its separator are hidden from the
            // context menu.
            this.closeMenuItem.Visible = false;
            this.closeSeparator.Visible = false;
            if (InstrumentSettings.lockInstrument)
            {
                // Clears the legacy ContextMenu property; OnFormLoad separately clears
                // ContextMenuStrip for the same lock flag.
                this.indicatorWidget.ContextMenu = null;
            }
        }
        else
        {
            // Without arguments, a single fixed INI file under the data path is used.
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + StringDecoder.ak(-529991013);
        }
        if (!InstrumentSettings.instrumentLicensed)
        {
            // For an unlicensed instrument this timer hides the widget after 600000 ms, which is
            // ten minutes. It is never stopped or added to components, so it keeps ticking every
            // ten minutes.
            System.Windows.Forms.Timer trialTimer = new System.Windows.Forms.Timer();
            trialTimer.Tick += new EventHandler(this.OnTrialTimerTick);
            trialTimer.Interval = 600000;
            trialTimer.Enabled = true;
        }
        // The wheel handler is attached here; the other mouse and key handlers are attached in
        // InitializeComponent.
        this.indicatorWidget.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnWidgetMouseWheel);
    }

    private void OnTrialTimerTick(object sender, EventArgs e)
    {
        this.indicatorWidget.Visible = false;
    }

    private void ApplyZoom(double scale)
    {
        // The form and the widget stay square at 48 × scale pixels, rounded. For example, a scale
        // of 1.25 gives 60×60.
        this.Size = new System.Drawing.Size((int)Math.Round(48.0 * scale), (int)Math.Round(48.0 * scale));
        this.indicatorWidget.Size = this.Size;
        this.indicatorWidget.ZoomScale = scale;
    }

    private void OnWidgetMouseWheel(object sender, MouseEventArgs e)
    {
        if (!this.isLocked)
        {
            // A typical wheel notch reports a Delta of 120, giving 120 / 1000 / 16 = 0.0075, the
            // same step as the keypad keys. A negative Delta shrinks the form.
            double step = (e.Delta / 1000.0) / 16.0;
            this.zoomScale += step;
            this.ApplyZoom(this.zoomScale);
            // Saves after every notch so the zoom persists without waiting for deactivation.
            this.SavePosition();
        }
    }

    private void OnZoomKeyDown(object sender, KeyEventArgs e)
    {
        // Any key other than numeric-pad plus or minus leaves the step at zero. It still reapplies
        // the zoom and rewrites the settings file on every key press. Like the mouse wheel, it
        // does nothing while the instrument is locked.
        if (this.isLocked)
        {
            return;
        }
        double step = 0.0;
        if (e.KeyCode == Keys.Add)
        {
            step = 0.0075;
        }
        else if (e.KeyCode == Keys.Subtract)
        {
            step = -0.0075;
        }
        this.zoomScale += step;
        this.ApplyZoom(this.zoomScale);
        this.SavePosition();
    }

    private void SavePosition()
    {
        // Stores the monitor index plus the offset from that monitor's top-left corner, so the
        // position is restored relative to that monitor. For example, a monitor at X=1920 with the
        // form at X=2000 saves an offset of 80.
        Screen screen = Screen.FromControl(this);
        int screenIndex = Array.IndexOf(Screen.AllScreens, screen);
        int screenX = screen.Bounds.X;
        int screenY = screen.Bounds.Y;
        int offsetX = this.Location.X - screenX;
        int offsetY = this.Location.Y - screenY;
        IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990962), screenIndex.ToString());
        IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990948), offsetX.ToString());
        IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990940), offsetY.ToString());
        IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990932), this.lockMenuItem.Checked.ToString());
        // The zoom goes to a different INI section from the position and lock values.
        IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990917), StringDecoder.ak(-529991162), this.zoomScale.ToString());
    }

    private void LoadPosition()
    {
        // Everything here depends on the saved X offset existing. On a first run nothing is read
        // and only ApplyZoom at the end runs, with the default scale of 1.0.
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990948)) != null)
        {
            int screenIndex = 0;
            if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990962)) != null)
            {
                screenIndex = int.Parse(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990962)));
            }
            // Falls back to the first monitor when the saved index no longer exists, for example
            // after a display is removed.
            if (screenIndex > Screen.AllScreens.Count() - 1)
            {
                screenIndex = 0;
            }
            Screen screen = Screen.AllScreens[screenIndex];
            int screenX = screen.Bounds.X;
            int screenY = screen.Bounds.Y;
            // The saved offsets are converted back to absolute coordinates on the chosen monitor.
            int left = int.Parse(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990948))) + screenX;
            int top = int.Parse(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990940))) + screenY;
            this.Location = new System.Drawing.Point(left, top);
            if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990932)) != null)
            {
                // The command-line lock forces the locked state even when the saved value says
                // unlocked. When no saved lock value exists, OnFormLoad applies the command-line
                // lock after this.
                this.isLocked = bool.Parse(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990932))) || InstrumentSettings.lockInstrument;
            }
            else
            {
                this.isLocked = false;
            }
            // Setting Checked raises CheckedChanged, which enables or disables Reset Size to match
            // the lock.
            this.lockMenuItem.Checked = this.isLocked;
            if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990917), StringDecoder.ak(-529991162)) != null)
            {
                this.zoomScale = double.Parse(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990917), StringDecoder.ak(-529991162)));
            }
        }
        this.ApplyZoom(this.zoomScale);
    }

    /// <summary>
    /// Reads the instrument's settings section. A missing selector or limit keeps its current
    /// value, while a missing range mode, caption, style or flash key resets to its default.
    /// </summary>
    private void LoadSettings()
    {
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993062)) != null)
        {
            this.customIndex = Convert.ToInt32(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993062)));
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993186)) != null)
        {
            this.lowerLimit = Convert.ToDouble(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993186)));
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993170)) != null)
        {
            this.upperLimit = Convert.ToDouble(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993170)));
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529992830)) != null)
        {
            // Inside-range mode is chosen only when the stored text equals this one string; any
            // other stored text selects outside-range mode.
            this.activeInsideRange = IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529992830)) == StringDecoder.ak(-529992816);
        }
        else
        {
            this.activeInsideRange = true;
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993041)) != null)
        {
            this.captionLabel.Text = IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993041));
        }
        else
        {
            // With no saved caption, the label shows the same string that is used as the key name.
            this.captionLabel.Text = StringDecoder.ak(-529993041);
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993012)) != null)
        {
            string fontName = IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993012));
            // Only the font name key is checked; the size, bold and italic keys are read as if
            // they exist.
            float fontSize = (float)Convert.ToDouble(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529992992)));
            Font font = new Font(fontName, fontSize);
            // Bold and italic combine. When neither flag is set, the regular font built just above
            // is kept.
            if (Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529992972))) && Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993208))))
            {
                font = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic);
            }
            else if (Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529992972))))
            {
                font = new Font(fontName, fontSize, FontStyle.Bold);
            }
            else if (Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993208))))
            {
                font = new Font(fontName, fontSize, FontStyle.Italic);
            }
            this.captionLabel.Font = new FontDescriptor(font);
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993029)) != null)
        {
            string colorValue = IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993029));
            // The colour is stored as a single ARGB integer, as produced by Color.ToArgb.
            this.captionLabel.Fill = new SolidFill(Color.FromArgb(int.Parse(colorValue)));
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993156)) != null)
        {
            string style = IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993156));
            // Four stored style strings map to slider positions 0 to 3. An unrecognised string
            // leaves the slider unchanged, and a missing key selects position 1.
            if (style == StringDecoder.ak(-529993144))
            {
                this.styleSlider.Value = 0.0;
            }
            else if (style == StringDecoder.ak(-529993133))
            {
                this.styleSlider.Value = 1.0;
            }
            else if (style == StringDecoder.ak(-529993123))
            {
                this.styleSlider.Value = 2.0;
            }
            else if (style == StringDecoder.ak(-529993110))
            {
                this.styleSlider.Value = 3.0;
            }
        }
        else
        {
            this.styleSlider.Value = 1.0;
        }
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993098)) != null)
        {
            this.flashEnabled = Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529993073), StringDecoder.ak(-529993098)));
        }
        else
        {
            this.flashEnabled = false;
        }
        // Recalculate makes the new caption, font and style take effect on the widget.
        this.indicatorWidget.Instrument.Recalculate();
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // These lookups must come before UpdateBezel and LoadSettings, which dereference the parts
        // found here.
        this.valueSlider = this.indicatorWidget.Instrument.GetObject(StringDecoder.ak(-529991146)) as Slider;
        this.styleSlider = this.indicatorWidget.Instrument.GetObject(StringDecoder.ak(-529991128)) as Slider;
        this.captionLabel = this.indicatorWidget.Instrument.GetObject(StringDecoder.ak(-529991110)) as PerpetuumSoft.Instrumentation.Model.Label;
        this.bezelGroup = this.indicatorWidget.Instrument.GetObject(StringDecoder.ak(-529991094)) as Group;
        this.primaryLightingGroup = this.indicatorWidget.Instrument.GetObject(StringDecoder.ak(-529991077)) as Group;
        this.secondaryLightingGroup = this.indicatorWidget.Instrument.GetObject(StringDecoder.ak(-529991053)) as Group;
        // Both lighting overlays start hidden until a read tick decides whether night lighting
        // applies.
        this.primaryLightingGroup.Visible = false;
        this.secondaryLightingGroup.Visible = false;
        this.UpdateBezel();
        this.LoadSettings();
        this.LoadPosition();
        // The maps are opened before the read timer is enabled, so the first tick finds them
        // ready.
        this.OpenMemoryMaps();
        // Runs after LoadPosition so the command-line lock wins over any saved unlocked state.
        if (InstrumentSettings.lockInstrument)
        {
            this.indicatorWidget.ContextMenuStrip = null;
            this.isLocked = true;
        }
        this.readTimer.Interval = InstrumentSettings.valueReadInterval;
        // A Forms timer only ticks from the message loop after Load returns, so flashTimer,
        // created below, exists before the first tick can enable it.
        this.readTimer.Enabled = true;
        // This is a System.Timers.Timer; its SynchronizingObject hands Elapsed to the UI thread, so
        // the blink does not race the read tick, and it is disposed with the form's components.
        // Each tick toggles the widget value between 0 and 1, which gives about a 1.5 Hz blink at a
        // 333 ms half-period.
        this.flashTimer = new System.Timers.Timer();
        this.flashTimer.Interval = 333.0;
        this.flashTimer.AutoReset = true;
        this.flashTimer.SynchronizingObject = this;
        this.flashTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnFlashTimerElapsed);
        this.components.Add(this.flashTimer);
    }

    private void OnFlashTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        // Each elapsed event flips the light, so the first tick after enabling turns an unlit
        // widget on.
        if (this.indicatorWidget.Value == 0.0)
        {
            this.indicatorWidget.Value = 1.0;
        }
        else
        {
            this.indicatorWidget.Value = 0.0;
        }
    }

    private void UpdateBezel()
    {
        // When the bezel key is saved, its value decides visibility and the menu item is checked.
        // Otherwise InstrumentSettings.showBezel decides and the item is unchecked. The item text
        // is therefore computed from the default, and a checked item marks a saved override that
        // differs from it.
        if (IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990773), StringDecoder.ak(-529990753)) != null)
        {
            this.bezelGroup.Visible = Convert.ToBoolean(IniFiles.ReadInstrumentIni(StringDecoder.ak(-529990773), StringDecoder.ak(-529990753)));
            if (!this.bezelGroup.Visible)
            {
                this.bezelMenuItem.Text = StringDecoder.ak(-529990739);
            }
            else
            {
                this.bezelMenuItem.Text = StringDecoder.ak(-529990711);
            }
            // For example, with showBezel true the item starts unchecked with the first text.
            // Clicking checks it, OnBezelMenuItemClick saves false, and this branch then hides the
            // bezel while keeping that same text.
            this.bezelMenuItem.Checked = true;
        }
        else
        {
            this.bezelGroup.Visible = InstrumentSettings.showBezel;
            if (this.bezelGroup.Visible)
            {
                this.bezelMenuItem.Text = StringDecoder.ak(-529990739);
            }
            else
            {
                this.bezelMenuItem.Text = StringDecoder.ak(-529990711);
            }
            this.bezelMenuItem.Checked = false;
        }
        this.indicatorWidget.Instrument.Recalculate();
    }

    /// <summary>
    /// Each map is opened or created and then initialised, in that order, for all four maps this
    /// instrument uses. The read tick reads only the systems, environment and custom maps.
    /// </summary>
    private void OpenMemoryMaps()
    {
        EnviroData.openOrCreate();
        EnviroData.initialize();
        AcfSystemsData.openOrCreate();
        AcfSystemsData.initialize();
        AnnunciatorData.openOrCreate();
        AnnunciatorData.initialize();
        CustomData.openOrCreate();
        CustomData.initialize();
    }

    private void OnDragMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // While locked, a left press shows the No cursor and the drag is not started.
            if (this.isLocked)
            {
                Cursor.Current = Cursors.No;
                return;
            }
            Cursor.Current = Cursors.Hand;
            // Capture is released first so the SendMessage call below can take over moving the
            // form.
            ReleaseCapture();
            SendMessage(this.Handle, 161, 2, 0);
        }
    }

    private void OnFormDeactivate(object sender, EventArgs e)
    {
        // Nothing saves the location at the end of a drag, so the new position is persisted when
        // the form loses activation.
        this.SavePosition();
    }

    private void OnWidgetMouseUp(object sender, MouseEventArgs e)
    {
        Cursor.Current = Cursors.Default;
    }

    private void OnLockMenuItemClick(object sender, EventArgs e)
    {
        // CheckOnClick has already flipped Checked before Click runs, so the new state is what
        // gets saved and applied.
        IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990977), StringDecoder.ak(-529990932), this.lockMenuItem.Checked.ToString());
        this.isLocked = this.lockMenuItem.Checked;
    }

    private void OnResetSizeClick(object sender, EventArgs e)
    {
        // The reset zoom is not saved here; it is written on the next deactivation, wheel or key
        // zoom.
        this.zoomScale = 1.0;
        this.ApplyZoom(this.zoomScale);
    }

    private void OnLockMenuItemCheckedChanged(object sender, EventArgs e)
    {
        // Reset Size is unavailable while the instrument is locked, whether the lock comes from
        // the menu or from LoadPosition.
        this.resetSizeMenuItem.Enabled = !this.lockMenuItem.Checked;
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        this.Close();
    }

    private void OnBezelMenuItemClick(object sender, EventArgs e)
    {
        // Because CheckOnClick flips Checked before this runs, a newly checked item saves the
        // opposite of the current default. Unchecking passes a null key and value to the section,
        // and UpdateBezel then re-reads whatever that leaves.
        if (this.bezelMenuItem.Checked && this.bezelMenuItem.Text == StringDecoder.ak(-529990739))
        {
            IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990773), StringDecoder.ak(-529990753), false.ToString());
        }
        else if (this.bezelMenuItem.Checked && this.bezelMenuItem.Text == StringDecoder.ak(-529990711))
        {
            IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990773), StringDecoder.ak(-529990753), true.ToString());
        }
        else
        {
            IniFiles.WriteInstrumentIni(StringDecoder.ak(-529990773), null, null);
        }
        this.UpdateBezel();
    }

    private void OnWidgetMouseMove(object sender, MouseEventArgs e)
    {
        // Resets the form cursor on every move, independent of the Cursor.Current changes made on
        // press and release.
        this.Cursor = Cursors.Default;
    }

    private void OnSettingsClick(object sender, EventArgs e)
    {
        SettingsForm dialog = new SettingsForm();
        // The dialog is modal, so the settings are reloaded only after it closes.
        dialog.ShowDialog();
        dialog.Dispose();
        this.LoadSettings();
        // Stops any blink and clears the slider so the light starts from off; the next read tick
        // evaluates it against the new settings.
        this.flashTimer.Enabled = false;
        this.valueSlider.Value = 0.0;
    }

    private double ReadCustomValue()
    {
        double value = 0.0;
        // Refreshes the custom map on every call, so each read tick sees current values.
        CustomData.read();
        switch (this.customIndex)
        {
            // The case number is one less than the field suffix. For example, customIndex 4
            // returns Custom5.
            case 0: value = CustomData.data.Custom1; break;
            case 1: value = CustomData.data.Custom2; break;
            case 2: value = CustomData.data.Custom3; break;
            case 3: value = CustomData.data.Custom4; break;
            case 4: value = CustomData.data.Custom5; break;
            case 5: value = CustomData.data.Custom6; break;
            case 6: value = CustomData.data.Custom7; break;
            case 7: value = CustomData.data.Custom8; break;
            case 8: value = CustomData.data.Custom9; break;
            case 9: value = CustomData.data.Custom10; break;
            case 10: value = CustomData.data.Custom11; break;
            case 11: value = CustomData.data.Custom12; break;
            case 12: value = CustomData.data.Custom13; break;
            case 13: value = CustomData.data.Custom14; break;
            case 14: value = CustomData.data.Custom15; break;
            case 15: value = CustomData.data.Custom16; break;
            case 16: value = CustomData.data.Custom17; break;
            case 17: value = CustomData.data.Custom18; break;
            case 18: value = CustomData.data.Custom19; break;
            case 19: value = CustomData.data.Custom20; break;
            case 20: value = CustomData.data.Custom21; break;
            case 21: value = CustomData.data.Custom22; break;
            case 22: value = CustomData.data.Custom23; break;
            case 23: value = CustomData.data.Custom24; break;
            case 24: value = CustomData.data.Custom25; break;
            case 25: value = CustomData.data.Custom26; break;
            case 26: value = CustomData.data.Custom27; break;
            case 27: value = CustomData.data.Custom28; break;
            case 28: value = CustomData.data.Custom29; break;
            case 29: value = CustomData.data.Custom30; break;
            case 30: value = CustomData.data.Custom31; break;
            case 31: value = CustomData.data.Custom32; break;
            case 32: value = CustomData.data.Custom33; break;
            case 33: value = CustomData.data.Custom34; break;
            case 34: value = CustomData.data.Custom35; break;
            case 35: value = CustomData.data.Custom36; break;
            case 36: value = CustomData.data.Custom37; break;
            case 37: value = CustomData.data.Custom38; break;
            case 38: value = CustomData.data.Custom39; break;
            case 39: value = CustomData.data.Custom40; break;
            case 40: value = CustomData.data.Custom41; break;
            case 41: value = CustomData.data.Custom42; break;
            case 42: value = CustomData.data.Custom43; break;
            case 43: value = CustomData.data.Custom44; break;
            case 44: value = CustomData.data.Custom45; break;
            case 45: value = CustomData.data.Custom46; break;
            case 46: value = CustomData.data.Custom47; break;
            case 47: value = CustomData.data.Custom48; break;
            case 48: value = CustomData.data.Custom49; break;
            case 49: value = CustomData.data.Custom50; break;
            case 50: value = CustomData.data.Custom51; break;
            case 51: value = CustomData.data.Custom52; break;
            case 52: value = CustomData.data.Custom53; break;
            case 53: value = CustomData.data.Custom54; break;
            case 54: value = CustomData.data.Custom55; break;
            case 55: value = CustomData.data.Custom56; break;
            case 56: value = CustomData.data.Custom57; break;
            case 57: value = CustomData.data.Custom58; break;
            case 58: value = CustomData.data.Custom59; break;
            case 59: value = CustomData.data.Custom60; break;
        }
        return value;
    }

    private void OnReadTimerTick(object sender, EventArgs e)
    {
        try
        {
            AcfSystemsData.read();
            EnviroData.read();
            double value = this.ReadCustomValue();
            // The light can be on only while either battery reports power. Otherwise the blink
            // stops and the light goes off.
            if (AcfSystemsData.data.Battery1PowerOn > 0 || AcfSystemsData.data.Battery2PowerOn > 0)
            {
                if (this.activeInsideRange)
                {
                    // Enabling the blink does not set the value, so the light alternates from
                    // whatever state it had. The steady-on branch below does not stop a running
                    // blink; the settings dialog does that when the flash option changes.
                    if (this.flashEnabled && (value >= this.lowerLimit && value < this.upperLimit))
                    {
                        this.flashTimer.Enabled = true;
                    }
                    else if (!this.flashEnabled && (value >= this.lowerLimit && value < this.upperLimit))
                    {
                        this.indicatorWidget.Value = 1.0;
                    }
                    else
                    {
                        this.flashTimer.Enabled = false;
                        this.indicatorWidget.Value = 0.0;
                    }
                }
                else
                {
                    // Outside mode is the complement of the range test. With limits 1.0 and 2.0,
                    // values of 0.5 or 2.0 light the annunciator and 1.5 does not.
                    if (this.flashEnabled && (value < this.lowerLimit || value >= this.upperLimit))
                    {
                        this.flashTimer.Enabled = true;
                    }
                    else if (!this.flashEnabled && (value < this.lowerLimit || value >= this.upperLimit))
                    {
                        this.indicatorWidget.Value = 1.0;
                    }
                    else
                    {
                        this.flashTimer.Enabled = false;
                        this.indicatorWidget.Value = 0.0;
                    }
                }
            }
            else
            {
                this.flashTimer.Enabled = false;
                this.indicatorWidget.Value = 0.0;
            }
            // Each lighting setting controls only its own overlay, and the other overlay keeps the
            // hidden state set in OnFormLoad.
            if (InstrumentSettings.instrumentLighting == StringDecoder.ak(-529993133))
            {
                this.primaryLightingGroup.Visible = EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode;
            }
            else if (InstrumentSettings.instrumentLighting == StringDecoder.ak(-529990683))
            {
                this.secondaryLightingGroup.Visible = EnviroData.data.IsDark > 0 && InstrumentSettings.enableNightMode;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// components holds the read timer, the context menu and the flash timer added in OnFormLoad,
    /// so they are released with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The form and the widget share the same key and mouse-down handlers, so zoom
    /// keys and dragging work whichever one has the input. TransparencyKey equals BackColor, which
    /// makes everything except the widget see-through. The borderless, top-most, taskbar-hidden
    /// style suits a small gauge placed over another window.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnnunciatorForm));
        this.indicatorWidget = new IndicatorWidget();
        this.contextMenu = new ContextMenuStrip(this.components);
        this.settingsMenuItem = new ToolStripMenuItem();
        this.lockMenuItem = new ToolStripMenuItem();
        this.bezelMenuItem = new ToolStripMenuItem();
        this.menuSeparator = new ToolStripSeparator();
        this.resetSizeMenuItem = new ToolStripMenuItem();
        this.closeSeparator = new ToolStripSeparator();
        this.closeMenuItem = new ToolStripMenuItem();
        this.readTimer = new System.Windows.Forms.Timer(this.components);
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        this.indicatorWidget.AutoValidate = AutoValidate.EnablePreventFocusChange;
        this.indicatorWidget.ContextMenuStrip = this.contextMenu;
        this.indicatorWidget.Cursor = Cursors.Default;
        this.indicatorWidget.HideFocusRectangle = true;
        this.indicatorWidget.InstrumentationStream = resources.GetString(StringDecoder.ak(-529990671));
        this.indicatorWidget.Location = new System.Drawing.Point(0, 0);
        this.indicatorWidget.Maximum = 0.0;
        this.indicatorWidget.Minimum = 0.0;
        this.indicatorWidget.Name = StringDecoder.ak(-529990888);
        this.indicatorWidget.Size = new System.Drawing.Size(46, 46);
        this.indicatorWidget.SliderName = StringDecoder.ak(-529991146);
        this.indicatorWidget.TabIndex = 2;
        this.indicatorWidget.KeyDown += new KeyEventHandler(this.OnZoomKeyDown);
        this.indicatorWidget.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
        this.indicatorWidget.MouseMove += new MouseEventHandler(this.OnWidgetMouseMove);
        this.indicatorWidget.MouseUp += new MouseEventHandler(this.OnWidgetMouseUp);
        this.contextMenu.Font = new Font(StringDecoder.ak(-529990871), 9f);
        this.contextMenu.Items.AddRange(new ToolStripItem[] { this.settingsMenuItem, this.lockMenuItem, this.bezelMenuItem, this.menuSeparator, this.resetSizeMenuItem, this.closeSeparator, this.closeMenuItem });
        this.contextMenu.Name = StringDecoder.ak(-529990856);
        this.contextMenu.Size = new System.Drawing.Size(186, 126);
        this.settingsMenuItem.Image = (System.Drawing.Image)resources.GetObject(StringDecoder.ak(-529990832));
        this.settingsMenuItem.Name = StringDecoder.ak(-529990803);
        this.settingsMenuItem.Size = new System.Drawing.Size(185, 22);
        this.settingsMenuItem.Text = StringDecoder.ak(-529991548);
        this.settingsMenuItem.ToolTipText = StringDecoder.ak(-529991522);
        this.settingsMenuItem.Click += new EventHandler(this.OnSettingsClick);
        this.lockMenuItem.CheckOnClick = true;
        this.lockMenuItem.Image = (System.Drawing.Image)resources.GetObject(StringDecoder.ak(-529991489));
        this.lockMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
        this.lockMenuItem.Name = StringDecoder.ak(-529991456);
        this.lockMenuItem.Size = new System.Drawing.Size(185, 22);
        this.lockMenuItem.Text = StringDecoder.ak(-529991429);
        this.lockMenuItem.ToolTipText = StringDecoder.ak(-529991657);
        this.lockMenuItem.CheckedChanged += new EventHandler(this.OnLockMenuItemCheckedChanged);
        this.lockMenuItem.Click += new EventHandler(this.OnLockMenuItemClick);
        this.bezelMenuItem.CheckOnClick = true;
        this.bezelMenuItem.Image = (System.Drawing.Image)resources.GetObject(StringDecoder.ak(-529991615));
        this.bezelMenuItem.Name = StringDecoder.ak(-529991576);
        this.bezelMenuItem.Size = new System.Drawing.Size(185, 22);
        this.bezelMenuItem.Text = StringDecoder.ak(-529990739);
        this.bezelMenuItem.Click += new EventHandler(this.OnBezelMenuItemClick);
        this.menuSeparator.Name = StringDecoder.ak(-529991287);
        this.menuSeparator.Size = new System.Drawing.Size(182, 6);
        this.resetSizeMenuItem.Image = (System.Drawing.Image)resources.GetObject(StringDecoder.ak(-529991261));
        this.resetSizeMenuItem.Name = StringDecoder.ak(-529991235);
        this.resetSizeMenuItem.Size = new System.Drawing.Size(185, 22);
        this.resetSizeMenuItem.Text = StringDecoder.ak(-529991215);
        this.resetSizeMenuItem.Click += new EventHandler(this.OnResetSizeClick);
        this.closeSeparator.Name = StringDecoder.ak(-529991198);
        this.closeSeparator.Size = new System.Drawing.Size(182, 6);
        this.closeMenuItem.Image = (System.Drawing.Image)resources.GetObject(StringDecoder.ak(-529991169));
        this.closeMenuItem.Name = StringDecoder.ak(-529991404);
        this.closeMenuItem.Size = new System.Drawing.Size(185, 22);
        this.closeMenuItem.Text = StringDecoder.ak(-529991389);
        this.closeMenuItem.ToolTipText = StringDecoder.ak(-529991378);
        this.closeMenuItem.Click += new EventHandler(this.OnCloseClick);
        this.readTimer.Tick += new EventHandler(this.OnReadTimerTick);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.DarkSlateGray;
        this.ClientSize = new System.Drawing.Size(46, 46);
        this.ControlBox = false;
        this.Controls.Add(this.indicatorWidget);
        this.DoubleBuffered = true;
        this.Font = new Font(StringDecoder.ak(-529991356), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.ForeColor = SystemColors.ControlText;
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.ak(-529991329);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.Manual;
        this.TopMost = true;
        this.TransparencyKey = Color.DarkSlateGray;
        this.Deactivate += new EventHandler(this.OnFormDeactivate);
        this.Load += new EventHandler(this.OnFormLoad);
        this.KeyDown += new KeyEventHandler(this.OnZoomKeyDown);
        this.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
