/*
 * Drives the airspeed indicator form and its settings dialog through their private handlers, then
 * checks what they show and save. Each test feeds values into the shared memory maps with
 * Gauge.Feed and fires a timer or input handler by name through Gauge.Click, Key, Wheel, Drag or
 * Call. It then reads the dial's model parts back with Gauge.Part. The read timer takes in
 * airspeed and button presses before the needle timer moves the needle, so the tests tick them in
 * that order. Values written with IniFiles reach the form once UpdateScale runs or a new form is
 * opened.
 */
extern alias airspeed;
using System.Drawing;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;
using AirspeedIndicatorForm = airspeed::AirspeedIndicatorForm;
using InstrumentSettingsForm = airspeed::InstrumentSettingsForm;

public class AirspeedTests
{
    /// <summary>
    /// The field name passed with every Gauge.Part and Gauge.Get lookup of the dial's widget.
    /// </summary>
    private const string Widget = "instrumentWidget";

    /// <summary>
    /// Runs one read tick so the form takes in the current airspeed, then
    /// InstrumentSettings.defaultStepping needle ticks, and returns where the bug slider ended. The
    /// tests expect that many ticks to bring the needle all the way to the target.
    /// </summary>
    private static double Ease(AirspeedIndicatorForm form)
    {
        Gauge.Click(form, "ReadTimer_Tick");
        for (int tick = 0; tick < InstrumentSettings.defaultStepping; tick++)
        {
            Gauge.Click(form, "NeedleTimer_Tick");
        }
        return Gauge.Part<Slider>(form, Widget, "InstrumentBugSlider").Value;
    }

    private static AirspeedIndicatorForm Open()
    {
        // Clears any button press before the form is built, so the first read tick has no leftover
        // press to act on.
        Gauge.Feed<ButtonData.Fields>(d => d.ButtonPressed = "");
        return Gauge.Shown(new AirspeedIndicatorForm());
    }

    [Fact]
    public void NeedleEasesToTheSeatsAirspeed()
    {
        Gauge.Fresh();
        // Each seat gets a different airspeed, 120 for the pilot and 80 for the copilot, so the
        // asserts can tell which seat the needle follows.
        Gauge.Feed<FlightData.Fields>(d => { d.IndicatedAirspeedPilot = 120; d.IndicatedAirspeedCopilot = 80; });
        using (AirspeedIndicatorForm form = Open())
        {
            Gauge.Click(form, "ReadTimer_Tick");
            Gauge.Click(form, "NeedleTimer_Tick");
            // One read and one needle tick leave the bug at 12 on its way to the pilot's 120; the
            // 9 is a precision in decimal places for the double comparison.
            Assert.Equal(12, Gauge.Part<Slider>(form, Widget, "InstrumentBugSlider").Value, 9);
            Assert.Equal(120, Ease(form), 9);

            // Pointing the Pointer setting at the copilot source and rerunning UpdateScale makes
            // the needle ease to the 80 fed for that seat.
            IniFiles.WriteInstrumentIni("Pointer", "PilotASI", "CopilotASI");
            Gauge.Call(form, "UpdateScale");
            Assert.Equal(80, Ease(form), 9);
        }
    }

    [Fact]
    public void SpeedBugFollowsTheKnobAndTheSeatsButtons()
    {
        Gauge.Fresh();
        using (AirspeedIndicatorForm form = Open())
        {
            // The true airspeed table is indexed by altitude in hundreds, so an altitude of 5100
            // reads table[51].
            double[] table = Gauge.Get<double[]>(form, "allTAS");
            Slider altitude = Gauge.Part<Slider>(form, Widget, "OutputSlider_2");
            Slider trueAirspeed = Gauge.Part<Slider>(form, Widget, "OutputSlider_3");
            // A drag of -10 at the knob is one step up of 100, from 5000 to 5100. The +20 drag
            // below is two steps down, to 4900.
            Gauge.Drag(Gauge.Get<IndicatorWidget>(form, Widget), 215, 220, -10);
            Assert.Equal(5100, altitude.Value);
            Assert.Equal(table[51], trueAirspeed.Value);
            Gauge.Drag(Gauge.Get<IndicatorWidget>(form, Widget), 215, 220, 20);
            Assert.Equal(4900, altitude.Value);
            Assert.Equal(table[49], trueAirspeed.Value);
            // From 5, eight steps up cross the knob's top (12 to 0) and eight down cross its
            // bottom (0 to 12): each wrap steps the bug on in the drag's direction.
            Gauge.Drag(Gauge.Get<IndicatorWidget>(form, Widget), 215, 220, -80);
            // The -80 drag adds eight steps of 100 to 4900, giving 5700. The +80 drag after it
            // takes the bug back to 4900.
            Assert.Equal(5700, altitude.Value);
            Gauge.Drag(Gauge.Get<IndicatorWidget>(form, Widget), 215, 220, 80);
            Assert.Equal(4900, altitude.Value);

            // The right large button moves the bug up one step of 100, from 4900 to 5000. The form
            // then clears the press from the map, as the empty ButtonPressed shows.
            Gauge.Feed<ButtonData.Fields>(d => d.ButtonPressed = "Airspeed_Right_Large");
            Gauge.Click(form, "ReadTimer_Tick");
            Assert.Equal(5000, altitude.Value);
            Assert.Equal(table[50], trueAirspeed.Value);
            ButtonData.getButtonPress();
            Assert.Equal("", ButtonData.data.ButtonPressed);

            // A copilot-side press leaves the bug at 5000 and stays in the map, because this form
            // neither acts on it nor clears it.
            Gauge.Feed<ButtonData.Fields>(d => d.ButtonPressed = "Copilot_Left_Airspeed");
            Gauge.Click(form, "ReadTimer_Tick");
            Assert.Equal(5000, altitude.Value);
            ButtonData.getButtonPress();
            Assert.Equal("Copilot_Left_Airspeed", ButtonData.data.ButtonPressed);
        }
    }

