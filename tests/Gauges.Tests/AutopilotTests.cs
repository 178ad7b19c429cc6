/*
 * Tests the autopilot panel form and its step-settings dialog by catching what the panel sends
 * over UDP to two listeners on the loopback address. The constructor points both links at those
 * listeners, zeroes the simulator's selections and opens a form. xUnit builds a new instance for
 * each test and disposes it afterwards, so every test starts from that state. Knob drags and
 * button presses go through the widget's mouse handlers, and the data timer tick reads power and
 * selections from the memory maps. Each assertion takes the next datagram from a listener.
 */
extern alias autopilot;
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;
using ControlLink = autopilot::ControlLink;
using DataLink = autopilot::DataLink;
using InstrumentForm = autopilot::InstrumentForm;
using SettingsDialog = autopilot::SettingsDialog;

public sealed class AutopilotTests : IDisposable
{
    /// <summary>
    /// The field name of the panel's widget, used to look up the widget and its model parts.
    /// </summary>
    private const string Widget = "m_instrumentationWidget";

    /// <summary>
    /// The widget pixel where drags on the altitude knob start; HeadingKnob plays the same part for
    /// heading.
    /// </summary>
    private static readonly Point AltitudeKnob = new Point(277, 148);

    private static readonly Point HeadingKnob = new Point(437, 148);

    /// <summary>
    /// Receives the control link's messages, and data receives the data link's. Each listener binds
    /// its own free port.
    /// </summary>
    private readonly Listener control = new Listener();

    private readonly Listener data = new Listener();

    private readonly InstrumentForm form;

    /// <summary>
    /// A standalone panel whose two links point at listeners on 127.0.0.1, with avionics off and
    /// the simulator's selections at zero.
    /// </summary>
    public AutopilotTests()
    {
        Gauge.Fresh();
        ControlLink.Address = IPAddress.Loopback;
        ControlLink.Port = control.Port;
        DataLink.Address = IPAddress.Loopback;
        DataLink.Port = data.Port;
        Gauge.Feed<AcfSystemsData.Fields>(d => d.AvionicsPowerOn = 0);
        Gauge.Feed<AutoPilotData.Fields>(d => { d.HeadingSelectedPilot = 0; d.AltitudeSelected = 0; d.VerticalSpeedSelected = 0; d.AirspeedSelected = 0; d.FlightDirectorMode = 0; });
        form = Gauge.Shown(new InstrumentForm());
    }

    public void Dispose()
    {
        form.Dispose();
        control.Dispose();
        data.Dispose();
    }

    private IndicatorWidget Panel => Gauge.Get<IndicatorWidget>(form, Widget);