    [Fact]
    public void ArcsAndScaleComeFromTheIniElseDefaults()
    {
        Gauge.Fresh();
        using (AirspeedIndicatorForm form = Open())
        {
            // With no ini entries the defaults apply: a scale maximum of 200 in major steps of 20,
            // a bug scale of 12, and the maximum speed arc starting at 335.6 degrees with a sweep
            // of 70.4.
            Assert.Equal(335.6, Gauge.Part<RingSector>(form, Widget, "MaximumSpeedArc").StartAngle, 9);
            Assert.Equal(70.4, Gauge.Part<RingSector>(form, Widget, "MaximumSpeedArc").SweepAngle, 9);
            Assert.Equal(200, Gauge.Part<Scale>(form, Widget, "Airspeed_Scale").Maximum);
            Assert.Equal(20, Gauge.Part<Ticks>(form, Widget, "Scale_Major_Ticks").Step.Value);
            Assert.Equal(12, Gauge.Part<Scale>(form, Widget, "Bug_Scale").Maximum);

            // Each entry is split at '=' into an Arcband key and its value.
            string[] arcband = { "Maximum=160", "vmo=40", "vne=100", "vno=50", "vfe=110", "vs0=20", "vmc=60", "va=90" };
            foreach (string entry in arcband)
            {
                IniFiles.WriteInstrumentIni("Arcband", entry.Split('=')[0], entry.Split('=')[1]);
            }
            IniFiles.WriteInstrumentIni("Graduation", "stepValue", "10");
            IniFiles.WriteInstrumentIni("Configuration", "bugMaximum", "8");
            // UpdateScale rereads the ini, so the maximum of 160, the step of 10 and the bug
            // maximum of 8 replace the defaults, and every arc is placed anew from the band
            // values.
            Gauge.Call(form, "UpdateScale");
            Assert.Equal(160, Gauge.Part<Scale>(form, Widget, "Airspeed_Scale").Maximum);
            Assert.Equal(350, Gauge.Part<RingSector>(form, Widget, "MaximumSpeedArc").StartAngle, 9);
            Assert.Equal(120, Gauge.Part<RingSector>(form, Widget, "MaximumSpeedArc").SweepAngle, 9);
            Assert.Equal(370, Gauge.Part<RingSector>(form, Widget, "VnoArc").StartAngle, 9);
            Assert.Equal(120, Gauge.Part<RingSector>(form, Widget, "VnoArc").SweepAngle, 9);
            Assert.Equal(310, Gauge.Part<RingSector>(form, Widget, "Vs1Arc").StartAngle, 9);
            Assert.Equal(80, Gauge.Part<RingSector>(form, Widget, "Vs1Arc").SweepAngle, 9);
            Assert.Equal(450, Gauge.Part<RingSector>(form, Widget, "Vs1NArc").StartAngle, 9);
            // This sweep of 2 is compared exactly, with no precision argument.
            Assert.Equal(2, Gauge.Part<RingSector>(form, Widget, "Vs1NArc").SweepAngle);
            Assert.Equal(10, Gauge.Part<Ticks>(form, Widget, "Scale_Major_Ticks").Step.Value);
            Assert.Equal(10, Gauge.Part<ScaleLabels>(form, Widget, "ScaleLabels").Step.Value);
            Assert.Equal(8, Gauge.Part<Scale>(form, Widget, "Bug_Scale").Maximum);
        }
    }