    /// <summary>
    /// Presses and releases the left button at the centre of the named element's Bounds, through
    /// the form's handlers. The centre uses integer division, so bounds of (10, 20, 30, 40) give
    /// the point (25, 40).
    /// </summary>
    private void Press(string area)
    {
        Element element = Gauge.Part<Element>(form, Widget, area);
        Point center = new Point(element.Bounds.X + element.Bounds.Width / 2, element.Bounds.Y + element.Bounds.Height / 2);
        Gauge.Call(form, "p_InstrumentationWidget_MouseDown", Panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
        Gauge.Call(form, "p_InstrumentationWidget_MouseUp", Panel, new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
    }

    /// <summary>
    /// Avionics power only counts after the data timer has read it, so the tick must follow the
    /// feed.
    /// </summary>
    private void PowerOn()
    {
        Gauge.Feed<AcfSystemsData.Fields>(d => d.AvionicsPowerOn = 1);
        Gauge.Click(form, "m_dataTimer_Tick");
    }

    /// <summary>
    /// Knob and sync changes go out on both links with the same text. Each socket buffers its own
    /// datagrams, so reading data first loses nothing on control.
    /// </summary>
    private void AssertBothLinks(string message)
    {
        Assert.Equal(message, data.Next());
        Assert.Equal(message, control.Next());
    }

    [Fact]
    public void KnobsStepAndSendOnBothLinks()
    {
        // A -10 drag raises altitude from 0 to 10, and +10 lowers it back. A further +10 stays at
        // 0.
        Gauge.Drag(Panel, AltitudeKnob.X, AltitudeKnob.Y, -10);
        AssertBothLinks("altitudeADIPilot=10");
        Gauge.Drag(Panel, AltitudeKnob.X, AltitudeKnob.Y, 10);
        AssertBothLinks("altitudeADIPilot=0");
        Gauge.Drag(Panel, AltitudeKnob.X, AltitudeKnob.Y, 10);
        AssertBothLinks("altitudeADIPilot=0");

        // Heading wraps around: +10 from 0 gives 359, -10 gives 360, and another -10 goes past 360
        // to 1.
        Gauge.Drag(Panel, HeadingKnob.X, HeadingKnob.Y, 10);
        AssertBothLinks("headingADIPilot=359");
        Gauge.Drag(Panel, HeadingKnob.X, HeadingKnob.Y, -10);
        AssertBothLinks("headingADIPilot=360");
        Gauge.Drag(Panel, HeadingKnob.X, HeadingKnob.Y, -10);
        AssertBothLinks("headingADIPilot=1");
    }

    [Fact]
    public void ButtonsAndSyncsSendTheirCommandsWhilePowered()
    {
        Gauge.Feed<FlightData.Fields>(d => { d.CompassHeadingMagnetic = 123; d.AltitudePilot = 4500; });
        Gauge.Feed<GPSData.Fields>(d => d.Track = 234);
        PowerOn();
        // Each row holds the element to press, followed by the control-link messages that press
        // must send, in order.
        string[][] commands =
        {
            new[] { "Group$Bank$Roll_formated", "1580263986" },
            new[] { "Sector$228_30zeros$Blank", "1580263998", "1580263946" },
            new[] { "Sector$ADF_Swap_Event", "1580263953" },
            new[] { "Sector$NAV_Swap_Event", "1580264043" },
            new[] { "Sector$NAV_Swap_Event__1", "1580264005" },
            new[] { "Sector$Shift_1", "1580264020" },
            new[] { "Sector$Shift_2", "1580264352" },
            new[] { "Sector$Shift_3", "1580264378" },
            new[] { "Sector$Shift_4", "1580264326" },
            new[] { "Sector$Shift_5", "1580264339" },
            new[] { "Sector$Shift_6", "1580264350" },
        };
        foreach (string[] command in commands)
        {
            Press(command[0]);
            for (int i = 1; i < command.Length; i++)
            {
                Assert.Equal(command[i], control.Next());
            }
        }
        // The heading sync sends the magnetic compass heading, 123. After ADF_Swap_Event__1 is
        // pressed, it sends the GPS track, 234, instead.
        Press("Sector$Shift_7");
        AssertBothLinks("headingADIPilot=123");
        Press("Sector$ADF_Swap_Event__1");
        Press("Sector$Shift_7");
        AssertBothLinks("headingADIPilot=234");
        // The altitude sync sends the pilot altitude of 4500.
        Press("Sector$Shift_8");
        AssertBothLinks("altitudeADIPilot=4500");

        // Once a tick has read avionics as off, presses send nothing: Next(300) waits 300 ms on
        // each link and returns null.
        Gauge.Feed<AcfSystemsData.Fields>(d => d.AvionicsPowerOn = 0);
        Gauge.Click(form, "m_dataTimer_Tick");
        Press("Sector$Shift_1");
        Press("Sector$Shift_8");
        Assert.Null(control.Next(300));
        Assert.Null(data.Next(300));
    }

    [Fact]
    public void SelectionsFollowTheSimulatorUnlessAKnobIsHeld()
    {
        // Each selection fed here shows up in its form field after the tick; a flight director
        // mode of 2 becomes pitchModeSelected 2.
        Gauge.Feed<AutoPilotData.Fields>(d => { d.HeadingSelectedPilot = 90; d.AltitudeSelected = 5000; d.VerticalSpeedSelected = 500; d.AirspeedSelected = 120; d.FlightDirectorMode = 2; });
        PowerOn();
        Gauge.Click(form, "m_dataTimer_Tick");
        Assert.Equal(90, Gauge.Get<double>(form, "headingADIPilot"));
        Assert.Equal(5000, Gauge.Get<double>(form, "altitudeADIPilot"));
        Assert.Equal(500, Gauge.Get<double>(form, "verticalSpeedSelected"));
        Assert.Equal(120, Gauge.Get<double>(form, "airspeedSelected"));
        Assert.Equal(2, Gauge.Get<int>(form, "pitchModeSelected"));

        // Holding the altitude knob enlarges its display joint by a factor of 1.3. While it is
        // held, the tick does not take the simulator's new heading of 180.
        Gauge.Call(Panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, AltitudeKnob.X, AltitudeKnob.Y, 0));
        Assert.Equal(93.75 * 1.3, Gauge.Part<Joint>(form, Widget, "joint_alt_dsp").Radius, 9);
        Gauge.Feed<AutoPilotData.Fields>(d => d.HeadingSelectedPilot = 180);
        Gauge.Click(form, "m_dataTimer_Tick");
        Assert.Equal(90, Gauge.Get<double>(form, "headingADIPilot"));
        // Releasing the knob sets the radius back to 93.75, and the next tick takes up the 180.
        Gauge.Call(Panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, AltitudeKnob.X, AltitudeKnob.Y, 0));
        Assert.Equal(93.75, Gauge.Part<Joint>(form, Widget, "joint_alt_dsp").Radius);
        Gauge.Click(form, "m_dataTimer_Tick");
        Assert.Equal(180, Gauge.Get<double>(form, "headingADIPilot"));
    }