    [Fact]
    public void ConfigurationDialogRoundTripsAndMirrorsBandEnds()
    {
        Gauge.Fresh();
        // Filled in order from 100 up by 10: valueTextBox 100, firstFrom 110, firstTo 120,
        // secondFrom 130, thirdFrom 140 and fourthFrom 150.
        string[] boxes = { "valueTextBox", "firstFromTextBox", "firstToTextBox", "secondFromTextBox", "thirdFromTextBox", "fourthFromTextBox" };
        using (InstrumentSettingsForm dialog = Gauge.Shown(new InstrumentSettingsForm()))
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                Gauge.Get<TextBox>(dialog, boxes[i]).Text = (100 + 10 * i).ToString();
            }
            // The end boxes are never typed into. The second band's end mirrors the third band's
            // start (140), and the third band's end mirrors the fourth band's start (150).
            Assert.Equal("140", Gauge.Get<TextBox>(dialog, "secondToTextBox").Text);
            Assert.Equal("150", Gauge.Get<TextBox>(dialog, "thirdToTextBox").Text);
            Gauge.Get<ComboBox>(dialog, "displayComboBox").SelectedIndex = 2;
            Gauge.Get<ComboBox>(dialog, "modeComboBox").SelectedIndex = 1;
            // Coming back from another window keeps the edits.
            Gauge.Call(dialog, "OnActivated", System.EventArgs.Empty);
            // OK saves every box and both combo choices. The second dialog then loads them,
            // mirrored ends included.
            Gauge.Click(dialog, "OkButton_Click");
        }
        using (InstrumentSettingsForm dialog = Gauge.Shown(new InstrumentSettingsForm()))
        {
            Assert.Equal(new[] { "100", "110", "120", "130", "140", "150" }, System.Array.ConvertAll(boxes, box => Gauge.Get<TextBox>(dialog, box).Text));
            Assert.Equal("140", Gauge.Get<TextBox>(dialog, "secondToTextBox").Text);
            Assert.Equal("150", Gauge.Get<TextBox>(dialog, "thirdToTextBox").Text);
            Assert.Equal(2, Gauge.Get<ComboBox>(dialog, "displayComboBox").SelectedIndex);
            Assert.Equal(1, Gauge.Get<ComboBox>(dialog, "modeComboBox").SelectedIndex);
        }
    }

    [Fact]
    public void WindowWork()
    {
        Gauge.Fresh();
        // Set before the form opens, so the NightLighting check below works with the form's light
        // and night groups.
        InstrumentSettings.instrumentLighting = "Night";
        using (AirspeedIndicatorForm form = Open())
        {
            Assert.EndsWith(@"Settings\settings.ini", ApplicationSettings.iniPathInstrument);
            // Keys.Add zooms by 1.0075: 260 × 1.0075 = 261.95, which becomes a 262 square. The new
            // scale of 1.0075 is saved under Display.
            Gauge.Key(form, "instrumentWidget_KeyDown", Keys.Add);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("Display", "zoomScale"));
            Assert.Equal(new Size(262, 262), form.Size);

            Gauge.BezelOverride(form, "tsmShowBezel", "ShowBezel_Click", Gauge.Part<Group>(form, Widget, "Bezel"), "Instrument", "ShowBezel");

            Gauge.NightLighting(form, "ReadTimer_Tick", Gauge.Part<Group>(form, Widget, "Light_Mode"), Gauge.Part<Group>(form, Widget, "Night_Mode"));

            // Once the position is locked, the wheel leaves the saved zoom at 1.0075 and Reset
            // size is disabled.
            Gauge.Get<ToolStripMenuItem>(form, "tsmLockPosition").Checked = true;
            Gauge.Click(form, "LockPosition_Click");
            Gauge.Wheel(form, "instrumentWidget_MouseWheel", 120);
            Assert.Equal("1.0075", IniFiles.ReadInstrumentIni("Display", "zoomScale"));
            Assert.False(Gauge.Get<ToolStripMenuItem>(form, "tsmResetSize").Enabled);

            Gauge.Click(form, "ClockTick");
            Assert.False(Gauge.Get<IndicatorWidget>(form, Widget).Visible);
        }
        // The section and key names under which the next form is expected to find its screen,
        // position and zoom.
        Gauge.SavePosition("Window", "screen", "x", "y", "Display", "zoomScale");
        using (AirspeedIndicatorForm form = Open())
        {
            // 390 is 1.5 times the 260 square that ResetSize returns to. The lock checked earlier
            // comes back as well.
            Gauge.AssertRestored(form, new Size(390, 390));
            Assert.True(Gauge.Get<ToolStripMenuItem>(form, "tsmLockPosition").Checked);
            Gauge.Click(form, "ResetSize_Click");
            Assert.Equal(new Size(260, 260), form.Size);
        }
        InstrumentSettings.lockInstrument = true;
        using (AirspeedIndicatorForm form = Open())
        {
            // The panel's lock removes the menu; moving over or pressing the gauge leaves it off.
            IndicatorWidget widget = Gauge.Get<IndicatorWidget>(form, Widget);
            Assert.Null(widget.ContextMenuStrip);
            Gauge.Call(widget, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
            Gauge.Call(widget, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
            Assert.Null(widget.ContextMenuStrip);
        }
    }
}