    [Fact]
    public void StepSettingsSaveOnOkOnly()
    {
        // Filled with 2 to 5 in order.
        string[] boxes = { "insAsTextBox", "insVsTextBox", "turnRateTextBox", "headingRateTextBox" };
        using (SettingsDialog dialog = Gauge.Shown(new SettingsDialog()))
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                Gauge.Get<TextBox>(dialog, boxes[i]).Text = (i + 2).ToString();
            }
            Gauge.Click(dialog, "OkButton_Click");
        }
        using (SettingsDialog dialog = Gauge.Shown(new SettingsDialog()))
        {
            Assert.Equal(new[] { "2", "3", "4", "5" }, Array.ConvertAll(boxes, box => Gauge.Get<TextBox>(dialog, box).Text));
            Gauge.Get<TextBox>(dialog, "insAsTextBox").Text = "9";
            // Cancel drops the 9, so the third dialog still shows the 2 saved by OK.
            Gauge.Click(dialog, "CancelButton_Click");
        }
        using (SettingsDialog dialog = Gauge.Shown(new SettingsDialog()))
        {
            Assert.Equal("2", Gauge.Get<TextBox>(dialog, "insAsTextBox").Text);
        }
    }

    [Fact]
    public void WindowWork()
    {
        Assert.EndsWith("GFC500.ini", ApplicationSettings.iniPathInstrument);
        // Keys.Add zooms 520 × 180 by 1.0075 to 523.9 × 181.35, which becomes 524 × 181. Clear
        // zoom then returns the form to 520 × 180.
        Gauge.Key(form, "Instrument_KeyDown", Keys.Add);
        Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("PersonalUISettings", "instrumentZoom"));
        Assert.Equal(new Size(524, 181), form.Size);
        Gauge.Click(form, "m_menuItemClearZoom_Click");
        Assert.Equal(new Size(520, 180), form.Size);

        Gauge.BezelOverride(form, "panelMenuItem", "handlePanelMenu_Click", Gauge.Part<Group>(form, Widget, "aviation"), "AppSettings", "panelVisible");

        InstrumentSettings.instrumentLighting = "Trichrome";
        Gauge.NightLighting(form, "m_dataTimer_Tick", Gauge.Part<Group>(form, Widget, "night_mode"), Gauge.Part<Group>(form, Widget, "night_front_panel_mode"));

        // Locking saves instrumentLocked as True. After that, the wheel and the key leave the zoom
        // at 1.0 and Clear zoom is disabled.
        Gauge.Get<ToolStripMenuItem>(form, "m_itemLockControl").Checked = true;
        Gauge.Click(form, "m_lockControl_Click");
        Assert.Equal("True", IniFiles.ReadInstrumentIni("PersonalAppSettings", "instrumentLocked"));
        Gauge.Wheel(form, "Instrument_MouseWheel", 120);
        Gauge.Key(form, "Instrument_KeyDown", Keys.Add);
        Assert.Equal(1.0, Gauge.Get<double>(form, "instrumentZoom"));
        Assert.False(Gauge.Get<ToolStripMenuItem>(form, "m_menuItemClearZoom").Enabled);

        // The licence timer's tick hides the panel, and the exit item disposes the form, so a new
        // form is opened to check the restore.
        Gauge.Click(form, "m_licenceTimer_Tick");
        Assert.False(Panel.Visible);
        Gauge.Click(form, "m_exitControl_Click");
        Assert.True(form.IsDisposed);

        Gauge.SavePosition("PersonalAppSettings", "screenNumber", "Left", "Top", "PersonalUISettings", "instrumentZoom");
        using (InstrumentForm restored = Gauge.Shown(new InstrumentForm()))
        {
            // 780 × 270 is 1.5 times the 520 × 180 size, and the lock saved above comes back.
            Gauge.AssertRestored(restored, new Size(780, 270));
            Assert.True(Gauge.Get<bool>(restored, "instrumentLocked"));
        }
    }

    /// <summary>
    /// Receives what the panel sends to one port on 127.0.0.1.
    /// </summary>
    private sealed class Listener : IDisposable
    {
        /// <summary>
        /// Binding to port 0 lets the system pick a free port on the loopback address, and Port
        /// reads back which one it chose.
        /// </summary>
        private readonly UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));

        public int Port => ((IPEndPoint)client.Client.LocalEndPoint).Port;

        /// <summary>
        /// The next message as text, or null when none comes within the time.
        /// </summary>
        public string Next(int milliseconds = 2000)
        {
            // Receive blocks until the timeout, then throws a SocketException, which Next turns
            // into null.
            client.Client.ReceiveTimeout = milliseconds;
            IPEndPoint sender = null;
            try
            {
                return Encoding.ASCII.GetString(client.Receive(ref sender));
            }
            catch (SocketException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            client.Close();
        }
    }
}
